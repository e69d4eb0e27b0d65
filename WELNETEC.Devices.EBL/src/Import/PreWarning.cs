/*
 * Pre-warning holding a zone and an address, both -1 until the ZONE or ADDRESS parameter sets
 * them; non-numeric text makes int.Parse throw.
 */
namespace WELNETEC.Devices.EBL.Import
{
	public class PreWarning : EBLImport
	{
		public int Zone { get; private set; }

		public int Address { get; private set; }

		public PreWarning() { Zone = -1; Address = -1; }

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "ZONE") { Zone = int.Parse(strValue); return; }
			if (strParam == "ADDRESS") { Address = int.Parse(strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
