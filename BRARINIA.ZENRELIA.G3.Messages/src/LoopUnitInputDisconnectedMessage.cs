/*
 * Event reporting that one input of a loop unit has been disconnected. Payload parsing, writing
 * and the input part of the debug string come from LoopUnitInputMessage, so this type only
 * supplies the message id, the localized event text and its event label.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class LoopUnitInputDisconnectedMessage : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Sets no message id and leaves TechNo unset; the other constructors supply both.
        /// </summary>
        public LoopUnitInputDisconnectedMessage()
        {
        }

        public LoopUnitInputDisconnectedMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public LoopUnitInputDisconnectedMessage(TechnicalNumber techno, byte input)
            : base((ushort)MessageIDs.LoopUnitInputDisconnectedMessage, techno, input)
        {
        }

        public LoopUnitInputDisconnectedMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, byte input)
            : base(origin, (ushort)MessageIDs.LoopUnitInputDisconnectedMessage, dt, isSyncMessage, techno, input)
        {
        }

        #endregion Constructors

        #region Properties

        #endregion
        #region Overrides
        public override string EventDescription
        {
            // Only the technical number fills the text pattern; the input number is not part of
            // it.
            get { return string.Format(ControlUnitTexts.Latest.Texts.LoopUnitLoopBlockedEventPattern, TechNo); }
        }
        #endregion
        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            BuildStringHelper.SetEvent(ref txt, "LOOPUNITINPUT DISABLED");
            return txt;
        }

        #endregion
    }
}
