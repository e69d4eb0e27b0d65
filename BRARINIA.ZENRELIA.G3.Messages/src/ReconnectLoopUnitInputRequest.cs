/*
 * Request to reconnect one input of a loop unit. The technical number and input byte are handled
 * by LoopUnitInputMessage, so this type only fixes the message id, the localized command text and
 * the ENABLE label for the debug string.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ReconnectLoopUnitInputRequest : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Sets no message id and leaves TechNo unset until it is assigned.
        /// </summary>
        public ReconnectLoopUnitInputRequest()
        {
        }

        public ReconnectLoopUnitInputRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public ReconnectLoopUnitInputRequest(TechnicalNumber techno, byte input)
            : base((ushort)MessageIDs.ReconnectLoopUnitInputRequest, techno, input)
        {
        }

        public ReconnectLoopUnitInputRequest(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, byte input)
            : base(origin, (ushort)MessageIDs.ReconnectLoopUnitInputRequest, dt, isSyncMessage, techno, input)
        {
        }

        #endregion Constructors

        #region Properties

        #endregion

        #region Overrides
        public override string EventDescription
        {
            // The pattern is filled with the technical number only; the input byte does not
            // appear.
            get { return string.Format(ControlUnitTexts.Latest.Texts.UnBlockLoopUnitLoopCommandEventPattern, TechNo); }
        }
        #endregion
        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            // Added after the base string, which already holds the technical number and input.
            BuildStringHelper.SetEvent(ref txt, "LOOPUNITINPUT ENABLE");
            return txt;
        }

        #endregion
    }
}
