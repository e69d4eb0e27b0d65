/*
 * Holds the numeric limits, ranges and default values the program reads as read-only virtual
 * properties, and publishes the most recently constructed object through the static Instance
 * property, so other code can read limits without holding a reference. Subclasses such as
 * EBL128Constants and EBLOneConstants override individual getters, and every getter they do not
 * override keeps the value given here. Derived members such as MaxDisplayUnitCount and
 * MaxExternalTimeChannelId call other virtual getters, so an override of a bound also changes
 * those results. The values come in three types, int, uint and float, so callers comparing them
 * must convert to a common type.
 */
namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// Not abstract, so it can be constructed directly to supply the base values. Each getter
    /// computes its value on every read and stores nothing.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Null until a Constants or subclass object is constructed. The private setter means only
        /// the constructor assigns it, so constructing a second object of any subclass replaces the
        /// value that every later reader sees.
        /// </summary>
        public static Constants Instance { get; private set; }
        /// <summary>
        /// Subclass constructors implicitly run this one, so new EBL128Constants() stores the
        /// derived object here, and its overrides are what Instance readers get.
        /// </summary>
        public Constants()
        {
            Instance = this;
        }
        public virtual int MaxAspectDisableTime { get { return 8; } }
        /// <summary>
        /// 0 in the base; EBLOneConstants returns 1.
        /// </summary>
        public virtual int AddToIdForLogicalNames { get { return 0; } }
        public virtual int MaxNumberOfOutputGroups { get { return 100; } }
        public virtual int MaxNumberOfFanPhaseFaultsPerControlUnit { get { return 96; } }
        /// <summary>
        /// EBL128Constants and EBLOneConstants override SizeOfBackupArea but not this member, so
        /// they inherit 131068 here while their own SizeOfBackupArea is 65536 or 65532.
        /// </summary>
        public virtual int SizeOfBackupAreaPre3_2_0 { get { return 131068; } }
        public virtual int SizeOfBackupArea { get { return 196603; } }
        public virtual int NumberOfInputsOnDET4580 { get { return 8; } }

        public virtual uint MaxAlarmDelayTime { get { return 300; } }
        /// <summary>
        /// 4 * 255 = 1020 in the base; both subclasses replace it with 256.
        /// </summary>
        public virtual uint MaxNumberOfAlarmPoints { get { return 4 * 255; } }
        public virtual uint MinInternalTimeChannelId { get { return 0; } }
        public virtual uint NumberOfInternalTimeChannels { get { return 15; } }
        /// <summary>
        /// Derived from the two members above: 15 - 0 - 1 = 14, so internal channel ids run 0
        /// through 14. The subtraction is on uint, so an override must keep
        /// NumberOfInternalTimeChannels greater than MinInternalTimeChannelId, or in an unchecked
        /// context the result wraps around.
        /// </summary>
        public virtual uint MaxInternalTimeChannelId { get { return NumberOfInternalTimeChannels - MinInternalTimeChannelId - 1; } }
        /// <summary>
        /// External ids start right after the last internal id: 14 + 1 = 15.
        /// </summary>
        public virtual uint MinExternalTimeChannelId { get { return MaxInternalTimeChannelId + 1; } }
        public virtual uint MaxExternalTimeChannelId { get { return 63; } }
        /// <summary>
        /// Counts the inclusive id range from MinExternalTimeChannelId to MaxExternalTimeChannelId:
        /// 63 - 15 + 1 = 49. Raising NumberOfInternalTimeChannels in an override shrinks this
        /// count, because MaxExternalTimeChannelId does not depend on it.
        /// </summary>
        public virtual uint MaxNumberOfExternalTimeChannels { get { return MaxExternalTimeChannelId - MinExternalTimeChannelId + 1; } }
        public virtual uint MaxInternalTimeChannelIntervals { get { return 5; } }
        public virtual uint MinLoopUnitId { get { return 1; } }
        /// <summary>
        /// 4 * 64 - 1 = 255, the upper bound paired with MinLoopUnitId 1.
        /// </summary>
        public virtual uint MaxLoopUnitId { get { return 4 * 64 - 1; } }
        public virtual uint MinIOMatrixBoardId { get { return 0; } }
        /// <summary>
        /// Unlike display units and expansion boards, the IO matrix board id range has no derived
        /// count member; both subclasses raise this upper bound to 7.
        /// </summary>
        public virtual uint MaxIOMatrixBoardId { get { return 5; } }
        public virtual int MaxLogicalNameLength { get { return 40; } }
        public virtual uint MaxRowsUserDefinableText { get { return 2; } }
        public virtual uint MinZone { get { return 1; } }
        public virtual uint MaxZone { get { return 999; } }
        public virtual uint MinAddress { get { return 1; } }
        /// <summary>
        /// Zone lines allow address 0, one below the general MinAddress of 1.
        /// </summary>
        public virtual uint MinAddressForZoneLine { get { return 0; } }
        public virtual uint MaxAddress { get { return 99; } }
        public virtual uint MaxNumberOfInterlockingCombinationsPerControlUnit { get { return 400; } }
        public virtual uint MaxNumberOfInterlockingCombinationsPerSystem { get { return 4000; } }
        public virtual uint MaxNumberOfTechnicalWarningsPerControlUnit { get { return 200; } }
        public virtual uint MinDisplayUnitId { get { return 0; } }
        public virtual uint MaxDisplayUnitId { get { return 29; } }
        /// <summary>
        /// Inclusive count from the id bounds: 29 - 0 + 1 = 30 here. Both subclasses override only
        /// MaxDisplayUnitId to 7, which makes this return 8 for them without an override of its
        /// own.
        /// </summary>
        public virtual uint MaxDisplayUnitCount { get { return MaxDisplayUnitId - MinDisplayUnitId + 1; } }
        public virtual uint NumberOfAlgorithms { get { return 20; } }
        public virtual uint NumberOfZoneGroups { get { return 4 * 16; } }
        public virtual uint MinExpansionBoardId { get { return 0; } }
        public virtual uint MaxExpansionBoardId { get { return 5; } }
        /// <summary>
        /// Inclusive count from the board id bounds: 5 - 0 + 1 = 6, matching
        /// MaxNumberOfExpansionBoards. With EBL128Constants' MaxExpansionBoardId of 7 it yields 8,
        /// while EBLOneConstants overrides this member directly to 0.
        /// </summary>
        public virtual uint MaxExpansionBoardCount { get { return MaxExpansionBoardId - MinExpansionBoardId + 1; } }
        public virtual uint MinNumberOfNationalHolidays { get { return 0; } }
        public virtual uint MaxNumberOfNationalHolidays { get { return 20; } }
        public virtual uint MinDisplayUnitSelectors { get { return 0; } }
        /// <summary>
        /// Same 0..29 bounds as the display unit ids, but written as literals. Overriding
        /// MaxDisplayUnitId, as both subclasses do, therefore leaves this at 29.
        /// </summary>
        public virtual uint MaxDisplayUnitSelectors { get { return 29; } }
        public virtual uint MinArea { get { return 1; } }
        public virtual uint MaxArea { get { return 999; } }
        public virtual uint MinPoint { get { return 1; } }
        public virtual uint MaxPoint { get { return 99; } }
        /// <summary>
        /// The AlertAnnunciation and AlarmAcknowledgeFacility time limits below come as Min/Max
        /// pairs. The investigation range 1..9 and the combined investigation-plus-acknowledge
        /// range 0..10 are separate literals, and nothing here derives one from the other.
        /// </summary>
        public virtual uint MinAlertAnnunciationInvestigationPlusAcknowledgeTime { get { return 0; } }
        public virtual uint MaxAlertAnnunciationInvestigationPlusAcknowledgeTime { get { return 10; } }
        public virtual uint MinAlarmAcknowledgeFacilityAcknowledgementTime { get { return 1; } }
        public virtual uint MaxAlarmAcknowledgeFacilityAcknowledgementTime { get { return 120; } }
        public virtual uint MinAlarmAcknowledgeFacilityInvestigationTime { get { return 1; } }
        public virtual uint MaxAlarmAcknowledgeFacilityInvestigationTime { get { return 9; } }
        public virtual uint MinAlarmAcknowledgeFacilityInvestigationPlusAcknowledgeTime { get { return 0; } }
        public virtual uint MaxAlarmAcknowledgeFacilityInvestigationPlusAcknowledgeTime { get { return 10; } }
        /// <summary>
        /// Text length bounds start at 0, so an empty text falls inside the range; alarm texts
        /// allow up to 40 and system texts up to 22.
        /// </summary>
        public virtual uint MinAlarmTextLength { get { return 0; } }
        public virtual uint MaxAlarmTextLength { get { return 40; } }
        public virtual uint MinSystemTextLength { get { return 0; } }
        public virtual uint MaxSystemTextLength { get { return 22; } }
        /// <summary>
        /// 30 here; both subclasses reduce the number of control units to 1 and the loops per
        /// control unit to 1.
        /// </summary>
        public virtual uint MaxNumberOfControlUnits { get { return 30; } }
        public virtual uint MaxNumberOfWebservers { get { return 20; } }
        public virtual uint NumberOfLoopsPerControlUnit { get { return 4; } }
        /// <summary>
        /// The control unit I/O counts differ per subclass: EBL128Constants has 0 plain and 1
        /// supervised input, and EBLOneConstants has 2 plain and 0 supervised.
        /// </summary>
        public virtual uint NumberOfControlUnitInputs { get { return 4; } }
        public virtual uint NumberOfSupervisedControlUnitInputs { get { return 0; } }
        public virtual uint NumberOfControlUnitRelayOutputs { get { return 2; } }
        public virtual uint NumberOfControlUnitVoltageOutputs { get { return 4; } }
        /// <summary>
        /// Per-module input and output counts keyed by module number; each is a literal, and
        /// neither subclass overrides any of them.
        /// </summary>
        public virtual uint NumberOfOutputsOnTwoOutputs9901 { get { return 2; } }
        public virtual uint NumberOfInputsOnTwoInputs9902 { get { return 2; } }
        public virtual uint NumberOfOutputsOnTwoOutputsTwoInputs9904 { get { return 2; } }
        public virtual uint NumberOfInputsOnTwoOutputsTwoInputs9904 { get { return 2; } }
        public virtual uint NumberOfAlarmZonesOnZoneInterface9905 { get { return 4; } }
        public virtual uint NumberOfOutputsOnAlarmDeviceUnit9906 { get { return 2; } }
        public virtual uint NumberOfOutputsOn9908 { get { return 8; } }
        public virtual uint NumberOfInputsOn9908 { get { return 8; } }
        /// <summary>
        /// Ids for 9908 run from 0 to 4 by these bounds; no count member is derived from them.
        /// </summary>
        public virtual uint MinIdFor9908 { get { return 0; } }
        public virtual uint MaxIdFor9908 { get { return 4; } }
        public virtual uint NumberOfOutputsOn9912 { get { return 4; } }
        public virtual uint NumberOfInputsOn9913 { get { return 8; } }
        public virtual uint NumberOfInputsOnTwoOutputsTwoInputs9915 { get { return 2; } }
        public virtual uint NumberOfOutputsOnTwoOutputsTwoInputs9915 { get { return 2; } }
        /// <summary>
        /// 4 * 128 = 512, the same product used for the per-control-unit control expression, input
        /// and output limits further down.
        /// </summary>
        public virtual uint MaxNumberOfZonesPerControlUnit { get { return 4 * 128; } }
        /// <summary>
        /// Per-system zone limit; EBL128Constants overrides it to 99 and EBLOneConstants to 128.
        /// </summary>
        public virtual uint MaxNumberOfZonesPerSystem { get { return 999; } }
        public virtual uint MaxNumberOfInputsGeneralFirePerControlUnit { get { return 100; } }
        public virtual uint MaxNumberOfExternalFaultsPerControlUnit { get { return 100; } }
        public virtual uint MaxNumberOfControlExpressionsTermsPerOutput { get { return 80; } }
        public virtual uint MaxNumberOfControlExpressionsPerControlUnit { get { return 4 * 128; } }
        /// <summary>
        /// 512 expressions per control unit with up to 80 terms each would allow 512 * 80 = 40960
        /// terms, but the total term count is capped separately at 4000 here, or 1000 in both
        /// subclasses.
        /// </summary>
        public virtual uint MaxNumberOfControlExpressionsTermsPerControlUnit { get { return 4000; } }
        public virtual uint MaxNumberOfInputsOnControlUnit { get { return 4 * 128; } }
        public virtual uint MaxNumberOfNZSilenceSwitchInSystem { get { return 1; } }
        public virtual uint MaxNumberOfOutputsOnControlUnit { get { return 4 * 128; } }
        public virtual uint MaxNumberOfInputsOnIOMatrixBoard { get { return 16; } }
        public virtual uint MaxNumberOfOutputsOnIOMatrixBoard { get { return 48; } }
        public virtual uint MaxNumberOfFanControlsOnIOMatrixBoard { get { return 4; } }
        /// <summary>
        /// 4 fan controls per IO matrix board times the 6 ids in 0..5 gives 24, below this separate
        /// limit of 32.
        /// </summary>
        public virtual uint MaxNumberOfFanControls { get { return 32; } }
        public virtual uint MaxZonesInZoneControl { get { return 16; } }
        public virtual uint MinAAFZone { get { return 0; } }
        public virtual uint MaxAAFZone { get { return 99; } }
        /// <summary>
        /// 6 in the base; both subclasses lower it to 2.
        /// </summary>
        public virtual uint MaxSumOfGenericAndZoneControl { get { return 6; } }
        public virtual uint MaxNumberOf3377_3378_3379_4477_PerLoop { get { return 50; } }
        public virtual uint MaxSumOf3361And3364 { get { return 16; } }
        public virtual uint MaxNumberOf3364PerControlUnit { get { return 40; } }
        public virtual uint MaxNumberOf4380PerLoop { get { return 10; } }
        /// <summary>
        /// A separate 1..8 id range that does not follow MinDisplayUnitId or MaxDisplayUnitId.
        /// </summary>
        public virtual uint MinGermanDisplayUnitId { get { return 1; } }
        public virtual uint MaxGermanDisplayUnitId { get { return 8; } }
        /// <summary>
        /// Default algorithm thresholds. In the ClassA1, ClassA2 and ClassB groups, each 4300 value
        /// is exactly half the matching 3308 value; for ClassA1 Alarm, 112 / 2 = 56. Nothing
        /// enforces that relation, since every value is an independent literal. In every group,
        /// PreWarning is below Alarm and Alarm is below HeavyAlarm.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_ClassA1_3308_PreWarning { get { return 92; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_3308_Alarm { get { return 112; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_3308_HeavyAlarm { get { return 180; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_3308_DeltaValueForStepDown { get { return 8; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_3308_StepDown { get { return 20; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_4300_PreWarning { get { return 46; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_4300_Alarm { get { return 56; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_4300_HeavyAlarm { get { return 90; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_4300_DeltaValueForStepDown { get { return 4; } }
        public virtual uint DefaultAlgorithmValue_ClassA1_4300_StepDown { get { return 10; } }
        /// <summary>
        /// ClassA2 and ClassB define no DeltaValueForStepDown or StepDown members; only ClassA1 has
        /// them.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_ClassA2_3308_PreWarning { get { return 100; } }
        public virtual uint DefaultAlgorithmValue_ClassA2_3308_Alarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_ClassA2_3308_HeavyAlarm { get { return 180; } }
        public virtual uint DefaultAlgorithmValue_ClassA2_4300_PreWarning { get { return 50; } }
        public virtual uint DefaultAlgorithmValue_ClassA2_4300_Alarm { get { return 60; } }
        public virtual uint DefaultAlgorithmValue_ClassA2_4300_HeavyAlarm { get { return 90; } }
        public virtual uint DefaultAlgorithmValue_ClassB_3308_PreWarning { get { return 128; } }
        public virtual uint DefaultAlgorithmValue_ClassB_3308_Alarm { get { return 148; } }
        public virtual uint DefaultAlgorithmValue_ClassB_3308_HeavyAlarm { get { return 180; } }
        public virtual uint DefaultAlgorithmValue_ClassB_4300_PreWarning { get { return 64; } }
        public virtual uint DefaultAlgorithmValue_ClassB_4300_Alarm { get { return 74; } }
        public virtual uint DefaultAlgorithmValue_ClassB_4300_HeavyAlarm { get { return 90; } }
        /// <summary>
        /// In the L, N and H groups, the 4301 and 4300 variants share every value except HeavyAlarm
        /// (150 against 120). The 15 and 35 variants differ only in MaximumStep, with the 35 value
        /// being half: 12 against 6 for L, 10 against 5 for N, and 8 against 4 for H. Smouldering
        /// stays below PreWarning in each group.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_L15_4301_PreWarning { get { return 26; } }
        public virtual uint DefaultAlgorithmValue_L15_4301_Alarm { get { return 36; } }
        public virtual uint DefaultAlgorithmValue_L15_4301_HeavyAlarm { get { return 150; } }
        public virtual uint DefaultAlgorithmValue_L15_4301_Smouldering { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_L15_4301_MaximumStep { get { return 12; } }
        public virtual uint DefaultAlgorithmValue_L15_4300_PreWarning { get { return 26; } }
        public virtual uint DefaultAlgorithmValue_L15_4300_Alarm { get { return 36; } }
        public virtual uint DefaultAlgorithmValue_L15_4300_HeavyAlarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_L15_4300_Smouldering { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_L15_4300_MaximumStep { get { return 12; } }
        public virtual uint DefaultAlgorithmValue_L35_4301_PreWarning { get { return 26; } }
        public virtual uint DefaultAlgorithmValue_L35_4301_Alarm { get { return 36; } }
        public virtual uint DefaultAlgorithmValue_L35_4301_HeavyAlarm { get { return 150; } }
        public virtual uint DefaultAlgorithmValue_L35_4301_Smouldering { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_L35_4301_MaximumStep { get { return 6; } }
        public virtual uint DefaultAlgorithmValue_L35_4300_PreWarning { get { return 26; } }
        public virtual uint DefaultAlgorithmValue_L35_4300_Alarm { get { return 36; } }
        public virtual uint DefaultAlgorithmValue_L35_4300_HeavyAlarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_L35_4300_Smouldering { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_L35_4300_MaximumStep { get { return 6; } }
        /// <summary>
        /// The N values sit below the L values: PreWarning 22 against 26, and Alarm 30 against 36.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_N15_4301_PreWarning { get { return 22; } }
        public virtual uint DefaultAlgorithmValue_N15_4301_Alarm { get { return 30; } }
        public virtual uint DefaultAlgorithmValue_N15_4301_HeavyAlarm { get { return 150; } }
        public virtual uint DefaultAlgorithmValue_N15_4301_Smouldering { get { return 15; } }
        public virtual uint DefaultAlgorithmValue_N15_4301_MaximumStep { get { return 10; } }
        public virtual uint DefaultAlgorithmValue_N15_4300_PreWarning { get { return 22; } }
        public virtual uint DefaultAlgorithmValue_N15_4300_Alarm { get { return 30; } }
        public virtual uint DefaultAlgorithmValue_N15_4300_HeavyAlarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_N15_4300_Smouldering { get { return 15; } }
        public virtual uint DefaultAlgorithmValue_N15_4300_MaximumStep { get { return 10; } }
        public virtual uint DefaultAlgorithmValue_N35_4301_PreWarning { get { return 22; } }
        public virtual uint DefaultAlgorithmValue_N35_4301_Alarm { get { return 30; } }
        public virtual uint DefaultAlgorithmValue_N35_4301_HeavyAlarm { get { return 150; } }
        public virtual uint DefaultAlgorithmValue_N35_4301_Smouldering { get { return 15; } }
        public virtual uint DefaultAlgorithmValue_N35_4301_MaximumStep { get { return 5; } }
        public virtual uint DefaultAlgorithmValue_N35_4300_PreWarning { get { return 22; } }
        public virtual uint DefaultAlgorithmValue_N35_4300_Alarm { get { return 30; } }
        public virtual uint DefaultAlgorithmValue_N35_4300_HeavyAlarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_N35_4300_Smouldering { get { return 15; } }
        public virtual uint DefaultAlgorithmValue_N35_4300_MaximumStep { get { return 5; } }
        /// <summary>
        /// The H values are the lowest of the three: PreWarning 18, Alarm 24, Smouldering 12.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_H15_4301_PreWarning { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_H15_4301_Alarm { get { return 24; } }
        public virtual uint DefaultAlgorithmValue_H15_4301_HeavyAlarm { get { return 150; } }
        public virtual uint DefaultAlgorithmValue_H15_4301_Smouldering { get { return 12; } }
        public virtual uint DefaultAlgorithmValue_H15_4301_MaximumStep { get { return 8; } }
        public virtual uint DefaultAlgorithmValue_H15_4300_PreWarning { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_H15_4300_Alarm { get { return 24; } }
        public virtual uint DefaultAlgorithmValue_H15_4300_HeavyAlarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_H15_4300_Smouldering { get { return 12; } }
        public virtual uint DefaultAlgorithmValue_H15_4300_MaximumStep { get { return 8; } }
        public virtual uint DefaultAlgorithmValue_H35_4301_PreWarning { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_H35_4301_Alarm { get { return 24; } }
        public virtual uint DefaultAlgorithmValue_H35_4301_HeavyAlarm { get { return 150; } }
        public virtual uint DefaultAlgorithmValue_H35_4301_Smouldering { get { return 12; } }
        public virtual uint DefaultAlgorithmValue_H35_4301_MaximumStep { get { return 4; } }
        public virtual uint DefaultAlgorithmValue_H35_4300_PreWarning { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_H35_4300_Alarm { get { return 24; } }
        public virtual uint DefaultAlgorithmValue_H35_4300_HeavyAlarm { get { return 120; } }
        public virtual uint DefaultAlgorithmValue_H35_4300_Smouldering { get { return 12; } }
        public virtual uint DefaultAlgorithmValue_H35_4300_MaximumStep { get { return 4; } }
        /// <summary>
        /// The Decision thresholds use the same 50 and 58 for smoke and heat.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_Decision_SmokePreWarning { get { return 50; } }
        public virtual uint DefaultAlgorithmValue_Decision_SmokeAlarm { get { return 58; } }
        public virtual uint DefaultAlgorithmValue_Decision_HeatPreWarning { get { return 50; } }
        public virtual uint DefaultAlgorithmValue_Decision_HeatAlarm { get { return 58; } }
        /// <summary>
        /// Range 1..10 for consecutive alarms; Max is declared before Min.
        /// </summary>
        public virtual uint MaxNumberOfConsecutiveAlarms { get { return 10; } }
        public virtual uint MinNumberOfConsecutiveAlarms { get { return 1; } }
        /// <summary>
        /// These ION and OPT members spell Prewarning with a lowercase w, unlike the PreWarning
        /// members above, so lookups by name must match that spelling. Both groups use a
        /// SampleInterval of 1.
        /// </summary>
        public virtual uint DefaultAlgorithmValue_ION_2300_Prewarning { get { return 10; } }
        public virtual uint DefaultAlgorithmValue_ION_2300_Alarm { get { return 18; } }
        public virtual uint DefaultAlgorithmValue_ION_2300_HeavyAlarm { get { return 22; } }
        public virtual uint DefaultAlgorithmValue_ION_2300_SampleInterval { get { return 1; } }
        public virtual uint DefaultAlgorithmValue_OPT_2304_Prewarning { get { return 10; } }
        public virtual uint DefaultAlgorithmValue_OPT_2304_Alarm { get { return 13; } }
        public virtual uint DefaultAlgorithmValue_OPT_2304_HeavyAlarm { get { return 22; } }
        public virtual uint DefaultAlgorithmValue_OPT_2304_SampleInterval { get { return 1; } }
        /// <summary>
        /// 4 * 32 = 128, typed int like the other members in this short block.
        /// </summary>
        public virtual int MaxNumberOfSCIPerMainLoop { get { return 4 * 32; } }
        public virtual int MaxNumberOf4583 { get { return 2; } }
        public virtual int MaxNumberOfExpansionBoards { get { return 6; } }
        /// <summary>
        /// Equal to MaxNumberOfExpansionBoards in the base. Both subclasses set it to 8 while
        /// lowering MaxNumberOfExpansionBoards to 4 or 0.
        /// </summary>
        public virtual int MaxNumberOfExpansionBoardsPlusIOMatrix { get { return 6; } }
        /// <summary>
        /// Current consumption limits are floats from here through MaxCurrentConsumption3366; the
        /// later 4464 and F-numbered limits are int.
        /// </summary>
        public virtual float MaxCurrentConsumptionQuiescentControlUnit { get { return 2800.0f; } }
        public virtual float MaxCurrentConsumptionActiveControlUnit { get { return 6300.0f; } }
        public virtual float MaxCurrentConsumptionLoop { get { return 350.0f; } }
        public virtual float MaxCurrentConsumptionLoopSpecial { get { return 280.0f; } }
        public virtual float MaxCurrentConsumptionVoltageOutput { get { return 500.0f; } }
        /// <summary>
        /// The base Alternative limit equals MaxCurrentConsumptionVoltageOutput at 500, but the two
        /// are separate overrides: EBL128Constants lowers only the Alternative one to 200, and
        /// EBLOneConstants only the plain one to 250.
        /// </summary>
        public virtual float MaxCurrentConsumptionVoltageOutputAlternative { get { return 500.0f; } }
        public virtual float MaxCurrentConsumptionDUSupply { get { return 1600.0f; } }
        /// <summary>
        /// ExtPS0 and ExtPS are overridden in both subclasses (200 and 500 in EBL128Constants, 250
        /// and 150 in EBLOneConstants); ExtPS1 through ExtPS4 are not.
        /// </summary>
        public virtual float MaxCurrentConsumptionExtPS0 { get { return 500.0f; } }
        public virtual float MaxCurrentConsumptionExtPS { get { return 4000.0f; } }
        public virtual float MaxCurrentConsumptionExtPS1 { get { return 1600.0f; } }
        public virtual float MaxCurrentConsumptionExtPS2 { get { return 3150.0f; } }
        public virtual float MaxCurrentConsumptionExtPS3 { get { return 3150.0f; } }
        public virtual float MaxCurrentConsumptionExtPS4 { get { return 3150.0f; } }
        public virtual float MaxCurrentConsumptionVoltageOutput4583 { get { return 200.0f; } }
        public virtual float MaxCurrentConsumption3366 { get { return 4000.0f; } }
        /// <summary>
        /// The three 4464 voltage output limits add up to 2000 + 2000 + 1000 = 5000, above the
        /// separate MaxCurrentSum4464 of 2000. The EN54 variants for VO0 and VO1 are 1000, half the
        /// plain ones.
        /// </summary>
        public virtual int MaxCurrentConsumption4464VO0 { get { return 2000; } }
        public virtual int MaxCurrentConsumption4464VO1 { get { return 2000; } }
        public virtual int MaxCurrentConsumption4464VO2 { get { return 1000; } }
        public virtual int MaxEN54CurrentConsumption4464VO0 { get { return 1000; } }
        public virtual int MaxEN54CurrentConsumption4464VO1 { get { return 1000; } }
        public virtual int MaxCurrentSum4464 { get { return 2000; } }
        /// <summary>
        /// Same 3150 as the ExtPS2 to ExtPS4 floats but typed int, so mixing them in arithmetic
        /// converts the int to float.
        /// </summary>
        public virtual int MaxCurrentConsumption_F19_F18_F8 { get { return 3150; } }
        public virtual int MaxCurrentConsumption_F9_F10 { get { return 3150;  } }
    }
}
