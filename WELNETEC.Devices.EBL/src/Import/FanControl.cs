/*
 * Fan control whose FANNUMBER parameter is stored as its Id through the ID handling of IdNameBase.
 */
namespace WELNETEC.Devices.EBL.Import
{
	public class FanControl : IdNameBase
	{
		public FanControl() {  }

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "FANNUMBER") { base.SetParam("ID", strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
