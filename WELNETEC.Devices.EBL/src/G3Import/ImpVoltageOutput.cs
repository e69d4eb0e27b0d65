/*
 * Imported voltage output that also records whether the source output is supervised; a SUPERVISED
 * parameter can override that, and other keys pass to ImpOutputBase.
 */
namespace WELNETEC.Devices.EBL.G3Import
{
	public class ImpVoltageOutput : ImpOutputBase
	{
		public bool Supervised { get; private set; }

		public ImpVoltageOutput(BRARINIA.ZENRELIA.Data.Units.Output pEBLObj) : base(pEBLObj)
		{
			Supervised = pEBLObj.IsSupervised();
		}

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "SUPERVISED") { Supervised = bool.Parse(strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
