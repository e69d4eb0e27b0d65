using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Messages.V3_1
{
    /// <summary>
    /// Class representing a ControlGroupDeactivateMessage from SFA to Fire FIP.
    /// </summary>
    public class ControlGroupDeactivateMessage : Message
    {
        /// <summary>
        /// Get the control group.
        /// </summary>
        public ushort ControlGroup { get; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ControlGroupDeactivateMessage(ByteArrayReader D) : base(D)
        {
            // The control group is a word read after the base fields; Put writes it back in the
            // same position.
            ControlGroup = D.NextWord();
        }

        /// <summary>
        /// Writes the message into the byte array.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = ControlGroup;
        }

        /// <summary>
        /// Returns a text string about the event.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // The pattern gets the control group number as its only argument.
                return string.Format(Texts.ControlGroupDeActivatedPattern, ControlGroup);
            }
        }
    }
}
