/*
 * Supplies the designer toolbox entry for the numeric tool strip item, giving it a Japanese
 * description and display name after base initialization.
 */
using System;
using System.Drawing.Design;

namespace AutoClick {
    public class NumericUpDownToolboxItem : ToolboxItem {
        public NumericUpDownToolboxItem()
            : base() {
        }

        public override void Initialize(Type type) {
            base.Initialize(type);
            this.Description = "数字を入力できます。";
            this.DisplayName = "数字入力";
        }
    }
}
