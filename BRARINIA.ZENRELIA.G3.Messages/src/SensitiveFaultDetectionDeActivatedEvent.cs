/*
 * Event reporting that sensitive fault detection was deactivated, carrying a 32-bit extended
 * origin and a flag marking partial failure. Parsing reads the origin and then the flag, and
 * EventDescription chooses one of two localized strings by the flag; the layout matches the
 * activated event apart from the message id.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class SensitiveFaultDetectionDeActivatedEvent : Message
    {
        #region Properties

        private uint _ExtendedOrigin;
        private bool _NotAllSucceeded;

        public uint ExtendedOrigin
        {
            get { return _ExtendedOrigin; }
            set { _ExtendedOrigin = value; }
        }

        public bool NotAllSucceeded
        {
            get { return _NotAllSucceeded; }
            set { _NotAllSucceeded = value; }
        }

        #endregion

        #region Constructors

        public SensitiveFaultDetectionDeActivatedEvent()
            : base((ushort)MessageIDs.SensitiveFaultDetectionDeActivatedEvent)
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
        }

        public SensitiveFaultDetectionDeActivatedEvent(ByteArrayReader theData)
            : base(theData)
        {
            // The origin comes first as a long word, then one flag byte, where any nonzero value
            // sets NotAllSucceeded.
            _ExtendedOrigin = theData.NextLongWord();
            _NotAllSucceeded = theData.NextByte() > 0;
        }

        public SensitiveFaultDetectionDeActivatedEvent(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, bool notallsucceeded)
            : base(origin, (ushort)MessageIDs.SensitiveFaultDetectionDeActivatedEvent, dt, isSyncMessage)
        {
            _ExtendedOrigin = extendedorigin;
            _NotAllSucceeded = notallsucceeded;
        }

        #endregion

        #region Overrides

        public override string EventDescription
        {
            get
            {
                // The flag alone decides the text: true gives the not-all-succeeded deactivation
                // string, false the plain one.
                return _NotAllSucceeded ? ControlUnitTexts.Latest.Texts.SensitiveFaultDetectionDeactivatedNotAllSucceededString : ControlUnitTexts.Latest.Texts.SensitiveFaultDetectionDeactivatedString;
            }
        }

        #endregion
    }
}
