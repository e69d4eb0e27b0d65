/*
 * Extends the technical warning message with three flag bits and a status byte, which are parsed
 * only from a reader, right after the base fields; the other constructors leave them false and
 * zero.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
{
    public class TechnicalWarningActivateEvent : TechnicalWarningMessage
    {
        public bool DisplayOnMainScreen { get; private set; }
        public bool Latch { get; private set; }
        public bool Buzzer { get; private set; }
        public byte Status { get; private set; }

		public TechnicalWarningActivateEvent() : base(MessageIdDefs.TechnicalWarningActivateEvent) {}
        public TechnicalWarningActivateEvent(ByteArrayReader theData)
            : base(theData)
        {
            // One byte holds all flags: 0x05 sets DisplayOnMainScreen and Buzzer and clears Latch;
            // bits above 0x04 are ignored.
            byte flags = theData.NextByte();
            DisplayOnMainScreen = (flags & 0x01) == 0x01;
            Latch = (flags & 0x02) == 0x02;
            Buzzer = (flags & 0x04) == 0x04;
            Status = theData.NextByte();
        }//Constructor

        public TechnicalWarningActivateEvent(UInt16 theTechnicalWarningNumber) : base(MessageIdDefs.TechnicalWarningActivateEvent, theTechnicalWarningNumber) { }

		public TechnicalWarningActivateEvent(byte origin, DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber)
            : base(origin, MessageIdDefs.TechnicalWarningActivateEvent, dt, isSyncMessage, theTechnicalWarningNumber)
        {}
    }
}
