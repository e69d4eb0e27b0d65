/*
 * Common base for imported inputs and outputs; it adds an active-high flag and an interlocking id
 * that stays -1 until an INTERLOCKINGID parameter sets it.
 */
namespace WELNETEC.Devices.EBL.G3Import
{
	public class ImpIOBase : IdNameBase
	{
		public bool ActiveHigh { get; private set; }

		public int InterlockingId { get; private set; }

		public ImpIOBase(BRARINIA.ZENRELIA.Data.Units.EBLObject pEBLObj) : base(pEBLObj) { InterlockingId = -1; }

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "ACTIVEHIGH") { ActiveHigh = bool.Parse(strValue); return; }
			if (strParam == "INTERLOCKINGID") { InterlockingId = int.Parse(strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
