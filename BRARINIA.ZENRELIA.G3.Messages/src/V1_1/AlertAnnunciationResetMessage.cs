/*
 * Message with id 1180 and no payload of its own. Construction and parsing are left to Message,
 * and the overrides give a fixed localized description and the ALERT ANN RESET event label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class AlertAnnunciationResetMessage : Message
    {
        public AlertAnnunciationResetMessage() : base(1180)
        {
        }

        /// <summary>
        /// Konstruktor für das Parsen einer binären Message
        /// </summary>
        public AlertAnnunciationResetMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public AlertAnnunciationResetMessage(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 1180, dt, isSyncMessage)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            get
            {
                return ControlUnitTexts.EBLG3.Texts.AlertAnnunciationResetEventString;
            }
        }
        #endregion
        protected override string BuildString()
        {
            // SetEvent runs once the base text exists and updates it in place through the ref
            // argument before it is returned.
            String E = base.BuildString();
 
            BuildStringHelper.SetEvent(ref E, "ALERT ANN RESET");
            return E;
        }
    }
}
