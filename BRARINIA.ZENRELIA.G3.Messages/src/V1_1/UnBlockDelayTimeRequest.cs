/*
 * Defines the command that asks one control unit to enable its delay time again, and it adds no
 * fields to the shared control-unit message. EventDescription inserts the control unit number into
 * a resource pattern. BuildString sets the event part of the base record to "DELAY TIME ENABLE".
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.DotNetResources;

    public class UnBlockDelayTimeRequest : ControlUnitMessage
    {
        public UnBlockDelayTimeRequest()
            : base((ushort)MessageID.COMMAND_UNBLOCKDELAYTIME, 0)
        {
        }

        public UnBlockDelayTimeRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public UnBlockDelayTimeRequest(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)MessageID.COMMAND_UNBLOCKDELAYTIME, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                // ControlUnit comes from the base message, as parsed or as passed to the full
                // constructor.
                return string.Format(ResManager.COMMAND_UnBlockDelayTimePattern, ControlUnit);
            }
        }
        protected override string BuildString()
        {
            string text = base.BuildString();
            // The label is applied to the finished base text after base.BuildString returns.
            BuildStringHelper.SetEvent(ref text, "DELAY TIME ENABLE");
            return text;
        }
    }
}
