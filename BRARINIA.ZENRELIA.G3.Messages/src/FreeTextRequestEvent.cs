/*
 * Reads a free text request, message id 20001, as a text-type byte, a 16-bit parameter and a byte
 * parameter. The request yields no event log record and IsLoggedByFireAlarm is false, so it is
 * handled purely as a message.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class FreeTextRequestEvent : Message
    {
        private eFreeTextType _TextType;
        private ushort _Parameter0;
        private byte _Parameter1;

        public eFreeTextType TextType
        {
            get { return _TextType; }
            set { _TextType = value; }
        }
        public ushort Parameter0
        {
            get { return _Parameter0; }
            set { _Parameter0 = value; }
        }
        public byte Parameter1
        {
            get { return _Parameter1; }
            set { _Parameter1 = value; }
        }

        public FreeTextRequestEvent() : base((UInt16)20001)
        {
        }

        public FreeTextRequestEvent(ByteArrayReader D) : base(D)
        {
            // The fields are read in the order type byte, word, byte, which fixes the wire layout
            // for Parameter0 and Parameter1. The type byte is cast to eFreeTextType without any
            // range check.
            _TextType = (eFreeTextType)D.NextByte();
            _Parameter0 = D.NextWord();
            _Parameter1 = D.NextByte();
        }

        public override string EventDescription
        {
            get { return "FreeTextRequestEvent"; }
        }

        /// <summary>
        /// Returning null means this request produces no event log record.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            return null;
        }

        public override Boolean IsLoggedByFireAlarm { get { return false; } }
    }
}
