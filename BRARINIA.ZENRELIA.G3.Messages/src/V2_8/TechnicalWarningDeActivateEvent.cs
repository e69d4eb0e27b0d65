/*
 * Extends the technical warning message with one status byte, read from a reader right after the
 * base fields; the constructors that take a warning number pass only the id and number to the base
 * and leave Status at zero.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
{
    public class TechnicalWarningDeActivateEvent : TechnicalWarningMessage
    {
        public byte Status { get; private set; }

		public TechnicalWarningDeActivateEvent() : base(MessageIdDefs.TechnicalWarningDeActivateEvent) {}
        public TechnicalWarningDeActivateEvent(ByteArrayReader theData)
            : base(theData)
        {
            Status = theData.NextByte();
        }//Constructor

        public TechnicalWarningDeActivateEvent(UInt16 theTechnicalWarningNumber) : base(MessageIdDefs.TechnicalWarningDeActivateEvent, theTechnicalWarningNumber) { }

		public TechnicalWarningDeActivateEvent(byte origin, DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber)
            : base(origin, MessageIdDefs.TechnicalWarningDeActivateEvent, dt, isSyncMessage, theTechnicalWarningNumber)
        {}
    }
}
