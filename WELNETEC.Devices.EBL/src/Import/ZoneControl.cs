/*
 * Zone control with ZoneNumber and Zone, both -1 until the ZONENUMBER or ZONE parameter sets them;
 * other keys go to the EBLImport base.
 */
namespace WELNETEC.Devices.EBL.Import
{
	public class ZoneControl : EBLImport
	{
		public int ZoneNumber { get; private set; }

		public int Zone { get; private set; }

		public ZoneControl() { ZoneNumber = -1; Zone = -1; }

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "ZONENUMBER") { ZoneNumber = int.Parse(strValue); return; }
			if (strParam == "ZONE") { Zone = int.Parse(strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
