/*
 * Tests the text-file storage of cAutoClickData: a full list round trip, reading lines without a
 * version, skipping short lines, appending single entries with blank names replaced, and building
 * cActionData from an entry or from another action. Each test uses its own fresh temp folder from
 * TestLog.NewFolder, so files never carry over between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace AutoClick.Tests
{
    public class AutoClickDataTests
    {
        [Fact]
        public void SavedListLoadsBackEveryField()
        {
            string file = Path.Combine(TestLog.NewFolder(), "ActionList.txt");
            // The file is pre-filled so the count check below shows that the list save replaces
            // the old contents instead of appending.
            File.WriteAllText(file, "replaced\n");
            List<cAutoClickData> list = new List<cAutoClickData>()
            {
                new cAutoClickData() { Name = "OK", Position = new Point(-5, 20), BackColor = Color.FromArgb(255, 10, 20, 30), Click = eActionPattern.wait_success, ProcessName = "notepad", ExeName = "notepad.exe" },
                new cAutoClickData() { Name = "閉じる", Position = new Point(7, 8), BackColor = Color.Red, Click = eActionPattern.capture },
            };

            // The first entry uses a negative X and explicit ARGB, and the second uses Japanese
            // text and a named color, to exercise parsing and encoding.
            Assert.True(cAutoClickData.Save_Data(file, list));
            List<cAutoClickData> loaded = cAutoClickData.Load_Data(file);

            // Exactly two entries means the "replaced" line is gone.
            Assert.Equal(2, loaded.Count);
            for (int i = 0; i < 2; i++)
            {
                // Entries written by Save_Data read back as version 1.
                Assert.Equal(1, loaded[i].Ver);
                Assert.Equal(list[i].Name, loaded[i].Name);
                Assert.Equal(list[i].Position, loaded[i].Position);
                // Compared by ToArgb because Color equality also compares whether the color is
                // named, so Color.Red would not equal a loaded unnamed red.
                Assert.Equal(list[i].BackColor.ToArgb(), loaded[i].BackColor.ToArgb());
                Assert.Equal(list[i].Click, loaded[i].Click);
                Assert.Equal(list[i].ProcessName, loaded[i].ProcessName);
                Assert.Equal(list[i].ExeName, loaded[i].ExeName);
            }
        }

        [Fact]
        public void VersionZeroLinesLoadAndShortLinesAreSkipped()
        {
            string file = Path.Combine(TestLog.NewFolder(), "ActionList.txt");
            // The first line has five tab-separated fields and no version. The second has only
            // three fields.
            File.WriteAllLines(file, new[] { "old\t{X=1,Y=2}\t-16777216\t2\tcalc", "a\tb\tc" });

            List<cAutoClickData> loaded = cAutoClickData.Load_Data(file);

            // Assert.Single shows the three-field line was skipped rather than loaded half-filled.
            cAutoClickData data = Assert.Single(loaded);
            Assert.Equal(0, data.Ver);
            Assert.Equal("old", data.Name);
            Assert.Equal(new Point(1, 2), data.Position);
            // The click field 2 in the old format loads as right_single.
            Assert.Equal(eActionPattern.right_single, data.Click);
            Assert.Equal("calc", data.ProcessName);
        }

        [Fact]
        public void EntrySaveAppendsAndNamesABlankEntry()
        {
            string file = Path.Combine(TestLog.NewFolder(), "ActionList.txt");
            cAutoClickData data = new cAutoClickData() { Name = " " };

            // The instance Save_Data appends, so two calls leave two entries in the file.
            Assert.True(data.Save_Data(file));
            Assert.True(data.Save_Data(file));

            List<cAutoClickData> loaded = cAutoClickData.Load_Data(file);
            Assert.Equal(2, loaded.Count);
            // A name of only whitespace is stored as "NoName".
            Assert.All(loaded, d => Assert.Equal("NoName", d.Name));
        }

        [Fact]
        public void ActionDataIsMadeFromAnEntryOrCopiedFromAnotherAction()
        {
            cAutoClickData entry = new cAutoClickData() { Name = "n", Position = new Point(3, 4), BackColor = Color.Blue, Click = eActionPattern.finish, ProcessName = "p", ExeName = "e" };

            // Fields come from the entry. ProcessCheck starts true and WaitTime starts at 1, as
            // asserted below.
            cActionData action = new cActionData(entry);
            Assert.Equal(new object[] { "n", new Point(3, 4), Color.Blue, eActionPattern.finish, "p", "e" },
                         new object[] { action.Name, action.Position, action.BackColor, action.Click, action.ProcessName, action.ExeName });
            Assert.True(action.ProcessCheck);
            Assert.Equal(1, action.WaitTime);

            action.WaitTime = 5;
            action.ColorCheck = true;
            // Conditional is an int. The copy below reads 3 for Success.
            action.Conditional = (int)eConditionPattern.Success;
            // The copy constructor carries WaitTime, ColorCheck, ProcessCheck and Conditional, not
            // just the entry fields.
            cActionData copy = new cActionData(action);
            Assert.Equal(new object[] { "n", 5, true, true, 3 },
                         new object[] { copy.Name, copy.WaitTime, copy.ColorCheck, copy.ProcessCheck, copy.Conditional });
        }
    }
}
