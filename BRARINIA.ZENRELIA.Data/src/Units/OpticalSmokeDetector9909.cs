/*
 * Models an optical smoke detector loop unit that holds one alarm point and one algorithm set in
 * public fields. The full constructor builds the alarm point from zone, address, time channels,
 * dependent flag and free text, and copies the three algorithm arguments into AlgorithmData.
 * GetAlarmPoints returns the point as a one-element array. The unit marks itself as a smoke
 * detector type for callers that test IsSmokeDetectorType.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class OpticalSmokeDetector9909 : LoopUnit
	{
        #region Fields
        public AlarmPoint AlarmPoint;
        public AlgorithmData AlgorithmData;
        #endregion

        #region Constructor
        public OpticalSmokeDetector9909() : 
            base("", 0U, null, 21U, 2.2, 2.2)
        {
            // No alarm source is set here, unlike the smoke point of AMD4300.
            AlarmPoint = CreateAlarmPoint();
            AlgorithmData = new AlgorithmData();
		}
		public OpticalSmokeDetector9909(
			string theName, 
			uint theId, 
			EBLObject theParent, 
			uint Zone,
			uint Address,
			EBLObject AlertAnnunciationTimeChannel, 
			EBLObject DisableTimeChannel, 
			bool fDependent, 
			string theFreeText, 
			Algorithm theRegularAlgorithm, 
			Algorithm theAlternativeAlgorithm, 
			EBLObject theAlternativeAlgorithmTimeChannel) 
			: base(theName, theId, theParent, 21U, 2.2, 2.2)
		{
            // Same CreateAlarmPoint overload as AHD9910, with null after the dependent flag.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, null, theFreeText);
            AlgorithmData = new AlgorithmData();
            AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
		}
        #endregion

        #region Overrides
        public override AlarmPoint[] GetAlarmPoints()
        {
            AlarmPoint[] a = { AlarmPoint };
            return a;
        }
        #endregion

        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.OpticalSmokeDetector;
        public override bool IsSmokeDetectorType => true;

		public override int TreeViewImageListIndex => (int)BRARINIA.ZENRELIA.Types.eTreeViewImageListContent.SmokeDetector_NoAlarm9909_9919_9921_9924_9931;

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.Create9909PropertyForm(Document, this, Parameters).ShowDialog();
		}
	}
}
