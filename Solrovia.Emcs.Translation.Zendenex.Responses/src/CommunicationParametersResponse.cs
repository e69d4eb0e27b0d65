using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    ///     The communication parameters data response message.
    /// </summary>
    [Serializable]
    public sealed class CommunicationParametersResponse : ZendenexMessageEndingInDataBlock
    {
        /// <summary>
        ///     Fields.
        /// </summary>
        private static string[] tags = { "block", "data" };

        /// <inheritdoc />
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Two tags are used: the block byte, then everything after it as one data field.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region constructors

        /// <summary>
        /// This is the deserialization constructor. It is private because the class is sealed.
        /// </summary>
        private CommunicationParametersResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        ///     Construct the communication parameters response.
        /// </summary>
        /// <param name="block">Which data block is affected</param>
        /// <param name="data">Returned data</param>
        public CommunicationParametersResponse(
            CommunicationsParameterBlock block, byte[] data)
            : base(BytePacker.ByteConcatenate(new[] { new[] { (byte)block }, data }))
        {
        }

        /// <summary>
        ///     Construct instance
        /// </summary>
        /// <param name="data">The data received.</param>
        /// <remarks>
        ///     The data received plays the role of a template for building command messages on a higher component.
        /// </remarks>
        public CommunicationParametersResponse(byte[] data)
            : base(data)
        {
        }

        #endregion

        /// <summary>
        ///     Retrieved data  block.
        /// </summary>
        public CommunicationsParameterBlock Block
        {
            get
            {
                // Byte 0 is always the block code, as written by the block-and-data constructor.
                return GetMessageByte<CommunicationsParameterBlock>(0);
            }
        }

        /// <summary>
        ///     Retrieved data.
        /// </summary>
        public byte[] Data
        {
            get
            {
                var src = GetBinaryData();
                // Data drops the leading block byte, so 10 bytes of binary data return 9. With
                // empty binary data the length is -1 and array creation throws.
                var dst = new byte[src.Length - 1];
                Buffer.BlockCopy(src, 1, dst, 0, dst.Length);
                return dst;
            }
        }

        /// <inheritdoc />
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                // The same function code is reported whichever parameter block the message
                // carries.
                return ZendenexFunctionCode.GetCommunicationsParametersCommandResponse;
            }
        }
    }
}
