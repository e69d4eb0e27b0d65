/*
 * Carries a one-byte response code. The enum constructor stores the code as the only body byte,
 * and Response casts byte 0 back to the enum.
 */
using System;
using System.Runtime.Serialization;

using System.Collections.ObjectModel;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public sealed class HighLevelNetworkResponse : ZendenexMessageBase
    {
        private static readonly String[] Tags = new[]
                                                    {
                                                        "responseCode",
                                                    };

        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<String>(Tags);
            }
        }

        private HighLevelNetworkResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public HighLevelNetworkResponse(Byte[] messageData) : base(messageData)
        {
        }

        /// <summary>
        /// The code is narrowed to a single byte, so it must fit in 0–255 to read back unchanged.
        /// </summary>
        public HighLevelNetworkResponse(ResponseCode response) : base(new[] { (Byte)response })
        {
        }
        
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return ZendenexFunctionCode.HighLevelNetworkResponse;
            }
        }
        
        public ResponseCode Response
        {
            get
            {
                return (ResponseCode)this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Prints the full type name followed by the decoded response code.
        /// </summary>
        public override String ToDebugString()
        {
            return this.GetType().ToString() + ": " + this.Response;
        }
    }
}
