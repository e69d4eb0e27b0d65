/*
 * Relay output: an imported output that adds nothing to ImpOutputBase.
 */
namespace WELNETEC.Devices.EBL.G3Import
{
	public class ImpRelayOutput : ImpOutputBase
	{
		public ImpRelayOutput(BRARINIA.ZENRELIA.Data.Units.Output pEBLObj) : base(pEBLObj) { }
	}
}
