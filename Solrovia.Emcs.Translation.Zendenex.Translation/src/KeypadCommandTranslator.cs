namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System.Collections.Generic;

    using Solrovia.Core.Contracts;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Zendenex.Commands;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Translates keypad command based ZENDENEX messages to and from OpenSOLROVIA messages.
    /// </summary>
    internal class KeypadCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadCommandTranslator"/> class.
        /// </summary>
        /// <param name="controllerOffset">
        /// The offset to be applied to controller addresses.
        /// </param>
        /// <param name="systemId">
        /// The ID of the system this translator belongs to.
        /// </param>
        /// <param name="portLookup">
        /// A lookup of the source port by channel.
        /// </param>
        public KeypadCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        /// <summary>
        /// Converts a ZENDENEX message to an OpenSOLROVIA message.
        /// </summary>
        /// <param name="message">
        /// The ZENDENEX message to convert
        /// </param>
        /// <param name="sourceAddress">
        /// Source address of the OpenSOLROVIA message
        /// </param>
        /// <param name="sequenceId">
        /// Sequence Id from the source device
        /// </param>
        /// <param name="sequenceIdReset">
        /// True if the sequence Id has been reset by the source device.
        /// </param>
        /// <returns>
        /// The OpenSOLROVIA message.
        /// </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Built before the function code is inspected, so unhandled codes still resolve an
            // address and then return whatever BuildCommandList makes of a null command.
            LogicalAddress address = this.DetermineLogicalAddress(message);

            CommandMessage openSolroviaMessage = null;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.KeypadSendMessage:

                    var commandMessage = message.Payload as KeypadSendMessageCommand;
                    if (commandMessage != null)
                    {
                        openSolroviaMessage = new KeypadSetMessageCommand(
                            sourceAddress,
                            address,
                            DetermineCommandTimeToLive(message.FunctionCode),
                            commandMessage.Keypad,
                            commandMessage.KeypadMessage,
                            CauseType.ScheduleAutomatic,
                            MessageFormat.ControllerPrivateStandard,
                            message.GetBytes());
                    }

                    break;
                case ZendenexFunctionCode.IsolateDevice:
                    var isolateMessage = message.Payload as IsolateDeviceCommand;

                    if (isolateMessage != null)
                    {
                        // Only DeviceFire maps to Latching; every other alarm type, tamper
                        // included, becomes Isolateable.
                        EventSourceLatchOrIsolateType type = convertToEventType(isolateMessage.AlarmType);

                        openSolroviaMessage = new KeypadIsolateCommand(
                            sourceAddress,
                            address,
                            DetermineCommandTimeToLive(message.FunctionCode),
                            (int)isolateMessage.DeviceNumber,
                            false,
                            type,
                            CauseType.ScheduleAutomatic,
                            MessageFormat.ControllerPrivateStandard,
                            message.GetBytes());
                    }

                    break;
                case ZendenexFunctionCode.DeisolateDevice:

                    var deisolateMessage = message.Payload as DeisolateDeviceCommand;

                    if (deisolateMessage != null)
                    {
                        EventSourceLatchOrIsolateType type = convertToEventType(deisolateMessage.AlarmType);

                        openSolroviaMessage = new KeypadIsolateCommand(
                            sourceAddress,
                            address,
                            DetermineCommandTimeToLive(message.FunctionCode),
                            (int)deisolateMessage.DeviceNumber,
                            true,
                            type,
                            CauseType.ScheduleAutomatic,
                            MessageFormat.ControllerPrivateStandard,
                            message.GetBytes());
                    }

                    break;

                case ZendenexFunctionCode.RtuFunctions:

                    var rtuCommandMessage = message.Payload as SystemCommand;

                    if (rtuCommandMessage != null)
                    {
                        switch (rtuCommandMessage.Command)
                        {
                            case SystemCommandType.RemoteTerminalUnitLockedOut:
                                // The lockout case takes the reset-lockout payload type and builds
                                // a command with restore true, and the unlock case takes the
                                // lockout payload type with restore false; ToZendenex uses the same
                                // crossed pairing, so both must be changed together. A payload of
                                // another type makes the 'as' null and the Keypad access throws.
                                var lockout = rtuCommandMessage as ResetLockoutKeypadCommand;

                                openSolroviaMessage = new KeypadLockoutCommand(
                                    sourceAddress,
                                    address,
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    lockout.Keypad,
                                    true,
                                    MessageFormat.ControllerPrivateStandard,
                                    message.GetBytes());
                                break;
                            case SystemCommandType.RemoteTerminalUnitUnlockAllKeypads:
                                var reset = rtuCommandMessage as LockoutKeypadCommand;

                                openSolroviaMessage = new KeypadLockoutCommand(
                                    sourceAddress,
                                    address,
                                    DetermineCommandTimeToLive(message.FunctionCode),
                                    reset.Keypad,
                                    false,
                                    MessageFormat.ControllerPrivateStandard,
                                    message.GetBytes());

                                break;
                        }
                    }

                    break;
            }

            // The broadcast flag goes with the command so the list can be built for every target,
            // and a null command is passed through as it is.
            return BuildCommandList(openSolroviaMessage, message.IsBroadcast);
        }

        /// <summary>
        /// Converts an OpenSOLROVIA message to a ZENDENEX one.
        /// </summary>
        /// <param name="message">
        /// The OpenSOLROVIA message to convert
        /// </param>
        /// <returns>
        /// The ZENDENEX message.
        /// </returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            var messageBase = message as CommandMessage;
            IZendenexPayload payload = null;

            // Each branch repeats the type check as an 'as' cast, so a null result cannot happen
            // after a successful 'is'.
            if (message is KeypadSetMessageCommand)
            {
                var setMessageCommand = messageBase as KeypadSetMessageCommand;
                if (setMessageCommand != null)
                {
                    payload = new KeypadSendMessageCommand(setMessageCommand.ObjectId, setMessageCommand.KeypadMessage);
                }
            }
            else if (message is KeypadIsolateCommand)
            {
                var isolateCommand = messageBase as KeypadIsolateCommand;

                if (isolateCommand != null)
                {
                    if (isolateCommand.Restore)
                    {
                        // Isolate commands always address zone base units and send the command's
                        // ObjectId as the device number.
                        payload = new DeisolateDeviceCommand(SolroviaDeviceType.ZoneBaseUnit, convertToAlarmType(isolateCommand.IsolatedOptions), isolateCommand.ObjectId);
                    }
                    else
                    {
                        payload = new IsolateDeviceCommand(SolroviaDeviceType.ZoneBaseUnit, convertToAlarmType(isolateCommand.IsolatedOptions), isolateCommand.ObjectId);
                    }
                }
            }
            else if (message is KeypadLockoutCommand)
            {
                var lockoutCommand = messageBase as KeypadLockoutCommand;
                if (lockoutCommand != null)
                {
                    // Restore sends the reset-lockout payload and a non-restore sends the lockout
                    // payload, matching how ToOpenSolrovia reads them.
                    if (lockoutCommand.Restore)
                        payload = new ResetLockoutKeypadCommand(lockoutCommand.ObjectId);
                    else
                        payload = new LockoutKeypadCommand(lockoutCommand.ObjectId);
                }
            }

            if (payload == null)
            {
                return null;
            }

            // The outgoing port is taken from the source address's channel mapping, unlike device
            // events, which always use port 0.
            var port = DeterminePortNumber(message.LogicalSourceAddress);

            return new ZendenexMessage(this.DetermineRtuNumber(message), port, false, false, payload);
        }

        /// <summary>
        /// The convert to event type.
        /// </summary>
        /// <param name="internalAlarmType">
        /// The internal alarm type.
        /// </param>
        /// <returns>
        /// The <see cref="EventSourceLatchOrIsolateType"/>.
        /// </returns>
        private static EventSourceLatchOrIsolateType convertToEventType(InternalAlarmType internalAlarmType)
        {
            // Alarm types other than tamper and fire fall back to Isolateable.
            EventSourceLatchOrIsolateType type = EventSourceLatchOrIsolateType.Isolateable;

            switch (internalAlarmType)
            {
                case InternalAlarmType.DeviceTamper:
                    type = EventSourceLatchOrIsolateType.Isolateable;
                    break;
                case InternalAlarmType.DeviceFire:
                    type = EventSourceLatchOrIsolateType.Latching;
                    break;
            }

            return type;
        }

        /// <summary>
        /// The convert to alarm type.
        /// </summary>
        /// <param name="internalAlarmType">
        /// The internal alarm type.
        /// </param>
        /// <returns>
        /// The <see cref="InternalAlarmType"/>.
        /// </returns>
        private static InternalAlarmType convertToAlarmType(EventSourceLatchOrIsolateType? internalAlarmType)
        {
            InternalAlarmType type = InternalAlarmType.DeviceTamper;

            // A missing option is treated as Isolateable, so null and Isolateable both send
            // DeviceTamper.
            switch (internalAlarmType ?? EventSourceLatchOrIsolateType.Isolateable)
            {
                case EventSourceLatchOrIsolateType.Isolateable:
                    type = InternalAlarmType.DeviceTamper;
                    break;
                case EventSourceLatchOrIsolateType.Latching:
                    type = InternalAlarmType.DeviceFire;
                    break;
            }

            return type;
        }
    }
}
