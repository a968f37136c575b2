/*
 * Main window logic around one XML_Control settings object, whose log output is routed into the
 * read-only text box. On load the saved window state is restored first. The action list is read
 * from file into the grid only when licensing is off or the license check passes. Save writes the
 * grid's list back to the same file, the settings button edits the settings object in a modal
 * PropertyGrid, and closing stores window and column layout before saving. actionList stays null
 * until loaded, and the Save button and the closing handler both depend on that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SortableBindingLists;
using XmlSettings;

namespace AutoClick {
    public partial class FormMain : Form {
        /// <summary>
        /// One instance serves the form's layout, the log, the license check and the settings
        /// dialog.
        /// </summary>
        XML_Control settings = new XML_Control("AutoClick.xml");
        /// <summary>
        /// Null until ActionList_Load runs, so a failed license check leaves it null.
        /// </summary>
        SortableBindingList<cAutoClickData> actionList = null;     //ライセンス確認後に読み込む

        public FormMain() {
            InitializeComponent();

            //ログの表示先
            MyLogWriter.ConsoleWriter writer = new MyLogWriter.ConsoleWriter();
            // OnWrite hands over a slice of a char buffer, and each slice is appended to the box
            // as text.
            writer.OnWrite += (buffer, index, count) => this.textBoxLog.AppendText(new string(buffer, index, count));
            // From here on, LogWrite calls on the settings object show up in textBoxLog.
            this.settings.Log_TextBox = writer;
        }

        private void FormMain_Load(object sender, EventArgs e) {
            // Restored before the license check, so the window keeps its saved size and position
            // even when the list stays locked.
            this.settings.Form_State_Load(this);

            //ライセンスの確認　認証できなければ動作リストは使えない
            if(this.settings.Use_License && !this.settings.LicenseCheck()) {
                // Leaves the grid unbound and Save disabled. FormMainTests checks this when no
                // server answers.
                return;
            }
            this.ActionList_Load();
        }

        void ActionList_Load() {
            string fileName = this.settings.Action_ListFileName;
            // BindingList wraps the loaded List rather than copying it, which is what lets
            // SortableBindingList sort it in place when a column header is clicked.
            this.actionList = new SortableBindingList<cAutoClickData>(cAutoClickData.Load_Data(fileName));
            this.dataGridViewAction.DataSource = this.actionList;
            // Runs after DataSource is set, because the grid generates its columns from the
            // binding and there would be nothing to size before that.
            this.settings.DataGridView_Column_Load(this.dataGridViewAction);
            // This is the only place Save is enabled, so it can't be clicked while actionList is
            // null.
            this.toolStripButtonSave.Enabled = true;
            this.settings.LogWrite(fileName + " を読み込みました（" + this.actionList.Count + "件）");
        }

        private void toolStripButtonSave_Click(object sender, EventArgs e) {
            string fileName = this.settings.Action_ListFileName;
            // Sorting reorders the underlying list, so the file receives rows in the order
            // currently shown.
            if(cAutoClickData.Save_Data(fileName, new List<cAutoClickData>(this.actionList))) {
                this.settings.LogWrite(fileName + " に保存しました（" + this.actionList.Count + "件）");
            }
            else {
                this.settings.LogWrite(fileName + " の保存に失敗しました");
            }
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e) {
            using(Form f = new Form()) {
                PropertyGrid grid = new PropertyGrid();
                grid.Dock = DockStyle.Fill;
                // The grid edits the live settings object, so changes apply as they are made and
                // cannot be cancelled.
                grid.SelectedObject = this.settings;
                f.Text = "設定";
                f.Controls.Add(grid);
                f.ShowDialog(this);
            }
            // Saves even when the dialog closed without changes.
            this.settings.Save();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            this.settings.Form_State_Save(this);
            // Column widths are stored only when the grid was bound, so an unlicensed run does not
            // overwrite the saved layout with an empty grid's.
            if(this.actionList != null) {
                this.settings.DataGridView_Column_Save(this.dataGridViewAction);
            }
            this.settings.Save();
        }
    }
}
