/*
 * Converts door-controller isolate and de-isolate commands in both directions between Zendenex
 * legacy messages and Solrovia command messages. On the inbound side, ToOpenSolrovia accepts only
 * the console message request and response function codes. It reads an IsolateDeviceCommand or
 * DeisolateDeviceCommand payload and returns a single DoorControllerIsolateCommand in a
 * one-element list. On the outbound side, ToZendenex picks one of two createLegacyMessage
 * overloads by command type; each turns a restore request into a Deisolate payload and anything
 * else into an Isolate payload for the DoorSensor device type. Addresses, port numbers and RTU
 * numbers come from the base-class Determine helpers.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System.Collections.Generic;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Core.Contracts;
    using Solrovia.Emcs.Translation.Zendenex;
    using Solrovia.Emcs.Translation.Zendenex.Commands;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Translates commands for Door Channels
    /// </summary>
    class DoorControllerCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Passes the offset, system id and port map to the base class, with null as the fourth
        /// argument.
        /// </summary>
        public DoorControllerCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <inheritdoc />
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The site address is resolved before the function code is checked, so it is computed
            // even for codes that end up returning null.
            var siteAddress = DetermineLogicalAddress(message);

            Message cmdMsg = null;

            // Function codes other than these two leave cmdMsg null.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.ConsoleMessageRequest:
                case ZendenexFunctionCode.ConsoleMessageResponse:
                    cmdMsg = createOpenSolroviaMessage(message, sourceAddress, siteAddress);
                    break;
            }

            // Callers get null rather than an empty list when nothing was produced, including when
            // the payload is neither an isolate nor a de-isolate command.
            if (cmdMsg == null)
                return null;

            var messageList = new List<Message>();

            messageList.Add(cmdMsg);

            return messageList;
        }

        /// <inheritdoc />
        public override ZendenexMessage ToZendenex(Message message)
        {
            ZendenexMessage legacyMessage = null;

            // The cast gives the argument the static type DoorControllerIsolateCommand, which
            // selects the overload that reads IsolatedOptions. The tamper and offline commands
            // below are passed as DoorControllerCommand, so the other overload handles them and
            // infers the alarm type from their subtype. Any other message type returns null.
            if (message is DoorControllerIsolateCommand)
            {
                var channelNumber = DeterminePortNumber(message.LogicalSourceAddress);
                legacyMessage = createLegacyMessage(DetermineRtuNumber(message), channelNumber, message as DoorControllerIsolateCommand);
            }
            else if (message is DoorControllerIsolateTamperCommand
                || message is DoorControllerIsolateOfflineCommand)
            {
                var channelNumber = DeterminePortNumber(message.LogicalSourceAddress);
                legacyMessage = createLegacyMessage(DetermineRtuNumber(message), channelNumber, message as DoorControllerCommand);
            }

            return legacyMessage;
        }

        #region Private methods

        /// <summary>
        /// Only the payload type decides whether this is a restore: a Deisolate payload means
        /// restore, and an Isolate payload does not.
        /// </summary>
        private static Message createOpenSolroviaMessage(ZendenexMessage legacyMessage, LogicalAddress sourceAddress, LogicalAddress siteAddress)
        {
            // check the type of legacy command
            bool isRestore = false;
            int alarmAddress;
            InternalAlarmType alarmType;
            if (legacyMessage.Payload is DeisolateDeviceCommand)
            {
                DeisolateDeviceCommand cmd = legacyMessage.Payload as DeisolateDeviceCommand;
                isRestore = true;
                alarmAddress = cmd.DeviceNumber;
                alarmType = cmd.AlarmType;
            }
            else if (legacyMessage.Payload is IsolateDeviceCommand)
            {
                IsolateDeviceCommand cmd = legacyMessage.Payload as IsolateDeviceCommand;
                alarmAddress = cmd.DeviceNumber;
                alarmType = cmd.AlarmType;
            }
            else
            {
                // Payloads of any other type produce no command, which makes ToOpenSolrovia return
                // null.
                return null;
            }

            // The value starts as the enum's default, and alarm types other than Tamper and
            // Offline keep that default.
            EventSourceLatchOrIsolateType isolatedType = new EventSourceLatchOrIsolateType();
            switch (alarmType)
            {
                case InternalAlarmType.Tamper:
                    isolatedType = EventSourceLatchOrIsolateType.Tamper;
                    break;
                case InternalAlarmType.Offline:
                    isolatedType = EventSourceLatchOrIsolateType.Offline;
                    break;
                default:
                    break;
            }

            // The cast to ushort keeps only the low 16 bits of the device number, so 70000 becomes
            // 4464. The time to live comes from the legacy function code, and the raw legacy bytes
            // go along with the command.
            Message command = new DoorControllerIsolateCommand(sourceAddress,
                siteAddress,
                CommandTranslatorBase.DetermineCommandTimeToLive(legacyMessage.FunctionCode),
                (int)((ushort)alarmAddress),
                isRestore,
                isolatedType,
                CauseType.Unknown,
                MessageFormat.NonPersistent,
                legacyMessage.GetBytes());

            return command;
        }

        /// <summary>
        /// A null Restore is treated as false, which produces an Isolate payload. The ObjectId
        /// becomes the device number. A command that is neither a tamper nor an offline subtype
        /// leaves legacyMessage null.
        /// </summary>
        private static ZendenexMessage createLegacyMessage(uint controllerId, int portNumber, DoorControllerCommand openCommand)
        {
            if (openCommand == null) return null;

            ZendenexMessage legacyMessage = null;

            bool restore = false;
            if (openCommand.Restore.HasValue)
                restore = openCommand.Restore.Value;

            if (openCommand is DoorControllerIsolateTamperCommand)
            {
                if (!restore)
                {
                    // Create an IsolateDevice Command
                    legacyMessage = new ZendenexMessage(
                    controllerId,
                    portNumber,
                    false,
                    false,
                    new IsolateDeviceCommand(
                    SolroviaDeviceType.DoorSensor,
                    InternalAlarmType.Tamper,
                    openCommand.ObjectId));
                }
                else
                {
                    // create a DeisolateDevice command
                    legacyMessage = new ZendenexMessage(controllerId,
                        portNumber,
                        false,
                        false,
                        new DeisolateDeviceCommand(
                        SolroviaDeviceType.DoorSensor,
                        InternalAlarmType.Tamper,
                        openCommand.ObjectId));
                }
            }
            else if (openCommand is DoorControllerIsolateOfflineCommand)
            {
                if (!restore)
                {
                    // Create an IsolateDevice Command
                    legacyMessage = new ZendenexMessage(
                    controllerId,
                    portNumber,
                    false,
                    false,
                    new IsolateDeviceCommand(
                    SolroviaDeviceType.DoorSensor,
                    InternalAlarmType.Offline,
                    openCommand.ObjectId));
                }
                else
                {
                    // create a DeisolateDevice command
                    legacyMessage = new ZendenexMessage(controllerId,
                        portNumber,
                        false,
                        false,
                        new DeisolateDeviceCommand(
                        SolroviaDeviceType.DoorSensor,
                        InternalAlarmType.Offline,
                        openCommand.ObjectId));
                }

            }
            return legacyMessage;
        }

        /// <summary>
        /// Unlike the other overload, Restore here is read directly without a null check.
        /// </summary>
        private static ZendenexMessage createLegacyMessage(uint controllerId, int portNumber, DoorControllerIsolateCommand openCommand)
        {
            if (openCommand == null) return null;

            ZendenexMessage legacyMessage = null;

            bool restore = openCommand.Restore;

            // Tamper is the fallback, so an IsolatedOptions value other than Offline or Tamper is
            // sent as a Tamper isolation.
            InternalAlarmType isolateType = InternalAlarmType.Tamper;
            SolroviaDeviceType deviceType = SolroviaDeviceType.DoorSensor;

            switch (openCommand.IsolatedOptions)
            {
                case EventSourceLatchOrIsolateType.Offline:
                    isolateType = InternalAlarmType.Offline;
                    break;
                case EventSourceLatchOrIsolateType.Tamper:
                    isolateType = InternalAlarmType.Tamper;
                    break;
            }

            if (openCommand != null)
            {
                // The device type is always DoorSensor, and only the restore flag chooses between
                // the Isolate and Deisolate payloads.
                if (!restore)
                {
                    legacyMessage = new ZendenexMessage(
                    controllerId,
                    portNumber,
                    false,
                    false,
                    new IsolateDeviceCommand(
                    deviceType,
                    isolateType,
                    openCommand.ObjectId));
                }
                else
                {
                    legacyMessage = new ZendenexMessage(
                    controllerId,
                    portNumber,
                    false,
                    false,
                    new DeisolateDeviceCommand(
                    deviceType,
                    isolateType,
                    openCommand.ObjectId));
                }
            }

            return legacyMessage;
        }

        #endregion
    }
}
