/*
 * Delivers log text to a file, to a TextWriter, or to both. ConsoleWriter is a TextWriter that
 * writes nowhere itself: every char it receives is handed to subscribers of its OnWrite event, so
 * it can be passed to LogWrite as the TextWriter target. LogWrite opens its file only on the first
 * write that goes to the file. It reopens the file when the computed path changes, which with
 * nameAddDay starts a new dated file each day. Dispose closes the file, but a later file write
 * simply opens it again.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MyLogWriter
{
    /// <summary>
    /// コンソールに表示する文字列をイベントで通知する（新しく作ったTextWriter）
    /// </summary>
    public class ConsoleWriter : TextWriter
    {
        public delegate void WriteEventHandler(char[] buffer, int index, int count);
        /// <summary>
        /// Backing delegate for OnWrite; it is null while nobody is subscribed.
        /// </summary>
        private WriteEventHandler OnWriteEvent;

        /// <summary>
        /// エンコーディングは既定のエンコーディングにしておく（日本語文字が含まれてもOK）
        /// </summary>
        public override Encoding Encoding {
            // Only reported to callers, because the overrides below deal in chars and never encode
            // anything.
            get{ return Encoding.Default; }
        }

        /// <summary>
        /// 書き込まれた時のイベント
        /// </summary>
        public event WriteEventHandler OnWrite {
            add    { this.OnWriteEvent += value; }
            remove { this.OnWriteEvent -= value; }
        }

        /// <summary>
        /// 書き込まれた時に呼び出される関数
        /// </summary>
        public override void Write(char[] buffer, int index, int count)
        {
            if (this.OnWriteEvent != null)
            {
                // Handlers receive the caller's own array, with index and count marking the slice
                // that was written.
                OnWriteEvent(buffer, index, count);
            }
        }

        /// <summary>
        /// 文字が書き込まれた場合もイベントを呼び出すように
        /// </summary>
        public override void Write(char value)
        {
            // TextWriter's base methods end up in these two overrides, so wrapping the char in a
            // one-element array makes single-char writes reach the event as well.
            this.Write(new char[] { value }, 0, 1);
        }
    }

    /// <summary>
    /// ログを保存するためのクラス
    /// </summary>
    public class LogWrite :IDisposable
    {
        /// <summary>
        /// The configured path. Make_FileName always starts from this value and not from FileName,
        /// so dated names are never nested inside one another.
        /// </summary>
        private FileInfo _fileInfo      = null;
        /// <summary>
        /// Directory of the configured file, or "" when no file name was given.
        /// </summary>
        public  string   DirName        { get; set; }
        public  string   FileName       { get; set; }
        /// <summary>
        /// Second destination, such as a ConsoleWriter; it is written only when _addTextBox is
        /// true.
        /// </summary>
        private TextWriter _textBox      = null;

        private bool     _addFile       = false;
        private bool     _addTextBox    = false;
        private bool     _nameAddDay    = false;

        /// <summary>
        /// Opened lazily by Write; it stays null until the first file write and after Dispose.
        /// </summary>
        private StreamWriter logWriter  = null; // ログファイル書き込み用

        // ファイルのみを指定する場合
        public LogWrite(string fileName, bool addFile)
            :this(fileName, addFile, null, false, false)
        {
        }

        // 日付をファイル名に加えるかを指定する場合
        public LogWrite(string fileName, bool addFile, bool nameAddDay)
            :this(fileName, addFile, null, false, nameAddDay)
        {
        }

        public LogWrite(string fileName, bool addFile ,
                        TextWriter textBox, bool addTextBox)
            :this(fileName, addFile, textBox, addTextBox, false)
        {
        }

        /// <summary>
        /// Every other constructor forwards here, with no TextWriter and no daily naming unless
        /// those are given.
        /// </summary>
        public LogWrite(string fileName, bool addFile ,
                        TextWriter textBox, bool addTextBox, bool nameAddDay)
        {
            // テキストボックス、ファイル追加フラグをメンバにコピー
            _textBox      = textBox;
            _addFile      = addFile;
            _addTextBox   = addTextBox;
            _nameAddDay   = nameAddDay;

            // ファイル情報の格納
            FileName    = fileName;       // ファイル名全体の取得
            // A relative name is resolved against the current directory, so DirName is always
            // absolute. An empty name means no file, as in Write.
            _fileInfo   = (FileName != "") ? new FileInfo(FileName) : null;
            DirName     = (_fileInfo != null) ? _fileInfo.DirectoryName : "";  // ファイル名としてのディレクトリ名を取得

            // ディレクトリの作成
            if (addFile == true && FileName != "")
            {
                // With nameAddDay this creates the parent of the dated folder; Write creates the
                // dated folder itself.
                if (Directory.Exists(DirName) == false) 
                {
                    Directory.CreateDirectory(DirName);
                }
            }
        }

        /// <summary>
        /// オブジェクトを破棄する際に後始末
        /// </summary>
        public void Dispose()
        {
            // Calling Dispose twice does nothing the second time; a later Write reopens the file.
            if (logWriter != null)
            {
                logWriter.Dispose();
                logWriter = null;
            }
        }

        /// <summary>
        /// 文字列ライターとしての「書き込む」関数
        /// </summary>
        public void Write(string words ,bool timeStamp = true)
        {
            // 日付、時間を付ける場合
            string stamp = "";
            if (timeStamp == true)
            {
                // Gives "yy/MM/dd HH:mm:ss" followed by a space, in front of the text.
                stamp =  DateTime.Now.ToString("yy/MM/dd HH:mm:ss")+" ";
            }

            // Every entry ends with CRLF, so each call produces exactly one line.
            string temp = stamp+words+"\r\n";

            // timeStamp also serves as file_write, so text written without a stamp goes only to
            // the TextWriter and never to the file.
            Write(temp.ToCharArray(), 0, temp.Length, timeStamp); // 文字列配列にして、書き込む
        }

        /// <summary>
        /// 基本フォーマットの「書き込む」関数
        /// </summary>
        public void Write(char[] buffer, int index, int count, bool file_write=true)
        {
            // ファイル書き込みが有効な場合
            if (_addFile == true && FileName != "") 
            {
                // The first write always sees a change, since FileName still holds the name as
                // given while Make_FileName returns a full path. After that, a change happens only
                // when the date in a dated path rolls over.
                if (file_write == true)
                {
                    // ファイル名部分を求め
                    string newFileName = Make_FileName(_fileInfo, _nameAddDay);

                    // 以前のファイル名と異なる場合
                    if (FileName != newFileName)
                    {
                        // ファイル名を更新
                        FileName = newFileName;

                        // 現在のライタを閉じる
                        if (logWriter != null) 
                        {
                            logWriter.Dispose();
                            logWriter = null;
                        }
                    }

                    // Opens in Append mode with FileShare.ReadWrite, so other processes can read
                    // the log while it is held open. AutoFlush pushes each write to the stream
                    // right away.
                    if (logWriter == null) 
                    {
                        // 新しいファイルを開く
                        Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                        FileStream fs;
                        fs         = new FileStream(FileName,FileMode.Append
                                                    ,FileAccess.Write,FileShare.ReadWrite, 128);
                        logWriter  = new StreamWriter(fs);
                        logWriter.AutoFlush = true;
                    }
                    // ライターに書き込む
                    logWriter.Write(buffer, index, count);
                    // Pumps the Windows Forms message queue after each file write, so a UI thread
                    // that logs in a loop keeps handling messages.
                    Application.DoEvents();
                }
            }

            // テキストボックスの書き込みを行う場合
            if (_addTextBox == true && _textBox != null) 
            {
                // The TextWriter.Null instance is skipped. These returns are safe only because the
                // file part has already run.
                if (_textBox == TextWriter.Null)
                {
                    return;
                }

                // Empty or negative counts are not forwarded to the TextWriter.
                if (count <= 0)
                {
                    return;
                }

                // コンソールへ書き込む
                _textBox.Write(buffer, index, count);
            }

            return;
        }

        /// <summary>
        /// ファイル名を整形して書き込むファイル名を作成する
        /// </summary>
        private string Make_FileName(FileInfo fileInfo, bool nameAddDay)
        {
            string newFilename;
            if (nameAddDay == true)
            {
                // Example: "C:\log\app.txt" gives "C:\log\app\<yyyyMMdd>.txt", a dated file inside
                // a folder named after the base name (created when the file is opened).
                string baseName = (fileInfo.Extension == "")
                                        ? fileInfo.FullName
                                        : fileInfo.FullName.Substring(0, fileInfo.FullName.Length - fileInfo.Extension.Length);
                newFilename = baseName 
                                        + "\\" 
                                        + DateTime.Now.ToString("yyyyMMdd") 
                                        + fileInfo.Extension;
            }
            else
            {
                // FullName is absolute, so it can differ from a relative FileName given to the
                // constructor.
                newFilename = fileInfo.FullName;
            }
            return newFilename;
        }

    }
}
