using System;
using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Emcs.Translation.Zendenex.Commands.Utility;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.EventOrCommand;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Translates commands related to the Zendenex protocol.
    /// </summary>
    internal class TriggerCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerCommandTranslator"/> class.
        /// </summary>
        public TriggerCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        /// Translates Zendenex messages to OpenSolrovia system messages.
        /// </summary>
        /// <param name="message">The message to translate</param>
        /// <param name="sourceAddress">The source address of the message.</param>
        /// <param name="sequenceId">The sequence id of the message.</param>
        /// <param name="sequenceIdReset">Message is from start of a new sequence.</param>
        /// <returns>
        /// The translated messages.
        /// </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            //Reference Provision "Generic Peripheral Controller (GPC)"

            LogicalAddress targetAddress = DetermineLogicalAddress(message);
            // Stays null when the payload is not the expected activate or deactivate form, so the
            // list built at the end is then left to the base helper's handling of a null command.
            CommandMessage commandMessage = null;

            // Only activate and deactivate function codes produce a command here; any other code
            // leaves the command null.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.ActivateOutput:
                    ActivateOrIsolateOutputCommand activateOutputMessage = message.Payload as ActivateOrIsolateOutputCommand;
                    TimeSpan? activateTime = null;
                    // A time of zero means no time limit, so the activation stays open-ended
                    // rather than lasting zero seconds.
                    if (activateOutputMessage.Time > 0)
                        activateTime = new TimeSpan(0, 0, (int)activateOutputMessage.Time); //seconds

                    // Isolate requests share this payload type but are not mapped, so they leave
                    // the command null.
                    if (activateOutputMessage.CommandType == ActivateIsolateOutputCommandType.Activate)
                    {
                        // The restore flag is false here, marking a real activation; the original
                        // bytes travel along so the inner message can be reproduced.
                        commandMessage = new TriggerActivateCommand(
                            sourceAddress,
                            targetAddress,
                            DetermineCommandTimeToLive(message.FunctionCode),
                            (ushort)activateOutputMessage.OutputNumber,
                            false,
                            activateTime,
                            CauseType.Remote, 
                            MessageFormat.ZendenexInner,
                            message.GetBytes());
                    }
                    break;
                case ZendenexFunctionCode.DeactivateOutput:
                    DeactivateOrDeisolateOutputCommand deactivateOutputMessage = message.Payload as DeactivateOrDeisolateOutputCommand;
                    // Deisolate requests share this payload and are dropped in the same way as
                    // isolate requests.
                    if (deactivateOutputMessage.CommandType == DeactivateDeisolateOutputCommandType.Deactivate)
                    {
                        // A deactivation is carried as an activate command with restore set to
                        // true and no duration, which is the same form the reverse direction turns
                        // back into a turn-off command.
                        commandMessage = new TriggerActivateCommand(
                            sourceAddress,
                            targetAddress,
                            DetermineCommandTimeToLive(message.FunctionCode),
                            (ushort)deactivateOutputMessage.OutputNumber,
                            true,
                            null,
                            CauseType.Remote, 
                            MessageFormat.ZendenexInner,
                            message.GetBytes());
                    }
                    break;
            }
            // The broadcast flag is passed on so the list can reflect how the panel addressed the
            // original message.
            return CommandTranslatorBase.BuildCommandList(commandMessage, message.IsBroadcast);
        }

        /// <summary>
        /// Translates OpenSolrovia system messages to Zendenex messages.
        /// </summary>
        /// <param name="message">The message to translate</param>
        /// <returns>The translated message.</returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            CommandMessage commandMessage = message as CommandMessage;
            // The port is taken from the source address of the message, not from its target.
            int portNumber = DeterminePortNumber(message.LogicalSourceAddress);
            //Reference Provision "Standard Input Controller 128"

            //if this is a command to turn an output on
            if (message is TriggerActivateCommand)
            {
                // Restore is checked first because a restore also carries no activation time, and
                // would otherwise be sent as an untimed turn-on.
                TriggerActivateCommand activateCommand = commandMessage as TriggerActivateCommand;
                if (activateCommand != null)
                {
                    //If restore, then turn it off
                    if (activateCommand.Restore)
                    {
                        return new ZendenexMessage(
                            DetermineRtuNumber(message),
                            portNumber,
                            false,
                            false,
                            new TurnOffOutputCommand(activateCommand.ObjectId, OutputType.Trigger)
                            );
                    }

                    //else if no time specified
                    if (activateCommand.ActivationTime == null)
                    {
                        // With no duration the output is switched on with no time limit.
                        return new ZendenexMessage(
                            DetermineRtuNumber(message),
                            portNumber,
                            false,
                            false,
                            new TurnOnOutputCommand(activateCommand.ObjectId, OutputType.Trigger)
                            );
                    }
                    else
                    {
                        //else timed command
                        int activationTime = (int)(activateCommand.ActivationTime.Value.TotalSeconds + 0.5);

                        //Don't let it activate for less than a second
                        if (activationTime <= 0)
                            activationTime = 1;
                        
                        // The wire field holds an unsigned 16-bit count of seconds, so longer
                        // times are capped. For example, 1.4 s rounds to 1, 1.5 s rounds to 2, a
                        // time under half a second becomes 1, and 20 hours (72000 s) becomes
                        // 65535.
                        if (activationTime > ushort.MaxValue)
                            activationTime = ushort.MaxValue;

                        return new ZendenexMessage(
                            DetermineRtuNumber(message),
                            portNumber,
                            false,
                            false,
                            new TurnOnOutputCommand(activateCommand.ObjectId, OutputType.Trigger, (ushort)activationTime)
                            );
                    }
                }
            }
            
            // Any other message type has no panel equivalent.
            return null;
        }
    }
}
