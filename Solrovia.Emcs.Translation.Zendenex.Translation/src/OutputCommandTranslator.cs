/*
 * Translates output commands in both directions between Zendenex messages and Solrovia command
 * messages. ToOpenSolrovia picks an activate or isolate command from the incoming function code
 * and payload, addresses it with the logical address derived from the message, and hands it with
 * the broadcast flag to BuildCommandList. ToZendenex goes the other way: the Restore flag chooses
 * the undoing payload, and an optional duration is rounded and clamped to a 16-bit seconds count.
 * Address, port and RTU lookups come from CommandTranslatorBase, set up with the controller
 * offset, system id and port map given to the constructor.
 */
using System.Collections.Generic;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Utility;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// This class is responsible for translating Solrovia 1000 output commands into Solrovia messages.
    /// </summary>
    class OutputCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutputCommandTranslator"/> class.
        /// </summary>
        /// <param name="controllerOffset">
        /// The controller Offset.
        /// </param>
        /// <param name="systemId">
        /// The system id.
        /// </param>
        /// <param name="portLookup">
        /// The port Lookup.
        /// </param>
        public OutputCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        /// Converts a Solrovia 1000 message into an Open Solrovia message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="sourceAddress">
        /// The source address.
        /// </param>
        /// <param name="sequenceId">
        /// The sequence id.
        /// </param>
        /// <param name="sequenceIdReset">
        /// Set to true if the Sequence Number has just been reset.
        /// </param>
        /// <returns>
        /// The <see cref="Message"/>.
        /// </returns>
        /// <exception cref="NullReferenceException">
        /// cast exception convert null reference exception
        /// </exception>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Destination of the built command, used by every case below.
            var logicalAddress = this.DetermineLogicalAddress(message);

            // Stays null for any function code other than the two handled below and is passed on
            // as is to BuildCommandList.
            CommandMessage newMsg = null;

            switch (message.FunctionCode)
            {
                // Activate or isolate output command
                // ================================
                case ZendenexFunctionCode.ActivateIsolateOutput:
                    // The as cast gives null when the payload is of another type, and reading
                    // cmd.Time then raises the NullReferenceException named in the method's
                    // documentation.
                    var cmd = message.Payload as ActivateOrIsolateOutputCommand;
                    // Time is a count of seconds; zero or less leaves the duration null, giving an
                    // untimed command, while Time 30 gives a span of 00:00:30.
                    TimeSpan? timeSpan = null;
                    if (cmd.Time > 0)
                        timeSpan = new TimeSpan(0, 0, cmd.Time);

                    // Only the Activate type yields an activate message; any other type is treated
                    // as isolate, with the output number narrowed to ushort for that message.
                    if (cmd.CommandType == ActivateIsolateOutputCommandType.Activate)
                        newMsg = new OutputActivateCommand(sourceAddress, logicalAddress, DetermineCommandTimeToLive(message.FunctionCode), cmd.OutputNumber, false, timeSpan, CauseType.Manual, MessageFormat.SolroviaEmcsV2, message.GetBytes());
                    else
                        newMsg = new OutputIsolateCommand(sourceAddress, logicalAddress, DetermineCommandTimeToLive(message.FunctionCode), (ushort)cmd.OutputNumber, false, timeSpan, CauseType.Manual, MessageFormat.SolroviaEmcsV2, message.GetBytes());
                    // No fallthrough, so one incoming message yields at most one command.
                    break;

                // Deactivate or deisolate output command
                // ==========================
                case ZendenexFunctionCode.DeactivateDeisolateOutput:
                    // The undo commands reuse the same message types with the restore flag set to
                    // true and never carry a duration.
                    var cmd2 = message.Payload as DeactivateOrDeisolateOutputCommand;
                    if (cmd2.CommandType == DeactivateDeisolateOutputCommandType.Deactivate)
                        newMsg = new OutputActivateCommand(sourceAddress, logicalAddress, DetermineCommandTimeToLive(message.FunctionCode), cmd2.OutputNumber, true, null, CauseType.Manual, MessageFormat.SolroviaEmcsV2, message.GetBytes());
                    else
                        newMsg = new OutputIsolateCommand(sourceAddress, logicalAddress, DetermineCommandTimeToLive(message.FunctionCode), (ushort)cmd2.OutputNumber, true, null, CauseType.Manual, MessageFormat.SolroviaEmcsV2, message.GetBytes());
                    // The restore flag is what ToZendenex later checks to choose the off or
                    // deisolate payload.
                    break;
            }

            // now build a list to return
            // ==========================
            return BuildCommandList(newMsg, message.IsBroadcast);
        }

        /// <summary>
        /// Concerts an Open Solrovia message into a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// The <see cref="ZendenexMessage"/>.
        /// </returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Null when the message is not a CommandMessage; it is read only after the type checks
            // below.
            var comMsg = message as CommandMessage;
            // Derived from the logical source address once and shared by every branch.
            var portNumber = this.DeterminePortNumber(message.LogicalSourceAddress);

            if (message is OutputActivateCommand)
            {
                // A second null check guards the cast even though the type test above already
                // matched.
                var activateCommand = comMsg as OutputActivateCommand;
                if (activateCommand != null)
                {
                    // A restore request becomes a turn off command whatever activation time it
                    // carries.
                    if (activateCommand.Restore)
                    {
                        return new ZendenexMessage(
                            this.DetermineRtuNumber(message), 
                            portNumber, 
                            internalMessage: false,
                            streamingMessage: false, 
                            newMessage: new TurnOffOutputCommand(activateCommand.ObjectId, OutputType.Physical));
                    }

                    // Without a time the output is turned on with no duration.
                    if (!activateCommand.ActivationTime.HasValue)
                    {
                        return new ZendenexMessage(
                            this.DetermineRtuNumber(message), 
                            portNumber,
                            internalMessage: false,
                            streamingMessage: false,
                            newMessage: new TurnOnOutputCommand(activateCommand.ObjectId, OutputType.Physical));
                    }
                    
                    // Adding 0.5 before the truncating cast rounds to the nearest second, so 2.4 s
                    // gives 2 and 2.6 s gives 3, while -0.7 s gives 0.
                    var activationTimeInSeconds = (int)(activateCommand.ActivationTime.Value.TotalSeconds + 0.5);
                    // Clamps to 1 through 65535 so the value fits the ushort field and a timed
                    // command never carries zero, so 0.3 s becomes 1 and 70000 s becomes 65535.
                    if (activationTimeInSeconds <= 0)
                        activationTimeInSeconds = 1;
                    else if (activationTimeInSeconds > 65535)
                        activationTimeInSeconds = 65535;
                    // In this timed overload the object id is passed as a byte and the duration as
                    // a ushort.
                    return new ZendenexMessage(
                        this.DetermineRtuNumber(message),
                        portNumber,
                        internalMessage: false,
                        streamingMessage: false,
                        newMessage: new TurnOnOutputCommand((byte)activateCommand.ObjectId, OutputType.Physical, (ushort)activationTimeInSeconds));
                }
            }
            else if (message is OutputIsolateCommand)
            {
                // Same pattern as the activate branch, mapped onto isolate and deisolate payloads.
                var isolateCommand = comMsg as OutputIsolateCommand;
                if(isolateCommand != null)
                {
                    // Restore maps to a deisolate command and ignores any isolate time.
                    if (isolateCommand.Restore)
                    {
                        return new ZendenexMessage(
                            this.DetermineRtuNumber(message),
                            portNumber,
                            internalMessage: false,
                            streamingMessage: false,
                            newMessage: new DeisolateOutputCommand(isolateCommand.ObjectId, OutputType.Physical));
                    }

                    // Without a time the output is isolated with no duration.
                    if (!isolateCommand.IsolateTime.HasValue)
                    {
                        return new ZendenexMessage(
                            this.DetermineRtuNumber(message), 
                            portNumber,
                            internalMessage: false,
                            streamingMessage: false,
                            newMessage: new IsolateOutputCommand(isolateCommand.ObjectId, OutputType.Physical));
                    }

                    // Same rounding as the activate branch, so 59.5 s becomes 60.
                    var activationTimeInSeconds = (int)(isolateCommand.IsolateTime.Value.TotalSeconds + 0.5);
                    // Same 1 through 65535 clamp so the duration fits the ushort argument below.
                    if (activationTimeInSeconds <= 0)
                        activationTimeInSeconds = 1;
                    else if (activationTimeInSeconds > 65535)
                        activationTimeInSeconds = 65535;
                    // Unlike the timed activate branch, the object id is passed here without a
                    // byte cast.
                    return new ZendenexMessage(
                        this.DetermineRtuNumber(message), 
                        portNumber,
                        internalMessage: false,
                        streamingMessage: false,
                        newMessage: new IsolateOutputCommand(isolateCommand.ObjectId, OutputType.Physical, (ushort)activationTimeInSeconds));
                }
            }

            // if we got here, return null
            // ===========================
            return null;
        }
    }
}
