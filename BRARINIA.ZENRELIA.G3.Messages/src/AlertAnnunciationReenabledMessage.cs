/*
 * Represents the notice that the alert annunciation function was reenabled, with an extended
 * origin number and a flag saying whether some units failed to reenable. It can be created empty,
 * read from a byte stream after the base header, or built from explicit values. EventDescription
 * picks one of two texts by the flag, and BuildString adds a fixed event line to the base record.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class AlertAnnunciationReenabledMessage : Message
    {
        private uint _ExtendedOrigin;
        private bool _NotAllSucceeded; // false: all succeeded, true: not all succeeded

        public uint ExtendedOrigin
        {
            get
            {
                return _ExtendedOrigin;
            }
            set
            {
                _ExtendedOrigin = value;
            }
        }
        
        public bool NotAllSucceeded
        {
            get
            {
                return _NotAllSucceeded;
            }
            set
            {
                _NotAllSucceeded = value;
            }
        }

        public AlertAnnunciationReenabledMessage()
            : base( (ushort)Messages.eCode.AlertAnnunciationFunctionReenabled )
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
        }

        /// <summary>
        /// The base constructor consumes the common header first, so the fields here are read in
        /// wire order: a long word for the extended origin, then one flag byte.
        /// </summary>
        public AlertAnnunciationReenabledMessage( ByteArrayReader theData )
            : base( theData )
        {
            _ExtendedOrigin = theData.NextLongWord();
            byte flag = theData.NextByte();
            // Only a byte of exactly 1 means not all succeeded; 0 and any other value, such as 2
            // or 255, are read as all succeeded.
            if (flag == 1)
                _NotAllSucceeded = true;
            else
                _NotAllSucceeded = false;
        }

        public AlertAnnunciationReenabledMessage(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, bool notallsucceeded)
            : base( origin, (ushort)Messages.eCode.AlertAnnunciationFunctionReenabled, dt, isSyncMessage )
        {
            _ExtendedOrigin = extendedorigin;
            _NotAllSucceeded = notallsucceeded;
        }

        #region Implementation
        /// <summary>
        /// Returns the pattern text itself without filling in ExtendedOrigin, so any substitution
        /// is left to the caller.
        /// </summary>
        public override string EventDescription
        {
            // 102_244	Alert annunciation reenabled?%s [from workstation %u]
            // 102_245	Alert annunciation reenabled?%s [from workstation %u] - Some control unit(s) not reenabled
            get 
            { 
                if (_NotAllSucceeded)
                    return EBLWinTexts.AlertAnnunciationReEnabledNotAllSucceededEventPattern;

                return EBLWinTexts.AlertAnnunciationReEnabledEventPattern; 
            }
        }

        protected override string BuildString()
        {
            // 102_x	*ALERT ANN ENABLED
            string text = base.BuildString();
            // SetEvent appends "*ALERT ANN ENABLED" plus CRLF after the padded base record rather
            // than writing into a fixed column.
            BuildStringHelper.SetEvent( ref text, "ALERT ANN ENABLED" );
            return text;
        }
        #endregion implementation
    }
}
