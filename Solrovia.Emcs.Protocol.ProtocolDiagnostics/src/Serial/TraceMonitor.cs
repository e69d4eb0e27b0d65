using System;
using System.Text;

namespace Solrovia.Emcs.Protocol.ProtocolDiagnostics.Serial
{
    /// <summary>
    /// Traces the data and events of one serial line to a trace file, one line a cell:
    /// time, cell option and the bytes in hex, or a bookmark text.
    /// </summary>
    public sealed class TraceMonitor : IDisposable
    {
        private readonly TraceFile file;

        /// <param name="port">Port number, put into the file name.</param>
        /// <param name="nameFormat">File name format: {0} the port, {1} the time the file is opened.</param>
        /// <param name="receiveSettings">Settings of the receive line.</param>
        /// <param name="transmitSettings">Settings of the transmit line.</param>
        /// <param name="rollOver">Age after which the next flush starts a new file.</param>
        public TraceMonitor(int port, string nameFormat, SerialSettings receiveSettings, SerialSettings transmitSettings, TimeSpan rollOver)
        {
            file = new TraceFile(nameFormat, port, rollOver,
                "Receive: " + receiveSettings + Environment.NewLine + "Transmit: " + transmitSettings);
        }

        public string CurrentFile
        {
            get { return file.CurrentPath; }
        }

        public void AddTraceBuffer(byte[] data, CellOptions options)
        {
            var text = new StringBuilder(options.ToString()).Append(' ');
            if (data != null)
                text.Append(BitConverter.ToString(data));
            file.WriteLine(text.ToString());
        }

        public void AddTraceBookmark(string text)
        {
            file.WriteLine("Bookmark " + text);
        }

        public void UpdateTraceFiles()
        {
            file.Flush();
        }

        public void Dispose()
        {
            file.Dispose();
        }
    }
}
