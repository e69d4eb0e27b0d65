/*
 * Reads a fan control LED change, message id 1931, as a 16-bit fan number, an LED-state byte and
 * an activate byte, in that order. The event has a fixed description string and
 * IsLoggedByFireAlarm is false.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class FanControlLedEvent : Message
    {
        /// <summary>
        /// The values must match the byte read from the message. 254 and 255 sit at the top of the
        /// byte range, away from the low states 0 to 2.
        /// </summary>
        public enum eLedState { Running = 0, Stopped = 1, fault = 2, AutoLedSteady = 254, AutoLedFlashing = 255 };

        private UInt16 _FanNumber;
        private eLedState _Led;
        private byte _Activate;

        public ushort FanNumber
        {
            get { return _FanNumber; }
            set { _FanNumber = value; }
        }
        public eLedState Led
        {
            get { return _Led; }
            set { _Led = value; }
        }
        public byte Activate
        {
            get { return _Activate; }
            set { _Activate = value; }
        }

        public FanControlLedEvent() : base((UInt16)1931)
        {
        }

        /// <summary>
        /// The parameterless form leaves FanNumber 0, Led Running and Activate 0.
        /// </summary>
        public FanControlLedEvent(ByteArrayReader D) : base(D)
        {
            _FanNumber = D.NextWord();
            // The cast is unchecked, so a byte such as 7 gives an eLedState that is none of the
            // named values.
            _Led = (eLedState)D.NextByte();
            _Activate = D.NextByte();            
        }

        public override string EventDescription
        {
            get { return "FanControlLedEvent"; }
        }

        public override Boolean IsLoggedByFireAlarm { get { return false; } }
    }
}
