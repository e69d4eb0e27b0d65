/*
 * Marks an interlocking input activation. This class only fixes message id 3004 and supplies the
 * description; fields, stream reading and text bytes all come from
 * InterlockingWithTextActivationMessage.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Messages;


namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class InterlockingInputWithTextActivatedMessage : InterlockingWithTextActivationMessage
    {
        public const UInt16 MessageId = 3004;

        public InterlockingInputWithTextActivatedMessage()
            : base(MessageId)
        {
        }

        public InterlockingInputWithTextActivatedMessage(ByteArrayReader theData)
            : base(theData)
        {                       
        }

        /// <summary>
        /// Forwards every argument to the base with this class's id; the base narrows the Int32
        /// times.
        /// </summary>
        public InterlockingInputWithTextActivatedMessage(Byte origin,
            DateTime dt,
            Boolean isSyncMessage,
            UInt16 area, Byte point, Byte status, Byte affectbuzzer, Int32 inputactivatedtime, Int32 outputactivatedtime)
            : base(origin, InterlockingInputWithTextActivatedMessage.MessageId,
            dt, isSyncMessage, area, point, status, affectbuzzer, inputactivatedtime, outputactivatedtime)
        {
          
        }
               
        public override string EventDescription
        {
            get
            {
                // Only area and point are shown; status, buzzer and times do not enter the text.
                return string.Format(ControlUnitTexts.Latest.Texts.InterlockingInputActivateEventPattern, this.Area, this.Point);
            }
        }

    }
}
