/*
 * Holds a regular algorithm, an alternative one and the time channel object tied to the
 * alternative, with equality over those three; AdvancedAlgorithmData adds a learning flag.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{ 
    public class AlgorithmData
    {
        public object Tag { get; set; }
        public Algorithm RegularAlgorithm;
        public Algorithm AlternativeAlgorithm;
        public EBLObject AlternativeAlgorithmTimeChannel;

        /// <summary>
        /// All three fields here and the argument must be non-null; Tag is not compared.
        /// </summary>
        public virtual bool EBLEquals(AlgorithmData o)
        {
            return (RegularAlgorithm.EBLEquals(o.RegularAlgorithm) && AlternativeAlgorithm.EBLEquals(o.AlternativeAlgorithm) && AlternativeAlgorithmTimeChannel.EBLEquals(o.AlternativeAlgorithmTimeChannel));
        }
    } // AlgorithmData

    public class AdvancedAlgorithmData : AlgorithmData
    {
        public bool LearningMode;

        #region Methods
        public override bool EBLEquals(AlgorithmData o)
        {
            AdvancedAlgorithmData rO = o as AdvancedAlgorithmData;
            // A plain AlgorithmData argument yields false.
            return (rO != null && base.EBLEquals(o) && this.LearningMode == rO.LearningMode);
        }
        #endregion
    }
}
