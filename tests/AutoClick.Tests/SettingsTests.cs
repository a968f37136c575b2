/*
 * Tests XML_Control as shown in the settings dialog: Japanese display names, categories and
 * editors. It round-trips typed values, form state and grid column layout through AutoClick.xml in
 * the working directory, and checks that deleting that file brings back the defaults. The last
 * test shows that the previous log file is replayed into a newly attached log box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using XmlSettings;
using Xunit;

namespace AutoClick.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsScreenShowsJapaneseNamesWithCategoriesAndEditors()
        {
            XML_Control settings = new XML_Control("AutoClick.xml");
            // Going through the converter gives the descriptors that PropertyGrid displays.
            PropertyDescriptorCollection props = TypeDescriptor.GetConverter(settings).GetProperties(settings);

            Assert.Equal("動作ログの保存", props["Log_Enable"].DisplayName);
            Assert.Equal("リセット", props["ToolBar_Reset"].DisplayName);
            Assert.Equal("ログ", props["Log_Dir"].Category);
            // Log_Dir opens a folder picker and the action list file a file picker.
            Assert.IsType<FolderNameEditor>(props["Log_Dir"].GetEditor(typeof(UITypeEditor)));
            Assert.IsType<UIFileNameEditor>(props["Action_ListFileName"].GetEditor(typeof(UITypeEditor)));
        }

        [Fact]
        public void SettingsComeBackWithTheirTypesAfterSaveAndLoadAndAMissingFileGivesDefaults()
        {
            XML_Control settings = new XML_Control("AutoClick.xml");
            // The form and grid are never shown. Their state is stored under the names "FormTest"
            // and "gridTest".
            using (Form form = new Form() { Name = "FormTest", Size = new Size(400, 300), Location = new Point(30, 40) })
            using (DataGridView grid = new DataGridView() { Name = "gridTest" })
            {
                grid.Columns.Add("a", "a");
                grid.Columns.Add("b", "b");
                grid.Columns[0].Width = 77;
                // Moving column b to the front changes the stored column order.
                grid.Columns[1].DisplayIndex = 0;
                settings.Form_State_Save(form);
                settings.DataGridView_Column_Save(grid);
            }
            settings.BAT_PluralScreen = true;
            settings.BAT_ColorMargin = 33;
            settings.License_ID = "abc";
            settings.Save();

            // Load rereads the file, so the values asserted below came through the XML.
            settings.Load();
            Assert.True(settings.BAT_PluralScreen);
            Assert.Equal(33, settings.BAT_ColorMargin);
            Assert.Equal("abc", settings.License_ID);
            // New objects with default size and columns show that the values below come from the
            // settings.
            using (Form form = new Form() { Name = "FormTest" })
            using (DataGridView grid = new DataGridView() { Name = "gridTest" })
            {
                grid.Columns.Add("a", "a");
                grid.Columns.Add("b", "b");
                settings.Form_State_Load(form);
                settings.DataGridView_Column_Load(grid);
                Assert.Equal(new Size(400, 300), form.Size);
                Assert.Equal(new Point(30, 40), form.Location);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.Equal(77, grid.Columns[0].Width);
                Assert.Equal(new object[] { 0, 1 }, settings.Column_Order("gridTest").ToArray());
            }

            // With the file gone, Load falls back to the built-in defaults asserted below.
            File.Delete("AutoClick.xml");
            settings.Load();
            Assert.False(settings.BAT_PluralScreen);
            Assert.Equal(20, settings.BAT_ColorMargin);
            Assert.Equal("TestUser", settings.License_ID);
        }

        [Fact]
        public void OldLogIsShownAgainWhenTheLogBoxIsSet()
        {
            XML_Control settings = new XML_Control("AutoClick.xml");
            string old = Path.Combine(TestLog.NewFolder(), "old.log");
            File.WriteAllLines(old, new[] { "26/12/01 10:00:00 前回の行" });
            // Set before the log box is attached, since attaching is what replays the old file.
            settings.Log_OldLogRead = true;
            settings.Log_LastWriteFile = old;
            try
            {
                // Attach assigns Log_TextBox, and the old file's line is written into the new log.
                Assert.Contains("26/12/01 10:00:00 前回の行\r\n", TestLog.Attach(settings).ToString());
            }
            finally
            {
                // Reset in finally because XML_Control keeps state that the next test would
                // otherwise see.
                settings.Log_OldLogRead = false;
            }
        }
    }
}
