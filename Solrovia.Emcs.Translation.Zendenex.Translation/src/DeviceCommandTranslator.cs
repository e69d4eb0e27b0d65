using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Creates a translator for device Solrovia 1000 commands to OpenSolrovia
    /// </summary>
    internal class DeviceCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Creates a translator for device Solrovia 1000 commands to OpenSolrovia
        /// </summary>
        public DeviceCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        /// Translate a Solrovia 1000 message to an OpenSolrovia message
        /// </summary>
        /// <param name="message">Message being translated to OpenSolrovia</param>
        /// <param name="sourceAddress">Source Address</param>
        /// <param name="sequenceId">Sequence identifier for divided messages. Use messageDivider.dividedSequenceId</param>
        /// <param name="sequenceIdReset">Indicates the sequence identifier has reset, A new sequence has started</param>
        /// <returns>Returns an OpenSolrovia message</returns>
        /// <remarks>
        /// Converted messages that require further messages to be generated should return a collection of messages in the correct transmission order; eg notify messages
        /// </remarks>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The address is resolved before the switch even though only the load test uses it.
            LogicalAddress destinationAddress = DetermineLogicalAddress(message);

            CommandMessage translatedMessage = null;

            // Only the power monitor load test is translated; anything else leaves the message
            // null and is handed to BuildCommandList unchanged.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.SystemCommand:
                    var systemCommand = message.Payload as SystemCommand;
                    if (systemCommand != null)
                    {
                        switch (systemCommand.Command)
                        {
                            case SystemCommandType.PerformPowerMonitorLoadTest:
                                // A direct cast, so a payload whose command type claims a load
                                // test but has a different class throws instead of being skipped.
                                var powerMonitorCommand = (PerformPowerMonitorLoadTestCommand)systemCommand;
                                translatedMessage = new DeviceTestCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode), powerMonitorCommand.Device, MessageFormat.Zendenex, message.GetBytes());
                                break;

                            default:
                                break;
                        }
                    }
                    break;

                default:
                    break;
            }

            return BuildCommandList(translatedMessage, message.IsBroadcast);
        }

        /// <summary>
        /// Translate an OpenSolrovia message to a Solrovia 1000 message
        /// </summary>
        /// <param name="message">Message being translated to Solrovia 1000</param>
        public override ZendenexMessage ToZendenex(Message message)
        {
            IZendenexPayload payloadMessage = null;

            int portNumber;

            var valuedMessage = message as CommandMessage;

            var testDevice = message as DeviceTestCommand;

            // Only DeviceTestCommand is translated, and every other command type returns null; the
            // flag passed as true is the difference from the power supply translator's load test.
            if (testDevice != null)
            {
                payloadMessage = new PerformPowerMonitorLoadTestCommand(true, valuedMessage.ObjectId);
            }

            if (payloadMessage == null)
            {
                return null;
            }

            // The port is taken from the source address, not the destination.
            portNumber = DeterminePortNumber(message.LogicalSourceAddress);

            return new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, payloadMessage);
        }
    }
}
