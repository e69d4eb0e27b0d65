using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
namespace BRARINIA.ZENRELIA.Messages.V3_1
{
    /// <summary>
    /// Class representing a ControlGroupActivateMessage from SFA to Fire FIP.
    /// </summary>
    public class ControlGroupActivateMessage : Message
    {
        /// <summary>
        /// Get the control group.
        /// </summary>
        public ushort ControlGroup { get; }

        /// <summary>
        /// Get the control group status.
        /// </summary>
        public ControlGroupStatus Status { get; }


        /// <summary>
        /// Default constructor.
        /// </summary>
        public ControlGroupActivateMessage(ByteArrayReader D) : base(D)
        {
            ControlGroup = D.NextWord();
            // Status is one byte following the two-byte group; Put writes the same order, so
            // reading and writing must change together.
            Status = (ControlGroupStatus)D.NextByte();
        }

        /// <summary>
        /// Writes the message into the byte array.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = ControlGroup;
            B.NextByte = (byte)Status;
        }

        /// <summary>
        /// Returns a text string about the event.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                switch ((ControlGroupStatus)Status)
                {
                    case ControlGroupStatus.ForcedOn:
                        return string.Format(Texts.ControlGroupForcedOnPattern, ControlGroup);

                    case ControlGroupStatus.ForcedOff:
                        return string.Format(Texts.ControlGroupForcedOffPattern, ControlGroup);

                    case ControlGroupStatus.Active:
                        return string.Format(Texts.ControlGroupOnByControlExpressionPattern, ControlGroup);

                    case ControlGroupStatus.Delayed:
                        return string.Format(Texts.ControlGroupWaitingForAcknowledgePattern, ControlGroup);

                    case ControlGroupStatus.WaitingInvestigation:
                        return string.Format(Texts.ControlGroupWaitingForInvestigationPattern, ControlGroup);

                    default:
                        // Status bytes outside the five named states reach this fixed English
                        // text, which is not taken from Texts.
                        return "Unknown control group event";
                }
            }
        }
    }
}
