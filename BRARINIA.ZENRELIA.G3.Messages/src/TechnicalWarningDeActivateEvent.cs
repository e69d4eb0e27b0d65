/*
 * Technical warning message for a warning becoming inactive. The value constructors pass the
 * TechnicalWarningDeActivation id to the base, and the reader constructor leaves all parsing to
 * TechnicalWarningMessage. Apart from the id, only the event label in BuildString differs from the
 * activation message.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class TechnicalWarningDeActivateEvent : TechnicalWarningMessage
    {
        /// <summary>
        /// The warning number stays 0 until the setter assigns it.
        /// </summary>
        public TechnicalWarningDeActivateEvent() :
            base((ushort)MessageId.TechnicalWarningDeActivation)
        {
        }
        public TechnicalWarningDeActivateEvent(ByteArrayReader theData) :
            base(theData)
        {
        }
        public TechnicalWarningDeActivateEvent(ushort theTechnicalWarningNumber) :
            base((ushort)MessageId.TechnicalWarningDeActivation, theTechnicalWarningNumber)
        {
        }

        public TechnicalWarningDeActivateEvent(byte origin, DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber) :
            base(origin, (ushort)MessageId.TechnicalWarningDeActivation, dt, isSyncMessage, theTechnicalWarningNumber)
        {
        }

        /// <summary>
        /// Fills the general code with the warning number and the event field with the deactivation
        /// label, on top of the base string.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetGeneralCode(ref s, this.TechnicalWarningNumber);
            BuildStringHelper.SetEvent(ref s, "TECHWARNING DEACTIVATED");
            return s;
        }

    }
}
