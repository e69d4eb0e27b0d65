/*
 * Base class for translators that convert between Zendenex messages and Solrovia messaging
 * messages, leaving both directions to subclasses. It holds a system id and a controller offset
 * and provides address helpers around them. A Zendenex RTU number becomes a controller-type
 * logical address under this system id. An RTU number is recovered from a message by choosing one
 * of its addresses according to the message type and handing it, with the controller offset, to
 * MessageOffsetter.
 */
using System;
using System.Collections.Generic;

using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    internal abstract class TranslatorFactoryBase : ITranslatorFactory
    {
        #region Constructor

        /// <summary>
        /// The constructor narrows the int id with a cast, so in the default unchecked context only
        /// its low 16 bits are kept; for example, 65537 becomes 1.
        /// </summary>
        private readonly ushort systemId;
        /// <summary>
        /// Not applied when building addresses; only used by DetermineRtuNumber(LogicalAddress)
        /// when reading an RTU number back out of an address.
        /// </summary>
        private readonly int controllerOffset;

        protected TranslatorFactoryBase(int controllerOffset, int systemId)
        {
            this.controllerOffset = controllerOffset;
            this.systemId = (ushort)systemId;
        }
                
        #endregion

        #region Properties

        protected ushort SystemId => systemId;

        protected int ControllerOffset => controllerOffset;

        #endregion

        #region ITranslatorFactory Members
        public abstract ICollection<Solrovia.Messaging.Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset);

        public abstract ZendenexMessage ToZendenex(Message message);

        #endregion

        #region OpenSOLROVIA Address Usage

        /// <summary>
        /// Uses the message's RtuNumber as given, without applying the controller offset. A null
        /// message throws ArgumentNullException.
        /// </summary>
        protected internal LogicalAddress DetermineLogicalAddress(ZendenexMessage message)
        {
            if (message == null) 
                throw new ArgumentNullException("message");

            return BuildLogicalSiteAddressIncludingControllerId(message.RtuNumber);
        }

        /// <summary>
        /// A negative rtuNumber wraps to a large value under the uint cast.
        /// </summary>
        protected internal LogicalAddress BuildLogicalSiteAddressIncludingControllerId(int rtuNumber)
        {
            //the network id defaults to 1
            return new LogicalAddress(SystemId, (uint)rtuNumber, OpenAlveVikType.Controller, 1);
        }

        /// <summary>
        /// Commands use their target address, events and responses go to their own overloads, and
        /// every other type uses the source address. A missing chosen address throws
        /// ArgumentException.
        /// </summary>
        protected internal uint DetermineRtuNumber(Message message)
        {
            if (message == null) 
                throw new ArgumentNullException("message");

            LogicalAddress logicalAddress;

            switch (message.Type)
            {
                case MessageType.Command:
                    logicalAddress = message.LogicalTargetAddress;
                    break;
                case MessageType.Event:
                    // If a message reports Event but is not an EventMessage, the cast yields null
                    // and the overload throws ArgumentNullException.
                    return DetermineRtuNumber(message as EventMessage);
                case MessageType.Response:
                    return DetermineRtuNumber(message as ResponseMessage);
                default:
                    logicalAddress = message.LogicalSourceAddress;
                    break;
            }

            if (logicalAddress != null)
            {
                return DetermineRtuNumber(logicalAddress);                
            }

            throw new ArgumentException("Message doesn't contain address.");
        }

        /// <summary>
        /// Only Site-type addresses are accepted, so a non-Site event address falls through to the
        /// source address.
        /// </summary>
        protected internal uint DetermineRtuNumber(EventMessage message)
        {
            if (message == null) 
                throw new ArgumentNullException("message");

            //notes: prefer event address, fall back to source address
            var eventAddress = message.EventAddress;            
            if (eventAddress != null)
            {
                if (eventAddress.Type == NodeType.Site)
                    return DetermineRtuNumber(eventAddress);                
            }

            var sourceAddress = message.LogicalSourceAddress;
            if (sourceAddress != null)
            {
                if (sourceAddress.Type == NodeType.Site)
                    return DetermineRtuNumber(sourceAddress);                
            }

            throw new ArgumentException("Message doesn't contain address.");
        }

        /// <summary>
        /// Prefers the responding source address, then the failed target address. Each must be of
        /// Site type.
        /// </summary>
        protected internal uint DetermineRtuNumber(ResponseMessage response)
        {
            if (response == null) 
                throw new ArgumentNullException("response");

            var sourceAddress = response.LogicalSourceAddress;
            if (sourceAddress != null)
            {
                if (sourceAddress.Type == NodeType.Site)
                    return DetermineRtuNumber(sourceAddress);              
            }


            var targetAddress = response.FailedTargetAddress;
            if (targetAddress != null)
            {
                if (targetAddress.Type == NodeType.Site)
                    return DetermineRtuNumber(targetAddress);            
            }

            throw new ArgumentException("Message doesn't contain address.");
        }

        /// <summary>
        /// Every overload ends here, so the controller offset is applied in one place.
        /// </summary>
        protected internal uint DetermineRtuNumber(LogicalAddress logicalAddress)
        {
            return MessageOffsetter.DetermineRtuNumber(logicalAddress, controllerOffset);
        }

        #endregion
    }
}
