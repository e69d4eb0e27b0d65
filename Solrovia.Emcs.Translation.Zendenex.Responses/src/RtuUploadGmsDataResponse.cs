/*
 * Wraps an RTU upload body as a data block. The first byte is read as the sub-server message type,
 * and ResponseData hands back the whole body.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using System.Collections.ObjectModel;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public class RtuUploadGmsDataResponse : ZendenexMessageEndingInDataBlock
    {
        private static String[] tags = new[]
                                           {
                                               "responseData",
                                           };

        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<String>(tags);
            }
        }

        protected RtuUploadGmsDataResponse(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public RtuUploadGmsDataResponse(Byte[] data)
            : base(data)
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return ZendenexFunctionCode.RtuUploadGmsData;
            }
        }

        public SubServerMessageType MessageType
        {
            get
            {
                return (SubServerMessageType)this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Returns the entire body from GetBytes, including the message-type byte at offset 0, not
        /// just the bytes after it.
        /// </summary>
        public Byte[] ResponseData
        {
            get
            {
                return this.GetBytes();
            }
        }

        /// <summary>
        /// Appends the decoded message type to the base debug text.
        /// </summary>
        public override string ToDebugString()
        {
            return base.ToDebugString() + " : " + this.MessageType;
        }
    }
}
