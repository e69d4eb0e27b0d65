namespace Solrovia.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Solrovia.Core.Contracts;
    using Solrovia.Diagnostics;
    using Solrovia.Messaging.Contracts;
    using Solrovia.Serialization;
    using Solrovia.Serialization.Formatters.Asn1;

    /// <summary>
    ///     Defines the format options that can be applied to messages.
    /// </summary>
    public static class IMessageExtensions
    {
        /// <summary>
        /// Created lazily on first use and shared by serialize and deserialize paths. Both factory
        /// calls return the same shared instance, so whichever path runs first fills it.
        /// </summary>
        private static Asn1DerFormatter formatter;

        /// <summary>
        /// The serialize message using asn 1 der formatter.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="byte[]"/>.
        /// </returns>
        public static byte[] SerializeMessageUsingAsn1DerFormatter(this IMessage message)
        {
            // Perform pre-serialization preparation if the message implements IAsn1Wrapper
            var wrapper = message as IAsn1Wrapper;
            // PreAsn1 must run before encoding so any state it prepares is in the bytes.
            if (wrapper != null)
            {
                wrapper.PreAsn1();
            }

            if (formatter == null)
            {
                formatter = MessageSerializerFactory.CreateSerializer();
            }

            return Asn1Tools.ToByteArray(formatter, message);
        }

        /// <summary>
        /// The deserialize message using asn 1 der formatter.
        /// </summary>
        /// <param name="messageAsBytes">
        /// The message as bytes.
        /// </param>
        /// <returns>
        /// The <see cref="IMessage"/>.
        /// </returns>
        public static IMessage DeserializeMessageUsingAsn1DerFormatter(this byte[] messageAsBytes)
        {
            if (formatter == null)
            {
                formatter = MessageSerializerFactory.CreateDeserializer();
            }

            // PostAsn1 runs only after decoding, once the object's fields are populated.
            IMessage deserializedMessage = Asn1Tools.FromByteArray<IMessage>(formatter, messageAsBytes);

            // Perform post-deserialization processing if the message implements IAsn1Wrapper
            var wrapper = deserializedMessage as IAsn1Wrapper;
            if (wrapper != null)
            {
                wrapper.PostAsn1();
            }

            return deserializedMessage;
        }

        /// <summary>
        /// The serialize message array using asn 1 der formatter.
        /// </summary>
        /// <param name="messages">
        /// The messages.
        /// </param>
        /// <returns>
        /// The <see cref="byte[]"/>.
        /// </returns>
        public static byte[] SerializeMessageArrayUsingAsn1DerFormatter(this IMessage[] messages)
        {
            // Double serializing just to figure out the actual length of all the individual serialised messages
            IList<byte[]> messageAsBytesList = new List<byte[]>();
            foreach (IMessage message in messages)
            {
                messageAsBytesList.Add(message.SerializeMessageUsingAsn1DerFormatter());
            }

            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(messageAsBytesList);
        }

        /// <summary>
        /// The deserialize message array using asn 1 der formatter.
        /// </summary>
        /// <param name="messageAsBytesListAsBytes">
        /// The message as bytes list as bytes.
        /// </param>
        /// <returns>
        /// The <see cref="IMessage[]"/>.
        /// </returns>
        public static IMessage[] DeserializeMessageArrayUsingAsn1DerFormatter(byte[] messageAsBytesListAsBytes)
        {
            var messageAsBytesList =
                SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<IList<byte[]>>(
                    messageAsBytesListAsBytes);

            var messages = new List<IMessage>();
            // Messages come back in the order they were stored in the list.
            foreach (byte[] messageAsByteArray in messageAsBytesList)
            {
                messages.Add(DeserializeMessageUsingAsn1DerFormatter(messageAsByteArray));
            }

            return messages.ToArray();
        }

        /// <summary>
        /// The as string.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string AsString(this IMessage message)
        {
            // Example: "topic=T uniqueId=42; rspToUniqueId=7;". Non-response messages end with a
            // trailing space and no response part.
            return string.Format(
                "topic={0} {1} {2}", 
                message.Topic, 
                message.UniqueIdAsString(), 
                message.ResponseToUniqueIdAsString());
        }

        /// <summary>
        /// The as unison string.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string AsUnisonString(this IMessage message)
        {
            // At most one cast succeeds; the first non-null one supplies DefaultDescription.
            var responseMessage = message as ResponseMessage;
            var commandMessage = message as CommandMessage;
            var eventMessage = message as EventMessage;

            string defaultDescription = string.Empty;
            if (responseMessage != null)
            {
                defaultDescription = responseMessage.DefaultDescription;
            }
            else if (commandMessage != null)
            {
                defaultDescription = commandMessage.DefaultDescription;
            }
            else if (eventMessage != null)
            {
                defaultDescription = eventMessage.DefaultDescription;
            }

            // The restore segment appears only for event messages, e.g. "Restore=True; ". Empty
            // segments still add their separating spaces, so a plain message yields consecutive
            // spaces.
            return "topic=" + message.Topic + " " + message.UniqueIdAsString() + " "
                   + message.ResponseToUniqueIdAsString() + " "
                   + (eventMessage != null ? string.Format("Restore={0}; ", eventMessage.Restore) : string.Empty) + " "
                   + (!string.IsNullOrEmpty(defaultDescription) ? "DefaultDescription=" + defaultDescription : string.Empty);
        }

        /// <summary>
        /// The unique id as string.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string UniqueIdAsString(this IMessage message)
        {
            // Falls back to the sequence number when no unique id is set, e.g. "msgSeqId=5;".
            return string.IsNullOrEmpty(message.UniqueId)
                       ? string.Format("msgSeqId={0};", message.SequenceNumber)
                       : string.Format("uniqueId={0};", message.UniqueId);
        }

        /// <summary>
        /// The response to unique id as string.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string ResponseToUniqueIdAsString(this IMessage message)
        {
            string responseId;
            var responseMessage = message as ResponseMessage;
            if (responseMessage != null)
            {
                // The unique id takes precedence; the sequence number is used only when it is null
                // or empty.
                if (!string.IsNullOrEmpty(responseMessage.ResponseUniqueId))
                {
                    // A unique id has been set
                    responseId = string.Format("rspToUniqueId={0};", responseMessage.ResponseUniqueId);
                }
                else
                {
                    responseId = string.Format("rspSeqId={0};", responseMessage.ResponseSequenceNumber);
                }
            }
            else
            {
                responseId = string.Empty;
            }

            return responseId;
        }

        /// <summary>
        /// Events shift source and event address, commands shift the target, responses shift source
        /// or target plus FailedTargetAddress. Any other message type is left unchanged.
        /// </summary>
        public static void AddControllerOffset(this Message message, int controllerOffset)
        {
            if (message is EventMessage)
            {
                message.LogicalSourceAddress = addControllerOffset(message.LogicalSourceAddress, controllerOffset);

                (message as EventMessage).EventAddress =
                    addControllerOffset((message as EventMessage).EventAddress, controllerOffset);
            }
            else if (message is CommandMessage)
            {
                message.LogicalTargetAddress = addControllerOffset(message.LogicalTargetAddress, controllerOffset);
            }
            else if (message is ResponseMessage)
            {
                // Check the source target address to determine the type of ResponseMessage we are dealing with (not just
                // looking at the type)
                if (message.LogicalSourceAddress != null && message.LogicalSourceAddress.NodeType == NodeType.Controller)
                {
                    // This is an event response
                    message.LogicalSourceAddress = addControllerOffset(message.LogicalSourceAddress, controllerOffset);
                }
                else
                {
                    // This is a command response
                    message.LogicalTargetAddress = addControllerOffset(message.LogicalTargetAddress, controllerOffset);
                }

                // Add the controller offset to the failed target address
                (message as ResponseMessage).FailedTargetAddress =
                    addControllerOffset(
                        (message as ResponseMessage).FailedTargetAddress, 
                        controllerOffset);
            }
            else
            {
                // ISystemMessage not supported
            }
        }

        public static void RemoveControllerOffset(this IMessageBase message, int controllerOffset)
        {
            // Only controller addresses are rewritten. A null parse result or a non-controller
            // address leaves Address unchanged and logs a warning.
            LogicalAddress messageObjectLogicalAddress = LogicalAddress.Parse(message.Address);
            if (messageObjectLogicalAddress != null && messageObjectLogicalAddress.NodeType == NodeType.Controller)
            {
                LogicalAddress newTargetAddress = messageObjectLogicalAddress.RemoveControllerOffset(controllerOffset);
                message.Address = newTargetAddress.ToString();
            }
            else
            {
                log.WarnFormat(
                    "Could not parse message target address={0}", 
                    message.Address);
            }
        }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <param name="messageUniqueId">
        /// The message unique id.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string ToString(this MessageUniqueId messageUniqueId)
        {
            if (messageUniqueId == null)
            {
                return string.Empty;
            }

            return messageUniqueId.ToString();
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static LogicalAddress addControllerOffset(LogicalAddress address, int controllerOffset)
        {
            bool overUnderFlow = false;
            // A null address stays null, so unset addresses pass through unchanged.
            if (address == null)
            {
                return null;
            }

            if (address.NodeType == NodeType.Controller)
            {
                // The Logical address nodeid is not less than 0 after being modified by the controller offset
                LogicalAddress newAddress = address.AddControllerOffset(controllerOffset, out overUnderFlow);
                if (!overUnderFlow)
                {
                    throw new ArgumentOutOfRangeException(
                        "logicalAddress", 
                        "logicalAddress.NodeId modified by offset is less than zero.");
                }

                return newAddress;
            }

            // Addresses of other node types are returned unchanged.
            return address;
        }
    }
}
