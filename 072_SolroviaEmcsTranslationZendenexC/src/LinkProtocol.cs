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
    }
}
