/*
 * Describes a request that asks one display unit behind a control unit for its version
 * information. It reads and writes only the shared display unit header, and it is kept out of the
 * fire alarm log.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Asks a display unit for its version information. It has no payload beyond the display
	/// header.
	/// </summary>
	public class DisplayUnitInformationRequest : DisplayUnitMessage
	{
		public DisplayUnitInformationRequest() : base(3310, 0, 0)
		{
		}
		
		/// <summary>
		/// The display unit comes first and the control unit second, which matches the base
		/// constructor order, so no swap is needed.
		/// </summary>
		public DisplayUnitInformationRequest(byte theDisplayUnit, byte theControlUnit) : base(3310, theDisplayUnit, theControlUnit)
		{
		}
		
		public DisplayUnitInformationRequest(ByteArrayReader D) : base(D)
		{
		}
		
		/// <summary>
		/// Writes only the header, so the message carries no body.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
		}

		public override string EventDescription {
			get{return string.Format(ResManager.EventPatternDisplayUnitInformationRequest, DisplayUnit, ControlUnit);}
		}		
		
    	public override bool IsLoggedByFireAlarm
		{
		    get
		    {
                return false;
			}
		}
	}
}
