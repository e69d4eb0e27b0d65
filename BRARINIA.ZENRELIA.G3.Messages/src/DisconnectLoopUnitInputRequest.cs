/*
 * Request to disconnect one input of a loop unit, identified by a technical number and an input
 * byte. All payload handling comes from LoopUnitInputMessage, so this type only fixes the message
 * id, the event text and the label in the debug string.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class DisconnectLoopUnitInputRequest : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Sets no message id and leaves TechNo unset until it is assigned; the other constructors
        /// supply both.
        /// </summary>
        public DisconnectLoopUnitInputRequest()
        {
        }

        public DisconnectLoopUnitInputRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public DisconnectLoopUnitInputRequest(TechnicalNumber techno, byte input)
            : base((ushort)MessageIDs.DisconnectLoopUnitInputRequest, techno, input)
        {
        }

        public DisconnectLoopUnitInputRequest(byte origin, System.DateTime dt, bool isSyncMessage,
            TechnicalNumber techno, byte input)
            : base(origin, (ushort)MessageIDs.DisconnectLoopUnitInputRequest, dt, isSyncMessage, techno, input)
        {
        }

        #endregion Constructors

        #region Properties

        #endregion

        #region Overrides
        public override string EventDescription
        {
            get { return string.Format(ControlUnitTexts.Latest.Texts.BlockLoopUnitLoopCommandEventPattern, TechNo); }
        }
        #endregion
  
        #region Build string

        protected override string BuildString()
        {
            // The base string already carries the technical number and input; only the event label
            // is added here.
            string txt = base.BuildString();
            BuildStringHelper.SetEvent(ref txt, "LOOPUNITINPUT DISABLE");
            return txt;
        }

        #endregion
    }
}
