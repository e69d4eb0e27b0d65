/*
 * Names tree view image indexes. Each member has an explicit value, and the values run from 0 to
 * 68 without gaps or repeats, so reordering members in source changes no value.
 */
namespace BRARINIA.ZENRELIA.G3
{
    public enum eTreeViewImageIndex
    {       
        ControlUnit = 0,

        /// <summary>
        /// NotUsed1 and NotUsed2 hold 1 and 6 so that the values after them stay where they are.
        /// </summary>
        NotUsed1 = 1,

        Loop = 2,
        
        OPT4301 = 3,

        ControlUnitInput = 4,

        ControlUnitOutput = 5,

        NotUsed2 = 6,

        MCP3333 = 7,

        AHD3308 = 8,

        EPS3366 = 9,

        SU2 = 10,

        ZI2821 = 11,

        Interlocking = 12,

        DisplayUnitLoop = 13,

        DisplayUnit = 14,

        ExpansionBoardCollection = 15,

        ExpansionBoard = 16,

        ASB3378 = 17,

        ASI3377 = 18,

        MIO3361 = 19,

        AMD4300 = 20,

        SCI4370 = 21,

        IOMatrixBoardCollection = 22,

        IOMatrixBoard = 23,

        FanControl = 24,

        ZoneControl = 25,

        WirelessBaseStation = 26,

        WirelessSmokeDetector = 27,

        System = 28,

        AAFC = 29,
        
        Folder = 30,
        
        Fire = 31,

        AddressableBeacon4380 = 32,

        /// <summary>
        /// ControlUnit has the separate variants ControlUnitDark (33), ControlUnitPlus (56) and
        /// ControlUnitDarkPlus (57), each with an index of its own.
        /// </summary>
        ControlUnitDark = 33,

        WebserverUnit = 34,

        AspectLazeer = 35,

        AspectNitroGrizzle = 36,

        Generic = 37,

        CODetector = 38,

        ExitLight = 39,
        
        SU1WithSCI4471 = 40,
        
        VisualAlarmDevice4480 = 41,

        SirenWithIsolator4487 = 42,

        VADAndSiren = 43,

        TwoInputs = 44,

        Warning = 45,

        Dalrinor1200 = 46,

        Dalrinor1201 = 47,

        Dalrinor1202 = 48,

        Dalrinor1203 = 49,

        Dalrinor1204 = 50,

        Dalrinor1207 = 51,

        Dalrinor1208 = 52,

        Dalrinor1209 = 53,

        Dalrinor1210 = 54,

        WirelessMCP = 55,

        ControlUnitPlus = 56,

        ControlUnitDarkPlus = 57,

        DisplayUnit5054 = 58,

        EmergencyLight = 59,

        WirelessLAAU = 60,

        Gateway5088 = 61,

        ExitLightMXER = 62,

        MultiPurposeInput = 63,

        FanControl2 = 64,

        VoiceEvacuation = 65,

        EBLOneControlPanel = 66,

        EBLOneControlPanelDark = 67,

        /// <summary>
        /// 68 is the highest value, so the next free index is 69.
        /// </summary>
        DisplayUnit5054Loop = 68
    }
}
