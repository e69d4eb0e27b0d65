namespace BRARINIA.ZENRELIA.IO
{
    /// <summary>
    /// A byte port to a control unit (serial line, TCP/IP, TLS) under a protocol.
    /// </summary>
    public interface ILowLevelPort
    {
        bool IsOpen { get; }

        bool Open();

        void Close();

        /// <summary>Writes theLength bytes of theData; returns the number written.</summary>
        uint Write(byte[] theData, uint theLength);

        /// <summary>Reads at most Max received bytes into Data; returns the number read.</summary>
        uint ReadBuffer(byte[] Data, uint Max);

        uint GetNumberOfBytesInRx();

        void PurgeRx();

        void PurgeTx();

        /// <summary>The next complete line received (EBLnet text protocol), or null/empty when none.</summary>
        string GetNextEBLnetString();
    }
}
