/*
 * Control-unit message with id 1210 and no fields beyond the unit byte. Its description fills the
 * service-mode pattern with the unit number, and it uses unit 0 by default.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for GoSleepRequest.
	/// </summary>
	public class GoSleepRequest : ControlUnitMessage
	{
		public GoSleepRequest () : base (1210, 0)
		{
		}
		public GoSleepRequest (byte theControlUnit) : base (1210, theControlUnit)
		{
		}
		public GoSleepRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription
		{
			get
			{
				return string.Format (ResManager.EventPatternServiceModeForControlUnit, ControlUnit);
			}
		}
	}
}
