using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
	internal class ReaderCommandTranslator : CommandTranslatorBase
	{
        public ReaderCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup, null)
        {
        }

        #region Override
        /// <summary>
		/// Translates a Solrovia 1000 message into an OpenSOLROVIA command message.
		/// </summary>
		/// <param name="message">The Solrovia 1000 message to translate.</param>
		/// <param name="sourceAddress">The source address of this command on the OpenSOLROVIA network.</param>
		/// <param name="sequenceId">The sequence ID.</param>
		/// <param name="sequenceIdReset">True if the sequence should be reset before use.</param>
		/// <returns>The OpenSOLROVIA message or messages.</returns>
		public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The site address is resolved once and shared by every branch, including those that
            // build no command.
            LogicalAddress siteAddress = DetermineLogicalAddress(message);

            CommandMessage command = null;

            switch (message.FunctionCode)
            {
                // Only a SystemCommand of type ResetOrDisableItem is translated. Any other Restore
                // payload leaves command null.
                case ZendenexFunctionCode.Restore:
                    SystemCommand systemCommand = message.Payload as SystemCommand;

                    // The cast above uses as, so a payload that is not a SystemCommand would throw
                    // here on dereference.
                    if (systemCommand.Command == SystemCommandType.ResetOrDisableItem)
                    {
                        command = createOpenSolroviaCommand(message, sourceAddress, siteAddress);
                    }

                    break;

                case ZendenexFunctionCode.Isolate:
                    IsolateDeviceCommand isolateCommand = message.Payload as IsolateDeviceCommand;
                    // Isolate and deisolate share one command type. The restore flag is false for
                    // isolate and true for deisolate, and the reverse path reads it the same way.
                    command = new ReaderIsolateCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode), (ushort)isolateCommand.DeviceNumber, false, MessageFormat.Emc, message.GetBytes());
                    break;

                case ZendenexFunctionCode.Deisolate:
                    DeisolateDeviceCommand deisolateCommand = message.Payload as DeisolateDeviceCommand;
                    command = new ReaderIsolateCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode), (ushort)deisolateCommand.DeviceNumber, true, MessageFormat.Emc, message.GetBytes());
                    break;
            }

            // Any function code not handled above reaches here with command still null.
            return BuildCommandList(command, message.IsBroadcast);
        }

        /// <summary>
		/// Translates an OpenSOLROVIA message to a Solrovia 1000 message.
		/// </summary>
		/// <param name="message">The OpenSOLROVIA message to translate.</param>
		/// <returns>The Solrovia 1000 message if translated successfully, null otherwise.</returns>
		public override ZendenexMessage ToZendenex(Solrovia.Messaging.Message message)
        {
            // The command is unused. Each branch recasts the message to its concrete type.
            CommandMessage command = message as CommandMessage;
            ZendenexMessage returnValue = null;
            // The port comes from the source address, so every legacy message built below goes out
            // on the port the site message came from.
            int portNumber = DeterminePortNumber(message.LogicalSourceAddress);

            // The type tests run in this order, and the first match wins. A message that matches
            // none of them returns null.
            if (message is ReaderActivateBuzzerCommand)
            {
                ReaderActivateBuzzerCommand activateBuzzerCommand = message as ReaderActivateBuzzerCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, activateBuzzerCommand);
            }
            else if (message is ReaderActivateValidLedCommand)
            {
                ReaderActivateValidLedCommand activateValidLedCommand = message as ReaderActivateValidLedCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, activateValidLedCommand);
            }
            else if (message is ReaderActivateDeniedLedCommand)
            {
                ReaderActivateDeniedLedCommand activateDeniedLedCommand = message as ReaderActivateDeniedLedCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, activateDeniedLedCommand);
            }
            else if (message is ReaderActivateInterlockCommand)
            {
                ReaderActivateInterlockCommand activateInterlockCommand = message as ReaderActivateInterlockCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, activateInterlockCommand);
            }
            else if (message is ReaderSetPinOperationCommand)
            {
                ReaderSetPinOperationCommand setPinOperationCommand = message as ReaderSetPinOperationCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, setPinOperationCommand);
            }
            else if (message is ReaderRequestLoadFilterCommand)
            {
                ReaderRequestLoadFilterCommand requestLoadFilterCommand = message as ReaderRequestLoadFilterCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, requestLoadFilterCommand);
            }
            else if (message is ReaderUnlockCommand)
            {
                ReaderUnlockCommand unlockCommand = message as ReaderUnlockCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, unlockCommand);
            }
            else if (message is ReaderAccessCommand)
            {
                ReaderAccessCommand accessCommand = message as ReaderAccessCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, accessCommand);
            }
            else if (message is ReaderExtendedAccessCommand)
            {
                ReaderExtendedAccessCommand extendedAccessCommand = message as ReaderExtendedAccessCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, extendedAccessCommand);
            }
            else if (message is ReaderIsolateCommand)
            {
                ReaderIsolateCommand readerIsolateCommand = message as ReaderIsolateCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, readerIsolateCommand);
            }
            else if (message is ReaderUnforceCommand)
            {
                ReaderUnforceCommand unforceCommand = message as ReaderUnforceCommand;
                returnValue = createZendenexMessage(DetermineRtuNumber(message), portNumber, unforceCommand);
            }

            return returnValue;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps the access-control payload of a Restore/ResetOrDisableItem message to the matching
        /// reader command. It returns null for any type that has no mapping.
        /// </summary>
        private static CommandMessage createOpenSolroviaCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
        {
            bool isRestore = false;
            AccessControlCommand accessControlCommand = message.Payload as AccessControlCommand;

            CommandMessage command = null;

            switch (accessControlCommand.AccessControlCommandType)
            {
                // Each restore variant sets isRestore and then falls through to its paired
                // non-restore case, so both members of a pair build the same command type. Only
                // the restore flag differs between them.
                case AccessControlCommandType.ResetOldestAlarm:
                    isRestore = true;
                    goto case AccessControlCommandType.ResetAllUnresetAlarms;

                case AccessControlCommandType.ResetAllUnresetAlarms:
                    command = createReaderUnlockCommand(message, sourceAddress, siteAddress, isRestore);
                    break;

                // AccessGranted has no restore partner here, so isRestore is always false on this
                // path.
                case AccessControlCommandType.AccessGranted:
                    command = createReaderAccessCommand(message, sourceAddress, siteAddress, isRestore);
                    break;

                case AccessControlCommandType.CheckDisabled:
                    isRestore = true;
                    goto case AccessControlCommandType.AccessDeniedSecondCard;

                case AccessControlCommandType.AccessDeniedSecondCard:
                    command = createReaderActivateCommand(message, sourceAddress, siteAddress, isRestore);
                    break;

                case AccessControlCommandType.AccessDeniedRangeAntiPassback:
                    isRestore = true;
                    goto case AccessControlCommandType.AccessDeniedAntiPassback;

                case AccessControlCommandType.AccessDeniedAntiPassback:
                    command = createReaderActivateCommand(message, sourceAddress, siteAddress, isRestore);
                    break;

                case AccessControlCommandType.AccessDeniedRange:
                    isRestore = true;
                    goto case AccessControlCommandType.AccessDeniedFixed;

                case AccessControlCommandType.AccessDeniedFixed:
                    command = createReaderActivateCommand(message, sourceAddress, siteAddress, isRestore);
                    break;

                case AccessControlCommandType.PinOverrideCommand:
                    command = createReaderPinOverrideCommand(message, sourceAddress, siteAddress);
                    break;

                case AccessControlCommandType.RequestReaderLoadFilter:
                    command = createReaderRequestLoadFilterCommand(message, sourceAddress, siteAddress);
                    break;

                // The result is null for any command type not listed here, and BuildCommandList
                // receives that null.
                case AccessControlCommandType.ResetAllUnresetAlarmsOrSetToNormal:
                    command = createReaderUnforceCommand(message, sourceAddress, siteAddress);
                    break;
            }

            return command;
        }
        /// <summary>
        /// Create a ReaderUnforceCommand from a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">The Solrovia 1000 message.</param>
        /// <param name="sourceAddress">The source address from the old header.</param>
        /// <param name="siteAddress">The site address for the command.</param>
        /// <returns>The ReaderUnforceCommand.</returns>
        private static CommandMessage createReaderUnforceCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
        {
            AccessControlCommand command = message.Payload as AccessControlCommand;

            return new ReaderUnforceCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
                    (ushort)command.ReaderNumber, MessageFormat.Emc, message.GetBytes());
        }

        /// <summary>
        /// Create a ReaderUnlockCommand from a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">The Solrovia 1000 message.</param>
        /// <param name="sourceAddress">The source address from the old header.</param>
        /// <param name="siteAddress">The site address for the command.</param>
        /// <param name="restore">If true create a Lock command else create an Unlock command.</param>
        /// <returns>The ReaderUnlockCommand.</returns>
        private static CommandMessage createReaderUnlockCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
        {
            TimeSpan? actionTime = null;
            AccessControlCommand command = message.Payload as AccessControlCommand;

            // The legacy unlock time is in minutes. Zero means no timed action and leaves
            // actionTime null.
            if (command.Time > 0)
                actionTime = new TimeSpan(0, command.Time, 0);

            return new ReaderUnlockCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
                    (ushort)command.ReaderNumber, restore, actionTime, MessageFormat.Emc, message.GetBytes());
        }

        /// <summary>
        /// Create a ReaderAccessCommand from a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">The Solrovia 1000 message.</param>
        /// <param name="sourceAddress">The source address from the old header.</param>
        /// <param name="siteAddress">The site address for the command.</param>
        /// <param name="restore">If true create a Restore command else create an Access command.</param>
        /// <returns>The ReaderAccessCommand.</returns>
        private static CommandMessage createReaderAccessCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
        {
            TimeSpan? actionTime = null;
            AccessReaderCommand accessCommand = message.Payload as AccessReaderCommand;

            // Unlike the unlock time, the access time is in seconds. Zero leaves actionTime null.
            if (accessCommand.Time > 0)
                actionTime = new TimeSpan(0, 0, accessCommand.Time);

            return new ReaderAccessCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode), 
                (ushort)accessCommand.ReaderNumber, restore, actionTime, MessageFormat.Emc, message.GetBytes());
        }

        /// <summary>
        /// Create a ReaderActivateCommand from a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">The Solrovia 1000 message.</param>
        /// <param name="sourceAddress">The source address.</param>
        /// <param name="siteAddress">The site address.</param>
        /// <param name="restore">True if a restore command else false.</param>
        /// <returns>The reader activate command.</returns>
        private static CommandMessage createReaderActivateCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress, bool restore)
        {
            CommandMessage returnValue = null;
            TimeSpan? actionTime = null;
            AccessControlCommand command = message.Payload as AccessControlCommand;

            if (command.Time > 0)
            {
                // Bit 7 of the legacy time byte selects the unit: when set, the low seven bits are
                // minutes, otherwise the whole value is seconds. For example 0x85 gives 5 minutes
                // and 0x05 gives 5 seconds.
                if (BytePacker.IsBitSet(command.Time, Bitmasks.Bit7))
                {
                    actionTime = new TimeSpan(0, BytePacker.ResetBit(command.Time, Bitmasks.Bit7), 0);
                }
                else
                {
                    actionTime = new TimeSpan(0, 0, command.Time);
                }
            }

            // The switch must cover every type that createOpenSolroviaCommand routes here. Any
            // other type leaves the result null.
            switch(command.AccessControlCommandType)
            {
                case AccessControlCommandType.AccessDeniedSecondCard:
                case AccessControlCommandType.CheckDisabled:
                    returnValue = new ReaderActivateBuzzerCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
                        (ushort)command.ReaderNumber, restore, actionTime, MessageFormat.Emc, message.GetBytes());
                    break;

                case AccessControlCommandType.AccessDeniedAntiPassback:
                case AccessControlCommandType.AccessDeniedRangeAntiPassback:
                    returnValue = new ReaderActivateValidLedCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
                       (ushort)command.ReaderNumber, restore, actionTime, MessageFormat.Emc, message.GetBytes());
                    break;

                case AccessControlCommandType.AccessDeniedFixed:
                case AccessControlCommandType.AccessDeniedRange:    
                    returnValue = new ReaderActivateDeniedLedCommand(sourceAddress, siteAddress, DetermineCommandTimeToLive(message.FunctionCode),
                       (ushort)command.ReaderNumber, restore, actionTime, MessageFormat.Emc, message.GetBytes());
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Create a ReaderPinOverrideCommand from a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">The Solrovia 1000 message.</param>
        /// <param name="sourceAddress">The source address from the old header.</param>
        /// <param name="siteAddress">The site address for the command.</param>
        /// <returns>The ReaderSetPinOperationCommand.</returns>
        private static CommandMessage createReaderPinOverrideCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
        {
            CommandMessage command;
            PinOverrideCommand overrideCommand = message.Payload as PinOverrideCommand;

            Solrovia.Messaging.Enums.ReaderPinOverrideType pinOverrideType = ReaderPinOverrideType.NormalOperation;
            // An unmapped legacy override type falls back to NormalOperation. CancelOverride maps
            // to CancelPinOperation, and the reverse mapping below mirrors this.
            switch (overrideCommand.OverrideType)
            {
                case PinOverrideType.NormalOperation:
                    pinOverrideType = ReaderPinOverrideType.NormalOperation;
                    break;
                case PinOverrideType.AlwaysBlock:
                    pinOverrideType = ReaderPinOverrideType.AlwaysBlock;
                    break;
                case PinOverrideType.AlwaysGrant:
                    pinOverrideType = ReaderPinOverrideType.AlwaysGrant;
                    break;
                case PinOverrideType.AlwaysAlarm:
                    pinOverrideType = ReaderPinOverrideType.AlwaysAlarm;
                    break;
                case PinOverrideType.CancelOverride:
                    pinOverrideType = ReaderPinOverrideType.CancelPinOperation;
                    break;
            }
            
            command = new ReaderSetPinOperationCommand(sourceAddress, siteAddress,DetermineCommandTimeToLive(message.FunctionCode), 
                (ushort)overrideCommand.ReaderNumber, pinOverrideType, overrideCommand.AllowCardOrPinOutsideTimes, MessageFormat.Emc, message.GetBytes());
            return command;
        }

        /// <summary>
        /// Create a ReaderRequestLoadFilterCommand from a Solrovia 1000 message.
        /// </summary>
        /// <param name="message">The Solrovia 1000 message.</param>
        /// <param name="sourceAddress">The source address from the old header.</param>
        /// <param name="siteAddress">The site address for the command.</param>
        /// <returns>The ReaderRequestLoadFilterCommand.</returns>
        private static CommandMessage createReaderRequestLoadFilterCommand(ZendenexMessage message, LogicalAddress sourceAddress, LogicalAddress siteAddress)
        {
            CommandMessage command;
            ModifyReaderStatusReportingCommand reportingCommand = message.Payload as ModifyReaderStatusReportingCommand;
            ArrayList activationReaders = new ArrayList();

            // Bit i-1 of the 64-bit mask stands for reader i, so reader numbers run from 1 to 64.
            // For example, a mask of 0x5 yields readers 1 and 3. An empty mask yields an empty
            // reader array.
            for (int i = 1; i <= 64; i++)
            {
                ulong bit = (ulong)1 << (i - 1);
                if ((reportingCommand.Mask & bit) != 0)
                {
                    activationReaders.Add((ushort)i);
                }
            }

            TimeSpan? activationTime = null;
            
            if (reportingCommand.Time > 0)
            {
                activationTime = new TimeSpan(0, 0, reportingCommand.Time);
            }

            // Only a RequestLoadFilter report type clears setReporting. Every other report type is
            // treated as setting reporting.
            bool setReporting = reportingCommand.ReportType != ReaderStatusReportType.RequestLoadFilter;
            command = new ReaderRequestLoadFilterCommand(sourceAddress,
                                                           siteAddress,
                                                           DetermineCommandTimeToLive(message.FunctionCode),
                                                           (ushort[])activationReaders.ToArray(typeof(ushort)),
                                                           setReporting,
                                                           activationTime,
                                                           MessageFormat.Emc,
                                                           message.GetBytes());

            return command;
        }

        /// <summary>
        /// Encodes an optional activation time into the legacy seven-bit time field plus a minutes
        /// flag. Up to 127 seconds is sent as seconds; anything longer is sent as whole minutes,
        /// capped at 127. For example 90 s gives time 90 in seconds, and 600 s gives time 10 with
        /// timeInMinutes set.
        /// </summary>
        private static void getActivationTime(TimeSpan? activationTime, ref int time, ref bool timeInMinutes)
        {
            // With no activation time, the caller's defaults stand, which means zero seconds.
            if (activationTime.HasValue)
            {
                if (activationTime.Value.TotalSeconds <= 127)
                {
                    time = (int)activationTime.Value.TotalSeconds;
                    // A negative span would otherwise wrap when the caller casts it to a byte.
                    if (time < 0)
                        time = 0;
                }
                else
                {
                    // Whole minutes are truncated, so 200 s becomes 3 minutes rather than 3
                    // minutes 20 seconds.
                    time = (int)activationTime.Value.TotalMinutes;
                    if (time > 127)
                        time = 127;

                    timeInMinutes = true;
                }
            }
        }

        #region Solrovia 1000 Message Creation
        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Unforce command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="activateBuzzerCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderUnforceCommand activateBuzzerCommand)
        {
            // An unforce command goes out as a legacy restore-reader command carrying only the
            // object id.
            return new ZendenexMessage(controllerId, portNumber, false, false, new Solrovia.Emcs.Translation.Zendenex.Commands.Reader.RestoreReaderCommand(activateBuzzerCommand.ObjectId));
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Activate Buzzer command or Reader Restore Buzzer command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="activateBuzzerCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderActivateBuzzerCommand activateBuzzerCommand)
        {
            if (activateBuzzerCommand == null)
                return null;

            bool restore = activateBuzzerCommand.Restore;
            int time = 0;
            bool timeInMinutes = false;

            getActivationTime(activateBuzzerCommand.ActivationTime, ref time, ref timeInMinutes);

            // A restore turns the buzzer off and does not use the computed time.
            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new TurnOffReaderBuzzerCommand(activateBuzzerCommand.ObjectId));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new TurnOnReaderBuzzerCommand(activateBuzzerCommand.ObjectId, timeInMinutes, (byte)time));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Activate Valid LED command or Reader Restore Valid LED command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="activateValidLedCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderActivateValidLedCommand activateValidLedCommand)
        {
            if (activateValidLedCommand == null)
                return null;

            bool restore = activateValidLedCommand.Restore;
            int time = 0;
            bool timeInMinutes = false;

            getActivationTime(activateValidLedCommand.ActivationTime, ref time, ref timeInMinutes);

            // A restore turns the LED off, and the computed time is ignored.
            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new TurnOffReaderValidLedCommand(activateValidLedCommand.ObjectId));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new TurnOnReaderValidLedCommand(activateValidLedCommand.ObjectId, timeInMinutes, (byte)time));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Activate Denied LED command or Reader Restore Denied LED command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="activateDeniedLedCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderActivateDeniedLedCommand activateDeniedLedCommand)
        {
            if (activateDeniedLedCommand == null)
                return null;

            bool restore = activateDeniedLedCommand.Restore;
            int time = 0;
            bool timeInMinutes = false;

            getActivationTime(activateDeniedLedCommand.ActivationTime, ref time, ref timeInMinutes);

            // The denied LED maps to the legacy invalid LED. A restore turns it off and ignores
            // the time.
            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new TurnOffReaderInvalidLedCommand(activateDeniedLedCommand.ObjectId));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new TurnOnReaderInvalidLedCommand(activateDeniedLedCommand.ObjectId, timeInMinutes, (byte)time));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Activate Interlock command or Reader Restore Interlock command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="activateInterlockCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderActivateInterlockCommand activateInterlockCommand)
        {
            if (activateInterlockCommand == null)
                return null;

            bool restore = activateInterlockCommand.Restore;
            // Interlock has no time field. Restore disables the interlock and otherwise enables
            // it.
            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new DisableReaderInterlockCommand(activateInterlockCommand.ObjectId));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new EnableReaderInterlockCommand(activateInterlockCommand.ObjectId));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Set Pin Operation command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="setPinOperationCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderSetPinOperationCommand setPinOperationCommand)
        {
            if (setPinOperationCommand == null)
                return null;

            PinOverrideType pinOverrideType = PinOverrideType.NormalOperation;

            // An unmapped override type falls back to NormalOperation.
            switch (setPinOperationCommand.OverrideType)
            {
                case ReaderPinOverrideType.NormalOperation:
                    pinOverrideType = PinOverrideType.NormalOperation;
                    break;
                case ReaderPinOverrideType.AlwaysBlock:
                    pinOverrideType = PinOverrideType.AlwaysBlock;
                    break;
                case ReaderPinOverrideType.AlwaysGrant:
                    pinOverrideType = PinOverrideType.AlwaysGrant;
                    break;
                case ReaderPinOverrideType.AlwaysAlarm:
                    pinOverrideType = PinOverrideType.AlwaysAlarm;
                    break;
                case ReaderPinOverrideType.CancelPinOperation:
                    pinOverrideType = PinOverrideType.CancelOverride;
                    break;
            }

            return new ZendenexMessage(controllerId, portNumber, false, false, new PinOverrideCommand(setPinOperationCommand.ObjectId, pinOverrideType, setPinOperationCommand.AllowCardOrPinOutsideTimes));
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Request Load Filter command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="requestLoadFilterCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderRequestLoadFilterCommand requestLoadFilterCommand)
        {
            if (requestLoadFilterCommand == null)
                return null;

            bool restore = requestLoadFilterCommand.Restore;
            int time = 0;

            // The legacy load-filter time is a byte that is never zero. Zero or negative spans
            // become 1 second, and anything above 255 seconds becomes 255. With no time at all,
            // zero is sent.
            if (requestLoadFilterCommand.ActivationTime.HasValue)
            {
                time = (int)requestLoadFilterCommand.ActivationTime.Value.TotalSeconds;
                // The range is checked against TotalSeconds rather than the truncated int, so a
                // fractional span just over 255 seconds is also capped.
                if (time <= 0)
                    time = 1;
                else if (requestLoadFilterCommand.ActivationTime.Value.TotalSeconds > 255)
                    time = 255;
            }

            ReaderReportingMask readerMask = new ReaderReportingMask();
            foreach (ushort reader in requestLoadFilterCommand.ReadersToReport)
            {
                readerMask.AddReportingReader(reader);

            }
            
            // Restore selects DoNotRequestLoadFilter. It uses the same reader mask and time as a
            // request.
            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new ModifyReaderStatusReportingCommand(ReaderStatusReportType.DoNotRequestLoadFilter, readerMask, (byte)time));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new ModifyReaderStatusReportingCommand(ReaderStatusReportType.RequestLoadFilter, readerMask, (byte)time));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Unlock command or Reader Lock command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="unlockCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderUnlockCommand unlockCommand)
        {
            if (unlockCommand == null)
                return null;

            bool restore = unlockCommand.Restore;
            int time = 0;

            // Unlock and lock times are sent in whole minutes, clamped to 0..255 so the byte cast
            // cannot wrap. With no unlock time, zero is sent.
            if (unlockCommand.UnlockTime.HasValue)
            {
                time = (int)unlockCommand.UnlockTime.Value.TotalMinutes;
                if (time < 0)
                    time = 0;
                else if (time > 255)
                    time = 255;
            }

            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new LockReaderCommand(unlockCommand.ObjectId, (byte)time));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new UnlockReaderCommand(unlockCommand.ObjectId, (byte)time));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Access command or Reader Restore command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="accessCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderAccessCommand accessCommand)
        {
            if (accessCommand == null)
                return null;

            bool restore = accessCommand.Restore;
            int time = 0;

            // The access time is sent in whole seconds, clamped to 0..255. A restore discards the
            // time entirely.
            if (accessCommand.AccessTime.HasValue)
            {
                time = (int)accessCommand.AccessTime.Value.TotalSeconds;
                if (time < 0)
                    time = 0;
                else if (time > 255)
                    time = 255;
            }

            if (restore)
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new RestoreReaderCommand(accessCommand.ObjectId));
            }
            else
            {
                return new ZendenexMessage(controllerId, portNumber, false, false, new AccessReaderCommand(accessCommand.ObjectId, (byte)time));
            }
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a Reader Extended Access command.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="extendedAccessCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderExtendedAccessCommand extendedAccessCommand)
        {
            if (extendedAccessCommand == null)
                return null;

            // Only the object id is carried. The extended access command contributes no time or
            // restore flag.
            return new ZendenexMessage(controllerId, portNumber, false, false, new ExtendedAccessReaderCommand(extendedAccessCommand.ObjectId));
        }

        /// <summary>
        /// Creates a Solrovia 1000 message from a ReaderIsolateCommand.
        /// </summary>
        /// <param name="controllerId">The Solrovia 1000 controller id.</param>
        /// <param name="readerIsolateCommand">The solrovia message.</param>
        /// <returns>The Solrovia 1000 message or null if one could not be created.</returns>
        private static ZendenexMessage createZendenexMessage(uint controllerId, int portNumber, ReaderIsolateCommand readerIsolateCommand)
        {
            if (readerIsolateCommand == null)
                return null;

            // Restore set to false means isolate, matching how ToOpenSolrovia builds the command
            // from Isolate.
            if (!readerIsolateCommand.Restore)
            {
                // Isolate
                return new ZendenexMessage(controllerId, portNumber, false, false, new IsolateDeviceCommand(SolroviaDeviceType.Reader, InternalAlarmType.Input, (ushort)readerIsolateCommand.ObjectId));
            }
            else
            {
                // Deisolate
                return new ZendenexMessage(controllerId, portNumber, false, false, new DeisolateDeviceCommand(SolroviaDeviceType.Reader, InternalAlarmType.Input, (ushort)readerIsolateCommand.ObjectId));
            }
        }
        #endregion
        #endregion



    }
}
