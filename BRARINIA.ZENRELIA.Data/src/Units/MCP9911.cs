/*
 * Models a manual call point loop unit with one alarm point and no algorithm data. Both
 * constructors build the alarm point; the full one builds it from zone, address, time channels,
 * dependent flag and free text. GetAlarmPoints returns the point as a one-element array. The unit
 * also supplies its LUType8000, tree icon index and property form.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class MCP9911 : LoopUnit
	{
        #region Fields
        private AlarmPoint _MCPAlarmPoint;
        #endregion

        #region Getter/Setter
        #region Getter
        public AlarmPoint MCPAlarmPoint { get => _MCPAlarmPoint; set => _MCPAlarmPoint = value; }
        #endregion
        #endregion


        #region Constructor
        public MCP9911() : 
            base("", 0U, null, 23U, 2.2, 2.2)
        {
            _MCPAlarmPoint = CreateAlarmPoint();
		}
		public MCP9911(
			string theName, 
			uint theId, 
			EBLObject theParent, 
			uint Zone, 
			uint Address,
			EBLObject AlertAnnunciationTimeChannel,
			EBLObject DisableTimeChannel, 
			bool fDependent, 
			string theFreeText) 
			: base(theName, theId, theParent, 23U, 2.2, 2.2)
		 {
            // Passes null in the position after the dependent flag, as AHD9910 and
            // OpticalSmokeDetector9909 do, and gives no alarm source.
            _MCPAlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, null, theFreeText);
		}
		#endregion

        #region Overrides
        public override AlarmPoint[] GetAlarmPoints()
        {
            AlarmPoint[] a = { _MCPAlarmPoint };
            return a;
        }
        #endregion

        #region Overrides
        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.ManualCallPoint;

        public override int TreeViewImageListIndex => (int)BRARINIA.ZENRELIA.Types.eTreeViewImageListContent.MCP2404;

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.Create9911PropertyForm(Document, this, Parameters).ShowDialog();
		}
        #endregion
    }
}
