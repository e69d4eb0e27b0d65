/*
 * Translates vault controller isolate and de-isolate commands in both directions between Zendenex
 * and Solrovia messaging. Inbound, the function code selects the expected payload type, and both
 * cases produce a VaultControllerIsolateCommand whose Restore flag separates de-isolation (true)
 * from isolation (false), with the alarm type mapped to an event type. Outbound, only
 * VaultControllerIsolateCommand yields a payload: Restore picks the Zendenex command, and the RTU
 * and port numbers come from the message's addresses. The two converters map Alarm and HoldUp onto
 * each other, so these values survive a round trip.
 */
using System.Collections.Generic;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// The command translator for the "vault controller" outputs.
    /// </summary>
    internal class VaultControllerCommandTranslator : CommandTranslatorBase
    {
        #region Constructor

        public VaultControllerCommandTranslator(int controllerOffset, int systemId, SourcePortMap portLookup)
            : base(controllerOffset, systemId, portLookup)
        {
        }

        #endregion Constructor

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Computed before the function code is checked, so a null message throws
            // ArgumentNullException even for unsupported codes.
            var logicalTargetAddress = DetermineLogicalAddress(message);

            CommandMessage cmdMessage = null;

            // Any other function code leaves cmdMessage null, and that null is still passed to
            // BuildCommandList.
            switch (message.FunctionCode)
            { 
                case ZendenexFunctionCode.IsolateDevice:
                    // A payload of another type makes the cast yield null, and then no command is
                    // built.
                    var isolateDeviceCommand = message.Payload as IsolateDeviceCommand;
                    if (isolateDeviceCommand != null)
                    {
                        var alarmType = convertToEventType(isolateDeviceCommand.AlarmType);

                        // false means isolate. The cause is always MaintenanceManual, and the raw
                        // Zendenex bytes travel with the command in Length format.
                        cmdMessage = new VaultControllerIsolateCommand(
                                                sourceAddress
                                                , logicalTargetAddress
                                                , DetermineCommandTimeToLive(message.FunctionCode)
                                                , (ushort)isolateDeviceCommand.DeviceNumber
                                                , false
                                                , alarmType
                                                , CauseType.MaintenanceManual
                                                , MessageFormat.Length
                                                , message.GetBytes());
                    }
                    break;
                case ZendenexFunctionCode.DeisolateDevice:
                    var deisolateDeviceCommand = message.Payload as DeisolateDeviceCommand;
                    if (deisolateDeviceCommand != null)
                    {
                        var alarmType = convertToEventType(deisolateDeviceCommand.AlarmType);
                        // Same as the isolate case except for true, which ToZendenex reads back as
                        // a de-isolate request.
                        cmdMessage = new VaultControllerIsolateCommand(
                                                sourceAddress
                                                , logicalTargetAddress
                                                , DetermineCommandTimeToLive(message.FunctionCode)
                                                , (ushort)deisolateDeviceCommand.DeviceNumber
                                                , true
                                                , alarmType
                                                , CauseType.MaintenanceManual
                                                , MessageFormat.Length
                                                , message.GetBytes());
                    }
                    break;
            }

            // Also receives the broadcast flag, so broadcast handling is left to the base class.
            return BuildCommandList(cmdMessage, message.IsBroadcast);
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            var cMessage = message as CommandMessage;
            IZendenexPayload command = null;

           
            // Any other message type leaves command null, and the method returns null below.
            if (message is VaultControllerIsolateCommand)
            {
                var isolateCommand = cMessage as VaultControllerIsolateCommand;
                if (isolateCommand != null)
                {
                    var alarm = convertToAlarmType(isolateCommand.AlarmType);
                    // Mirrors ToOpenSolrovia: Restore true came from DeisolateDevice, so it maps
                    // back to DeisolateDeviceCommand.
                    if (isolateCommand.Restore)
                    {
                        command = new DeisolateDeviceCommand(SolroviaDeviceType.VaultController
                                                            , alarm
                                                            , isolateCommand.ObjectId);
                    }
                    else
                    {
                        // ObjectId fills the device-number slot that ToOpenSolrovia read into a
                        // ushort.
                        command = new IsolateDeviceCommand(SolroviaDeviceType.VaultController
                                                            , alarm
                                                            , isolateCommand.ObjectId);
                    }
                }
            }
            

            // Returning here means unsupported messages never reach the address lookups that could
            // throw.
            if (command == null)
                return null;

            // The port comes from the source address. The RTU number comes from the target
            // address, because this is a command.
            var portNumber = DeterminePortNumber(message.LogicalSourceAddress);

            return new ZendenexMessage(DetermineRtuNumber(message), portNumber, false, false, command);
        }


        /// <summary>
        /// Normal maps to None and Alarm to HoldUp. Any other alarm value falls back to None.
        /// </summary>
        static VaultControllerEventType convertToEventType(InternalAlarmType internalAlarmType)
        {
            var eventType = VaultControllerEventType.None;

            switch(internalAlarmType)
            {
                case InternalAlarmType.Normal:
                    eventType = VaultControllerEventType.None;
                    break;
                case InternalAlarmType.Alarm:
                    eventType = VaultControllerEventType.HoldUp;
                    break;
            }

            return eventType;
        }

        /// <summary>
        /// HoldUp maps to Alarm. None, null and any other value give Normal, so Alarm to HoldUp to
        /// Alarm round-trips.
        /// </summary>
        static InternalAlarmType convertToAlarmType(VaultControllerEventType? internalAlarmType)
        {
            var alarmType = InternalAlarmType.Normal;

            switch (internalAlarmType)
            {
                case VaultControllerEventType.None:
                    alarmType = InternalAlarmType.Normal;
                    break;
                case VaultControllerEventType.HoldUp:
                    alarmType = InternalAlarmType.Alarm;
                    break;
            }

            return alarmType;
        }
    }
}
