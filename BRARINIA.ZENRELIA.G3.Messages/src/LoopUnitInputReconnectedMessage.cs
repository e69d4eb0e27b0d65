/*
 * Event reporting that a loop unit input has been reconnected. It reuses LoopUnitInputMessage for
 * the technical number and input bytes and only adds its message id, a localized event text and
 * the label used in the debug string.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class LoopUnitInputReconnectedMessage : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Sets no message id and leaves TechNo unset.
        /// </summary>
        public LoopUnitInputReconnectedMessage()
        {
        }

        public LoopUnitInputReconnectedMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public LoopUnitInputReconnectedMessage(TechnicalNumber techno, byte input)
            : base((ushort)MessageIDs.LoopUnitInputReconnectedMessage, techno, input)
        {
        }

        public LoopUnitInputReconnectedMessage(byte origin, System.DateTime dt, bool isSyncMessage,
            TechnicalNumber techno, byte input)
            : base(origin, (ushort)MessageIDs.LoopUnitInputReconnectedMessage, dt, isSyncMessage, techno, input)
        {
        }

        #endregion Constructors

        #region Properties
        #endregion
        #region Overrides
        public override string EventDescription
        {
            // Only the technical number fills the pattern; the input byte is left out of this
            // text.
            get { return string.Format(ControlUnitTexts.Latest.Texts.LoopUnitLoopUnBlockedEventPattern, TechNo); }
        }

        #endregion
        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            // Appended after the base string, which already holds the technical number and input.
            BuildStringHelper.SetEvent(ref txt, "LOOPUNITINPUT ENABLED");
            return txt;
        }

        #endregion
    }
}
