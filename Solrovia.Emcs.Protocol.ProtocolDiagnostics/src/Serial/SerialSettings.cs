using System.IO.Ports;

namespace Solrovia.Emcs.Protocol.ProtocolDiagnostics.Serial
{
    /// <summary>
    /// Line settings of one traced serial direction.
    /// </summary>
    public class SerialSettings
    {
        public int Port { get; set; }

        public int BaudRate { get; set; }

        public int Bits { get; set; }

        public Parity Parity { get; set; }

        public StopBits Stops { get; set; }

        public int ReceiveBufferSize { get; set; }

        public int TransmitBufferSize { get; set; }

        public override string ToString()
        {
            return string.Format("COM{0} {1} {2}/{3}/{4} rx {5} tx {6}",
                Port, BaudRate, Bits, Parity, Stops, ReceiveBufferSize, TransmitBufferSize);
        }
    }
}
