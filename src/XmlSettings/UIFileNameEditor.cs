/*
 * File picker for the property grid that, unlike the base FileNameEditor, accepts paths that do
 * not exist yet.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace XmlSettings {
    class UIFileNameEditor : FileNameEditor {
        public UIFileNameEditor() {
        }

        protected override void InitializeDialog(OpenFileDialog openFileDialog) {
            base.InitializeDialog(openFileDialog);
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = false;
        }

    }
}
