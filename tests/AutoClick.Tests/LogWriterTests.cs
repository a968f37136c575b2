/*
 * Tests LogWrite: timestamped lines go to a log file and a TextWriter, a missing folder is
 * created, the file is released on Dispose, an empty path writes only to the writer, and daily
 * mode writes to a dated file in a folder named after the log file.
 */
using System;
using System.IO;
using System.Text;
using File_Ctrls;
using MyLogWriter;
using Xunit;

namespace AutoClick.Tests
{
    public class LogWriterTests
    {
        [Fact]
        public void LogWriteStampsLinesIntoItsFileAndTheTextWriter()
        {
            // The "sub" folder does not exist yet, so LogWrite has to create it.
            string file = Path.Combine(TestLog.NewFolder(), "sub", "test.log");
            StringBuilder shown = new StringBuilder();
            ConsoleWriter writer = new ConsoleWriter();
            writer.OnWrite += (buffer, index, count) => shown.Append(buffer, index, count);

            LogWrite log = new LogWrite(file, true, writer, true);
            log.Write("first");
            // With false, the line reaches only the writer and gets no timestamp.
            log.Write("second", false);

            // Only "first" is in the file.
            string line = Assert.Single(File_Ctrl.ReadLine(file));
            Assert.Matches(@"^\d\d/\d\d/\d\d \d\d:\d\d:\d\d first$", line);
            // The writer sees the stamped line first, then the unstamped "second", each ending in
            // CRLF.
            Assert.Equal(line + "\r\nsecond\r\n", shown.ToString());

            log.Dispose();
            // Opening with FileShare.None throws if LogWrite still held the file, so getting here
            // shows Dispose released it.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }

            // With an empty file name there is no file, and the writer still receives the line.
            new LogWrite("", false, writer, true).Write("third", false);
            Assert.EndsWith("third\r\n", shown.ToString());
        }

        [Fact]
        public void DailyLogGoesIntoAFolderNamedAfterTheFile()
        {
            string dir = TestLog.NewFolder();

            LogWrite log = new LogWrite(Path.Combine(dir, "day.log"), true, true);
            log.Write("x");

            // The folder takes the file name without its extension, and the file is named by
            // today's date as yyyyMMdd.
            Assert.True(File.Exists(Path.Combine(dir, "day", DateTime.Now.ToString("yyyyMMdd") + ".log")));
        }
    }
}
