namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The device on a CPU card port that a network alarm is about: byte 0 of a network alarm
    /// event, which the events read and write as it is.
    /// </summary>
    public enum CpuCardPortDeviceType
    {
        // Names the Zendenex translators (077) use.
        AppServer = 0,
        BaseStation = 1,
        CPUModule = 2,
        CcuHl20Alarm = 3,
        CommsServerPort = 4,
        DialerModule = 5,
        Driver = 6,
        GMS = 7,
        LANPort = 8,
        NetworkDevice = 9,
        PowerSupply = 10,
        RtuLocalController = 11,
        SerialController = 12,
        SerialPort = 13,
        ServerApplication = 14,
        ServerControllerPort = 15,
        ServerIntelligentBox = 16,
        SpeechSynthesisCard = 17,
        ThirdPartyApplication = 18,
        WANPort = 19,
        WANPort2 = 20,

        // Names the EPCP link (059) uses.
        EnhancedCpuCardPort = 21,
        Emcs = 22,
    }
}
