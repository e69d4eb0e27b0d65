/*
 * Models a heat detector loop unit with one alarm point and one algorithm set, kept in private
 * fields behind public properties. Both constructors fill the two fields, and GetAlarmPoints
 * reports the alarm point as a one-element array. The unit reports its LUType8000 as HeatDetector
 * and opens its own property form for editing.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class AHD9910 : LoopUnit
	{
        #region Fields
        private AlarmPoint _heatAlarmPoint;
        private AlgorithmData _heatAlgorithmData;
        #endregion

        #region Getter/Setter
        #region Getter
        public AlarmPoint HeatAlarmPoint { get => _heatAlarmPoint; set => _heatAlarmPoint = value; }
        public AlgorithmData HeatAlgorithmData { get => _heatAlgorithmData; set => _heatAlgorithmData = value; }
        #endregion
        #endregion
        #region Constructor
        public AHD9910() : 
            base("", 0U, null, 22U, 2.2, 2.2)
        {
            // Unlike AHD3308, no alarm source is set here, so the point keeps whatever
            // CreateAlarmPoint gives it.
            _heatAlarmPoint = CreateAlarmPoint();
            _heatAlgorithmData = new AlgorithmData();
		}
		public AHD9910(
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
			: base(theName, theId, theParent, 22U, 2.2, 2.2)
		 {
            // Uses the seven-argument CreateAlarmPoint overload, with null in the position after
            // the dependent flag and no alarm source argument.
            _heatAlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, null, theFreeText);
            _heatAlgorithmData = new AlgorithmData();
			_heatAlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            _heatAlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            _heatAlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
		}
		#endregion

        #region Overrides
        public override AlarmPoint[] GetAlarmPoints()
        {
            AlarmPoint[] a = { _heatAlarmPoint };
            return a;
        }
        #endregion

        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.HeatDetector;

        public override bool IsHeatDetectorType => true;

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateAHD9910PropertyForm(Document, this, Parameters).ShowDialog();
		}
	}
}
