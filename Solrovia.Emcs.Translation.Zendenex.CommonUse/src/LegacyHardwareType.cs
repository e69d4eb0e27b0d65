namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>The controller hardware type an RTU status response reports; the 105X units carry their own panel status layout.</summary>
    public enum LegacyHardwareType
    {
        CU1058 = 1,
        CU1059_RAP,
        CU1059_Serial,
        CU1059_RAPorSerial,

        // Names the Zendenex translators (077) use.
        DmrAlarmSounder = 5,
        IntegrationServer = 6,
        LoopSense16 = 7,
        LoopSense4 = 8,
        LoopSense8 = 9,
        PanTilt = 10,
        PowerController = 11,
        PtzCamera = 12,
        PtzMc = 13,
        SensorPerimeterLocal = 14,
        SerialDevice = 15,
        SlewDriver = 16,
        SolroviaCoreWithController = 17,
        SolroviaHome = 18,
        SolroviaTcps = 19,
        Tcp = 20,
        Udp = 21,
        VideoInputSwitcherLocal = 22,
    }
}
