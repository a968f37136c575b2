/*
 * Extends the click record with the per-step settings a batch uses: a condition, a wait time,
 * color and process checks, and a stored color number. Three constructors build it with defaults,
 * from a plain cAutoClickData, or from another cActionData.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace AutoClick
{
    /// <summary>
    /// アクション毎のデータ　バッチファイルなどで使用する
    /// </summary>
    public class cActionData : cAutoClickData
    {
        /// <summary>
        /// 条件コマンド--DisplayName属性
        /// </summary>
        [DisplayName("条件")]
        public int Conditional { set; get; }

        /// <summary>
        /// 待ち時間
        /// </summary>
        [DisplayName("待ち時間")]
        public int WaitTime { set; get; }

        /// <summary>
        /// 指定色に一致したら
        /// true:一致 false:一致しない
        /// </summary>
        [DisplayName("色の確認")]
        public bool ColorCheck { set; get; }

        /// <summary>
        /// プロセスを確認する
        /// </summary>
        [DisplayName("プロセスの確認")]
        public bool ProcessCheck { set; get; }

        /// <summary>
        /// 色の数値変換値
        /// </summary>
        [Browsable(false)]
        public int intColor { set; get; }

        public cActionData() : base()
        {
            //初期値
            Conditional = 0;
            WaitTime = 1;
            ColorCheck = false;

            ProcessCheck = false;
            intColor = 0;

        }

        /// <summary>
        /// The base constructor runs first, so Ver is 1 before these copies. A record built from a
        /// plain entry gets ProcessCheck = true, unlike the parameterless default of false.
        /// </summary>
        public cActionData(cAutoClickData a)
        {
            this.Name = a.Name;
            this.Position = a.Position;
            this.BackColor = a.BackColor;
            this.Click = a.Click;
            this.ProcessName = a.ProcessName;
            this.ExeName = a.ExeName;

            this.WaitTime = 1;
            this.ColorCheck = false;

            this.ProcessCheck = true;
        }

        /// <summary>
        /// Copies the six base properties shown here and the four step settings from a.
        /// </summary>
        public cActionData(cActionData a)
        {
            this.Name = a.Name;
            this.Position = a.Position;
            this.BackColor = a.BackColor;
            this.Click = a.Click;
            this.ProcessName = a.ProcessName;
            this.ExeName = a.ExeName;

            this.WaitTime = a.WaitTime;
            this.ColorCheck = a.ColorCheck;
            this.ProcessCheck = a.ProcessCheck;
            this.Conditional = a.Conditional;
        }


    }
}
