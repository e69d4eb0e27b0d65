using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Requests the communication parameters data from the A1000PSP.
    /// </summary>
    [Serializable]
    public sealed class RequestCommunicationParametersCommand : ZendenexMessageBase
    {
        /// <summary>
        /// Tags follow byte order 0 to 5. The two-argument constructor writes only the first two
        /// bytes, and the getters supply defaults for the rest.
        /// </summary>
        private static string[] tags = {
                                           "block", "flag", "applicationProtocol", "sessionProtocol", "linkProtocol", "optionFlag"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private RequestCommunicationParametersCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>Initializes a new instance of the <see cref="RequestCommunicationParametersCommand" /> class, representing
        /// a request for communication parameters.</summary>
        /// <param name="block">The block of parameters requested.</param>
        /// <param name="type">The type of the requested parameter.</param>
        /// <param name="applicationProtocol">The data comm's application layer protocol.</param>
        /// <param name="sessionProtocol">The data comm's session layer protocol.</param>
        /// <param name="linkProtocol">The data comm's link layer protocol.</param>
        /// <param name="options">The indication for A1000PSP for which format to respond.</param>
        public RequestCommunicationParametersCommand(CommunicationsParameterBlock block,
                                                     RequestCommunicationParametersType type,
                                                     ApplicationProtocol applicationProtocol,
                                                     SessionProtocol sessionProtocol,
                                                     LinkProtocol linkProtocol,
                                                     RequestCommunicationParametersOptions options)
            : base(new[]
                     {
                         (byte) block, (byte) type,
                         (byte) applicationProtocol, (byte) sessionProtocol, (byte) linkProtocol,
						 (byte) options
                     })
        { }

        /// <summary>Initializes a new instance of the <see cref="RequestCommunicationParametersCommand" /> class, representing
        /// a request for communication parameters.</summary>
        /// <param name="block">The block of parameters requested.</param>
        /// <param name="type">The type of the requested parameter.</param>
        public RequestCommunicationParametersCommand(CommunicationsParameterBlock block,
                                                     RequestCommunicationParametersType type)
            : base(new[]
                     {
                         (byte) block, (byte) type
                     })
        { }

        /// <param name="data">Sets the message data.</param>
        public RequestCommunicationParametersCommand(byte[] data)
            : base(data) { }

        /// <summary>The block of parameters being requested.</summary>
        public CommunicationsParameterBlock Block
        {
            // Byte 0 is written by every constructor.
            get { return (CommunicationsParameterBlock) GetMessageByte(0); }
        }

        /// <summary>The type of data being requested.</summary>
        public RequestCommunicationParametersType RequestType
        {
            // Byte 1 is also always written.
            get { return (RequestCommunicationParametersType) GetMessageByte(1); }
        }

        /// <summary>Defines the application protocol for the message.</summary>
        public ApplicationProtocol ApplicationLayerProtocol
        {
            // A request shorter than three bytes carries no protocols and reads as
            // ApplicationProtocol.None.
            get { return DataLength < 3 ? ApplicationProtocol.None : (ApplicationProtocol) GetMessageByte(2); }
        }

        /// <summary>Defines the session protocol for the message.</summary>
        public SessionProtocol SessionLayerProtocol
        {
            // A missing session byte reads as the enum's zero value.
            get { return DataLength < 4 ? default(SessionProtocol) : (SessionProtocol) GetMessageByte(3); }
        }

        /// <summary>Defines the link protocol for the message.</summary>
        public LinkProtocol LinkLayerProtocol
        {
            // The same rule applies to the link byte at index 4.
            get { return DataLength < 5 ? default(LinkProtocol) : (LinkProtocol) GetMessageByte(4); }
        }

        /// <summary>Defines the variant for the message.</summary>
        public RequestCommunicationParametersOptions Options
        {
            get
            {
                // Without a sixth byte the request counts as NewFormatRequest. A two-byte request
                // therefore reads the same as a six-byte one that sets NewFormatRequest.
                return DataLength < 6
                    ? RequestCommunicationParametersOptions.NewFormatRequest
                    : (RequestCommunicationParametersOptions) GetMessageByte(5);
            }
        }

        /// <summary>The function code to send over the wire.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // The short and full forms use the same function code, so only the data length tells
            // them apart.
            get { return ZendenexFunctionCode.CommParameterRequest; }
        }
    }
}
