/*
 * Keeps the application's settings in one AppSettings store, shared by every instance through
 * static fields, and exposes them as typed properties that a PropertyGrid can edit by category.
 * The first constructor call fixes the file name and start folder and loads the file. Later
 * instances reuse that store, and changes reach disk only through Save. Beyond plain values, it
 * restores and records form bounds and DataGridView column layouts. It also builds one shared log
 * writer on demand and runs an HTTP license and version check. Setting getters pass GetVal a
 * default for keys not yet stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.IO;
using System.Media;
using System.Net;

namespace XmlSettings{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class XML_Control{
        #region 起動時初期化
        /// <summary>
        /// The name given to the first constructor. It is the file name for Load and Save and the
        /// base name of the default log file.
        /// </summary>
        static string _LoadName;           //ファイル名
        /// <summary>
        /// Null until the first constructor runs; the constructor uses that null to initialize only
        /// once.
        /// </summary>
        static AppSettings _Ini=null;	//XMLファイル保存用
        static string _StartPath;			//起動パス

        /// <summary>
        /// Created by the first LogWrite and reused from then on, so log settings changed
        /// afterwards do not reach it.
        /// </summary>
        static MyLogWriter.LogWrite _log=null;
        /// <summary>
        /// Only the first non-null assignment through Log_TextBox can trigger the replay of the old
        /// log.
        /// </summary>
        static TextWriter _log_TextBox = null;           //表示したいところのテキストボックスを入れておこう

        public XML_Control(string name){
            // Later instances skip this block, so the name they pass is ignored and they share the
            // first store.
            if(_Ini==null){
                // The trailing backslash lets defaults such as _StartPath + "LOG\" join into valid
                // paths.
                _StartPath=Check_Folder_Path(System.Windows.Forms.Application.StartupPath);

                _LoadName = name;
                _Ini=new AppSettings(name);
                Load();
            }
        }
        public void Load(){
            // Sections are cleared first, so a missing or unreadable file leaves an empty store
            // and every getter returns its default. Load errors are swallowed, and calling this
            // again drops unsaved changes.
            _Ini.Sections.Clear();
            
            try{
                _Ini.Load(_LoadName);
            }
            catch{
            }
        }
        public void Save(){
            // Writes to the same name Load read from.
            _Ini.Save(_LoadName);
        }
        #endregion

        #region フォームの状態を保存・読み込み
        [Browsable(false)]
        public string StartPath{
            get{return _StartPath;}
        }
        /// <summary>
        /// Selects the settings section that the Form_Windows_* properties use. Form_State_Load and
        /// Form_State_Save set it before touching those properties.
        /// </summary>
        string _form_name;
        /// <summary>
        /// The form's size before restoring; it is the Windows_Size default, so a form with no
        /// saved entry keeps its designed size.
        /// </summary>
        System.Drawing.Size _form_size;
        /// <summary>
        /// Restores size, state and location under the section named name, or under the form's Name
        /// when name is blank.
        /// </summary>
        public void Form_State_Load(Form f,string name = ""){
            if(string.IsNullOrWhiteSpace(name)){
                _form_name = f.Name;
            }
            else{
                _form_name = name;
            }

            _form_size = f.Size;
            // Only resizable borders get the saved size; fixed-border forms keep their own.
            if(f.FormBorderStyle == FormBorderStyle.Sizable || f.FormBorderStyle==FormBorderStyle.SizableToolWindow){
                f.Size = this.Form_Windows_Size;
            }
            f.WindowState = this.Form_Windows_State;
            // Manual start position is needed for the assigned Location to take effect when the
            // form is shown.
            f.StartPosition=FormStartPosition.Manual;
            f.Location = this.Form_Windows_Location;
            // A position with either coordinate below -10000 is replaced by the origin, so the
            // window lands at a reachable spot.
            if(f.Location.X < -10000 || f.Location.Y < -10000){
                f.Location = new Point(0, 0);
            }

        }
        /// <summary>
        /// Records bounds and state using the same section-naming rule as Form_State_Load.
        /// </summary>
        public void Form_State_Save(Form f,string name = ""){
            if(string.IsNullOrWhiteSpace(name)){
                _form_name = f.Name;
            }
            else{
                _form_name = name;
            }


            // Bounds are saved only in the Normal state, so a maximized or minimized form keeps
            // its earlier restore bounds. The state itself is saved in every case.
            if(f.WindowState == FormWindowState.Normal){
                if(f.FormBorderStyle == FormBorderStyle.Sizable || f.FormBorderStyle==FormBorderStyle.SizableToolWindow){
                    this.Form_Windows_Size = f.Size;
                }
                if(f.Location.X > -10000 && f.Location.Y > -10000){
                    this.Form_Windows_Location = f.Location;
                }
            }
            this.Form_Windows_State = f.WindowState;
        }

        #region 使用する設定値群
        /// <summary>
        /// Stored codes are 0 Normal, 1 Maximized and 2 Minimized. The enum's own values put
        /// Minimized at 1 and Maximized at 2, so a plain cast would swap them. Unknown codes map to
        /// Normal.
        /// </summary>
        private FormWindowState ConvertToFormWindowState(int state){
            switch(state){
                case 0: return FormWindowState.Normal;
                case 1: return FormWindowState.Maximized;
                case 2: return FormWindowState.Minimized;
                default: return FormWindowState.Normal;
            }
        }
        private int ConvertFromFormWindowState(FormWindowState state){
            switch(state){
                case FormWindowState.Normal: return 0;
                case FormWindowState.Maximized: return 1;
                case FormWindowState.Minimized: return 2;
                default: return 0;
            }
        }
        FormWindowState Form_Windows_State{
            get{return ConvertToFormWindowState((int)_Ini.GetVal(_form_name, "Windows_State", 0));}
            set{_Ini.SetVal(_form_name, "Windows_State", ConvertFromFormWindowState(value));}
        }
        Size Form_Windows_Size{
            get{return (Size)_Ini.GetVal(_form_name, "Windows_Size", _form_size);}
            set{_Ini.SetVal(_form_name, "Windows_Size", value);}
        }
        Point Form_Windows_Location{
            get{return (Point)_Ini.GetVal(_form_name, "Windows_Location", new Point(0, 0));}
            set{_Ini.SetVal(_form_name, "Windows_Location", value);}
        }
        bool Form_Windows_Visible{
            get{return (bool)_Ini.GetVal(_form_name, "Windows_Visible", false);}
            set{_Ini.SetVal(_form_name, "Windows_Visible", value);}
        }

        /// <summary>
        /// Reads the flag of any section directly, without changing _form_name.
        /// </summary>
        public bool Form_Window_Visible(string name){
            return (bool)_Ini.GetVal(name, "Windows_Visible", false);
        }


        [PropertyDisplayName("リセット")][Description("指定値:bool \r\nリセットする時はこの値をTrueにして再起動")]
        [Category("ツールバー")]
        public bool ToolBar_Reset{
            get{return (bool)_Ini.GetVal("ToolBar", "Reset", false);}
            set{_Ini.SetVal("ToolBar", "Reset", value);}
        }
        #endregion

        /// <summary>
        /// Applies saved widths and display order to d. The key is formName plus the grid's Name,
        /// so same-named grids on different forms stay separate.
        /// </summary>
        public void DataGridView_Column_Load(DataGridView d,string formName=""){
            
            //幅
            System.Collections.ArrayList width=this.Column_Width(formName+d.Name);
            int i;
            for(i=0;i<d.Columns.Count;i++){
                // Stops at the shorter of the saved list and the column count; columns beyond the
                // saved list keep their width.
                if(width.Count<=i)	break;
                d.Columns[i].Width=(int)width[i];
            }
            
            
            //表示順
            System.Collections.Generic.Dictionary<int,int> tempList=new Dictionary<int,int>();
            // Pairs each column index with its saved DisplayIndex.
            System.Collections.ArrayList order=this.Column_Order(formName+d.Name);
            for(i=0;i<order.Count;i++){
                tempList.Add(i,(int)order[i]);
            }
            
            // Applying in ascending display order fills slots from the left. For example, saved
            // [2,0,1] is applied as column 1 to 0, column 2 to 1, then column 0 to 2.
            var ordered=from n in tempList orderby n.Value select n;
            
            foreach(var n in ordered){
                // A saved index beyond the current columns, or a rejected DisplayIndex, is ignored
                // so the remaining columns still apply.
                try{
                    d.Columns[n.Key].DisplayIndex=n.Value;
                }
                catch{}
            }
            
        }
        /// <summary>
        /// Saves widths and DisplayIndex values in column-index order, the layout
        /// DataGridView_Column_Load reads back.
        /// </summary>
        public void DataGridView_Column_Save(DataGridView d,string formName=""){
            
            //幅
            System.Collections.ArrayList width=new System.Collections.ArrayList();
            for(int i=0;i<d.Columns.Count;i++){
                width.Add(d.Columns[i].Width);
            }
            this.Column_Width(formName+d.Name,width);
            
            //順番
            System.Collections.ArrayList order=new System.Collections.ArrayList();
            for(int i=0;i<d.Columns.Count;i++){
                order.Add(d.Columns[i].DisplayIndex);
            }
            Column_Order(formName+d.Name,order);
        }

        [Browsable(false)]
        public System.Collections.ArrayList Column_Order(string name){
            return this.ArrayList_Get(name,"Column_Order");
        }
        [Browsable(false)]
        public void Column_Order(string name,System.Collections.ArrayList al){
            this.ArrayList_Set(name,"Column_Order",al);
        }

        //列幅と列高　横が列幅　縦が列高
        public System.Collections.ArrayList Column_Size_Height(string name){
            return this.ArrayList_Get(name,"Column_Size_Height");
        }
        public void Column_Size_Height(string name,System.Collections.ArrayList al){
            this.ArrayList_Set(name,"Column_Size_Height",al);
        }

        [Browsable(false)]
        public System.Collections.ArrayList Column_Width(string name){
            return this.ArrayList_Get(name,"Column_Width");
        }
        [Browsable(false)]
        public void Column_Width(string name,System.Collections.ArrayList al){
            this.ArrayList_Set(name,"Column_Width",al);
        }
        #endregion
        #region ログカテゴリ
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [Category("ログ")][PropertyDisplayName("動作ログの保存フォルダ")][Description("指定値:string\nフォルダを指定")]
        public string Log_Dir{
            get{
                // Defaults to LOG\ under the start folder. Check_Folder_Path appends a missing
                // trailing backslash, and an empty stored value becomes the start folder.
                return Check_Folder_Path((string)_Ini.GetVal("Log", "Dir", _StartPath + @"LOG\"));
            }
            set{_Ini.SetVal("Log", "Dir", value);}
        }

        [Editor(typeof(UIFileNameEditor), typeof(UITypeEditor))]
        [PropertyDisplayName("動作ログのファイル")]
        [Category("ログ")][Description("指定値:string")]
        public string Log_Path{
            // The default follows Log_Dir. For example, start folder C:\app\ and name X give
            // C:\app\LOG\X.log, until a file name is stored.
            get{return (string)_Ini.GetVal("Log", "FileName", Log_Dir + _LoadName + ".log");}
            set{_Ini.SetVal("Log", "FileName", value);}
        }

        [Description("指定値:bool\nfalse:保存しない\ntrue:保存する")][Category("ログ")]
        [PropertyDisplayName("動作ログの保存")]
        public bool Log_Enable{
            get{return (bool)_Ini.GetVal("Log", "Enable", false);}
            set{
                // Enabling creates the log folder if needed; disabling leaves it in place.
                if(value){
                    if(!Directory.Exists(this.Log_Dir)){
                        Directory.CreateDirectory(this.Log_Dir);
                    }
                }
                _Ini.SetVal("Log", "Enable", value);
            }
        }                                                       //ログが有効無効
        [Category("ログ")][Description("指定値:bool\nfalse:1つのファイル\ntrue:日付単位")]
        [PropertyDisplayName("動作ログの保存単位")]
        public bool Log_Day{
            get{return (bool)_Ini.GetVal("Log", "Day", false);}
            set{
                if(value){
                    // Turning on per-day logging creates a folder named after the log path minus
                    // its extension; for example, C:\app\LOG\X.log gives C:\app\LOG\X\.
                    FileInfo fileInfo=new FileInfo(Log_Path);
                    string path=fileInfo.FullName;
                    if(!string.IsNullOrEmpty(fileInfo.Extension))
                        path=path.Substring(0, path.Length - fileInfo.Extension.Length);
                    DirectoryInfo dir=new DirectoryInfo(path + @"\");
                    if(!dir.Exists){
                        dir.Create();
                    }
                    
                }
                _Ini.SetVal("Log", "Day", value);
            }
        }                                                       //1日単位の保存
        [Description("指定値:bool\nfalse:読み込まない\ntrue:読み込む")]
        [PropertyDisplayName("以前の動作ログを読み込む")]
        [Category("ログ")]
        public bool Log_OldLogRead{
            get{return (bool)_Ini.GetVal("Log", "OldLogRead", false);}
            set{_Ini.SetVal("Log", "OldLogRead", value);}
        }                                                       //以前の動作ログを読み込む

        [Category("ログ")][PropertyDisplayName("詳細モード")][Description("指定値:bool\r\n詳細モードの場合はtrue")]
        public bool Log_Details{
            get{return (bool)_Ini.GetVal("Log", "Details", false);}
            set{_Ini.SetVal("Log", "Details", value);}
        }

        [Browsable(false)]
        public string Log_LastWriteFile{
            get{return (string)_Ini.GetVal("Log", "LastWriteFile", "");}
            set{_Ini.SetVal("Log", "LastWriteFile", value);}
        }
        [Browsable(false)]
        public TextWriter Log_TextBox{
            get{return _log_TextBox;}
            set{
                bool oldLog = false;
                // Replay happens only when no writer was set before, reading old logs is on, and a
                // last-written file is recorded.
                if(_log_TextBox == null && this.Log_OldLogRead && !string.IsNullOrWhiteSpace(this.Log_LastWriteFile)){
                    oldLog = true;
                }
                // Assigned before the replay, so a LogWrite below that creates the shared writer
                // hands this TextWriter to it.
                _log_TextBox=value;


                if(oldLog){
                    System.IO.FileInfo info = new System.IO.FileInfo(this.Log_LastWriteFile);
                    // A recorded file that no longer exists is skipped silently.
                    if(!info.Exists){
                        return;
                    }

                    // Each line goes back through LogWrite without a fresh timestamp.
                    List<string> list = File_Ctrls.File_Ctrl.ReadLine(info.FullName, false);
                    foreach(string s in list){
                        this.LogWrite(s, false);
                    }
                }
            }
        }                                           //ログを表示する場所
        public void LogWrite(string s,bool timeStamp=true){

            // The shared writer is built once from the current path, enable and per-day settings.
            // It gets the TextWriter only if Log_TextBox was set before the first write.
            if(_log==null){
                if(_log_TextBox!=null)
                    _log=new MyLogWriter.LogWrite(Log_Path,this.Log_Enable,_log_TextBox,true,this.Log_Day);
                else
                    _log=new MyLogWriter.LogWrite(Log_Path,this.Log_Enable,this.Log_Day);
            }
            _log.Write(s,timeStamp);
            // Updated after every write, so the next start can replay this file when
            // Log_OldLogRead is on.
            this.Log_LastWriteFile = _log.FileName;
        }                               //ログを書き込む
        string Check_Folder_Path(string path){
            // An empty path returns _StartPath. Otherwise a missing trailing backslash is added,
            // so C:\data becomes C:\data\.
            if(path.Length == 0){
                return _StartPath;
            }
            if(path[path.Length - 1] != '\\'){
                path = path + '\\';
            }
            return path;
        }
        void Check_Folder_Exists(string path){
            FileInfo fi=new FileInfo(path);
            string path2=fi.FullName;
            if(fi.Extension.Length>0){
                path2=path2.Substring(0, path2.Length - fi.Extension.Length);
            }
            DirectoryInfo dir=new DirectoryInfo(path2+"\\");
            if(!dir.Exists){
                dir.Create();
            }
        }


        [Browsable(false)]
        System.Collections.ArrayList ArrayList_Get(string sectionName,string settingName){
            // A missing key yields a new empty list.
            System.Collections.ArrayList list= (System.Collections.ArrayList)_Ini.GetVal(sectionName,settingName,new System.Collections.ArrayList());
            // A single "dummyArrayList" element is the marker ArrayList_Set stores for an empty
            // list, so it reads back as empty. A real one-item list holding that text would read
            // back empty too.
            if(list.Count==1 && list[0].ToString()=="dummyArrayList") list=new System.Collections.ArrayList();
            return list;
        }
        [Browsable(false)]
        void ArrayList_Set(string sectionName,string settingName,System.Collections.ArrayList al){
            // Empty lists are stored as the one-element marker list.
            if(al.Count==0){
                System.Collections.ArrayList list=new System.Collections.ArrayList();
                list.Add("dummyArrayList");
                _Ini.SetVal(sectionName,settingName,list);
            }else{
                _Ini.SetVal(sectionName,settingName,al);
            }
        }
        #endregion
        #region ライセンス
        /// <summary>
        /// Static and never written to the settings file, so all instances share it and it starts
        /// as true each run.
        /// </summary>
        static bool _Use_License = true;
        [Browsable(false)]
        public bool Use_License{
            get{return _Use_License; }
            set { _Use_License = value; }
        }
        [Category("ライセンス")]
        [PropertyDisplayName("ID")]
        [Description("指定値:string")]
        public string License_ID{
            get{return (string)_Ini.GetVal("License", "ID", "TestUser");}
            set{_Ini.SetVal("License", "ID", value);}
        }

        [PropertyDisplayName("PASS")]
        [Description("指定値:string")]
        [Category("ライセンス")]
        public string License_PASS{
            get{return (string)_Ini.GetVal("License", "PASS", "TestPass");}
            set{_Ini.SetVal("License", "PASS", value);}
        }

        
        /// <summary>
        /// Returns true when the reply's first '&amp;'-separated field is OK or VerUp. Empty
        /// credentials, any other reply, or an exception during the request give false, after two
        /// log lines.
        /// </summary>
        public bool LicenseCheck(){
            FileInfo file_a=new FileInfo(_StartPath + "LicenseCheck.txt");
            if(file_a.Exists){
                return true;    //テキストがあるなら無条件　Trueにしたい
            }
            bool Authentic=false;

            if((string.IsNullOrEmpty(this.License_ID)|| string.IsNullOrEmpty(this.License_PASS)) ){
                this.LogWrite("認証用のIDまたはPasswordが入力されていません", true);
                this.LogWrite("設定をし直してください", true);
                return false;
            }

            string s1="name="+this.License_ID;
            string s2="&pass="+this.License_PASS;
            string s3="&ver="+System.Windows.Forms.Application.ProductVersion;
            string s4="&soft="+System.Windows.Forms.Application.ProductName;
            string s5="&machine="+System.Environment.MachineName;
            string s6="&user="+System.Environment.UserName;

            // The query carries the name, pass, soft and ver fields.
            string url="http://license.example/License/?"+s1+s2+s4+s3;
            
            try{
            
                System.Net.WebRequest wr=System.Net.WebRequest.Create(url);
                wr.Method="GET";
                System.Net.WebResponse res=wr.GetResponse();
                string html=new System.IO.StreamReader(res.GetResponseStream()).ReadToEnd();
                // Only the text before the first '&' decides the result here.
                string[] result=html.Split('&');
                
                if(result[0]=="OK"){
                    Authentic=true;
                }
                else if(result[0]=="VerUp"){
                    
                    this.LogWrite("ソフトの最新バージョンを確認しました",true);
                    Authentic=true;
                }else{
                    this.LogWrite("IDまたはPasswordが違います",true);
                    this.LogWrite("設定をし直してください",true);
                }
            }catch{
                this.LogWrite("認証サーバーの応答がありませんでした",true);
                this.LogWrite("しばらく経ってからもう一度起動してください",true);
            }
            return Authentic;
        }

        /// <summary>
        /// After OK, returns the integer in the second reply field; on any other reply or on
        /// failure, returns -1. Returns 32767 if LicenseCheck.txt exists and 65535 if the ID or
        /// password is empty, both without contacting the server.
        /// </summary>
        public int LicenseCheck_Number(){

            FileInfo file_a=new FileInfo(_StartPath + "LicenseCheck.txt");
            int ret=-1;
            if(file_a.Exists){
                return 32767;
            }
            if((string.IsNullOrEmpty(this.License_ID)|| string.IsNullOrEmpty(this.License_PASS)) ){
                this.LogWrite("認証用のIDまたはPasswordが入力されていません", true);
                this.LogWrite("設定をし直してください", true);
                
                return 65535;
            }

            string s1="name="+this.License_ID;
            string s2="&pass="+this.License_PASS;
            string s3="&ver="+System.Windows.Forms.Application.ProductVersion;
            string s4="&soft="+System.Windows.Forms.Application.ProductName;
            string s5="&machine="+System.Environment.MachineName;
            string s6="&user="+System.Environment.UserName;
            
            // This query also sends the machine and user names.
            string url="http://software.example/software/autoclick.php?"+s1+s2+s4+s3+s5+s6;
            
            try{
            
                System.Net.WebRequest wr=System.Net.WebRequest.Create(url);
                wr.Method="GET";
                System.Net.WebResponse res=wr.GetResponse();
                string html=new System.IO.StreamReader(res.GetResponseStream()).ReadToEnd();
                string[] result=html.Split('&');
                
                if(result[0]=="OK"){
                    ret=Convert.ToInt32(result[1]);
                }
                else{
                    this.LogWrite("IDまたはPasswordが違います",true);
                    this.LogWrite("設定をし直してください",true);
                }
                // The version check runs whatever the status was. A reply with fewer than four
                // fields, a non-numeric field 1 after OK, or an unparsable version throws into the
                // catch, and ret keeps any value already set.
                if(this.CheckVersion(System.Windows.Forms.Application.ProductVersion, result[3])){
                    this.LogWrite("最新バージョンを確認しました", true);
                    this.LogWrite(result[3], true);

                    // Ver_Message only adds the message box; the log lines are written either way.
                    if(this.Ver_Message){
                        MessageBox.Show("バージョン：" + result[3] + "が見つかりました", "バージョンの確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }catch{
                this.LogWrite("認証サーバーの応答がありませんでした",true);
                this.LogWrite("しばらく経ってからもう一度起動してください",true);
            }
            return ret;
        }
        bool CheckVersion(string My,string New){
            bool b=false;
            System.Version newVer=new System.Version(New);
            System.Version nowVer=new System.Version(My);
            if(newVer>nowVer){
                b=true;
            }
            return b;
        }
        public int LicenseCheck_IXA(){
            return -1;
        }


        #endregion

        #region 変数 
        #region 自動実行
        [Browsable(false)]
        public string BAT_LastFileName{
            get{return (string)_Ini.GetVal("BAT", "LastFileName", "新規バッチファイル.xml");}
            set{_Ini.SetVal("BAT", "LastFileName", value);}
        }
        [Category("自動実行")]
        [PropertyDisplayName("動作ファイルの保存フォルダ")]
        [Description("指定値:string\nフォルダを指定")]
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string BAT_Dir{
            get{
                // The folder is created on read if missing, so even reading this property can
                // touch the disk.
                string path=Check_Folder_Path((string)_Ini.GetVal("BAT", "Dir", _StartPath+@"BAT\"));
                if(!Directory.Exists(path)) Directory.CreateDirectory(path);
                return path;
            }
            set{_Ini.SetVal("BAT", "Dir", value);}
        }
        [Description("指定値:int\nmsecで指定")]
        [PropertyDisplayName("失敗時の待ち時間")]
        [Category("自動実行")]
        public int BAT_FailedTime{
            get{return (int)_Ini.GetVal("BAT", "FailedTime", 100);}
            set{_Ini.SetVal("BAT", "FailedTime", value);}
        }

        [Category("自動実行")][Description("指定値:int\nmsecで指定")]
        [PropertyDisplayName("最低待ち時間")]
        public int BAT_MinimumTime{
            get{return (int)_Ini.GetVal("BAT", "MinimumTime", 100);}
            set{_Ini.SetVal("BAT", "MinimumTime", value);}
        }
        [Description("指定値:bool\nfalse:自動実行画面1つだけ表示\ntrue:自動実行画面複数表示")]
        [Category("自動実行")]
        [PropertyDisplayName("画面を複数表示")]
        public bool BAT_PluralScreen{
            get{return (bool)_Ini.GetVal("BAT", "PluralScreen", false);}
            set{_Ini.SetVal("BAT", "PluralScreen", value);}
        }
        [Category("自動実行")][Description("指定値:bool\ntrue:タスクトレイに表示")]
        [PropertyDisplayName("画面最小化時にタスクトレイに入れる")]
        public bool BAT_InTasktray {
            get {return (bool)_Ini.GetVal("BAT", "InTasktray", false);}
            set {_Ini.SetVal("BAT", "InTasktray", value);}
        }

        [Description("指定値:int\n色の判断時のマージン 0～255の範囲内")]
        [Category("自動実行")]
        [PropertyDisplayName("色のマージン範囲")]
        public int BAT_ColorMargin{
            get{
                return (int)_Ini.GetVal("BAT", "ColorMargin", 20);
            }
            set{_Ini.SetVal("BAT", "ColorMargin", value);}
        }
        #endregion
        #region 動作
        [Category("動作")]
        [PropertyDisplayName("動作ファイル名")][Description("指定値:string\r\nファイルを指定")]
        [Editor(typeof(UIFileNameEditor), typeof(UITypeEditor))]
        public string Action_ListFileName{
            // Defaults to a file in the start folder; unlike the folder settings, nothing is
            // checked or created here.
            get{return (string)_Ini.GetVal("Action", "ListFileName", StartPath+"ActionList.txt");}
            set{_Ini.SetVal("Action", "ListFileName", value);}
        }

        [Editor(typeof(UIFileNameEditor), typeof(UITypeEditor))]
        [Category("動作")][PropertyDisplayName("音ファイル名")][Description("指定値:string\r\nwavファイルを指定")]
        public string Action_SoundFileName{
            get{return (string)_Ini.GetVal("Action", "SoundFileName", "");}
            set{_Ini.SetVal("Action", "SoundFileName", value);}
        }
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [Description("指定値:string\nフォルダを指定")]
        [PropertyDisplayName("キャプチャファイルの保存フォルダ")]
        [Category("動作")]
        public string Action_CaptureDir{
            get{
                // Like BAT_Dir, the folder is created on read if missing.
                string path=Check_Folder_Path((string)_Ini.GetVal("Action", "CaptureDir", _StartPath+@"Capture\"));
                if(!Directory.Exists(path)) Directory.CreateDirectory(path);
                return path;
            }
            set{_Ini.SetVal("Action", "CaptureDir", value);}
        }
        #endregion


        #region バージョン
        [Description("指定値:bool\nfalse:ログにのみ表示\ntrue:メッセージBOXで表示")]
        [PropertyDisplayName("最新バーションがあったら表示")]
        [Category("バージョン")]
        public bool Ver_Message{
            // Defaults to true, so LicenseCheck_Number shows a message box for a newer version
            // unless this is turned off.
            get{return (bool)_Ini.GetVal("Ver", "Message", true);}
            set{_Ini.SetVal("Ver", "Message", value);}
        }
        #endregion

        #region 廃止変数
        [Browsable(false)]
        public bool Log_Screen{
            // Hidden from the property grid, but still read and written in the Log section.
            get{return (bool)_Ini.GetVal("Log", "Screen", false);}
            set{_Ini.SetVal("Log", "Screen", value);}
        }
        #endregion

        #endregion

        
    }
}
