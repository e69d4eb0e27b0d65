namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>The link layer protocol byte of a port's communication parameters.</summary>
    public enum LinkProtocol
    {
        Unidefined,
        SolroviaCommunicationProtocol,
        Enhanced,
        GenericDialupProtocol,
        PPP,
        UdpIPProtocolOnEthernet,
        RadioSerial,
        IndependentAperio,
        Emcs,
        GenericSerialPrinter,
        PanasonicDvrSerialClient,
        Utility,
        ElevatorHLI,
        GeneralCarrier,
        GeneralPurpose,
        Gent,
        Inovonics,
        Iris,
        Likon,
        Modbus,
        TimeconAccessSerial,

        // Names the Zendenex translators (077) use.
        DTMFStandard = 21,
        DeviceLoop = 22,
        Dialup = 23,
        ElevatorHighLevelInterface = 24,
        EnhancedSolroviaCommunicationProtocol = 25,
        EthernetUDP = 26,
        GentechSystems = 27,
        InovonicsBridge = 28,
        IntercomIntegra = 29,
        ModBUSRTU = 30,
        Printer = 31,
        RS232Raw = 32,
        TimeconAccess = 33,
        UDPInPPP = 34,
        Undefined = 35,
        VelveroRDA = 36,
        VicosDVR = 37,
        WyrelessAccess = 38,
    }
}
