using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands.Utility;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Translates commands related to the Zendenex protocol.
    /// </summary>
    internal class UntranslatedCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UntranslatedCommandTranslator"/> class.
        /// </summary>
        public UntranslatedCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup, LogicalAddress baseStationAddress)
            : base(controllerOffset, systemId, portLookup, baseStationAddress)
        {
        }

        /// <summary>
        /// Translates Zendenex messages to OpenSolrovia system messages.
        /// </summary>
        /// <param name="message">The zendenex message to translate</param>
        /// <param name="sourceAddress">The source address of the message.</param>
        /// <param name="sequenceId">The sequence id of the message.</param>
        /// <param name="sequenceIdReset">Message is from start of a new sequence.</param>
        /// <returns>
        /// The translated messages.
        /// </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            //Reference Provision "Generic Diagnostic Service (GDS)"
            CommandMessage commandMessage = new UntranslatedCommandMessage(
                sourceAddress,
                this.DetermineLogicalTargetAddress(message, sourceAddress),
                DetermineCommandTimeToLive(message.FunctionCode),
                message.IsBroadcast,
                message.IsStreamingMessage, 
                MessageFormat.ZendenexInner,
                message.GetBytes());

            // The panel does not acknowledge audio content uploads to controller RAM, so waiting
            // for an acknowledgement would never end.
            if (message.FunctionCode == ZendenexFunctionCode.SaveAudioArchitectContentToControllerRAM)
            {
                commandMessage.NoAcknowledgeRequired = true;
            }

            // Every function code that reaches this translator passes through with its original
            // bytes, so nothing is lost even when no mapping exists.
            return BuildCommandList(commandMessage, message.IsBroadcast);
        }

        /// <summary>
        /// Translates OpenSolrovia system messages to Zendenex messages.
        /// </summary>
        /// <param name="message">The message to translate</param>
        /// <returns>The translated message.</returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Untranslated commands exist only in the inbound direction; nothing is converted
            // back.
            return null;
        }
    }
}
