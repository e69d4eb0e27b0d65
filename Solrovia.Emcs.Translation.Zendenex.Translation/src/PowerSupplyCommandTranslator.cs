/*
 * Translates power supply isolate, de-isolate and load test commands between Zendenex payloads and
 * OpenSolrovia command messages, in both directions. ToOpenSolrovia switches on the function code,
 * turns the payload's internal alarm type into a latch-or-isolate option, and builds a
 * PowerSupplyIsolateCommand or PowerSupplyTestCommand that BuildCommandList wraps into the
 * returned collection. ToZendenex reverses this, using the two private converters as a matched
 * pair so that alarm input corresponds to Isolate and ATR input to Latch. It then addresses the
 * payload by RTU and by the port resolved from the source address.
 */
using Solrovia.Core.Contracts;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Creates a translator for power supply Solrovia 1000 commands to OpenSolrovia
    /// </summary>
    internal class PowerSupplyCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Creates a translator for power supply Solrovia 1000 commands to OpenSolrovia
        /// </summary>
        public PowerSupplyCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        /// Alarm input gives Isolate and ATR input gives Latch. Every other alarm type also falls
        /// back to Isolate, so a TemperatureDetail alarm type, for example, is sent as Isolate.
        /// </summary>
        private static EventSourceLatchOrIsolateType convertToEventType(InternalAlarmType internalAlarmType)
        {
            EventSourceLatchOrIsolateType alarmType = EventSourceLatchOrIsolateType.Isolate;
            switch (internalAlarmType)
            {
                case InternalAlarmType.AlarmInput:
                    alarmType = EventSourceLatchOrIsolateType.Isolate;
                    break;

                case InternalAlarmType.ATRInput:
                    alarmType = EventSourceLatchOrIsolateType.Latch;
                    break;

                default:
                    break;
            }

            return alarmType;
        }

        /// <summary>
        /// Inverse of convertToEventType. A null option is treated as Isolate, so null and Isolate
        /// both give AlarmInput, Latch gives ATRInput, and any other value keeps AlarmInput.
        /// </summary>
        private static InternalAlarmType convertToAlarmType(EventSourceLatchOrIsolateType? internalAlarmType)
        {
            InternalAlarmType alarmType = InternalAlarmType.AlarmInput;
            switch (internalAlarmType ?? EventSourceLatchOrIsolateType.Isolate)
            {
                case EventSourceLatchOrIsolateType.Isolate:
                        alarmType = InternalAlarmType.AlarmInput;
                    break;

                case EventSourceLatchOrIsolateType.Latch:
                        alarmType = InternalAlarmType.ATRInput;
                    break;

                default:
                    break;
            }

            return alarmType;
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
            // Evaluated before the switch, so it runs even when the function code is not handled.
            LogicalAddress destinationAddress = DetermineLogicalAddress(message);

            CommandMessage translatedMessage = null;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.DeviceIsolate:
                    var isolateCommand = message.Payload as IsolateDeviceCommand; // DeisolateDeviceCommand is derived from IsolateDeviceCommand
                    if (isolateCommand != null)
                    {
                        // Isolate and de-isolate differ only in the restore flag, false here and
                        // true below. The cause is always MajorAlarmIsolate, whatever the payload
                        // holds.
                        EventSourceLatchOrIsolateType matchingEvent = convertToEventType(isolateCommand.AlarmType);
                        translatedMessage = new PowerSupplyIsolateCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode), (int)isolateCommand.DeviceNumber, false, matchingEvent, CauseType.MajorAlarmIsolate,  MessageFormat.Zendenex, message.GetBytes());
                    }
                    break;
                case ZendenexFunctionCode.DeviceDeIsolate:
                    var deIsolateCommand = message.Payload as DeisolateDeviceCommand;
                    if (deIsolateCommand != null)
                    {
                        EventSourceLatchOrIsolateType matchingEvent = convertToEventType(deIsolateCommand.AlarmType);
                        translatedMessage = new PowerSupplyIsolateCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode), (int)deIsolateCommand.DeviceNumber, true, matchingEvent, CauseType.MajorAlarmIsolate, MessageFormat.Zendenex, message.GetBytes());
                    }
                    break;
                case ZendenexFunctionCode.SystemCommand:
                    var systemCommand = message.Payload as SystemCommand;
                    if(systemCommand != null)
                    {
                        switch (systemCommand.Command)
                        {
                            // Only the power monitor load test is translated. Other system
                            // commands and unhandled function codes leave translatedMessage null
                            // when it is passed to BuildCommandList.
                            case SystemCommandType.PerformPowerMonitorLoadTest:
                                var powerMonitorCommand = systemCommand as PerformPowerMonitorLoadTestCommand;
                                // The device number comes from the payload's Device field; the
                                // false flag is passed as it stands.
                                translatedMessage = new PowerSupplyTestCommand(sourceAddress, destinationAddress, DetermineCommandTimeToLive(message.FunctionCode), powerMonitorCommand.Device, false, MessageFormat.Zendenex, message.GetBytes());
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

            var powerMessage =  message as CommandMessage;

            var isolateCommand = message as PowerSupplyIsolateCommand;
            // Restore selects a de-isolate or an isolate payload. Both target
            // DirectlyConnectedPower1, use the object id as the device number, and take their
            // alarm type back through convertToAlarmType.
            if (isolateCommand != null)
            {
                var internalIsolateMessage = powerMessage as PowerSupplyIsolateCommand;

                if (internalIsolateMessage != null)
                {
                    if (internalIsolateMessage.Restore)
                    {
                        payloadMessage = new DeisolateDeviceCommand(SolroviaDeviceType.DirectlyConnectedPower1, convertToAlarmType(internalIsolateMessage.IsolatedOptions), powerMessage.ObjectId);
                    }
                    else
                    {
                        payloadMessage = new IsolateDeviceCommand(SolroviaDeviceType.DirectlyConnectedPower1, convertToAlarmType(internalIsolateMessage.IsolatedOptions), powerMessage.ObjectId);
                    }
                }
            }
            else
            {
                // A message that is neither an isolate nor a test command leaves payloadMessage
                // null, and the method then returns null.
                var testCommand = message as PowerSupplyTestCommand;
                if (testCommand != null)
                {
                    var internalTestMessage = powerMessage as PowerSupplyTestCommand;

                    if (internalTestMessage != null)
                    {
                        // Only the object id is passed when building the load test payload.
                        payloadMessage = new PerformPowerMonitorLoadTestCommand(powerMessage.ObjectId);
                    }
                }
            }

            if (payloadMessage == null)
            {
                return null;
            }

            // The port is resolved from the logical source address, and the RTU from the message
            // itself.
            portNumber = DeterminePortNumber(message.LogicalSourceAddress);

            return new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, payloadMessage);
        }
    }
}
