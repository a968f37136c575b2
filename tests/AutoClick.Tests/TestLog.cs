using System;
using System.IO;
using System.Reflection;
using System.Text;
using MyLogWriter;
using XmlSettings;

namespace AutoClick.Tests
{
    static class TestLog
    {
        /// <summary>XML_Control keeps its log writer in static fields: start the next log anew, as at a program's start.</summary>
        public static void Reset()
        {
            foreach (string name in new[] { "_log", "_log_TextBox" })
                typeof(XML_Control).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Starts the log anew and shows it in the returned text.</summary>
        public static StringBuilder Attach(XML_Control settings)
        {
            Reset();
            StringBuilder text = new StringBuilder();
            ConsoleWriter writer = new ConsoleWriter();
            writer.OnWrite += (buffer, index, count) => text.Append(buffer, index, count);
            settings.Log_TextBox = writer;
            return text;
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "AutoClick.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
