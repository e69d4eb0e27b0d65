/*
 * Event reporting a user login outcome at an access level. It reads a level byte and a status byte
 * after the base message fields and turns the status into a localized description.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class UserLoggedInCommandEvent:Message
    {
        #region Fields

        private byte _Level;
        /// <summary>
        /// Status code: 0 means logged in, 1 logged out, and 2 or any other value is treated as a
        /// failed login by EventDescription.
        /// </summary>
        private byte _Status;

        #endregion

        #region Properties

        public byte Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        #endregion

        #region Constructors

        public UserLoggedInCommandEvent()
            : base((ushort)MessageIDs.UserLoggedInCommandEvent)
        {
            _Level = 0;
            _Status = 0;
        }

        public UserLoggedInCommandEvent(ByteArrayReader theData)
            : base(theData)
        {
           _Level = theData.NextByte();
           _Status = theData.NextByte();
        }

        public UserLoggedInCommandEvent(byte origin, DateTime dt, bool isSyncMessage,byte level,byte status)
            : base(origin, (ushort)MessageIDs.UserLoggedInCommandEvent, dt, isSyncMessage)
        {
            _Level = level;
            _Status = status;
        }

        #endregion

        #region Overrides

        public override string EventDescription
        {
            get
            {
                switch (_Status)
                {
                    case 0:
                        // The level fills UserPattern with an empty second argument, and that
                        // result fills the login text. Example: status 0 with level 3 gives the
                        // logged-in string containing the user pattern for level 3.
                        return string.Format(ControlUnitTexts.Latest.Texts.UserSuccessfullyLoggedInString, string.Format(ControlUnitTexts.Latest.Texts.UserPattern, _Level, string.Empty));
                    case 1:
                        return string.Format(ControlUnitTexts.Latest.Texts.UserLoggedOutString, string.Format(ControlUnitTexts.Latest.Texts.UserPattern, _Level, string.Empty));
                    case 2:
                    default:
                        return string.Format("Login failed");
                }
            }

        }
       #endregion
    }
}
