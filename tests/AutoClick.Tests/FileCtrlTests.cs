/*
 * Tests File_Ctrl: text lines read with and without blank-line and prefix skipping, a head line
 * inserted at the top, "key:value" and "[title]" files parsed into dictionaries and lists, an
 * XmlSerializer round trip, and file names made valid and unused. It also covers folders listed by
 * name or creation time and a search for the newest matching file. Every test works in its own
 * fresh temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using File_Ctrls;
using Xunit;

namespace AutoClick.Tests
{
    public class FileCtrlTests
    {
        [Fact]
        public void TextLinesAreWrittenAndReadWithBlankLinesSkipWordsAndAHeadLine()
        {
            string file = Path.Combine(TestLog.NewFolder(), "lines.txt");
            // The lines cover plain text, a blank line, a line starting with "//" and one
            // containing "//" later on.
            File_Ctrl.WriteLine(file, new List<string>() { "a", "", "//skip", "b //x" });

            Assert.Equal(new[] { "a", "", "//skip", "b //x" }, File_Ctrl.ReadLine(file));
            // True drops only blank lines.
            Assert.Equal(new[] { "a", "//skip", "b //x" }, File_Ctrl.ReadLine(file, true));
            // The "//" prefix drops only lines that start with it, so "b //x" stays.
            Assert.Equal(new[] { "a", "b //x" }, File_Ctrl.ReadLine(file, Encoding.UTF8, "//", true));

            // The head line is inserted before the existing lines, not in place of them.
            File_Ctrl.WriteHeadLine(file, "head");
            Assert.Equal(new[] { "head", "a", "", "//skip", "b //x" }, File_Ctrl.ReadLine(file));
        }

        [Fact]
        public void KeyValueAndTitledFilesAreRead()
        {
            string dir = TestLog.NewFolder();
            string keys = Path.Combine(dir, "keys.txt");
            // Key "a" appears twice, "b" has two colons, "c" is behind "//", and "d" is plain.
            File.WriteAllText(keys, "a:1\na:2\nb:x:y\n//c:3\nd:4\n");
            string titled = Path.Combine(dir, "titled.txt");
            // Titles are "one", "//two", a second "one" and an empty one, each followed by a body
            // line.
            File.WriteAllText(titled, "[one]\r\nbody1\r\n[//two]\r\nbody2\r\n[one]\r\nagain\r\n[]\r\nnone\r\n");

            // Traced: the first "a" (value 1) wins, "b:x:y" is dropped for its extra colon,
            // "//c:3" is skipped, and "d:4" is kept.
            Assert.Equal(new Dictionary<string, string>() { { "a", "1" }, { "d", "4" } }, File_Ctrl.ReadDictionary(keys));

            // The dictionary keeps only the first "one", and drops the "//" title, the duplicate
            // and the empty title.
            Assert.Equal(new Dictionary<string, string>() { { "one", "body1\r\n" } }, File_Ctrl.ReadContentsDictionary(titled));
            List<ContentsText> texts = File_Ctrl.ReadContentsText(titled);
            // The list keeps the "//" title and the duplicate, but still drops the empty title.
            Assert.Equal(new[] { "one", "//two", "one" }, texts.Select(t => t.Title));
            // Here the description starts with the line break after the title, while the
            // dictionary body for the first "one" did not.
            Assert.Equal("\r\nagain\r\n", texts[2].Description);
        }

        [Fact]
        public void SerializerFilesRoundTripAndAMissingFileGivesNull()
        {
            string file = Path.Combine(TestLog.NewFolder(), "data.xml");
            XmlSerializer serializer = new XmlSerializer(typeof(List<string>));

            // Japanese text checks that the file's encoding round-trips.
            File_Ctrl.WriteSerializer(file, serializer, new List<string>() { "x", "日本語" });

            Assert.Equal(new[] { "x", "日本語" }, (List<string>)File_Ctrl.ReadSerializer(file, serializer));
            // A missing file gives null instead of throwing, which is what AppSettings.Load turns
            // into empty settings.
            Assert.Null(File_Ctrl.ReadSerializer(file + ".none", serializer));
        }

        [Fact]
        public void FileNamesAreMadeValidAndUnused()
        {
            string dir = TestLog.NewFolder();
            string file = Path.Combine(dir, "a.xml");
            // a.xml, a_.xml, a_000.xml and c already exist, so the renaming below has to skip past
            // them.
            File.WriteAllText(file, "");
            File.WriteAllText(Path.Combine(dir, "a_.xml"), "");
            File.WriteAllText(Path.Combine(dir, "a_000.xml"), "");
            File.WriteAllText(Path.Combine(dir, "c"), "");

            // Traced: "/" and each "\0" become "_", turning "a/b\0c\0.txt" into "a_b_c_.txt".
            Assert.Equal("a_b_c_.txt", File_Ctrl.ValidFileName("a/b\0c\0.txt"));
            // a.xml and a_.xml are taken, so underscores are added until "a__.xml" is free.
            // Replace turns any backslashes into "/" so the result matches Path.Combine.
            Assert.Equal(Path.Combine(dir, "a__.xml"), File_Ctrl.Check_File_Exists(file).Replace('\\', '/'));
            // a_000.xml is taken, so the number moves on to 001.
            Assert.Equal(Path.Combine(dir, "a_001.xml"), File_Ctrl.Check_File_Exists_Number(file).Replace('\\', '/'));
            // b.xml does not exist, yet the numbered form still comes back with 000.
            Assert.Equal(Path.Combine(dir, "b_000.xml"), File_Ctrl.Check_File_Exists_Number(Path.Combine(dir, "b.xml")).Replace('\\', '/'));
            // A name without an extension gets its underscore or number at the end.
            Assert.Equal(Path.Combine(dir, "c_"), File_Ctrl.Check_File_Exists(Path.Combine(dir, "c")).Replace('\\', '/'));
            Assert.Equal(Path.Combine(dir, "c_000"), File_Ctrl.Check_File_Exists_Number(Path.Combine(dir, "c")).Replace('\\', '/'));
        }

        [Fact]
        public void FoldersAreListedInNameOrCreationOrderAndSearchedForTheNewestMatch()
        {
            string dir = TestLog.NewFolder();
            string b = Path.Combine(dir, "b.log");
            File.WriteAllText(b, "");
            // Over a second apart, so b.log's creation time is clearly earlier than a.log's.
            Thread.Sleep(1100);
            string a = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName, "a.log");
            string c = Path.Combine(dir, "a.log");
            File.WriteAllText(c, "");
            File.WriteAllText(a, "");
            // A write time a day ahead makes sub/a.log the newest match.
            File.SetLastWriteTime(a, DateTime.Now.AddDays(1));

            // By name, a.log comes before b.log. The file in "sub" is not in either list.
            Assert.Equal(new[] { c, b }, File_Ctrl.FilesList(dir, true, 0));
            // Order 1 lists by creation time, so the older b.log comes first.
            Assert.Equal(new[] { b, c }, File_Ctrl.FilesList(dir, true, 1));
            // "a." matches both a.log files, and the one in "sub" wins for its newer write time.
            Assert.Equal(a, File_Ctrl.IndexOf(dir, "a."));
        }
    }
}
