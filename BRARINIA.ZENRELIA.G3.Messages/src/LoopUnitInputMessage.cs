/*
 * Base for messages that address a single input of a loop unit. It extends TechnicalNumberMessage
 * with one input byte, so the payload is the base fields, the technical number, then the input.
 * The parse constructor and Put keep that order, and GetInputParameter exposes the input through
 * the base override.
 */
using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class LoopUnitInputMessage : TechnicalNumberMessage
    {
        #region Properties

        byte _Input;

        public byte Input
        {
            get { return _Input; }
            set { _Input = value; }
        }

        #endregion

        #region Overrides

        public override int GetInputParameter()
        {
            return _Input;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves Input at 0 and TechNo unset; TechNo has to be assigned before the message is
        /// written.
        /// </summary>
        public LoopUnitInputMessage()
        {
        }

        public LoopUnitInputMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Read after the base constructor has consumed the technical number, matching Put,
            // which writes the input last.
            _Input = theData.NextByte();
        }

        public LoopUnitInputMessage(ushort msgid, TechnicalNumber techno, byte input)
            : base(msgid, techno)
        {
            _Input = input;
        }

        public LoopUnitInputMessage(byte origin, ushort msgid, System.DateTime dt, bool isSyncMessage,
            TechnicalNumber techno, byte input)
            : base(origin, msgid, dt, isSyncMessage, techno)
        {
            _Input = input;
        }

        #endregion Constructors

        #region Methods

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _Input;
        }

        #endregion Methods

        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            BuildStringHelper.SetInput(ref txt, _Input);
            return txt;
        }

        #endregion
    }
}
