/*
 * Enumerations of numbered property keys for a panel project: root settings, identity and type
 * keys, and per-object property sets for inputs, interlockings, outputs and loop units, along with
 * output types, label formats and reset modes. Every member has an explicit value, so its number,
 * not its position, identifies it. Gaps are left between the numbers, so reordering members
 * changes nothing.
 */
using System;

namespace WELNETEC.Devices.EBL
{
    public enum RootProperties
    {
        AllowFaultAck = 2,
        SendAckResetFireAnnunciation = 3,
        AlarmResetMode = 4,
        ExportFileData = 6,
        LabelFormat = 7,
        UseZoneLabels = 8,
        IP = 9,
        Port = 10,
        IPv6 = 11,
        ProjFileData = 12,
        ProjFileName = 13,
        ProjFileComputerName = 14,
        AddTechNrToName = 15,
        LicensIdStr = 16,
        SendResetFireWarning = 17,
        SendResetDependent = 18,
        EBLNETVersion = 19,
        ExportFileName = 20,
        // The names the node configuration handling uses for the panel address, and settings of
        // other panel generations that this handler does not register.
        IPAddress = IP,
        IPPort = Port,
        /// <summary>
        /// Starting at 100 keeps these apart from the 2 to 20 range used above.
        /// </summary>
        MLIPaddress = 100,
        MLIPport = 101,
        UseDetectorLabel = 102
    }

    public enum IdTypeProperties
	{
		TechId = 0,
		Type = 1
	}

    public enum IdTypeVersionProperties
    {
        TechId = 0,
        Type = 1,
        /// <summary>
        /// The revision key sits at 999 here and at 1999 in InputProperties, well above the other
        /// keys of each set.
        /// </summary>
        EBLNetRevision = 999
    }

    public enum IdProperties
    {
        TechId = 0,
        BlockEventUntilTime = 999,
        BlockCauseText = 1000,
        BlockSmokeEventUntilTime = 1001,
        BlockExtraCauseText = 1002
    }

    public enum InputProperties
	{
		TechId = 0,
		Type = 1,
		ExternalFaultId = 3,
		TechnicalWarningId = 4,
		/// <summary>
		/// Zone, Point and ZonePoint are 97 to 99 here and in LoopUnitProperties but 87 to 89 in
		/// InterlockingProperties, so a key must be read through its own enum.
		/// </summary>
		Zone = 97,
		Point = 98,
		ZonePoint = 99,
		EBLNetRevision = 1999,
	}

    public enum InterlockingProperties
    {
        TechId = 0,
        ControllableByUnison = 3,
        Zone = 87,
        Point = 88,
        ZonePoint = 89
    }


    public enum VoltageOutputProperties
    {
        TechId = 0,
        Type = 1,
        Supervised = 2,
        ControllableByUnison = 3,
        EBLNetRevision = 999
    }

    public enum RelayOutputProperties
    {
        TechId = 0,
        Type = 1,
        ControllableByUnison = 3,
        EBLNetRevision = 999
    }

    //Loop Unit
    public enum LoopUnitProperties
    {
        TechId = 0,
        Type = 1,
        Zone = 97,
        Point = 98,
        ZonePoint = 99,
        BlockSmokeUntilTime_NU = 100,
        SubLoop = 101,
        EBLNetVersion = 102
    }

    //generate
    public enum GenerateParams
    {
        ControlUnits = 1
    }

    //sensor values
    public enum SensorValuesParams
    {
        NodePKs = 0
    }

    public enum EBLProjG3OutputType
    {
        Control = 0,
        FireVentilation = 1,
        Extinguishing = 2,
        AlarmDevice = 3,
        FireAlarmTransmitter = 4,
        ControlNeutral = 5,
        Interlocking = 6,
        AlarmDeviceForEvacuation = 7,
        FaultlAlarmTransmitter_NU = 8,
        /// <summary>
        /// NotUsed is 999999, far outside the 0 to 8 range of the real types.
        /// </summary>
        NotUsed = 999999
    }

    public enum LabelFormat
    {
        /// <summary>
        /// None is 0, so a LabelFormat field that was never assigned reads as None.
        /// </summary>
        None = 0,
        TechId = 1,
        AlarmPoint = 2
    }

    public enum ResetMode
    {
        /// <summary>
        /// None is 0, so default(ResetMode) is None.
        /// </summary>
        None = 0,
        Normal = 1,
        WithEncapsulation = 2,
        ManualOnly = 3
    }
}
