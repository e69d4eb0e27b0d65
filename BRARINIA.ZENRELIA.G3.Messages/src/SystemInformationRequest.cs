/*
 * Describes the request that asks a control unit for its system information. It can be built from
 * defaults, an explicit control unit, a byte stream or full header values. It adds a fixed event
 * label to the base text and is never logged by the fire alarm.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Asks a control unit for its version and checksum information. It has no payload.
	/// </summary>
	public class SystemInformationRequest : ControlUnitMessage
	{
		public SystemInformationRequest() : base(7203, 0)
		{
		}
		
		public SystemInformationRequest(byte theControlUnit) : base(7203, theControlUnit)
		{
		}
		
		public SystemInformationRequest(ByteArrayReader D) : base(D)			
		{
		}
		
        public SystemInformationRequest(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, 7203, dt, isSyncMessage, theControlUnit)
        {
        }

		protected override string BuildString()
		{
			string S = base.BuildString();
			BuildStringHelper.SetEvent(ref S, "CU INFO REQUEST");
			return S;			
		}				
		
		public override string EventDescription {
			// The control unit is padded to two digits, so unit 5 reads "control unit 05". The
			// text is fixed and not taken from resources.
			get {return string.Format("System information request, control unit {0:00}", ControlUnit);}						
		}		
		
    	/// <summary>
    	/// Always false, so these requests never reach the fire alarm log.
    	/// </summary>
    	public override bool IsLoggedByFireAlarm
        {
		    get
		    {
                return false;
			}
		}
	}
}
