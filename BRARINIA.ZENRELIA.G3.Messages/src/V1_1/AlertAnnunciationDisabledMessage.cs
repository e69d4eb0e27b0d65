/*
 * Message with code 1182, passed to ControlUnitMessage, whose fields and parsing live in that
 * base. This class adds a localized description and the ALERT ANN DISABLED event label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class AlertAnnunciationDisabledMessage : ControlUnitMessage
    {
        /// <summary>
        /// Passes 0 in the position where the other constructor passes the control unit.
        /// </summary>
        public AlertAnnunciationDisabledMessage() : base(1182, 0)
        {
        }

        public AlertAnnunciationDisabledMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public AlertAnnunciationDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlunit)

            : base(origin, 1182, dt, isSyncMessage, controlunit)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            // The text is returned without formatting, so the control unit does not appear in it.
            get { return ControlUnitTexts.EBLG3.Texts.AlertAnnunciationDisabledEventPattern; }
        }
        #endregion

        protected override string BuildString()
        {
            String E = base.BuildString();
 
            BuildStringHelper.SetEvent(ref E, "ALERT ANN DISABLED");
            return E;
        }
    }
}
