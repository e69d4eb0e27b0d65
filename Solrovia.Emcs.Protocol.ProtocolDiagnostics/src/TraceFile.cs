using System;
using System.IO;
using System.Text;

namespace Solrovia.Emcs.Protocol.ProtocolDiagnostics
{
    /// <summary>
    /// One text trace file of a protocol line, in the "Trace" folder beside the program. Lines are
    /// kept in memory until Flush; a file is closed and a new one started when it is older than
    /// the roll-over time.
    /// </summary>
    public sealed class TraceFile : IDisposable
    {
        private readonly object sync = new object();
        private readonly StringBuilder pending = new StringBuilder();
        private readonly string nameFormat;
        private readonly object nameArgument;
        private readonly TimeSpan rollOver;
        private readonly string header;
        private string path;
        private DateTime opened;

        /// <summary>
        /// nameFormat takes {0} for nameArgument (e.g. the port) and {1} for the opening time.
        /// </summary>
        public TraceFile(string nameFormat, object nameArgument, TimeSpan rollOver, string header)
        {
            this.nameFormat = nameFormat;
            this.nameArgument = nameArgument;
            this.rollOver = rollOver;
            this.header = header;
        }

        public static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Trace"); }
        }

        /// <summary>
        /// The file written last (null before the first flush).
        /// </summary>
        public string CurrentPath
        {
            get { lock (sync) return path; }
        }

        public void WriteLine(string text)
        {
            lock (sync)
                pending.Append(DateTime.Now.ToString("HH:mm:ss.fff")).Append(' ').Append(text).AppendLine();
        }

        public void Flush()
        {
            lock (sync)
            {
                if (pending.Length == 0)
                    return;

                var now = DateTime.Now;
                if (path == null || now - opened > rollOver)
                {
                    opened = now;
                    var name = string.Format(nameFormat, nameArgument, now.ToString("yyyyMMdd HHmmss"));
                    foreach (var c in Path.GetInvalidFileNameChars())
                        name = name.Replace(c, '_');
                    Directory.CreateDirectory(Folder);
                    path = Path.Combine(Folder, name + ".trc");
                    File.AppendAllText(path, header + Environment.NewLine);
                }

                File.AppendAllText(path, pending.ToString());
                pending.Length = 0;
            }
        }

        public void Dispose()
        {
            Flush();
        }
    }
}
