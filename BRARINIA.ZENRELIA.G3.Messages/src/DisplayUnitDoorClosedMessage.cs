/*
 * Door-closed event from a display unit. Every constructor passes identifier 10909 to
 * DisplayUnitMessage, which holds and serializes the unit numbers. This class adds only the
 * localized description and the event tag in the built string.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class DisplayUnitDoorClosedMessage : DisplayUnitMessage
	{
		public DisplayUnitDoorClosedMessage() : base(10909, 0, 0)
		{
		}
		
		public DisplayUnitDoorClosedMessage(ByteArrayReader D) : base(D)
		{
		}
		
		/// <summary>
		/// Takes the control unit first, but the base expects the display unit first, so the
		/// arguments are swapped on the way through.
		/// </summary>
		public DisplayUnitDoorClosedMessage(byte cu, byte du) : base(10909, du, cu)
		{
		}

        public DisplayUnitDoorClosedMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDisplayUnit)
            : base(origin, 10909, dt, isSyncMessage, theControlUnit, theDisplayUnit)
        {
        }

		public override string EventDescription {
			get {
                return string.Format(Texts.Latest.Texts.FBPDoorCloseEventPattern, ControlUnit, DisplayUnit);
			}
		}

		protected override string BuildString()
		{			
			string S = base.BuildString();
			BuildStringHelper.SetEvent(ref S, "DOOR FBP CLOSED");			
			return S;
		}						
	}
}
