/*
 * Checks that assigning Value to a ToolStripNumericUpDown hosted in a ToolStrip raises
 * ValueChanged with that same item as the sender.
 */
using System.Windows.Forms;
using Xunit;

namespace AutoClick.Tests
{
    public class ToolStripNumericUpDownTests
    {
        [Fact]
        public void ValueChangeIsRelayedWithTheItemAsSender()
        {
            using (ToolStrip strip = new ToolStrip())
            {
                ToolStripNumericUpDown item = new ToolStripNumericUpDown();
                strip.Items.Add(item);
                object sender = null;
                // The handler records the sender, and it stays null if the event never fires, so
                // the reference check below also fails when ValueChanged is not raised.
                item.ValueChanged += (s, e) => sender = s;

                item.Value = 5;

                Assert.Same(item, sender);
            }
        }
    }
}
