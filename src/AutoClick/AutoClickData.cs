/*
 * Holds one saved click target (a name, a screen point, an expected color, an action, and process
 * and executable names) and persists lists of them as tab-separated text lines. Saving builds each
 * line in a fixed seven-field order and hands it to File_Ctrl.WriteLine. Load_Data reads the lines
 * back through File_Ctrl.ReadLine and tells the older version-0 layout from the current one by the
 * field count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;

//オートクリックの設定保存用
namespace AutoClick
{
    /// <summary>
    /// AutoClick で使用するデータのクラス定義
    /// </summary>
    public class cAutoClickData : ICloneable
    {
        /// <summary>バージョン</summary>
        [Browsable(false)]
        public int Ver { set; get; }

        [DisplayName("登録名")]
        public string Name { set; get; }

        [DisplayName("座標")]
        public Point Position { set; get; }

        [DisplayName("動作")]
        public eActionPattern Click { set; get; }

        [DisplayName("背景色")]
        public Color BackColor { set; get; }

        [DisplayName("プロセス名")]
        public string ProcessName { set; get; }

        [DisplayName("実行名")]
        public string ExeName { set; get; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public cAutoClickData()
        {
            //初期化
            Ver = 1;
            Name = "";
            Position = new Point();
            BackColor = new Color();
            Click = eActionPattern.left_single;
            ProcessName = "";
            ExeName = "";

        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>複製クローン</returns>
        public object Clone()
        {
            // Point and Color are value types and strings are immutable, so this copy shares
            // nothing mutable with the source. Called on a cActionData, it still returns a plain
            // cAutoClickData.
            return new cAutoClickData()
            {
                Ver = this.Ver,
                Name = this.Name,
                Position = this.Position,
                BackColor = this.BackColor,
                Click = this.Click,
                ProcessName = this.ProcessName,
                ExeName = this.ExeName,
            };
        }

        /// <summary>
        /// ファイル保存、上書は行わない。直列連結とする
        /// </summary>
        /// <param name="fileName">セーブファイル名</param>
        /// <returns>成功：True、失敗：false</returns>
        public bool Save_Data(string fileName)
        {
            // A blank Name is replaced on this object itself, so the change outlives the call. Any
            // exception is swallowed and reported only as false.
            try
            {
                //nullならNoNameに置き換える
                if (String.IsNullOrWhiteSpace(Name)) Name = "NoName";

                //登録
                string strWriteBuf = Ver.ToString() + "\t" + Name + "\t" + Position.ToString() + "\t" + BackColor.ToArgb() + "\t" + Click.ToString() + "\t" + ProcessName + "\t" + ExeName;

                // The field order is Ver, Name, Position, ARGB color, action name, ProcessName and
                // ExeName, which is the order Load_Data reads back.
                File_Ctrls.File_Ctrl.WriteLine(fileName, strWriteBuf, System.IO.FileMode.Append);

            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイル保存、
        /// </summary>
        /// <param name="fileName">セーブファイル名</param>
        /// <param name="d">保存データリスト</param>
        /// <param name="f">ファイルモード　Append-直列連結、Create-上書</param>
        /// <returns>成功：True、失敗：false</returns>
        public static bool Save_Data(string fileName, List<cAutoClickData> d, System.IO.FileMode f = System.IO.FileMode.Create)
        {
            // The mode defaults to Create, so unless Append is passed, the file is replaced by
            // this list.
            try
            {
                //書き込むリストを用意する
                List<string> strWriteBuf = new List<string>();

                //各データの登録　
                //nullならNoNameに置き換える
                foreach (var data in d)
                {
                    if (String.IsNullOrWhiteSpace(data.Name)) data.Name = "NoName";

                    //登録
                    string buf = data.Ver.ToString() + "\t" + data.Name + "\t" + data.Position.ToString() + "\t" + data.BackColor.ToArgb() + "\t" + data.Click.ToString() + "\t" + data.ProcessName + "\t" + data.ExeName;

                    // All lines are built before the single write, so an exception from any item
                    // leaves the file untouched by this call.
                    strWriteBuf.Add(buf);
                }

                File_Ctrls.File_Ctrl.WriteLine(fileName, strWriteBuf, f);

            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイル読込
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>リスト</returns>
        public static List<cAutoClickData> Load_Data(string fileName)
        {
            List<cAutoClickData> ret = new List<cAutoClickData>();
            List<string> buf = File_Ctrls.File_Ctrl.ReadLine(fileName, false);

            // Lines with four or fewer fields are skipped. A malformed number in an accepted line
            // throws out of this method, because nothing here catches it.
            foreach (var str in buf)
            {
                //区切り文字（タブ）で分割
                string[] fields = str.Split('\t');
                if (fields.Length > 3)
                {
                    cAutoClickData data = new cAutoClickData();
                    // i is the index of Name: 0 for the version-0 layout and 1 when a leading
                    // version field is present.
                    int i = 0;


                    //バージョンチェック
                    if (fields.Length > 5)
                    {
                        // A line reading 1, Home, {X=10,Y=20}, -1, left_single, notepad,
                        // notepad.exe has seven fields, so Ver becomes 1 and i becomes 1.
                        data.Ver = Convert.ToInt32(fields[0]);
                        i++;

                        //バージョンチェック
                        if (data.Ver == 0) data.Ver = 1;
                    }
                    else
                    {
                        // Four or five fields are read as the version-0 layout, which has no
                        // version column and stores the action as a number.
                        data.Ver = 0;
                    }

                    //登録
                    data.Name = fields[i];

                    // Strips braces, letters and '=' so "{X=10,Y=20}" becomes "10,20" and then
                    // splits on the comma.
                    //カンマも区切る
                    string[] xy = System.Text.RegularExpressions.Regex.Replace(fields[i + 1], @"[\{\}a-zA-Z=]", "").Split(',');
                    // The minus sign is not stripped, so "{X=-5,Y=3}" becomes "-5,3" and gives
                    // Point(-5, 3).
                    data.Position = new Point(int.Parse(xy[0]), int.Parse(xy[1]));

                    //色
                    data.BackColor = Color.FromArgb(Convert.ToInt32(fields[i + 2]));

                    //Click
                    //バージョン0の場合は　1,2 なので数字変換が効く
                    if (data.Ver == 0)
                    {
                        // left_single = 1 and right_single = 2 have the same values in
                        // eClickPattern and eActionPattern, so a direct cast maps the stored
                        // integers.
                        data.Click = (eActionPattern)Convert.ToInt32(fields[i + 3]);
                    }
                    else
                    {
                        eActionPattern ev;
                        if (Enum.TryParse(fields[i + 3], out ev))
                        {
                            data.Click = ev;
                        }
                        else
                        {
                            // The record is still added, with Click left at the constructor
                            // default of left_single.
                            System.Windows.Forms.MessageBox.Show("変換エラー", "動作の変換に失敗しました", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
                        }

                    }

                    //プロセス名
                    data.ProcessName = fields[i + 4];

                    //実行ファイル名（省略可）
                    if (fields.Length > 6)
                    {
                        // With i = 1, a six-field line leaves ExeName as the empty string set by
                        // the constructor.
                        data.ExeName = fields[i + 5];
                    }

                    //リストに追加
                    ret.Add(data);

                }

            }
            return ret;
        }
    }

    /// <summary>
    /// AutoClickBat * に保存されているコマンドとの互換性を保つ
    /// </summary>
    public enum eClickPattern
    {
        /// <summary>
        /// These values must stay equal to the first three values of eActionPattern, because
        /// version-0 loading casts the stored integers directly.
        /// </summary>
        [DisplayName("無し")]
        none = 0,
        [DisplayName("左クリック")]
        left_single = 1,
        [DisplayName("右クリック")]
        right_single = 2,
    }

    /// <summary>
    /// 主に、バッチファイルで利用するためのもの
    /// </summary>
    public enum eActionPattern
    {
        /// <summary>
        /// Load_Data parses these member names from saved text, so renaming a member breaks the
        /// reading of existing files.
        /// </summary>
        [DisplayName("何もしない")]
        none = 0,
        [DisplayName("左クリック")]
        left_single = 1,
        [DisplayName("右クリック")]
        right_single = 2,
        [DisplayName("成功待ち")]
        wait_success = 3, //failの場合は終了する
        [DisplayName("終了")]
        finish = 4, //バッチを終了する
        [DisplayName("別ファイルを実行")]
        other_bat = 5,
        [DisplayName("音をならす")]
        sound = 6,//遠くにいるときに使うため（警告）
        [DisplayName("画面キャプチャ")]
        capture = 7,//フリーズ警告や、通知を受けたとき
    }

    public enum eConditionPattern
    {
        [DisplayName("条件無し")]
        none = 0,
        [DisplayName("前回実行")]
        Execute = 1,
        [DisplayName("前回未実行")]
        NoExecute = 2,
        [DisplayName("前回成功")]
        Success = 3,
        [DisplayName("前回失敗")]
        Fail = 4,

    }
}
