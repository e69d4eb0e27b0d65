/*
 * Message with id 1181 and no payload of its own. The reader constructor leaves all parsing to
 * Message, and the overrides supply a fixed localized description and set the event label in the
 * base text.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class AlertAnnunciationAcknowledgeMessage : Message
    {
        public AlertAnnunciationAcknowledgeMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public AlertAnnunciationAcknowledgeMessage() : base(1181)
        {
        }

        public AlertAnnunciationAcknowledgeMessage(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 1181, dt, isSyncMessage)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                return ControlUnitTexts.EBLG3.Texts.AlertAnnunciationAcknowledgeEventString;
            }
        }
        #endregion

        protected override string BuildString()
        {
            // The base text is built first so SetEvent can update it in place through the ref
            // argument.
            String E = base.BuildString();
 
            BuildStringHelper.SetEvent(ref E, "ALERT ANN ACKNOWLEDGE");
            return E;
        }
    }
}
