/*
 * Translates input-point commands in both directions between the Zendenex message form and
 * OpenSolrovia command messages. ToOpenSolrovia reads the function code and payload of an incoming
 * message and builds at most one isolate, soak or restore command addressed to the message's
 * logical destination. ToZendenex does the reverse by choosing a payload from the command's type
 * and flags, then wrapping it with the RTU and port numbers. The two convertInputPointClass
 * overloads map point classes between the two enumerations.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;
    using Commands;
    using Commands.Input;
    using CommonUse;
    using Messaging;
    using Messaging.Enums;
    using IsolatePointClass = Solrovia.Emcs.Translation.Zendenex.Commands.IsolatePointClass;

    /// <summary>
    /// Provides the input device command translator for Pac1K base translation.
    /// </summary>
    internal class InputCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputCommandTranslator" /> class.
        /// </summary>
        /// <param name="controllerOffset">Controller Offset.</param>
        /// <param name="systemId">System identifier.</param>
        /// <param name="portLookup">The port lookup.</param>
        public InputCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        ///     Translates to OpenSolrovia.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="sourceAddress">The source address.</param>
        /// <param name="sequenceId">The sequence number.</param>
        /// <param name="sequenceIdReset">if set to <c>true</c> a sequence reset.</param>
        /// <returns>
        ///     The open solrovia equivalent message.
        /// </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The destination is computed before the switch, so every command built below shares
            // it.
            LogicalAddress destination = DetermineLogicalAddress(message);
            CommandMessage commandMessage = null;
            // Function codes not handled here leave commandMessage null, so the method returns
            // null rather than an empty list.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.DeisolateDesoakExternalPoint:
                    DeisolateDesoakExternalPointCommand deisolateDesoak = message.Payload as DeisolateDesoakExternalPointCommand;
                    // For this function code every command is built with the restore flag true and
                    // a null timeout; only the command type decides between a soak and an isolate
                    // command.
                    if (deisolateDesoak.IsolateCommandType == IsolateType.Desoak)
                    {
                        commandMessage = new InputSoakCommand(sourceAddress, destination, DetermineCommandTimeToLive(message.FunctionCode), (ushort)deisolateDesoak.PointNumber, true, null, CauseType.FrontEndManual, MessageFormat.OperatorRequest, message.GetBytes());
                    }
                    else
                    {
                        commandMessage = new InputIsolateCommand(sourceAddress, destination, DetermineCommandTimeToLive(message.FunctionCode), (ushort)deisolateDesoak.PointNumber, true, null, CauseType.FrontEndManual, MessageFormat.OperatorRequest, message.GetBytes());
                    }

                    break;

                case ZendenexFunctionCode.IsolateSoakExternalPoint:

                    IsolateSoakExternalPointCommand isolateSoak = message.Payload as IsolateSoakExternalPointCommand;
                    TimeSpan? timeout = null;
                    // Only the duration that matches the command type is read, and a zero value
                    // leaves timeout null. For example, DaysToSoak 3 gives a three-day timeout,
                    // and SecondsToIsolate 90 gives one minute thirty seconds.
                    if (isolateSoak.IsolateCommandType == IsolateType.Desoak)
                    {
                        if (isolateSoak.DaysToSoak > 0)
                        {
                            timeout = new TimeSpan(isolateSoak.DaysToSoak, 0, 0, 0);
                        }
                    }
                    else
                    {
                        if (isolateSoak.SecondsToIsolate > 0)
                        {
                            timeout = new TimeSpan(0, 0, isolateSoak.SecondsToIsolate);
                        }
                    }

                    if (isolateSoak.IsolateCommandType == IsolateType.Desoak)
                    {
                        // Here the restore flag is false and the timeout found above goes with the
                        // command.
                        commandMessage = new InputSoakCommand(sourceAddress, destination, DetermineCommandTimeToLive(message.FunctionCode), (ushort)isolateSoak.PointNumber, false, timeout, CauseType.FrontEndManual, MessageFormat.OperatorRequest, message.GetBytes());
                    }
                    else
                    {
                        commandMessage = new InputIsolateCommand(sourceAddress, destination, DetermineCommandTimeToLive(message.FunctionCode), (ushort)isolateSoak.PointNumber, false, timeout, CauseType.FrontEndManual, MessageFormat.OperatorRequest, message.GetBytes());
                    }

                    break;

                case ZendenexFunctionCode.SystemCommand:
                    SystemCommand systemCmd = message.Payload as SystemCommand;
                    // Only ResetInput system commands are translated; any other system command
                    // yields no message.
                    switch (systemCmd.Command)
                    {
                        case SystemCommandType.ResetInput:
                            var resetInput = systemCmd as ResetInputCommand;
                            // If the payload claims ResetInput but is not a ResetInputCommand,
                            // nothing is built and the method returns null.
                            if (resetInput != null)
                            {
                                commandMessage = new InputRestoreCommand(sourceAddress, destination, DetermineCommandTimeToLive(message.FunctionCode), (ushort)resetInput.PointNumber, CauseType.FrontEndManual, MessageFormat.OperatorRequest, message.GetBytes());
                            }

                            break;
                        default:
                           // Ignore unknown commands      
                            break;
                    }

                    break;
            }

            if (commandMessage == null)
            {
                return null;
            }

            // A successful translation always yields a list holding exactly one command.
            var messages = new List<Message>();
            messages.Add(commandMessage);
            return messages;
        }

        /// <summary>
        ///     Translates to Solrovia 1K.
        /// </summary>
        /// <param name="message">The OpenSolrovia message.</param>
        /// <returns>
        ///     The Solrovia1K equivalent message.
        /// </returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            var commandMessage = message as CommandMessage;
            IZendenexPayload payload = null;

            // Each branch pairs a type check with an as-cast, so a command of any other type
            // leaves payload null and produces no Zendenex message.
            if (message is InputIsolateCommand)
            {
                var isolateMessage = commandMessage as InputIsolateCommand;

                if (isolateMessage != null)
                {
                    // A restore request becomes a deisolate payload, and any isolate time is
                    // ignored.
                    if (isolateMessage.Restore)
                    {
                        payload = new DeisolateExternalPointCommand((byte)isolateMessage.ObjectId);
                    }
                    else
                    {
                        if (!isolateMessage.IsolateTime.HasValue)
                        {
                            payload = new IsolateExternalPointCommand((byte)isolateMessage.ObjectId);
                        }
                        else
                        {
                            // The duration is clamped to 0 through 65535 seconds so that it fits
                            // the unsigned 16-bit field, and the cast drops the fraction. A
                            // two-hour isolate gives 7200, 90.7 seconds gives 90, and one day
                            // (86400 seconds) is capped at 65535.
                            double seconds = isolateMessage.IsolateTime.Value.TotalSeconds;
                            if (seconds < 0d)
                            {
                                seconds = 0d;
                            }
                            else if (seconds > 65535d)
                            {
                                seconds = 65535d;
                            }

                            payload = new IsolateExternalPointCommand((byte)isolateMessage.ObjectId, (ushort)seconds);
                        }
                    }
                }
            }
            else if (message is InputSoakCommand)
            {
                var soakMessage = commandMessage as InputSoakCommand;

                if (soakMessage != null)
                {
                    var restore = false;
                    // A null Restore value counts as false, so the command is treated as a soak
                    // request.
                    if (soakMessage.Restore != null) restore = soakMessage.Restore.Value;

                    if (restore)
                    {
                        payload = new DesoakExternalPointCommand((byte)soakMessage.ObjectId);
                    }
                    else
                    {
                        if (!soakMessage.SoakTime.HasValue)
                        {
                            payload = new SoakExternalPointCommand((byte)soakMessage.ObjectId);
                        }
                        else
                        {
                            // Days are clamped to 0 through 255 to fit a byte, and the fraction is
                            // truncated, so a 36-hour soak (1.5 days) is sent as 1 day and a
                            // one-year soak is capped at 255.
                            double days = soakMessage.SoakTime.Value.TotalDays;
                            if (days < 0d)
                            {
                                days = 0d;
                            }
                            else if (days > 255d)
                            {
                                days = 255d;
                            }

                            payload = new SoakExternalPointCommand((byte)soakMessage.ObjectId, (byte)days);
                        }
                    }
                }
            }
            else if (message is InputRestoreCommand)
            {
                var restoreMessage = commandMessage as InputRestoreCommand;
                if (restoreMessage != null)
                {
                    // The restore carries only the object identifier, with no duration or flags.
                    payload = new ResetInputCommand(commandMessage.ObjectId);
                }
            }

            if (payload == null)
            {
                return null;
            }

            // The port is derived from the command's logical source address, and the RTU number
            // comes from the whole message.
            var portNumber = DeterminePortNumber(message.LogicalSourceAddress);
            return new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, payload);
        }

        /// <summary>
        /// Convert the specified inputPointClass.
        /// </summary>
        /// <param name="isolatePointClass">The class of input point.</param>
        /// <returns>The Pac1K equivalent class of input point.</returns>
        internal static InputPointClass convertInputPointClass(IsolatePointClass isolatePointClass)
        {
            // Class names match one-to-one except IrpZone, which maps to IntrusionReporting; any
            // class without a case gives NotSet.
            switch (isolatePointClass)
            {
                case IsolatePointClass.Fire:
                    return InputPointClass.Fire;
                case IsolatePointClass.Zone:
                    return InputPointClass.Zone;
                case IsolatePointClass.IrpZone:
                    return InputPointClass.IntrusionReporting;
                case IsolatePointClass.LineMonitor:
                    return InputPointClass.LineMonitor;
                case IsolatePointClass.MicroDoorContact:
                    return InputPointClass.MicroDoorContact;
                default:
                    return InputPointClass.NotSet;
            }
        }

        /// <summary>
        /// Convert the specified pointClass.
        /// </summary>
        /// <param name="inputPointClass">The class of input point.</param>
        /// <returns>The Pac10K equivalent class of input point.</returns>
        internal static IsolatePointClass convertInputPointClass(InputPointClass inputPointClass)
        {
            // This mapping reverses the one above, except that any unmatched class, NotSet
            // included, falls back to Zone. A round trip is therefore not always lossless: NotSet
            // becomes Zone, which then stays Zone.
            switch (inputPointClass)
            {
                case InputPointClass.Fire:
                    return IsolatePointClass.Fire;
                case InputPointClass.Zone:
                    return IsolatePointClass.Zone;
                case InputPointClass.IntrusionReporting:
                    return IsolatePointClass.IrpZone;
                case InputPointClass.LineMonitor:
                    return IsolatePointClass.LineMonitor;
                case InputPointClass.MicroDoorContact:
                    return IsolatePointClass.MicroDoorContact;
                default:
                    return IsolatePointClass.Zone;
            }
        }
    }
}
