namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base of the command, event and response payloads: the payload bytes and the function code
    /// of the message type.
    /// </summary>
    [Serializable]
    public abstract class ZendenexMessageBase : ZendenexData, IZendenexPayload
    {
        protected ZendenexMessageBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected ZendenexMessageBase(byte[] data)
            : base(data)
        {
        }

        protected ZendenexMessageBase(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        public abstract ZendenexFunctionCode FunctionCode { get; }
    }
}
