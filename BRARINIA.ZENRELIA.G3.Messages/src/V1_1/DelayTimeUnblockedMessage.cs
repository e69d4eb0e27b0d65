/*
 * Reports that a control unit's delay time has been enabled again, and it adds no fields to the
 * shared control-unit message. EventDescription puts the control unit number into a resource
 * pattern. BuildString sets the event part of the base record to "DELAY TIME ENABLED".
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.DotNetResources;

    public class DelayTimeUnBlockedMessage : ControlUnitMessage
    {
        public DelayTimeUnBlockedMessage()
            : base((ushort)MessageID.DELAYTIME_UNBLOCKED, 0)
        {
        }

        public DelayTimeUnBlockedMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public DelayTimeUnBlockedMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)MessageID.DELAYTIME_UNBLOCKED, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                // ControlUnit comes from the base message, as parsed or as passed to the full
                // constructor.
                return string.Format(ResManager.EventPatternDelayTimeUnBlocked, ControlUnit);
            }
        }
        protected override string BuildString()
        {
            string text = base.BuildString();
            // The label is applied to the finished base text rather than built separately.
            BuildStringHelper.SetEvent(ref text, "DELAY TIME ENABLED");
            return text;
        }
    }
}
