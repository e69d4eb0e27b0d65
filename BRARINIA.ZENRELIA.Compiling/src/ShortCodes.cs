/*
 * Defines a catalogue of short string codes, one public constant per alarm, pre-warning, fault,
 * disablement, control or status condition. Each numeric code is an underscore plus a zero-padded
 * three-digit number, and the codes rise in the order they are declared, from _001 to _122.
 * NewLine is the only non-numeric token. The class has no state and no methods, and because every
 * member is const, any code that references one embeds its literal value when it is compiled.
 */
namespace BRARINIA.ZENRELIA.Compiling
{
    /// <summary>
    /// C# treats const members as static, so they are read through the type name:
    /// ShortCodes.FireAlarmZone gives "_001" without any instance. Nothing in C# requires distinct
    /// values, but no two codes shown share a literal, so a new constant needs a number that is not
    /// yet used.
    /// </summary>
    public class ShortCodes
    {
        /// <summary>
        /// These first four codes set a pattern of a Zone code, a ZoneAddress code, a General code
        /// and a Consecutive code. The same four kinds recur for pre-warning, heavy smoke and the
        /// Smoke, Heat, MCP, Multi and Other fire alarm families, although from _102 on the General
        /// code comes first.
        /// </summary>
        public const string FireAlarmZone = "_001";
        public const string FireAlarmZoneAddress = "_002";
        public const string GeneralFireAlarm = "_003";
        public const string ConsecutiveFireAlarm = "_004";
        public const string PreWarningZone = "_005";
        public const string PreWarningZoneAddress = "_006";
        public const string GeneralPreWarning = "_007";
        public const string ConsecutivePreWarning = "_008";
        public const string HeavySmokeAlarmZone = "_009";
        public const string HeavySmokeAlarmZoneAddress = "_010";
        public const string GeneralHeavySmokeAlarm = "_011";
        public const string ConsecutiveHeavySmokeAlarm = "_012";


        /// <summary>
        /// TwoAddressDependentFireAlarm stands alone at _013, while TwoZoneDependentFireAlarm is at
        /// _048, so related codes are not always next to each other in number.
        /// </summary>
        public const string TwoAddressDependentFireAlarm = "_013";

        public const string InterlockingInputAreaActivated = "_014";
        public const string InterlockingInputAreaPointActivated = "_015";
        public const string GeneralInterlockingInputActivated = "_016";
        public const string ConsecutiveInterlockingInputActivated = "_017";

        public const string IndicationFireBrigadeTxActivated = "_018";
        public const string IndicationFaultTxActivated = "_019";
        public const string FireBrigadeTxDisabled = "_020";

        public const string ZoneDisabled = "_021";
        public const string ZoneAddressDisabled = "_022";
        public const string GeneralZoneAddressDisabled = "_023";

        public const string GeneralFault = "_024";
        public const string GeneralMainsFault = "_025";

        public const string ResetPulseZoneAddress = "_026";
        public const string TimeChannelActivated = "_027";

        public const string AlertAnnunciationActivated = "_028";
        public const string AlertAnnunciationAcknowledged = "_029";
        public const string DoorOpen = "_030";
        public const string KeyCabinetOpen = "_031";
        public const string GeneralControlDisabled = "_032";
        public const string GeneralAlarmDeviceDisabled = "_033";
        public const string FireDoorClosing = "_034";
        public const string GeneralServiceSignal = "_035";
        public const string FireBrigadeTx = "_036";

        /// <summary>
        /// AAFZoneAlarm is the only code here that ties to the AAFZone value of eArgumentType by
        /// name.
        /// </summary>
        public const string AAFZoneAlarm = "_037";

        public const string AlarmLevelZone = "_038";
        public const string AlarmLevelZoneAddress = "_039";
        public const string ExtinguishingSystemFault = "_040";
        public const string ExtinguishingSystemReleased = "_041";
        public const string ActivatedKeyCabinet = "_042";

        public const string MultipleDetectorAlarm = "_043";
        public const string OneDetectorAlarm = "_044";
        public const string DoorOpenControlUnit = "_045";
        public const string ControlDisabledControlUnit = "_046";
        public const string AlarmDevicesDisabledControlUnit = "_047";
        public const string TwoZoneDependentFireAlarm = "_048";
        /// <summary>
        /// Codes _049 through _074 all carry the FR7 prefix and form one unbroken block. Each value
        /// is a literal, so inserting a line here does not renumber its neighbours.
        /// </summary>
        public const string FR7FireAlarmBuildingFloor = "_049";
        public const string FR7FireAlarmBuildingFloorRegion = "_050";
        public const string FR7FireAlarmBuildingFloorRegionNumber = "_051";
        public const string FR7FireAlarmGeneral = "_052";
        public const string FR7FireAlarmFireDetected = "_053";
        public const string FR7HeavySmokeAlarmBuildingFloor = "_054";
        public const string FR7HeavySmokeAlarmBuildingFloorRegion = "_055";
        public const string FR7HeavySmokeAlarmBuildingFloorRegionNumber = "_056";
        public const string FR7HeavySmokeAlarmGeneral = "_057";
        public const string FR7GasAlarmBuildingFloor = "_058";
        public const string FR7GasAlarmBuildingFloorRegion = "_059";
        public const string FR7GasAlarmGeneral = "_060";
        public const string FR7GasFaultGeneral = "_061";
        public const string FR7InterlockingInputType = "_062";
        public const string FR7InterlockingInputTypeBuildingFloor = "_063";
        public const string FR7InterlockingInputTypeBuildingFloorNumber = "_064";
        public const string FR7InterlockingInputGeneral = "_065";
        public const string FR7CautionType = "_066";
        public const string FR7CautionTypeBuildingFloor = "_067";
        public const string FR7CautionTypeBuildingFloorNumber = "_068";
        public const string FR7CautionGeneral = "_069";
        public const string FR7GeneralFault = "_070";
        public const string FR7GeneralControlDisabled = "_071";
        public const string FR7GeneralServiceSignal = "_072";
        public const string FR7EFRelayActive = "_073";
        public const string FR7EBRelayActive = "_074";
        public const string GeneralDisablement = "_075";
        public const string GeneralFireAlarmReset = "_076";

        public const string FaultControlUnit = "_077";
        public const string ConsecutiveFaultControlUnit = "_078";
        public const string ZoneFault = "_079";

        /// <summary>
        /// ExternalFault at _080 ends the first run of numbers. _081 to _089 are not assigned, and
        /// numbering resumes at _090 with TechnicalWarning.
        /// </summary>
        public const string ExternalFault = "_080";

        public const string TechnicalWarning = "_090";
        public const string GeneralTechnicalWarning = "_091";

        /// <summary>
        /// DelayedAlarmZoneAddress (_092) comes before DelayedAlarmZone (_093), the reverse of the
        /// Zone-then-ZoneAddress order used above.
        /// </summary>
        public const string DelayedAlarmZoneAddress = "_092";
        public const string DelayedAlarmZone = "_093";
        public const string GeneralDelayedAlarm = "_094";
        public const string FirstZoneInAlarmControlUnit = "_095";
        public const string FirstZoneInAlarmZoneGroup = "_096";
        public const string PreWarningZoneGroup = "_097";
        public const string FireAlarmZoneGroup = "_098";
        public const string HeavySmokeAlarmZoneGroup = "_099";
        public const string GermanKeyCabinetRelease = "_100";
        public const string GermanKeyCabinetFault = "_101";
        public const string GeneralFireAlarmSmoke = "_102";
        public const string FireAlarmSmokeZone = "_103";
        public const string FireAlarmSmokeZoneAddress = "_104";
        public const string ConsecutiveFireAlarmSmoke = "_105";
        public const string GeneralFireAlarmHeat = "_106";
        public const string FireAlarmHeatZone = "_107";
        public const string FireAlarmHeatZoneAddress = "_108";
        public const string ConsecutiveFireAlarmHeat = "_109";

        public const string GeneralFireAlarmMCP = "_110";
        public const string FireAlarmMCPZone = "_111";
        public const string FireAlarmMCPZoneAddress = "_112";
        public const string ConsecutiveFireAlarmMCP = "_113";

        public const string GeneralFireAlarmMulti = "_114";
        public const string FireAlarmMultiZone = "_115";
        public const string FireAlarmMultiZoneAddress = "_116";
        public const string ConsecutiveFireAlarmMulti = "_117";

        public const string GeneralFireAlarmOther = "_118";
        public const string FireAlarmOtherZone = "_119";
        public const string FireAlarmOtherZoneAddress = "_120";
        public const string ConsecutiveFireAlarmOther = "_121";

        /// <summary>
        /// KeyCabinetReleased at _122 is the highest numeric code shown.
        /// </summary>
        public const string KeyCabinetReleased = "_122";
        /// <summary>
        /// NewLine breaks the naming pattern: "_NL" has letters in place of digits and is three
        /// characters long, while every other code is four. Stripping its underscore therefore does
        /// not leave a number.
        /// </summary>
        public const string NewLine = "_NL";
    }
}
