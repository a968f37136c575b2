/*
 * Holds settings as named sections of key/value pairs and writes the whole tree to XML with a
 * single shared serializer. Load replaces Sections with the ones read from the file, or with an
 * empty list when nothing can be read. GetVal and SetVal both go through Find, which creates a
 * missing section or key only when setting. Values are typed as object, so the XmlInclude list is
 * what lets Point, Size and ArrayList values serialize and read back as those types.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using File_Ctrls;

namespace XmlSettings {
    /// <summary>
    /// 設定値をセクションとキーで持ち、XMLファイルに保存・読み込みする
    /// </summary>
    [XmlInclude(typeof(Point)), XmlInclude(typeof(Size)), XmlInclude(typeof(ArrayList))]
    public class AppSettings {
        /// <summary>
        /// Static, so the costly XmlSerializer construction happens once per process.
        /// </summary>
        static readonly XmlSerializer _serializer = new XmlSerializer(typeof(AppSettings));

        public List<Section> Sections { get; set; }

        public AppSettings() {
            this.Sections = new List<Section>();
        }

        // ファイル名はLoad・Saveで指定する
        public AppSettings(string name)
            : this() {
        }

        public void Load(string fileName) {
            AppSettings read = (AppSettings)File_Ctrl.ReadSerializer(fileName, _serializer);
            // A missing file reads as null, as FileCtrlTests shows, so every GetVal afterwards
            // returns its default.
            this.Sections = (read == null) ? new List<Section>() : read.Sections;
        }

        public void Save(string fileName) {
            File_Ctrl.WriteSerializer(fileName, _serializer, this);
        }

        /// <summary>
        /// For example, GetVal("Form", "Size", new Size(800, 600)) returns that Size until SetVal
        /// has stored a value under the same section and key.
        /// </summary>
        public object GetVal(string section, string key, object defaultValue) {
            Value v = this.Find(section, key, false);
            return (v == null) ? defaultValue : v.Val;
        }

        public void SetVal(string section, string key, object value) {
            this.Find(section, key, true).Val = value;
        }

        /// <summary>
        /// Both lookups are linear and use ordinal ==, so only the first of any duplicate name is
        /// ever found. With create false, a missing section or key gives null.
        /// </summary>
        Value Find(string section, string key, bool create) {
            Section s = this.Sections.Find(x => x.Name == section);
            if(s == null) {
                if(!create) return null;
                s = new Section() { Name = section };
                this.Sections.Add(s);
            }
            Value v = s.Values.Find(x => x.Key == key);
            if(v == null && create) {
                v = new Value() { Key = key };
                s.Values.Add(v);
            }
            return v;
        }

        public class Section {
            public string Name;
            public List<Value> Values = new List<Value>();
        }

        public class Value {
            public string Key;
            /// <summary>
            /// The value must be a type the serializer knows, meaning a primitive, a string or one
            /// of the XmlInclude types.
            /// </summary>
            public object Val;
        }
    }
}
