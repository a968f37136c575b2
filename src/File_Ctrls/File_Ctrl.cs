/*
 * Static helpers for reading and writing text files, line lists, key/value files, bracket-titled
 * sections and XML-serialized objects, plus file naming, launching and folder utilities. Write
 * paths go through ValidFileFullName, which replaces invalid characters in the file name only;
 * read paths mostly check existence on the raw name and return an empty or null result when the
 * file is missing. Readers swallow exceptions and return whatever was gathered before the failure.
 * ReadContentsDictionary and ReadContentsText build on Read, and WriteHeadLine builds on ReadLine,
 * so changing those readers changes their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace File_Ctrls
{
    using System.IO;
    using System.Xml.Serialization;
    /// <summary>
    /// Holds one titled section parsed by ReadContentsText; both fields start as empty strings, so
    /// a default instance never has null text.
    /// </summary>
    public class ContentsText
    {
        #region 変数
        public string Title = "";
        public string Description = "";
        #endregion

        #region コンストラクタ
        public ContentsText()
        {
        }
        #endregion

    }

    class File_Ctrl
    {
        #region メソッド
        /// <summary>
        /// Writes the text as-is with no newline; the default Append mode creates the file if
        /// absent, while FileMode.Create would truncate it, and FileShare.ReadWrite lets other
        /// handles read or write the file meanwhile.
        /// </summary>
        public static void Write(string fileName, string writeData, FileMode mode = FileMode.Append)
        {
            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, mode, FileAccess.Write, FileShare.ReadWrite, 128))
            {
                using (var stw = new StreamWriter(filestream))
                {
                    stw.Write(writeData);
                    stw.Close();
                }
            }
        }

        /// <summary>
        /// Same as Write but ends the text with the writer's newline, so repeated appended calls
        /// build one line per call.
        /// </summary>
        public static void WriteLine(string fileName, string writeData, FileMode mode = FileMode.Append)
        {
            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, mode, FileAccess.Write, FileShare.ReadWrite, 128))
            {
                using (var stw = new StreamWriter(filestream))
                {
                    stw.WriteLine(writeData);
                    stw.Close();
                }
            }
        }

        /// <summary>
        /// Opens the file once and writes every string as its own line; an empty list still opens
        /// the file, which creates it in Append mode.
        /// </summary>
        public static void WriteLine(string fileName, List<string> writeDatas, FileMode mode = FileMode.Append)
        {
            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, mode, FileAccess.Write, FileShare.ReadWrite, 128))
            {
                using (var stw = new StreamWriter(filestream))
                {
                    foreach (string writeData in writeDatas)
                    {
                        stw.WriteLine(writeData);
                    }
                    stw.Close();
                }
            }
        }

        /// <summary>
        /// Uses the named encoding instead of the StreamWriter default, with "shift_jis" unless
        /// another name is given; the name goes to Encoding.GetEncoding, so an unknown name throws
        /// before anything is written.
        /// </summary>
        public static void WriteLine_Encoding(string fileName, List<string> writeDatas, string encData="shift_jis", FileMode mode = FileMode.Append)
        {
            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, mode, FileAccess.Write, FileShare.ReadWrite, 128))
            {
                using (var stw = new StreamWriter(filestream,Encoding.GetEncoding(encData)))
                {
                    foreach (string writeData in writeDatas)
                    {
                        stw.WriteLine(writeData);
                    }
                    stw.Close();
                }
            }
        }

        /// <summary>
        /// Prepends a line by reading all existing lines, then recreating the file with the new
        /// line first and the old lines after it.
        /// </summary>
        public static void WriteHeadLine(string fileName, string writeData)
        {
            // Must run before the FileMode.Create below truncates the file; a missing file yields
            // an empty list, so the result is just the new line.
            List<string> lists = ReadLine(fileName);

            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 128))
            {
                using (var stw = new StreamWriter(filestream))
                {
                    stw.WriteLine(writeData);
                    foreach (string lineData in lists)
                    {
                        stw.WriteLine(lineData);
                    }
                    stw.Close();
                }
            }
        }

        /// <summary>
        /// Always overwrites the file with the serialized object; the serializer must be built for
        /// the object's type or Serialize throws.
        /// </summary>
        public static void WriteSerializer(string fileName, XmlSerializer serializer, Object writeDatas)
        {
            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 128))
            {
                using (var stw = new StreamWriter(filestream))
                {
                    serializer.Serialize(stw, writeDatas);
                    stw.Close();
                }
            }
        }

        /// <summary>
        /// Returns the whole file as one string, or an empty string when the file is missing; a
        /// read error is swallowed and also leaves the empty string.
        /// </summary>
        public static string Read(string fileName)
        {
            string readData = "";
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists == false)
            {
                return readData;
            }

            using (FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 128))
            {
                using (var str = new StreamReader(filestream))
                {
                    try
                    {
                        readData = str.ReadToEnd();
                    }
                    catch
                    {
                    }

                    str.Close();
                }
            }
            return readData;
        }
        /// <summary>
        /// Reads line by line until Peek reports end of stream; with NoWhiteSpace true, empty and
        /// whitespace-only lines are dropped, otherwise every line is kept.
        /// </summary>
        public static List<string> ReadLine(string fileName, Encoding enc, bool NoWhiteSpace = false)
        {
            List<string> readDatas = new List<string>();
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists == false)
            {
                return readDatas;
            }

            using (FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 128))
            {
                using (var str = new StreamReader(filestream, enc))
                {
                    try
                    {
                        while (str.Peek() > -1)
                        {
                            string readData = str.ReadLine();
                            // The condition keeps a line when it has visible text or when
                            // filtering is off, so only NoWhiteSpace true removes blank lines.
                            if (string.IsNullOrWhiteSpace(readData) == false || NoWhiteSpace == false)
                            {
                                readDatas.Add(readData);
                            }
                        }
                    }
                    catch
                    {
                    }

                    str.Close();
                }
            }
            return readDatas;
        }
        /// <summary>
        /// Like the other ReadLine overload, but also drops lines that begin with skip_Words; for
        /// example with "#" the line "#note" is dropped while " #note" is kept because its match is
        /// not at position 0.
        /// </summary>
        public static List<string> ReadLine(string fileName, Encoding enc,string skip_Words ,bool NoWhiteSpace = false)
        {
            List<string> readDatas = new List<string>();
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists == false)
            {
                return readDatas;
            }

            using (FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 128))
            {
                using (var str = new StreamReader(filestream, enc))
                {
                    try
                    {
                        while (str.Peek() > -1)
                        {
                            string readData = str.ReadLine();
                            if (string.IsNullOrWhiteSpace(readData) == false || NoWhiteSpace == false)
                            {
                                if (readData.IndexOf(skip_Words) != 0)
                                {
                                    readDatas.Add(readData);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    str.Close();
                }
            }
            return readDatas;
        }

        /// <summary>
        /// UTF-8 shortcut for the encoding overload; WriteHeadLine reads through this.
        /// </summary>
        public static List<string> ReadLine(string fileName, bool NoWhiteSpace = false)
        {
            return ReadLine(fileName, Encoding.UTF8, NoWhiteSpace);
        }

        /// <summary>
        /// Parses lines of the form key:value into a dictionary; a line must split into exactly two
        /// parts, so "a:b:c" and "a" are ignored, and the first occurrence of a key wins over later
        /// duplicates.
        /// </summary>
        public static Dictionary<string, string> ReadDictionary(string fileName, bool commentRead = false)
        {
            Dictionary<string, string> readdata = new Dictionary<string, string>();

            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists == false)
            {
                return readdata;
            }

            using (FileStream filestream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 128))
            {
                using (var str = new StreamReader(filestream))
                {
                    try
                    {
                        while (str.Peek() > -1)
                        {
                            string stritem = str.ReadLine();
                            // Keys and values are not trimmed, so "name: Bob" stores the value "
                            // Bob" with its leading space.
                            string[] sName = stritem.Split(':');
                            if (sName.Length == 2 && readdata.ContainsKey(sName[0]) == false)
                            {
                                // With commentRead true, keys starting with "//" are skipped here;
                                // with false they are added and then removed by the cleanup block
                                // below.
                                if (commentRead == false || sName[0].IndexOf("//") != 0)
                                {
                                    readdata.Add(sName[0], sName[1]);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    str.Close();
                }
            }
            {
                // Removes every key that starts with "//", whatever commentRead was, so comment
                // lines never reach the caller; the keys are copied into a list first because the
                // dictionary cannot be changed while being enumerated.
                List<string> removeitems = readdata.Where(kvp => kvp.Key.IndexOf("//") == 0).Select(kvp => kvp.Key).ToList();
                foreach (var item in removeitems)
                {
                    readdata.Remove(item);
                }

                return readdata;
            }
        }

        /// <summary>
        /// Parses sections like "[Title]\r\nBody" into title-to-body pairs by splitting the whole
        /// file on startTitle, then each chunk on endTitle.
        /// </summary>
        public static Dictionary<string, string> ReadContentsDictionary(string fileName, bool commentRead = false, string startTitle = "[", string endTitle = "]")
        {
            Dictionary<string, string> readdata = new Dictionary<string, string>();

            string alldata = Read(fileName);
            // RemoveEmptyEntries drops the empty piece before the first "[", so text ahead of the
            // first title only survives as a chunk if it is non-empty, and it is then rejected
            // because it lacks an endTitle split.
            string[] sAll = alldata.Split(new string[] { startTitle }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string stritem in sAll)
            {
                string[] sName = stritem.Split(new string[] { endTitle }, StringSplitOptions.RemoveEmptyEntries);
                // A chunk is kept only when it splits into exactly two non-blank parts; a body
                // containing "]" splits into three parts and the whole section is dropped, and a
                // repeated title keeps its first body.
                if (sName.Length == 2 && string.IsNullOrWhiteSpace(sName[0]) == false && string.IsNullOrWhiteSpace(sName[1]) == false &&
                    readdata.ContainsKey(sName[0]) == false)
                {
                    if (commentRead == false || sName[0].IndexOf("//") != 0)
                    {
                        // Strips the single CRLF right after the title, so "Title]\r\nBody" stores
                        // "Body"; other line endings and trailing newlines stay in the body.
                        if (sName[1].IndexOf("\r\n") == 0)
                        {
                            sName[1] = sName[1].Substring(2);
                        }
                        readdata.Add(sName[0], sName[1]);
                    }
                }
            }

            {
                // As in ReadDictionary, titles starting with "//" are always removed at the end,
                // so commentRead only changes when they are filtered out.
                List<string> removeitems = readdata.Where(kvp => kvp.Key.IndexOf("//") == 0).Select(kvp => kvp.Key).ToList();
                foreach (var item in removeitems)
                {
                    readdata.Remove(item);
                }

                return readdata;
            }
        }

        /// <summary>
        /// Uses the same section parse as ReadContentsDictionary but returns every valid section in
        /// file order, keeps duplicate titles, leaves the leading CRLF in each Description and does
        /// no "//" filtering.
        /// </summary>
        public static List<ContentsText> ReadContentsText(string fileName, string startTitle = "[", string endTitle = "]")
        {
            List<ContentsText> readdata = new List<ContentsText>();
            string alldata = Read(fileName);
            string[] sAll = alldata.Split(new string[] { startTitle }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string stritem in sAll)
            {
                string[] sName = stritem.Split(new string[] { endTitle }, StringSplitOptions.RemoveEmptyEntries);
                if (sName.Length == 2 && string.IsNullOrWhiteSpace(sName[0]) == false && string.IsNullOrWhiteSpace(sName[1]) == false)
                {
                    ContentsText cntext = new ContentsText();
                    cntext.Title = sName[0];
                    cntext.Description = sName[1];
                    readdata.Add(cntext);
                }
            }
            return readdata;
        }
        /// <summary>
        /// Returns the deserialized object, or null when the file is missing or deserialization
        /// fails; callers must check for null and cast to the serializer's type.
        /// </summary>
        public static object ReadSerializer(string fileName, XmlSerializer serializer)
        {
            object readdata = null;
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists == false)
            {
                return readdata;
            }
            string fileDirName = ValidFileFullName(fileName);

            using (FileStream filestream = new FileStream(fileDirName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 128))
            {
                using (var str = new StreamReader(filestream))
                {
                    try
                    {
                        readdata = serializer.Deserialize(str);
                    }
                    catch
                    {
                    }

                    str.Close();
                }
            }
            return readdata;
        }
        #endregion

        #region ファイルに関係あるメソッド
        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars reports with '_', so "report
        /// 1/2.txt" becomes "report 1_2.txt"; meant for a bare name, since path separators are
        /// replaced too.
        /// </summary>
        public static string ValidFileName(string s)
        {
            string resultFileName = s;
            char[] invalidChars = Path.GetInvalidFileNameChars();
            foreach (char invalidChar in invalidChars)
            {
                resultFileName = resultFileName.Replace(invalidChar, '_');
            }
            return resultFileName;
        }
        /// <summary>
        /// Sanitizes only the final name part of a path and keeps the directory part, by building
        /// the cleaned name and substituting it into the full path; when nothing changes the full
        /// path is returned as FileInfo resolved it.
        /// </summary>
        private static string ValidFileFullName(string s)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(s);
            string resultFileName = fi.Name;
            char[] invalidChars = Path.GetInvalidFileNameChars();
            foreach (char invalidChar in invalidChars)
            {
                resultFileName = resultFileName.Replace(invalidChar, '_');
            }
            {
                string resultFullName = fi.FullName;
                if (fi.Name != resultFileName)
                {
                    resultFullName = resultFullName.Replace(fi.Name, resultFileName);
                }
                return resultFullName;
            }

        }

        /// <summary>
        /// Deletes through FileInfo, which does not throw when the file is already absent.
        /// </summary>
        public static void Delete(string fileName)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(fileName);
            f.Delete();
        }
        public static bool Exists(string fileName)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(fileName);
            return f.Exists;
        }
        /// <summary>
        /// Finds an unused name by adding "_" before the extension until no file exists, so if
        /// "a.xml" and "a_.xml" exist the result is "a__.xml"; an unused input is returned
        /// unchanged.
        /// </summary>
        public static string Check_File_Exists(string fileName)
        {
            string resultFileName = fileName;

            System.IO.FileInfo f = new System.IO.FileInfo(resultFileName);
            while (f.Exists == true)
            {
                // 無理やり、FileName_.xmlとして作成する。
                string nameWithoutExtension = Path.GetFileNameWithoutExtension(f.Name);
                resultFileName = Check_Folder_Path(f.DirectoryName) + nameWithoutExtension + "_" + f.Extension;
                f = new System.IO.FileInfo(resultFileName);
            }

            return resultFileName;
        }

        //　fileNameのようなファイルを検索をして存在しないfileNameのようなファイル名を返す
        public static string Check_File_Exists_Number(string fileName, string supply = "{0:D3}")
        {
            // Unlike Check_File_Exists, this always returns a numbered name even when fileName
            // itself is free; the count starts at 0 and goes up until a name is unused.
            string resultFileName = fileName;

            System.IO.FileInfo f = new System.IO.FileInfo(resultFileName);
            int count = 0;
            do
            {
                f = new System.IO.FileInfo(fileName);
                // 無理やり、FileName_000.xmlとして作成する。
                string nameWithoutExtension = Path.GetFileNameWithoutExtension(f.Name);
                // With the default "{0:D3}", "log.txt" gives "log_000.txt", then "log_001.txt" and
                // so on, and the number widens past 999; supply must be a format string with a {0}
                // slot.
                string FileNumStr = string.Format(supply, count);
                resultFileName = Check_Folder_Path(f.DirectoryName) + nameWithoutExtension + "_" + FileNumStr + f.Extension;
                count++;
                f = new System.IO.FileInfo(resultFileName);
            } while (f.Exists == true);

            return resultFileName;
        }
        /// <summary>
        /// Starts the file through Process.Start using its full path and returns silently when the
        /// file does not exist.
        /// </summary>
        public static void Executable(string fileName)
        {
            //ファイルが存在しているか確認する
            System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
            if (fi.Exists == false)
            {
                return;
            }

            //.NET Framework 2.0以降
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            //起動するファイルのパスを取得
            psi.FileName = fi.FullName;

            //プロセスを開始する
            Process.Start(psi);
        }
        #endregion

        #region フォルダに関係あるメソッド
        //FileName に対して、最新の一致するFileを探す
        public static string IndexOf(string dirName, string fileName)
        {
            // Searches dirName and all subfolders for names containing fileName and returns the
            // full path of the most recently written match, or an empty string when nothing
            // matches.
            string retstr = "";
            var matchFiles = System.IO.Directory.EnumerateFiles(dirName, "*" + fileName + "*", System.IO.SearchOption.AllDirectories);

            // A default DateTime is the smallest value, so the first match always replaces it; on
            // equal write times the earlier enumerated file is kept.
            DateTime dt = new DateTime();
            foreach (var ret in matchFiles)
            {
                System.IO.FileInfo fio = new System.IO.FileInfo(ret);
                if (dt < fio.LastWriteTime)
                {
                    dt = fio.LastWriteTime;
                    retstr = fio.FullName;
                }
            }

            return retstr;
        }

        /// <summary>
        /// Lists only the top-level files of dirName as full paths; sort type 0 and any unknown
        /// type sort by path, and type 1 sorts by creation time.
        /// </summary>
        public static List<string> FilesList(string dirName, bool sort = false, int sortType = 0)
        {
            List<string> fileNames = new List<string>(Directory.GetFiles(dirName));
            if (sort == true)
            {
                switch (sortType)
                {
                    case 0:
                        fileNames.Sort();
                        break;
                    case 1:
                        List<string> stampedList = new List<string>();
                        foreach (string tmpFile in fileNames)
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(tmpFile);
                            // Prefixes each path with a 12-digit creation stamp and "_", so
                            // sorting these strings orders by time and files created in the same
                            // second fall back to path order.
                            stampedList.Add(fi.CreationTime.ToString("yyMMddHHmmss") + "_" + tmpFile);
                        }
                        stampedList.Sort();
                        fileNames = new List<string>();
                        for (int ii = 0; ii < stampedList.Count; ii++)
                        {
                            // Drops the 13-character prefix, 12 stamp digits plus the underscore,
                            // to recover the original path.
                            fileNames.Add(stampedList[ii].Substring(13));
                        }
                        break;
                    default:
                        fileNames.Sort();
                        break;
                }
            }
            return fileNames;
        }

        /// <summary>
        /// Wraps every top-level file of dirName in a FileInfo, in the order Directory.GetFiles
        /// returns them, with no sorting.
        /// </summary>
        public static List<System.IO.FileInfo> FilesInfoList(string dirName)
        {
            List<string> fileNames = new List<string>(Directory.GetFiles(dirName));
            List<System.IO.FileInfo> result = new List<System.IO.FileInfo>();
            foreach (string fileName in fileNames)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                result.Add(fi);
            }
            return result;
        }

        /// <summary>
        /// Ensures the path ends in a backslash so a file name can be concatenated directly; the
        /// path must be non-empty because its last character is read.
        /// </summary>
        public static string Check_Folder_Path(string path)
        {
            string resultPath = path;
            if (resultPath[resultPath.Length - 1] != '\\')
            {
                resultPath += '\\';
            }
            return resultPath;
        }

        /// <summary>
        /// Treats the path as a folder after cutting any extension off its full form, so
        /// "C:\data\out.csv" leads to the folder "C:\data\out\"; returns true when that folder had
        /// to be created and false when it already existed.
        /// </summary>
        public static bool Check_Folder_Exists(string path)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(path);
            string resultPath = fi.FullName;

            if (fi.Extension.Length > 0)
            {
                resultPath = resultPath.Substring(0, resultPath.Length - fi.Extension.Length);
            }
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(resultPath + "\\");
            if (dir.Exists == false)
            {
                dir.Create();
                return true;
            }
            return false;
        }

        #endregion
    }
}
