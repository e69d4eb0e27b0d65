using System;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_0_0
{
    // mine
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlertAnnunciation
    {
        public byte AlertAckTime;
        public byte AlertInvestTime;
        [MarshalAs(UnmanagedType.U1)]
            public bool ManyAlertsAllowed;
        public ushort MaxZones;
    }

    // mine
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DayLightSaving
    {
        [MarshalAs(UnmanagedType.U1)]
            public bool UseDaylightSaving;
    }

    // mine
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EBLSystem
    {
        [MarshalAs(UnmanagedType.U1)]
            public bool SilenceBuzzerWithDoorSwitch;
        [MarshalAs(UnmanagedType.U1)]
            public bool FlashLEDOnMCP;
        [MarshalAs(UnmanagedType.U1)]
            public bool GlobalResetOfFanControlOutputs;
        [MarshalAs(UnmanagedType.U1)]
            public bool EnhancedDisablement;
        [MarshalAs(UnmanagedType.U1)]
            public bool LatchFaults;
        [MarshalAs(UnmanagedType.U1)]
            public bool Prewarning;
        [MarshalAs(UnmanagedType.U1)]
            public bool RedundantTLON;
        public BRARINIA.ZENRELIA.Types.eAlarmResetMethod AlarmResetMethod;
        public BRARINIA.ZENRELIA.Types.eRoutingEquipmentDoorBehaviour DisableRoutingEquipmentByOpenDoor;
        [MarshalAs(UnmanagedType.U1)]
            public bool SilenceSwitchDisablesAlarmDevices;
        public AlertAnnunciation AlertAnnunciation;
        public ushort AAFAcknowledgeTime;
        public ushort AAFInvestigationTime;
        public FireDoorClosing FireDoorClosing;
        public DayLightSaving DayLightSaving;
        public ushort DelayedAlarmTime;
        public ushort PowerSupplyFaultTime;
        [MarshalAs(UnmanagedType.U1)]
            public bool ATRActivatedByInput;
        [MarshalAs(UnmanagedType.U1)]
            public bool ExtinguishingActivatedByInput;
        [MarshalAs(UnmanagedType.U1)]
            public bool FTRActivatedByInput;
        [MarshalAs(UnmanagedType.U1)]
            public bool VentilationActivatedByInput;
        public BRARINIA.ZENRELIA.Types.eGreenPollingLED GreenPollingLED;
        [MarshalAs(UnmanagedType.U1)]
            public bool UseEN54_2MenuDuringFireAlarm;
        [MarshalAs(UnmanagedType.U1)]
            public bool DisableZoneDoNotDisableMCP;
        public uint WindowsPassword;
    }

    // mine
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FireDoorClosing
    {
        [MarshalAs(UnmanagedType.U1)]
            public bool UseFireDoorClosingByTime;
        public ushort Hour;
        public ushort Minute;
    }
}
