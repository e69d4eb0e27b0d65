/*
 * Reads a fan control key press, message id 1930, as a 16-bit fan number followed by one key-state
 * byte. The event is described by a fixed string and IsLoggedByFireAlarm is false.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class FanControlKeyPressedEvent : Message
    {
        public enum eKeyState { On = 0, Auto = 1, Off = 2 };

        private UInt16 _FanNumber;
        private eKeyState _Key;

        public ushort FanNumber
        {
            get { return _FanNumber; }
            set { _FanNumber = value; }
        }
        public eKeyState Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// The parameterless form leaves FanNumber at 0 and Key at On, because On has value 0.
        /// </summary>
        public FanControlKeyPressedEvent() : base((UInt16)1930)
        {
        }

        public FanControlKeyPressedEvent(ByteArrayReader D) : base(D)
        {
            _FanNumber = D.NextWord();
            // The byte is cast without a range check, so a value such as 5 becomes an eKeyState
            // that matches none of On, Auto or Off.
            _Key = (eKeyState)D.NextByte();
        }

        public override string EventDescription
        {
            get { return "FanControlKeyPressedEvent"; }
        }

        public override Boolean IsLoggedByFireAlarm { get { return false; } }
    }
}
