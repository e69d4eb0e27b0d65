/*
 * Enumerations of expansion board, detector line, loop unit, reset method, door and IO matrix
 * board types for the G3Import namespace. No member has an explicit value, so each number is the
 * member's position counting from 0. Inserting or reordering members shifts the numbers of all
 * members after it.
 */
using System;
using WELNETEC.Devices.EBL;

namespace WELNETEC.Devices.EBL.G3Import
{
    public enum EBLDETLineType
    {
        Unused,
        Conventional,
        EX,
        EOLResistor
    }


    public enum ExpansionBoardType
    {
        /// <summary>
        /// DET8_1580 is 0 and GFBP_4583 is 9. The last four members are absent from the Import
        /// namespace's ExpansionBoardType.
        /// </summary>
        DET8_1580,
        RE8_1581,
        BS4_1584,
        FBP_1582,
        FBP_1587,
        GFBP_1583,
        DET8_4580,
        RE8_4581,
        IOMATRIX_4582,
        GFBP_4583
    }


    public enum ResetMethodType
    {
        Single,
        SingleEncapsulated,
        Multiple
    }


    public enum DoorType
    {
        // <summary>
        // none
        // </summary>
        None,
        // <summary>
        // any door
        // </summary>
        AnyDoor,
        // <summary>
        // control unit door
        // </summary>
        ControlUnitDoor,
        // <summary>
        // any control unit door
        // </summary>
        AnyControlUnitDoor,
        // <summary>
        // any control unit door or own fbp
        // </summary>
        ControlUnitDoorOrOwnFBP,
    }


    public enum LoopUnitType
    {
        OPT_3304,
        AHD_3308,
        AMD_3316,
        MCP_3333,
        IO_3361,
        IO_3361_FAN,
        ASI_3377,
        ASB_3378,
        AOU_3364,
        EPS_3366,
        SCI_2370,
        ZI1_2226,
        AAFC,
        ION_2300,
        OPT_2304,
        AHD_2340,
        MCP_2333,
        RU4_2265,
        SU4_2262,
        ADB_2330,
        OPT_2210,
        ION_2210,
        UPI_2276,
        DU_2235,
        AUT_SENSOR,
        AUT_ZI,
        AUT_MCP,
        /// <summary>
        /// Both LoopUnitType enums match up to AUT_MCP at 26. Position 27 is CODetector_4402 here
        /// but BEACON_4380_4480 in the Import enum, so converting by number gives a different
        /// member.
        /// </summary>
        CODetector_4402,
        LoopUnitExitLight,
        LoopUnitAspectLazeer,
        LoopUnitAspectNitroGrizzle,
    }

    public enum IOMatrixBoardType
    {
        ZoneControl,
        Generic,
        FanControl
    }
};
