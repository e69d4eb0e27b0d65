namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System.Collections.Generic;
    using Solrovia.Core.Contracts;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Commands;
    
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    
    /// <summary>
    /// Provides translation between Zendenex.Test messages and open Solrovia GenericIO command messages.
    /// </summary>
    internal class IODeviceCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceCommandTranslator"/> class.
        /// </summary>
        /// <param name="controllerOffset">
        /// The offset to be used to map input controller node identifiers to open Solrovia controller node identifiers. 
        /// </param>
        /// <param name="systemId">
        /// The open Solrovia system identifier to be used by the translator.
        /// </param>
        /// <param name="portLookup">
        /// A map controlling which open Solrovia node types are requests from which Zendenex.Test Rtu ports.
        /// </param>
        public IODeviceCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup)
        {
        }

        /// <summary>
        /// Translates a <see cref="ZendenexMessage" /> to one or more Solrovia Messaging objects.
        /// </summary>
        /// <param name="message">
        /// The ZendenexMessage message to be translated.
        /// </param>
        /// <param name="sourceAddress">
        /// The event source address - should be null for command messages.
        /// </param>
        /// <param name="sequenceId">
        /// The sequence identifier.
        /// </param>
        /// <param name="sequenceIdReset">
        /// A value indicating whether or not the sequence id has reset.
        /// </param>
        /// <returns>
        /// A <see cref="Message" /> that has been translated.
        /// </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The destination is worked out before the function code is checked, so it is computed
            // even for codes that yield no command.
            LogicalAddress destinationAddress = this.DetermineLogicalAddress(message);

            CommandMessage command = null;
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.IsolateDeviceCommand:
                    IsolateDeviceCommand isolateDeviceCommand = message.Payload as IsolateDeviceCommand;

                    if (isolateDeviceCommand != null)
                    {
                        EventSourceLatchOrIsolateType isolatedBy = convertToEventType(isolateDeviceCommand.AlarmType);

                        // The bool after the object id is the restore flag: false for isolate and
                        // true for deisolate. The cause is always Operator, whatever the alarm
                        // type.
                        command = new IODeviceIsolateCommand(sourceAddress, destinationAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), (int)(ushort)isolateDeviceCommand.DeviceNumber, false, isolatedBy, CauseType.Operator, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes());
                    }

                    break;
                case ZendenexFunctionCode.DeisolateDeviceCommand:
                    DeisolateDeviceCommand deIsolateDeviceCommand = message.Payload as DeisolateDeviceCommand;

                    if (deIsolateDeviceCommand != null)
                    {
                        EventSourceLatchOrIsolateType isolatedBy = convertToEventType(deIsolateDeviceCommand.AlarmType);

                        command = new IODeviceIsolateCommand(sourceAddress, destinationAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), (int)(ushort)deIsolateDeviceCommand.DeviceNumber, true, isolatedBy, CauseType.Operator, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes());
                    }

                    break;
                // Only the three transmitter command types translate, each with object id 0. Any
                // other SystemCommand, or a payload of another type, leaves command null.
                case ZendenexFunctionCode.SystemCommand:
                    SystemCommand deviceControlCommand = message.Payload as SystemCommand;

                    if (deviceControlCommand is ProgramTransmitterCommand)
                    {
                        ProgramTransmitterCommand programTransmitter = deviceControlCommand as ProgramTransmitterCommand;

                        // Option and address widen to ushort here, and ToZendenex narrows them back
                        // to byte. Values above 255 therefore do not survive a round trip; for
                        // example, 300 returns as 44.
                        command = new IODeviceInovonicsProgramTransmitterCommand(sourceAddress, destinationAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), 0, (ushort)programTransmitter.TransmitterOption, (ushort)programTransmitter.TransmitterAddress, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes());
                    }
                    else if (deviceControlCommand is RegisterTransmitterCommand)
                    {
                        RegisterTransmitterCommand registerTransmitter = deviceControlCommand as RegisterTransmitterCommand;

                        command = new IODeviceInovonicsRegisterTransmitterCommand(sourceAddress, destinationAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), 0, (ushort)registerTransmitter.InputNumber, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes());
                    }
                    else if (deviceControlCommand is ResetReceiverProtocolCommand)
                    {
                        command = new IODeviceInovonicsResetReceiverProtocolCommand(sourceAddress, destinationAddress, CommandTranslatorBase.DetermineCommandTimeToLive(message.FunctionCode), 0, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes());
                    }

                    break;
            }

            // Unhandled function codes and payloads of the wrong type yield null, not an empty
            // list.
            if (command == null)
            {
                return null;
            }

            List<Message> translated = new List<Message>() { command };
            return translated;
        }

        /// <summary>
        /// Translates a <see cref="Message" /> to a ZendenexMessage.
        /// </summary>
        /// <param name="message">
        /// The Message message to be translated.
        /// </param>
        /// <returns>
        /// A <see cref="ZendenexMessage" /> that has been translated.
        /// </returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // For a message that is not a CommandMessage, command is null, every type test below
            // fails, and null is returned.
            CommandMessage command = message as CommandMessage;
            IZendenexPayload payload = null;

            if (command is IODeviceIsolateCommand)
            {
                IODeviceIsolateCommand isolateCommand = command as IODeviceIsolateCommand;

                if (isolateCommand.Restore)
                {
                    // I/O device isolations are sent with device type PalmTelephone. The ushort cast
                    // keeps 16 bits of the object id.
                    payload = new DeisolateDeviceCommand(SolroviaDeviceType.PalmTelephone, convertToAlarmType(isolateCommand.IsolatedOptions), (int)(ushort)command.ObjectId);
                }
                else
                {
                    payload = new IsolateDeviceCommand(SolroviaDeviceType.PalmTelephone, convertToAlarmType(isolateCommand.IsolatedOptions), (int)(ushort)command.ObjectId);
                }
            }
            else if (command is IODeviceInovonicsProgramTransmitterCommand)
            {
                IODeviceInovonicsProgramTransmitterCommand programTransmitterCommand = command as IODeviceInovonicsProgramTransmitterCommand;
                payload = new ProgramTransmitterCommand((byte)programTransmitterCommand.TransmitterOption, (byte)programTransmitterCommand.TransmitterAddress);
            }
            else if (command is IODeviceInovonicsRegisterTransmitterCommand)
            {
                IODeviceInovonicsRegisterTransmitterCommand registerTransmitterCommand = command as IODeviceInovonicsRegisterTransmitterCommand;
                payload = new RegisterTransmitterCommand(registerTransmitterCommand.InputNumber);
            }
            else if (command is IODeviceInovonicsResetReceiverProtocolCommand)
            {
                payload = new ResetReceiverProtocolCommand();
            }
            else if (command is ElevatorControllerIsolateCommand)
            {
                ElevatorControllerIsolateCommand elevatorControllerCommand = command as ElevatorControllerIsolateCommand;

                if (!elevatorControllerCommand.Restore)
                {
                    // Elevator isolations always use AlarmFromDevice and keep 16 bits of the
                    // object id, like I/O device isolations.
                    payload = new IsolateDeviceCommand(SolroviaDeviceType.ElevatorController, InternalAlarmType.AlarmFromDevice, (int)(ushort)elevatorControllerCommand.ObjectId);
                }
                else
                {
                    payload = new DeisolateDeviceCommand(SolroviaDeviceType.ElevatorController, InternalAlarmType.AlarmFromDevice, (int)(ushort)elevatorControllerCommand.ObjectId);
                }
            }

            if (payload == null)
            {
                return null;
            }

            // The port number comes from the source address, and the RTU number from the whole
            // message.
            int portNumber = this.DeterminePortNumber(message.LogicalSourceAddress);

            return new ZendenexMessage(this.DetermineRtuNumber(message), portNumber, false, false, payload);
        }

        /// <summary>
        /// Converts the InternalAlarmType on which to perform isolation to a value which represents the SolroviaCore's
        /// EventSourceLatchOrIsolateType
        /// </summary>
        /// <param name="internalAlarmType">
        /// The InternalAlarmType to convert
        /// </param>
        /// <returns>
        /// An EventSourceLatchOrIsolateType equivalent of the InternalAlarmType
        /// </returns>
        private static EventSourceLatchOrIsolateType convertToEventType(InternalAlarmType internalAlarmType)
        {
            // Only AlarmFromDevice and VoiceStatus are recognised. Every other alarm type falls
            // back to ProgrammingDevice.
            EventSourceLatchOrIsolateType type = EventSourceLatchOrIsolateType.ProgrammingDevice;

            switch (internalAlarmType)
            {
                case InternalAlarmType.AlarmFromDevice:
                    type = EventSourceLatchOrIsolateType.ProgrammingDevice;
                    break;

                case InternalAlarmType.VoiceStatus:
                    type = EventSourceLatchOrIsolateType.Operator;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Converts the SolroviaCore's EventSourceLatchOrIsolateType to a value that represents the
        /// InternalAlarmType on which to perform the command
        /// </summary>
        /// <param name="internalAlarmType">
        /// The EventSourceLatchOrIsolateType to convert
        /// </param>
        /// <returns>
        /// An InternalAlarmType equivalent of the EventSourceLatchOrIsolateType
        /// </returns>
        private static InternalAlarmType convertToAlarmType(EventSourceLatchOrIsolateType? internalAlarmType)
        {
            // A null option is treated as ProgrammingDevice, and any unlisted value also yields
            // AlarmFromDevice. Only ProgrammingDevice and Operator come back unchanged through
            // convertToEventType; every other option returns as ProgrammingDevice.
            InternalAlarmType type = InternalAlarmType.AlarmFromDevice;

            switch (internalAlarmType ?? EventSourceLatchOrIsolateType.ProgrammingDevice)
            {
                case EventSourceLatchOrIsolateType.ProgrammingDevice:
                    type = InternalAlarmType.AlarmFromDevice;
                    break;

                case EventSourceLatchOrIsolateType.Operator:
                    type = InternalAlarmType.VoiceStatus;
                    break;

                case EventSourceLatchOrIsolateType.CardReader:
                    type = InternalAlarmType.ControlCommand;
                    break;

                // Controller and InputHandlingDevice both map to OutputCommand, so they cannot be
                // told apart on the panel side.
                case EventSourceLatchOrIsolateType.Controller:
                case EventSourceLatchOrIsolateType.InputHandlingDevice:
                    type = InternalAlarmType.OutputCommand;
                    break;

                case EventSourceLatchOrIsolateType.SystemAutomatic:
                    type = InternalAlarmType.IsolateDuringPrewalkTests;
                    break;

                case EventSourceLatchOrIsolateType.ElevatorController:
                    type = InternalAlarmType.AlarmFromController;
                    break;

                case EventSourceLatchOrIsolateType.Device:
                    type = InternalAlarmType.DeviceFault;
                    break;

                case EventSourceLatchOrIsolateType.HardwareIntrusionSwitch:
                    type = InternalAlarmType.HardwareTamper;
                    break;

                case EventSourceLatchOrIsolateType.PalmTalkFault:
                    type = InternalAlarmType.PalmTalkFault;
                    break;
            }

            return type;
        }
    }
}
