/*
 * Enumerations of input, expansion board, reset method, door, loop unit, IO matrix board and
 * FBP1587 unit types for the Import namespace. Several share names with the G3Import types, but
 * they are distinct types. A value moves between the two sets only by cast, which goes by number,
 * or by name. Every member is numbered implicitly from 0.
 */
using System;
using WELNETEC.Devices.EBL;

namespace WELNETEC.Devices.EBL.Import
{
    /// <summary>
    /// Unused is 2, not 0, so default(InputType) is KeyCabinet rather than Unused.
    /// </summary>
    public enum InputType
    {
        KeyCabinet,
        AlertAnnounciationAcknowledge,
        Unused,
        Interlocking,
        FireDoorClosingTest,
        ActivatedFireVentilation,
        AlarmPoint,
        AlertAnnounciationReset,
        FaultSignalExternalPowerSupply,
        ExternalTimeChannel,
        ActivatedRoutingEquipment,
        ActivatedExtinguisher,
        ExternalFault,
        ExtinguisherStart,
        ExtinguisherStop,
        LossOfMainPowerSourceToExternalPowerSupply,
        LossOfBatteryChargeToExternalPowerSupply,
        PreWarning,
        Evacuate,
        ActivateOutput,
        ExtinguishingAlarm,
        SilenceAlarms,
        FaultSignalExternalFuses
    }

    /// <summary>
    /// Holds the first six members of the G3Import ExpansionBoardType in the same order, numbered 0
    /// to 5. Casting from that enum keeps these, but gives an unnamed value for 6 to 9.
    /// </summary>
    public enum ExpansionBoardType
    {
        DET8_1580,
        RE8_1581,
        BS4_1584,
        FBP_1582,
        FBP_1587,
        GFBP_1583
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
        /// From 27 on, these names differ from the G3Import LoopUnitType. This enum also ends at 30
        /// with BEACON_4482.
        /// </summary>
        BEACON_4380_4480,
        VOLT_OUT_PUT_4471,
        ENHANCCED_LIGHT_INDICATOR4383,
        BEACON_4482
    }

    public enum IOMatrixBoardType
    {
        ZoneControl,
        Generic,
        FanControl
    }

    public enum FBP1587UnitType
    {
        /// <summary>
        /// FBP_1826_1828 is 0, so it is the default value of FBP1587UnitType.
        /// </summary>
        FBP_1826_1828,
        AAU_1735_1736,
        EPU_1728,
    }
};
