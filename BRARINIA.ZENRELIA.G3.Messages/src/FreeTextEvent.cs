/*
 * Holds a free text event read from a byte stream: control unit, id, text type, two parameters and
 * a fixed 20-byte text. It is excluded from logging, since GetEventLogRecord returns null and
 * IsLoggedByFireAlarm is false.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class FreeTextEvent : Message
    {
        /// <summary>
        /// Number of text bytes read from the stream for each event.
        /// </summary>
        public const int TextSize = 20;

        byte _ControlUnit;
        byte _IdNumber;
        eFreeTextType _TextType;
        ushort _Parameter0;
        byte _Parameter1;
        byte[] _Text;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public byte IdNumber
        {
            get { return _IdNumber; }
            set { _IdNumber = value; }
        }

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

        public byte[] Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Text stays null with this constructor until assigned.
        /// </summary>
        public FreeTextEvent() : base((ushort)Types.eEventType.FreeTextEvent)
        {
        }

        public FreeTextEvent(ByteArrayReader D) : base(D)
        {
            _ControlUnit = D.NextByte();
            _IdNumber = D.NextByte();
            _TextType = (eFreeTextType)D.NextByte();
            // Parameter0 is a word while the neighbouring fields are single bytes, so the payload
            // after the base fields is 26 bytes.
            _Parameter0 = D.NextWord();
            _Parameter1 = D.NextByte();
            _Text = new byte[TextSize];
            // Always consumes exactly TextSize bytes, whatever the text content.
            for (int i = 0; i < TextSize; i++)
            {
                _Text[i] = D.NextByte();
            }
        }

        public override string EventDescription
        {
            get
            {
                return "FreeTextEvent";
            }
        }

        public override EventLogRecord GetEventLogRecord() { return null; }

        public override bool IsLoggedByFireAlarm { get { return false; } }
    }
}
