/*
 * Overrides a subset of the Constants getters for a single control unit with one loop. Once
 * constructed it becomes Constants.Instance through the base constructor, and every getter not
 * listed here keeps its base value.
 */
namespace BRARINIA.ZENRELIA
{
    public class EBLOneConstants : Constants
    {
        /// <summary>
        /// 4 less than EBL128Constants' 65536; the inherited SizeOfBackupAreaPre3_2_0 stays 131068.
        /// </summary>
        public override int SizeOfBackupArea { get { return 65532; } }
        public override int MaxNumberOfOutputGroups { get { return 50; } }
        public override uint MaxNumberOfTechnicalWarningsPerControlUnit { get { return 100; } }
        public override uint MaxNumberOfAlarmPoints { get { return 256; } }
        /// <summary>
        /// Repeats the base 999, so zones keep the base range while areas drop to 99.
        /// </summary>
        public override uint MaxZone { get { return 999; } }
        public override uint MaxArea { get { return 99; } }
        /// <summary>
        /// The only override of this member among these classes, raising it from 0 to 1.
        /// </summary>
        public override int AddToIdForLogicalNames { get { return 1; } }
        public override uint MaxNumberOfControlUnits { get { return 1; } }
        public override uint NumberOfLoopsPerControlUnit { get { return 1; } }
        public override uint NumberOfControlUnitInputs { get { return 2; } }
        public override uint NumberOfSupervisedControlUnitInputs { get { return 0; } }
        public override uint NumberOfControlUnitRelayOutputs { get { return 0; } }
        public override uint NumberOfControlUnitVoltageOutputs { get { return 1; } }
        /// <summary>
        /// 128 zones per system, though MaxZone still allows zone numbers up to 999.
        /// </summary>
        public override uint MaxNumberOfZonesPerSystem { get { return 128; } }
        public override uint MaxNumberOfControlExpressionsTermsPerControlUnit { get { return 1000; } }
        public override uint MaxNumberOfInterlockingCombinationsPerControlUnit { get { return 100; } }
        public override uint MaxNumberOfInterlockingCombinationsPerSystem { get { return 100; } }
        public override uint MaxNumberOfControlExpressionsPerControlUnit { get { return 200; } }
        public override uint MaxNumberOfOutputsOnControlUnit { get { return 200; } }
        public override uint MaxNumberOfInputsOnControlUnit { get { return 128; } }
        public override uint MaxAAFZone { get { return 99; } }
        public override uint MaxDisplayUnitId { get { return 7; } }
        public override uint MaxExpansionBoardId { get { return 7; } }
        public override uint MaxIOMatrixBoardId { get { return 7; } }
        /// <summary>
        /// MaxExpansionBoardCount is overridden directly to 0. Without that override, the base
        /// formula would give 7 - 0 + 1 = 8 from MaxExpansionBoardId.
        /// </summary>
        public override int MaxNumberOfExpansionBoards { get { return 0; } }
        public override uint MaxExpansionBoardCount { get { return 0; } }
        public override int MaxNumberOfExpansionBoardsPlusIOMatrix { get { return 8; } }
        public override uint MaxSumOfGenericAndZoneControl { get { return 2; } }
        public override float MaxCurrentConsumptionQuiescentControlUnit { get { return 410.0f; } }
        public override float MaxCurrentConsumptionActiveControlUnit { get { return 1500.0f; } }
        /// <summary>
        /// Lowers the plain voltage output limit, unlike EBL128Constants, which lowers the
        /// Alternative one.
        /// </summary>
        public override float MaxCurrentConsumptionVoltageOutput { get { return 250.0f; } }
        public override float MaxCurrentConsumptionExtPS0 { get { return 250.0f; } }
        public override float MaxCurrentConsumptionExtPS { get { return 150.0f; } }
        /// <summary>
        /// External faults per control unit drop from the base 100 to 50.
        /// </summary>
        public override uint MaxNumberOfExternalFaultsPerControlUnit { get { return 50; } }
    }
}
