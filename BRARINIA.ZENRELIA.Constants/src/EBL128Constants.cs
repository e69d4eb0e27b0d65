/*
 * Overrides a subset of the Constants getters with smaller limits. Constructing it runs the base
 * constructor, so Constants.Instance then returns this object, and every getter not listed here
 * keeps its base value.
 */
namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// Members derived in the base follow these overrides: MaxDisplayUnitCount becomes 7 - 0 + 1 =
    /// 8 and MaxExpansionBoardCount 7 - 0 + 1 = 8. The time channel members are not overridden and
    /// stay at 15 internal and 49 external channels.
    /// </summary>
    public class EBL128Constants : Constants
    {
        /// <summary>
        /// Only the current backup size is overridden; SizeOfBackupAreaPre3_2_0 keeps the base
        /// 131068.
        /// </summary>
        public override int SizeOfBackupArea { get { return 65536; } }
        public override uint MaxNumberOfTechnicalWarningsPerControlUnit { get { return 50; } }
        public override uint MaxNumberOfAlarmPoints { get { return 256; } }
        /// <summary>
        /// Zone, area and per-system zone limits all become 99, so with the base MinZone and
        /// MinArea of 1 the bounds are 1..99.
        /// </summary>
        public override uint MaxZone { get { return 99; } }
        public override uint MaxArea { get { return 99; } }
        public override uint MaxNumberOfControlUnits { get { return 1; } }
        public override uint NumberOfLoopsPerControlUnit { get { return 1; } }
        /// <summary>
        /// No plain control unit inputs but one supervised input, the reverse of the base 4 and 0.
        /// </summary>
        public override uint NumberOfControlUnitInputs { get { return 0; } }
        public override uint NumberOfSupervisedControlUnitInputs { get { return 1; } }
        public override uint NumberOfControlUnitRelayOutputs { get { return 1; } }
        public override uint NumberOfControlUnitVoltageOutputs { get { return 2; } }
        public override uint MaxNumberOfZonesPerSystem { get { return 99; } }
        public override uint MaxNumberOfControlExpressionsTermsPerControlUnit { get { return 1000; } }
        public override uint MaxNumberOfInterlockingCombinationsPerControlUnit { get { return 100; } }
        public override uint MaxNumberOfInterlockingCombinationsPerSystem { get { return 100; } }
        public override uint MaxNumberOfControlExpressionsPerControlUnit { get { return 200; } }
        public override uint MaxNumberOfOutputsOnControlUnit { get { return 200; } }
        public override uint MaxNumberOfInputsOnControlUnit { get { return 128; } }
        public override uint MaxAAFZone { get { return 49; } }
        public override uint MaxDisplayUnitId { get { return 7; } }
        public override uint MaxExpansionBoardId { get { return 7; } }
        public override uint MaxIOMatrixBoardId { get { return 7; } }
        /// <summary>
        /// Four expansion boards, or eight when IO matrix boards are counted.
        /// </summary>
        public override int MaxNumberOfExpansionBoards { get { return 4; } }
        public override int MaxNumberOfExpansionBoardsPlusIOMatrix { get { return 8; } }
        public override uint MaxSumOfGenericAndZoneControl { get { return 2; } }
        public override float MaxCurrentConsumptionQuiescentControlUnit { get { return 700.0f; } }
        public override float MaxCurrentConsumptionActiveControlUnit { get { return 1800.0f; } }
        public override float MaxCurrentConsumptionVoltageOutputAlternative { get { return 200.0f; } }
        public override float MaxCurrentConsumptionExtPS0 { get { return 200.0f; } }
        public override float MaxCurrentConsumptionExtPS { get { return 500.0f; } }
    }
}
