/*
 * Translates vault commands in both directions between panel messages and Solrovia command
 * messages. ToOpenSolrovia reads the panel function code and payload and builds a vault open,
 * seismic test, isolate or deisolate command. It then hands that command, or null, to the base
 * BuildCommandList together with the broadcast flag. ToZendenex reverses this, turning those
 * command types back into panel payloads addressed through the base helpers. Two static helpers
 * map between the panel alarm type and the vault event type, and the two known values survive a
 * round trip.
 */
using System.Collections.Generic;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// The command translator for the vault outputs.
    /// </summary>
    internal class VaultCommandTranslator : CommandTranslatorBase
    {
        #region Constructor

        /// <summary>
        /// Holds no state of its own; the offset, system id and port map go to the base, whose
        /// addressing helpers rely on them.
        /// </summary>
        public VaultCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup) : 
            base(controllerOffset, systemId, portLookup)
        {
        }

        #endregion Constructor

        /// <summary>
        /// Converts vault system, isolate and deisolate panel commands; any other code leaves the
        /// command null, which is passed on to BuildCommandList.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Worked out once before the switch so every branch shares the same target, even when
            // no command ends up being built.
            var logicalTargetAddress = DetermineLogicalAddress(message);

            // Stays null for any function code, system command or vault command type that the
            // switches below do not match.
            CommandMessage cmdMessage = null;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.SystemCommand:
                    var systemCommand = message.Payload as SystemCommand;
                    // Assumes a SystemCommand payload for this function code; any other payload
                    // type gives null here and throws NullReferenceException.
                    switch (systemCommand.Command)
                    {
                        // Only this system command code is translated; any other system command
                        // leaves cmdMessage null.
                        case SystemCommandType.VaultControllerOpenCommands:
                            // A payload that carries this code but is not a VaultControllerCommand
                            // gives null, so the check below skips it and nothing is built.
                            var vaultCommand = systemCommand as VaultControllerCommand;
                            if (vaultCommand != null)
                            {
                                // Only OpenVault and SeismicTest are handled; any other vault
                                // command type falls through with cmdMessage still null.
                                switch(vaultCommand.CommandType)
                                {
                                    case VaultCommandType.OpenVault:
                                        // Permanent stays Permanent and every other open mode
                                        // becomes Temporary. Like the other commands here, it
                                        // carries the raw panel bytes and a maintenance-manual
                                        // cause, with a time to live looked up by function code.
                                        cmdMessage = new VaultOpenCommand(
                                                        sourceAddress
                                                        , logicalTargetAddress
                                                        , DetermineCommandTimeToLive(message.FunctionCode)
                                                        , vaultCommand.Vault
                                                        , vaultCommand.OpenMode == VaultOpenMode.Permanent ? VaultOpenType.Permanent : VaultOpenType.Temporary
                                                        , CauseType.MaintenanceManual
                                                        , MessageFormat.Length
                                                        , message.GetBytes());
                                        break;
                                    case VaultCommandType.SeismicTest:
                                        // The vault number is passed through unchanged; a seismic
                                        // test has no open type to carry.
                                        cmdMessage = new VaultSeismicTestCommand(
                                                          sourceAddress
                                                        , logicalTargetAddress
                                                        , DetermineCommandTimeToLive(message.FunctionCode)
                                                        , vaultCommand.Vault
                                                        , CauseType.MaintenanceManual
                                                        , MessageFormat.Length
                                                        , message.GetBytes());

                                        // Vault 0 means every vault, and it is sent back as 0 when
                                        // TestAllVaults is set.
                                        if(vaultCommand.Vault == 0)
                                        {
                                            ((VaultSeismicTestCommand)cmdMessage).TestAllVaults = true;
                                        }
                                        break;
                                }
                                
                            }
                            break;                        
                    }
                    break;
                case ZendenexFunctionCode.IsolateDevice:
                    // No null check here, unlike the vault controller translator, so a payload of
                    // another type throws when DeviceNumber is read.
                    var isolateDeviceCommand = message.Payload as IsolateDeviceCommand;
                    // The false restore flag marks an isolate; ToZendenex reads that flag to
                    // choose IsolateDeviceCommand on the way back.
                    cmdMessage = new VaultIsolateCommand(
                                            sourceAddress
                                            , logicalTargetAddress
                                            , DetermineCommandTimeToLive(message.FunctionCode)
                                            , (ushort)isolateDeviceCommand.DeviceNumber
                                            , false
                                            , convertToInternalAlarmType(isolateDeviceCommand.AlarmType)
                                            , CauseType.MaintenanceManual
                                            , MessageFormat.Length
                                            , message.GetBytes());

                    break;
                case ZendenexFunctionCode.DeisolateDevice:
                    var deisolateDeviceCommand = message.Payload as DeisolateDeviceCommand;
                    // Identical to the isolate branch except that the restore flag is true, which
                    // is the only thing telling the two apart later.
                    cmdMessage = new VaultIsolateCommand(
                                            sourceAddress
                                            , logicalTargetAddress
                                            , DetermineCommandTimeToLive(message.FunctionCode)
                                            , (ushort)deisolateDeviceCommand.DeviceNumber
                                            , true
                                            , convertToInternalAlarmType(deisolateDeviceCommand.AlarmType)
                                            , CauseType.MaintenanceManual
                                            , MessageFormat.Length
                                            , message.GetBytes());
                    break;
            }
                        
            // cmdMessage can still be null at this point, and BuildCommandList receives it that
            // way along with the broadcast flag.
            return BuildCommandList(cmdMessage, message.IsBroadcast);
        }



        /// <summary>
        /// Normal maps to None and Alarm to HoldUp; any other value gives None.
        /// </summary>
        static VaultEventType convertToInternalAlarmType(InternalAlarmType internalAlarmType)
        {
            // The default covers every alarm value other than the two listed cases.
            var eventType = VaultEventType.None;

            switch(internalAlarmType)
            {
                case InternalAlarmType.Normal:
                    eventType = VaultEventType.None;
                    break;
                case InternalAlarmType.Alarm:
                    eventType = VaultEventType.HoldUp;
                    break;
            }

            return eventType;
        }


        /// <summary>
        /// Rebuilds a panel message from a vault open, seismic test or isolate command and
        /// addresses it by port and RTU number.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // If the message is not a CommandMessage, none of the type checks below match, so the
            // null here is never used.
            var cMessage = message as CommandMessage;
            IZendenexPayload command = null;

            // Only these three command types are handled; anything else returns null, and no panel
            // message is sent.
            if (message is VaultOpenCommand)
            {
                var openCommand = cMessage as VaultOpenCommand;
                if (openCommand != null)
                {                    
                    // The object id is narrowed to a byte for the panel vault number. Temporary
                    // stays Temporary and anything else becomes Permanent, so a command built
                    // inbound as Permanent comes back as Permanent.
                    command = new VaultControllerCommand(VaultCommandType.OpenVault
                                                        , (byte)openCommand.ObjectId
                                                        , openCommand.OpenType == VaultOpenType.Temporary ? VaultOpenMode.Temporary : VaultOpenMode.Permanent) ;
                }
            }
            else if (message is VaultSeismicTestCommand)
            {
                var seismicTestCommand = cMessage as VaultSeismicTestCommand;
                if (seismicTestCommand != null)
                {                    
                    // TestAllVaults forces vault 0. For example, inbound vault 0 sets the flag and
                    // goes out again as 0, while vault 3 goes out as 3. The open mode is a fixed
                    // Temporary because a seismic test has none.
                    command = new VaultControllerCommand(VaultCommandType.SeismicTest
                                                        , seismicTestCommand.TestAllVaults ? (byte)0 : (byte)seismicTestCommand.ObjectId
                                                        , VaultOpenMode.Temporary);
                }
            }
            else if (message is VaultIsolateCommand)
            {
                var isolateCommand = cMessage as VaultIsolateCommand;
                // Restore picks between deisolate and isolate, so exactly one of the two branches
                // runs.
                if (!isolateCommand.Restore)
                {
                    // The device type is always VaultController, whichever vault device was
                    // isolated.
                    command = new IsolateDeviceCommand(SolroviaDeviceType.VaultController
                        , convertToAlarmType(isolateCommand.AlarmType)
                        , (ushort)isolateCommand.ObjectId);
                }
                else if (isolateCommand.Restore)
                {
                    command = new DeisolateDeviceCommand(SolroviaDeviceType.VaultController
                        , convertToAlarmType(isolateCommand.AlarmType)
                        , (ushort)isolateCommand.ObjectId);
                }
            }

            // Covers unrecognised command types and open or seismic commands whose cast failed.
            if (command == null)
                return null;

            // The port comes from the source address and the RTU number from the target, with the
            // controller offset removed.
            var portNumber = DeterminePortNumber(message.LogicalSourceAddress);

            return new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, command);
        }


        /// <summary>
        /// A null or unknown event type maps to Normal.
        /// </summary>
        static InternalAlarmType convertToAlarmType(VaultEventType? internalAlarmType)
        {
            // A null event type matches no case, so it keeps this default, as does any value other
            // than None and HoldUp.
            var alarmType = InternalAlarmType.Normal;

            switch (internalAlarmType)
            {
                // None and HoldUp are the inverses of the mappings in convertToInternalAlarmType.
                case VaultEventType.None:
                    alarmType = InternalAlarmType.Normal;
                    break;
                case VaultEventType.HoldUp:
                    alarmType = InternalAlarmType.Alarm;
                    break;
            }

            return alarmType;
        }
    }
}
