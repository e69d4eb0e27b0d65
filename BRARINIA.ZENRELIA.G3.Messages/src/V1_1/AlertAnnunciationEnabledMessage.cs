/*
 * Counterpart of the disabled message: passes code 1183 to ControlUnitMessage and adds a localized
 * description and the ALERT ANN ENABLED event label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class AlertAnnunciationEnabledMessage : ControlUnitMessage
    {
        /// <summary>
        /// Passes 0 in the control unit position, as the parameterless disabled message does.
        /// </summary>
        public AlertAnnunciationEnabledMessage() : base(1183, 0)
        {
        }

        public AlertAnnunciationEnabledMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public AlertAnnunciationEnabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlunit)
            : base(origin, 1183, dt, isSyncMessage, controlunit)
        {
        }

        #region IMessageObject-Interface

        public override String EventDescription
        {
            // Uses the re-enabled pattern text, returned as is with no formatting.
            get { return ControlUnitTexts.EBLG3.Texts.AlertAnnunciationReEnabledEventPattern; }
        }
        #endregion

        protected override string BuildString()
        {
            String E = base.BuildString();
 
            BuildStringHelper.SetEvent(ref E, "ALERT ANN ENABLED");
            return E;
        }
    }
}
