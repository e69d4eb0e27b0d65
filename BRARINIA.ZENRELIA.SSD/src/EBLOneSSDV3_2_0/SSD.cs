using System;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_2_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlertAnnunciation
    {
        public byte AlertAckTime;
        public byte AlertInvestTime;
        [MarshalAs(UnmanagedType.U1)]
        public bool ManyAlertsAllowed;
        public ushort MaxZones;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DayLightSaving
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool UseDaylightSaving;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DisplayUnits
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.DUUnitSSD[] Units;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EBLSystem
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm[] Algorithms;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] ControlUnits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneDependency;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.User[] Users;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.TimeChannel[] TimeChannels;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.NationalHoliday[] NationalHolidays;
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

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FireDoorClosing
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool UseFireDoorClosingByTime;
        public ushort Hour;
        public ushort Minute;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct H5A4String
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LCDBottomRow
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    /// <summary>
    /// The whole setup image of one control unit, in download order. The checksum is its last
    /// field, so it is the last two bytes of the image.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SSD : ISSD
    {
        /// <summary>
        /// Creates an empty image with every array allocated. The argument is not used; the writers
        /// pass 0.
        /// </summary>
        public SSD(int unused)
        {
            this = SSDImage.Create<SSD>();
        }
        public ushort Checksum
        {
            get { return checksum; }
        }
        public byte[] ToBytes()
        {
            return SSDImage.ToBytes(this);
        }
        public EBLSystem System;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.AlarmPoint[] AlarmPoints;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ExternalFault[] ExternalFaults;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.TechnicalWarning[] TechnicalWarnings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.GeneralInput[] Inputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.OutputSignalPeriod[] OutputSignalPeriods;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ControlGroup[] ControlGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ControlExpression[] ControlGroupExpressions;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ProgOutput[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ControlExpression[] ControlExpressions;
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.DownloadInformationSSD DownloadInformation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Loop[] Loops;
        public LCDBottomRow LCDBottomRow;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ZoneSSD[] Zones;
        public H5A4String H5A4String;
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.EBLWinData EBLWinData;
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ControlUnit ControlUnit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Interlocking[] Interlockings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ExpansionBoard[] ExpansionBoards;
        public DisplayUnits DisplayUnits;
        public ushort Version;
        public ushort Convention;
        public ZoneAddressTechNoTable ZoneAddressTechNoTable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65532)]
        public byte[] Data;
        public ushort checksum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddressTechNoTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ZoneAddressToTechnicalNumber[] ZAtoTN;
        public ushort ZoneAddressSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.TechnicalNumberToZoneAddress[] TNtoZA;
        public ushort TechnicalNumberSize;
    }
}
