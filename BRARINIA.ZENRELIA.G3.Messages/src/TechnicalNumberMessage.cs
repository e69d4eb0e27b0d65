/*
 * Base for messages about one device identified by a TechnicalNumber. It appends the technical
 * number after the Message fields when writing, reads it back in the parse constructor, exposes it
 * through GetTechnicalNumberParameter and adds it to the debug string. Subclasses call these base
 * members first and then handle their own bytes.
 */
using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class TechnicalNumberMessage : Message
    {
        #region Properties

        private TechnicalNumber _TechNo;

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        #endregion

        #region Overrides

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves TechNo at its default value; assign it before Put or BuildString.
        /// </summary>
        public TechnicalNumberMessage()
        {
        }

        public TechnicalNumberMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Creates a fresh instance and fills it from the reader, so the number's bytes are
            // consumed right after the base fields.
            _TechNo = new TechnicalNumber();
            _TechNo.FromByteArrayReader(theData);
        }

        public TechnicalNumberMessage(ushort msgid, TechnicalNumber techno)
            : base(msgid)
        {
            _TechNo = techno;
        }

        public TechnicalNumberMessage(byte origin, ushort msgid, System.DateTime dt, bool isSyncMessage,
            TechnicalNumber techno)
            : base(origin, msgid, dt, isSyncMessage)
        {
            _TechNo = techno;
        }

        #endregion Constructors

        #region Methods

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
        }

        #endregion Methods

        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref txt, _TechNo);
            return txt;
        }

        #endregion
    }
}
