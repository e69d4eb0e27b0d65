using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_1
{
    /// <summary>
    /// Class representing a SetControlGroupOperationMode message from SFA to Fire FIP.
    /// </summary>
    public class SetControlGroupOperationModeMessage : Message
    {
        /// <summary>
        /// Get the control group.
        /// </summary>
        public ushort ControlGroup { get; }

        /// <summary>
        /// Get the operation mode.
        /// </summary>
        public ControlGroupOperationMode OperationMode { get; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetControlGroupOperationModeMessage(ByteArrayReader D) : base(D)
        {
            ControlGroup = D.NextWord();
            // The mode is one byte following the two-byte group; Put writes the same order, so
            // reading and writing must change together.
            OperationMode = (ControlGroupOperationMode)D.NextByte();
        }

        /// <summary>
        /// Writes the message into the byte array.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = ControlGroup;
            B.NextByte = (byte)OperationMode;
        }

        /// <summary>
        /// Returns a text string about the event.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                switch ((ControlGroupOperationMode)OperationMode)
                {
                    case ControlGroupOperationMode.ForcedOn:
                        return string.Format(Texts.ControlGroupForcedOnCommandPattern, ControlGroup);

                    case ControlGroupOperationMode.ForcedOff:
                        return string.Format(Texts.ControlGroupForcedOffCommandPattern, ControlGroup);

                    case ControlGroupOperationMode.Automatic:
                        return string.Format(Texts.ControlGroupAutoCommandPattern, ControlGroup);

                    default:
                        // Mode bytes other than ForcedOn, ForcedOff and Automatic reach this fixed
                        // English text.
                        return "Unknown control group event";
                }
            }
        }
    }
}
