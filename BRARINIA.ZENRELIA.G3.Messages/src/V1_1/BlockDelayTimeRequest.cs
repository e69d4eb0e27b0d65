/*
 * Defines the command that asks one control unit to disable its delay time, and it adds no fields
 * to the shared control-unit message. EventDescription fills the control unit number into a
 * resource pattern. BuildString takes the base text and sets its event part to "DELAY TIME
 * DISABLE".
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.DotNetResources;

    public class BlockDelayTimeRequest : ControlUnitMessage
    {
        public BlockDelayTimeRequest()
            : base((ushort)MessageID.COMMAND_BLOCKDELAYTIME, 0)
        {
        }

        public BlockDelayTimeRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public BlockDelayTimeRequest(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)MessageID.COMMAND_BLOCKDELAYTIME, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                // ControlUnit comes from the base message, so the description shows whatever unit
                // was parsed or passed in.
                return string.Format(ResManager.COMMAND_BlockDelayTimePattern, ControlUnit);
            }
        }
        protected override string BuildString()
        {
            string text = base.BuildString();
            // The event label is applied only after base.BuildString has produced the full record
            // text.
            BuildStringHelper.SetEvent(ref text, "DELAY TIME DISABLE");
            return text;
        }
    }
}
