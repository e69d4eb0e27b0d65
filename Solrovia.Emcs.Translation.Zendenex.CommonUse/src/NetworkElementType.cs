namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The network element a base-station message is for: the lower nibble of header byte 2, so
    /// the values run 0 to 15.
    /// </summary>
    public enum NetworkElementType
    {
        Cpu = 1,
        Nip,
        DeviceProtocol,
        TecomChallenger,
        IntellikeyLon,
        YorkIsn,

        // Names the Zendenex translators (077) use.
        Base = 7,
        BaseStation = 8,
        CCU = 9,
        ClPassThroughPort = 10,
        CommunicationsControlUnit = 11,
        Controller = 12,
        CpuCardCommsPort = 13,
        Database = 14,
        Dialer = 15,
        DigitalDistribution = 16,
        DownloadController = 17,
        Driver = 18,
        Lan = 19,
        MidLevel = 20,
        NetworkElement = 21,
        NetworkInterfaceProcessor = 22,
        NetworkPort = 23,
        NetworkUnit = 24,
        NoElement = 25,
        PowerSupply = 26,
        Processor = 27,
        Red5470 = 28,
        RelayCard = 29,
        Rtu = 30,
        RtuNetwork = 31,
        SerialCard = 32,
        ThirdPartyApplication = 33,
        Unknown = 34,
        Wan = 35,
        Workstation = 36,
    }
}
