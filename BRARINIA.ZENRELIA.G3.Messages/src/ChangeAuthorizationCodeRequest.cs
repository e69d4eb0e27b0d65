/*
 * Models a request to change an authorization code at a given level: the parse constructor reads a
 * level byte and then a 32-bit code after the base message fields, and EventDescription yields a
 * fixed localized text.
 */
using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ChangeAuthorizationCodeRequest:Message
    {
        #region Fields

        private byte _Level;
        private uint _PWD;

        #endregion

        #region Properties

        public byte Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        #endregion

        #region Constructors

        public ChangeAuthorizationCodeRequest()
            : base((ushort)MessageIDs.ChangeAuthorizationCodeRequest)
        {
            _Level = 0;
            _PWD = 0;
        }

        public ChangeAuthorizationCodeRequest(ByteArrayReader theData)
            : base(theData)
        {
           // Order matters: the level byte comes first, then the code as a long word; swapping the
           // two reads misreads both.
           _Level = theData.NextByte();
           _PWD = theData.NextLongWord();
        }

        #endregion

        #region Overrides

        public override string EventDescription
        {
            get { return string.Format(ControlUnitTexts.Latest.Texts.ChangeAuthorizationCodeCommandEventPattern); }
        }
        #endregion
    }
}
