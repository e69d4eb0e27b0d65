using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Shared command helpers: target address resolution, time-to-live and source port lookup.
    /// </summary>
    internal abstract class CommandTranslatorBase : TranslatorFactoryBase
    {
        private readonly SourcePortMap portLookup;
        protected readonly LogicalAddress baseStationAddress;
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        protected CommandTranslatorBase(int systemId, SourcePortMap portLookup)
            :this(systemId, portLookup, null)
        {
        }

        /// <summary>
        /// This is used for mod link commands. We need to use the base station address as source
        /// but neet port map off the actual address
        /// </summary>
        /// <param name="systemId"></param>
        /// <param name="portLookup"></param>
        /// <param name="baseStationAddress"></param>
        protected CommandTranslatorBase(int systemId, SourcePortMap portLookup, LogicalAddress baseStationAddress)
            :this(0, systemId, portLookup, baseStationAddress)
        {
        }

        protected CommandTranslatorBase(int controllerOffset, int systemId, SourcePortMap portLookup)
            :this(controllerOffset, systemId, portLookup, null)
        {
        }

        protected CommandTranslatorBase(int controllerOffset, int systemId, SourcePortMap portLookup, LogicalAddress baseStationAddress)
            :base(controllerOffset, systemId)
        {
            this.portLookup = portLookup;
            this.baseStationAddress = baseStationAddress;
        }

        protected internal LogicalAddress DetermineLogicalTargetAddress(ZendenexMessage message, LogicalAddress sourceAddress)
        {
            if (message == null) 
                throw new ArgumentNullException("message");

            // Broadcast messages have no single target, so the caller gets null.
            if (message.IsBroadcast)
                return null;

            // If the address category for this message is a comms medium (MOD Link) then 
            // we need to overide the target address as the base station.
            if (message.Category == ZendenexMessageCategory.CommsMedium)
            {
                // we need to validate that a base station actually exists.
                if (baseStationAddress != null)
                    return baseStationAddress;
                    
                // if the base station is actually not specified then we
                // are expecting to use the source address.
                return sourceAddress;
            }

            return DetermineLogicalAddress(message);
        }

        /// <summary>
        /// CommsMedium commands live for 2 minutes. Every other category, known or not, gets 4
        /// minutes.
        /// </summary>
        protected internal static TimeSpan DetermineCommandTimeToLive(ZendenexFunctionCode functionCode)
        {
            switch (ZendenexMessage.DetermineFunctionCodeCategory(functionCode))
            {
                case ZendenexMessageCategory.CommsMedium:
                    return new TimeSpan(0, 2, 0);
                case ZendenexMessageCategory.NetworkElement:
                    return new TimeSpan(0, 4, 0);
            }
            
            return new TimeSpan(0, 4, 0);
        }

        protected internal int DeterminePortNumber(LogicalAddress sourceAddress)
        {
            // Without a port map every source resolves to port 0.
            if (portLookup == null)
                return 0;

            return portLookup.GetPortNumber(sourceAddress);
        }

        /// <summary>
        /// Wraps one command in a list, forcing the broadcast flag on when requested. A false value
        /// never clears a flag that is already set.
        /// </summary>
        protected internal static ICollection<Message> BuildCommandList(CommandMessage commandMessage, bool isBroadcast)
        {
            if (commandMessage == null)
                return null;

            // Ensure that the broadcast flag is set correctly!
            if (isBroadcast)
            {
                commandMessage.Broadcast = true;
            }

            var messages = new List<Message> {commandMessage};
            return messages;
        }
    }
}
