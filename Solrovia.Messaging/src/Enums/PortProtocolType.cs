namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Port protocol classifications.
    /// <para>
    /// <see cref="System.Int32.MinValue"/> and <see cref="System.Int32.MaxValue"/> values are reserved.
    /// </para>
    /// <para>
    /// Values must be >= 0.
    /// </para>
    /// </summary>
    public enum PortProtocolType : int
    {
        /// <summary>
        /// Zero is kept as a placeholder so real protocols start at 1.
        /// </summary>
        Unused = 0, // This value is fundamentally incompatible with serialization that treats enumerations as unsigned instead of signed ...
        /// <summary>
        /// Each protocol's value follows from its position, for example UdpTcpOverIPProtocol is 1
        /// and RtuDialupProtocol is 4, so new protocols must be appended.
        /// </summary>
        UdpTcpOverIPProtocol,
        UdpTcpOverPppProtocol,
        UdpTcpOver105XProtocol,
        RtuDialupProtocol,
        InovonicsProtocol,
        GeneralCommsOverSerialProtocol,
        DeviceLoopProtocol,
        PcpOverSerialProtocol, // Completely independent from the PCP library.
        EpcpOverSerialProtocol, // Completely independent from the EPCP library.
        PrinterOverSerialProtocol,
        PagerOverSerialProtocol,
        GentOverSerialProtocol,
        GeneralCarrierOverSerialProtocol,
        ElevatorInterfaceOverSerialProtocol,
        VelveroOverSerialProtocol,
        DvrOverSerialProtocol,
        ModbusOverSerialProtocol,
        WyrelessAccessOverSerialProtocol,
        TimeconAccessOverSerialProtocol,

        // Names the Zendenex translators (077) use.
        ControllerDialup = 20,
        DeviceLoopBus = 21,
        Dvr = 22,
        ElevatorHighLevelInterface = 23,
        EnhancedSolrovia = 24,
        GeneralCarrier = 25,
        GeneralCommunications = 26,
        Gent = 27,
        Inovonics = 28,
        Modbus = 29,
        Pager = 30,
        Printer = 31,
        Solrovia = 32,
        TimeconAccess = 33,
        UdpIpOnEthernet = 34,
        UdpIpOnPpp = 35,
        Undefined = 36,
        Velvero = 37,
        WyrelessAccess = 38,
    }
}
