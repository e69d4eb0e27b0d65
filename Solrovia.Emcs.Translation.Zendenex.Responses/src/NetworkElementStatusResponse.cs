/*
 * Base for network status responses, whose first body byte is the status type. GetResponseType
 * lets a decoder pick the concrete class from raw bytes before constructing it. Subclasses chain
 * through the public or the protected constructor and add their own fields after that byte.
 */
using System;

using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public class NetworkElementStatusResponse : ZendenexMessageBase
    {
        private static readonly String[] tags = new[]
                                                    {
                                                        "statusType",
                                                    };

        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<String>(tags);
            }
        }

        public NetworkElementStatusResponse(Byte[] messageData) : base(messageData)
        {
        }

        /// <summary>
        /// Protected so that subclasses such as the master-code report can chain their
        /// serialization constructors to it.
        /// </summary>
        protected NetworkElementStatusResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return ZendenexFunctionCode.NetworkStatusResponse;
            }
        }

        public NetworkElementStatusResponseType ResponseType
        {
            get
            {
                return (NetworkElementStatusResponseType)this.GetMessageByte(0);
            }
        }
        
        /// <summary>
        /// Null input throws ArgumentNullException and an empty array throws
        /// ArgumentOutOfRangeException. Only the NewRtuMasterCodeReport type byte maps to the
        /// subclass. Any other byte, including values not defined in the enum, maps to this base
        /// type.
        /// </summary>
        public static Type GetResponseType(Byte[] data)
        {
            if (data == null) { throw new ArgumentNullException("data");}
            if (data.Length < 1) { throw new ArgumentOutOfRangeException("data"); }

            var messageType = (NetworkElementStatusResponseType)data[0];
            switch (messageType)
            {
                case NetworkElementStatusResponseType.NewRtuMasterCodeReport:
                    return typeof(NetworkElementNewRtuMasterCodeReport);
            }

            return typeof(NetworkElementStatusResponse);
        }

        public override String ToDebugString()
        {
            return this.GetType().Name + ", StatusType : " + this.ResponseType;
        }
    }
}
