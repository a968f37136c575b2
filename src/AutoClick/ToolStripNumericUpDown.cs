/*
 * Hosts a NumericUpDown inside a ToolStripControlHost so a numeric spinner can sit on a tool
 * strip. Value, Maximum, Minimum and TextAlign pass straight through to the hosted control. The
 * control's ValueChanged is re-raised from this item, with the item as sender.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AutoClick {
    // Toolboxitemの指定方法はソースコード内で
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All),
     ToolboxItem(typeof(NumericUpDownToolboxItem))]
    public class ToolStripNumericUpDown : ToolStripControlHost {
        // NumericUpDownを利用する場合は既存NumericUpDownの生成と、
        // pubilc propertyと、event handlerの登録処理が必要
        public ToolStripNumericUpDown()
            : base(new NumericUpDown()) {
        }

        /// <summary>
        /// Control is the NumericUpDown given to the base constructor, so this cast holds; "as"
        /// would give null only if Control held another type.
        /// </summary>
        public NumericUpDown NumericUpDown {
            get { return Control as NumericUpDown; }
        }

        public decimal Value {
            get { return this.NumericUpDown.Value; }
            set { this.NumericUpDown.Value = value; }
        }
        public decimal Maximum{
            get { return this.NumericUpDown.Maximum; }
            set { this.NumericUpDown.Maximum = value; }
        }
        public decimal Minimum {
            get { return this.NumericUpDown.Minimum; }
            set { this.NumericUpDown.Minimum = value; }
        }
        public HorizontalAlignment TextAlign {
            get { return this.NumericUpDown.TextAlign; }
            set { this.NumericUpDown.TextAlign = value; }
        }

        /// <summary>
        /// The base class calls this pair when the control is attached and detached. Subscribe and
        /// unsubscribe must stay symmetric, or the handler would stay on an old control.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control control) {
            base.OnSubscribeControlEvents(control);

            NumericUpDown numericUpDown = (NumericUpDown)control;
            numericUpDown.ValueChanged += new EventHandler(this.NumericUpDown_OnValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control control) {
            base.OnUnsubscribeControlEvents(control);

            NumericUpDown numericUpDown = (NumericUpDown)control;
            // A new delegate for the same target and method compares equal, so this removes the
            // one added in OnSubscribeControlEvents.
            numericUpDown.ValueChanged -= new EventHandler(this.NumericUpDown_OnValueChanged);
        }

        public event EventHandler ValueChanged;
        private void NumericUpDown_OnValueChanged(object sender, EventArgs e) {
            if(this.ValueChanged != null) {
                // Passing this as sender lets subscribers see the tool strip item rather than the
                // inner NumericUpDown.
                this.ValueChanged(this, e);
            }
        }
    } // public class ToolStripNumericUpDown : ToolStripControlHost
}
