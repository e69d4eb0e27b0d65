/*
 * Event reporting that sensitive fault detection was activated, with a 32-bit extended origin and
 * a flag telling whether some part of the activation did not succeed. The parse constructor reads
 * the origin and then the flag, and EventDescription picks between two localized strings by that
 * flag.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class SensitiveFaultDetectionActivatedEvent : Message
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

        public SensitiveFaultDetectionActivatedEvent()
            : base((ushort)MessageIDs.SensitiveFaultDetectionActivatedEvent)
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
        }

        public SensitiveFaultDetectionActivatedEvent(ByteArrayReader theData)
            : base(theData)
        {
            // The extended origin comes first as a long word, then one flag byte; any nonzero byte
            // means not all succeeded.
            _ExtendedOrigin = theData.NextLongWord();
            _NotAllSucceeded = theData.NextByte() > 0;
        }

        public SensitiveFaultDetectionActivatedEvent(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, bool notallsucceeded)
            : base(origin, (ushort)MessageIDs.SensitiveFaultDetectionActivatedEvent, dt, isSyncMessage)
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
                // True selects the not-all-succeeded wording and false the plain activated text;
                // neither string is formatted with any value.
                return _NotAllSucceeded ? ControlUnitTexts.Latest.Texts.SensitiveFaultDetectionActivatedNotAllSucceededString : ControlUnitTexts.Latest.Texts.SensitiveFaultDetectionActivatedString;
            }
        }

        #endregion
    }
}
