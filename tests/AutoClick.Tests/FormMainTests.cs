/*
 * One test opens the real main form with no license server answering and checks that the list
 * stays locked. The other sorts a SortableBindingList through IBindingList by a comparable column
 * in both directions, then by a Point column that leaves the order alone.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SortableBindingLists;
using Xunit;

namespace AutoClick.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void WithNoLicenceServerTheListStaysLockedAndTheLogSaysWhy()
        {
            // Clears the static log writer so the text box shows only this form's output.
            TestLog.Reset();
            using (FormMain form = new FormMain())
            {
                // Show raises Load, which runs the license check.
                form.Show();
                // The controls are private fields, so they are found by name, searching nested
                // controls.
                DataGridView grid = (DataGridView)form.Controls.Find("dataGridViewAction", true)[0];
                ToolStrip strip = (ToolStrip)form.Controls.Find("toolStripMain", true)[0];
                TextBox log = (TextBox)form.Controls.Find("textBoxLog", true)[0];

                Assert.Null(grid.DataSource);
                Assert.False(strip.Items["toolStripButtonSave"].Enabled);
                // The log explains why the list was not loaded.
                Assert.Contains("認証サーバーの応答がありませんでした", log.Text);
                form.Close();
            }
        }

        [Fact]
        public void ListSortsByAComparableColumnBothWaysAndLeavesOthersAsTheyWere()
        {
            SortableBindingList<cAutoClickData> list = new SortableBindingList<cAutoClickData>(new List<cAutoClickData>()
            {
                new cAutoClickData() { Name = "b", Position = new Point(2, 2) },
                new cAutoClickData() { Name = "a", Position = new Point(1, 1) },
                new cAutoClickData() { Name = "c", Position = new Point(3, 3) },
            });
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(cAutoClickData));
            // The Name column is located by its display name "登録名".
            PropertyDescriptor name = props.Cast<PropertyDescriptor>().Single(p => p.DisplayName == "登録名");
            // BindingList implements ApplySort explicitly, so the call goes through the interface.
            IBindingList bindingList = list;

            bindingList.ApplySort(name, ListSortDirection.Ascending);
            Assert.Equal(new[] { "a", "b", "c" }, list.Select(d => d.Name));
            bindingList.ApplySort(name, ListSortDirection.Descending);
            Assert.Equal(new[] { "c", "b", "a" }, list.Select(d => d.Name));
            bindingList.ApplySort(props["Position"], ListSortDirection.Ascending);
            // Point is not IComparable, so the previous descending order stays.
            Assert.Equal(new[] { "c", "b", "a" }, list.Select(d => d.Name));
        }
    }
}
