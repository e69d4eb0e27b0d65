/*
 * Carries a single buffer byte after the common header. The ByteArrayReader constructor reads it
 * right after the base fields, and Put appends it right after base.Put, so both keep the same
 * order. ToString is overridden to format the buffer with a resource pattern, so the static
 * Message.Raw switch has no effect on this type.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class OutputBufferFullMessage : Message
    {
        #region local variables
        protected byte _Buffer;
        #endregion
        #region public properties
        public byte Buffer
        {
            get
            {
                return _Buffer;
            }
            set
            {
                _Buffer = value;
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// The origin comes from Message.OriginWhenSending through the base constructor.
        /// </summary>
        public OutputBufferFullMessage(UInt16 Id, byte theBuffer)
            : base(Id)
        {
            _Buffer = theBuffer;
        }
        public OutputBufferFullMessage()
            : base(NMASTMessageIDs.OutputBufferFull)
        {
            _Buffer = 0;
        }

        public OutputBufferFullMessage(ByteArrayReader D)
            : base(D)
        {
            _Buffer = D.NextByte();
        }

        #endregion
        #region protected methods

            protected  override void  Put(ExpandableByteArrayWriter B)
            {
 	             base.Put(B);
                 B.NextByte = _Buffer;
            }

        #endregion
        #region ToString
            public override string ToString()
            {
                return String.Format(ResManager.OutputBufferFullPattern, _Buffer);
            }
        #endregion
    }
}
