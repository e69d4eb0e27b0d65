namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Emcs.Translation.Zendenex.Responses;
    
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    
    /// <summary>
    /// Provides translation between Zendenex.Test common class messages and open Solrovia Generic Message Service (GMS) messages.
    /// </summary>
    internal class GmsEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GmsEventTranslator"/> class.
        /// </summary>
        /// <param name="systemId">
        /// The open Solrovia system identifier to be used by the translator. 
        /// </param>
        /// <param name="timeZoneData">
        /// An <see cref="ISiteTimeZones" /> which contains a mapping between site locations and the time zones that they are in.
        /// </param>
        public GmsEventTranslator(int systemId, ISiteTimeZones timeZoneData)
            : this(0, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GmsEventTranslator"/> class.
        /// </summary>
        /// <param name="controllerOffset">
        /// The offset to be used to map input controller node identifiers to open Solrovia controller node identifiers. 
        /// </param>
        /// <param name="systemId">
        /// The open Solrovia system identifier to be used by the translator. 
        /// </param>
        /// <param name="timeZoneData">
        /// An <see cref="ISiteTimeZones" /> which contains a mapping between site locations and the time zones that they are in.
        /// </param>
        public GmsEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Translates message receieved from Zendenex to GMS event message objects.
        /// </summary>
        /// <param name="message">
        /// The Zendenex message being translated.
        /// </param>
        /// <param name="sourceAddress">
        /// The logical source address of the message.
        /// </param>
        /// <param name="sequenceId">
        /// The sequence identifier.
        /// </param>
        /// <param name="sequenceIdReset">
        /// A value indicating whether or not Zendenex has reset its sequence id.
        /// </param>
        /// <returns>
        /// A <see cref="List{Message}" /> containing <see cref="GmsEventMessage" /> objects whose payload data is the data from the original message.
        /// </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // A message without a payload yields null, not an empty collection.
            if (message.Payload == null)
            {
                return null;
            }

            CauseType cause = default(CauseType);
            GmsEventType gmsEventType = default(GmsEventType);
            bool isAlarm = false;
            int objectId = 0;
            int portNumber = message.CpuCardPort;
            DateTime eventTime;

            // When the payload is an ZendenexEvent, the panel's own time and date are converted to
            // UTC using the time zone of the source address's site. Otherwise the arrival time in
            // UTC is used.
            Solrovia.Emcs.Translation.Zendenex.Events.ZendenexEvent genericEvent = message.Payload as ZendenexEvent;
            if (genericEvent != null)
            {
                eventTime = this.GetDeviceEventTimeUtc(sourceAddress, genericEvent.Time, genericEvent.Date);
            }
            else
            {
                eventTime = DateTime.UtcNow;
            }

            GmsEventMessage msg = null;
            switch (message.FunctionCode)
            {

                // Report codes are the unsolicited form and mark the event as an alarm. The
                // matching Res code shares the mapping below with isAlarm left false. C# has no
                // implicit fall-through, so goto case is needed.
                case ZendenexFunctionCode.RtuLocalAlarmReport:
                    isAlarm = true;

                    // Fallthrough...
                    goto case ZendenexFunctionCode.RtuLocalAlarmRes;

                case ZendenexFunctionCode.RtuLocalAlarmRes:
                    NetworkAlarmMessage m = message.Payload as NetworkAlarmMessage;
                    if (m != null)
                    {
                        objectId = m.DeviceNumber;

                        // Only network alarms raised by the local RTU controller are translated.
                        // Other port device types produce no event.
                        if (m.DeviceType != CpuCardPortDeviceType.RtuLocalController)
                        {
                            return null;
                        }

                        // Manual stop and station restart both become Startup, so the two cannot
                        // be told apart afterwards. ToZendenex always sends StationRestart for
                        // Startup.
                        switch (m.AlarmType)
                        {
                            case NetworkAlarmType.FactoryResetReceived:
                                gmsEventType = GmsEventType.FactoryReset;
                                break;

                            case NetworkAlarmType.ManualStop:
                            case NetworkAlarmType.StationRestart:
                                gmsEventType = GmsEventType.Startup;
                                break;

                            default:
                                return null;
                        }
                    }

                    break;

                case ZendenexFunctionCode.AlarmReport:
                    isAlarm = true;

                    // Fallthrough...
                    goto case ZendenexFunctionCode.AlarmRes;

                case ZendenexFunctionCode.AlarmRes:
                    InternalAlarmEvent internalAlarm = message.Payload as InternalAlarmEvent;
                    // The ushort cast keeps only the low 16 bits of the device number. For
                    // example, 70000 becomes 4464.
                    objectId = (ushort)internalAlarm.DeviceNumber;

                    switch (internalAlarm.AlarmType)
                    {
                        case InternalAlarmType.VoiceStatus:
                            gmsEventType = GmsEventType.Startup;
                            break;
                        default:
                            return null;
                    }

                    break;

                case ZendenexFunctionCode.PointIsolateReport:
                    isAlarm = true;

                    // Fallthrough...
                    goto case ZendenexFunctionCode.PointIsolateRes;

                case ZendenexFunctionCode.PointIsolateRes:
                    InternalPointIsolate isolateMsg = message.Payload as InternalPointIsolate;
                    objectId = (ushort)isolateMsg.DeviceNumber;

                    // Isolate types not listed here leave cause at its default value.
                    switch (isolateMsg.IsolateType)
                    {
                        case InternalIsolateEventType.InputIsolateByOperator:
                            cause = CauseType.Operator;
                            break;

                        case InternalIsolateEventType.OutputCommand:
                            cause = CauseType.Controller;
                            break;

                        case InternalIsolateEventType.StructuredProgramming:
                            cause = CauseType.ProgrammingDevice;
                            break;

                        case InternalIsolateEventType.IsolateDuringPrewalkTest:
                            cause = CauseType.SystemAutomatic;
                            break;
                    }

                    // Only input isolations become events. Any other device type returns null,
                    // even though cause was already set.
                    switch (isolateMsg.DeviceType)
                    {
                        case SolroviaDeviceType.Input:
                            gmsEventType = GmsEventType.IsolatedInputEvent;
                            break;

                        default:
                            return null;
                    }

                    break;

                case ZendenexFunctionCode.RtuStatusReport:
                    IZendenexStatusReport status = message.Payload as IZendenexStatusReport;
                    objectId = (ushort)status.DeviceNumber;

                    switch (status.StatusType)
                    {
                        case RtuStatusType.NetworkNormal:
                            gmsEventType = GmsEventType.NetworkNormal;
                            break;
                        default:
                            return null;
                    }

                    break;

                // Upload responses pass through whole as a Reserved event: object 1, default
                // cause, not an alarm, and the raw bytes carry the data. The address comes from
                // DetermineEventAddress, not the GenericIO node built below. If the payload is not
                // an RtuUploadGmsDataResponse, msg stays null and the generic path below builds
                // the message.
                case ZendenexFunctionCode.RtuUploadGmsDataResponse:
                    RtuUploadGmsDataResponse r = message.Payload as RtuUploadGmsDataResponse;
                    if (r != null)
                    {
                        LogicalAddress eventAddress = this.DetermineEventAddress(message);

                        msg = new GmsEventMessage(eventAddress, sourceAddress, eventTime, 1, null, null, default(CauseType), null, GmsEventType.Reserved, false, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes());
                    }

                    break;
                default:
                    // Unhandled function codes yield null, the default for the interface type.
                    return default(ICollection<Message>);
            }

            // Only the upload case sets msg earlier; every other case builds its event here.
            if (msg == null)
            {
                // (uint)(ushort) keeps the node id in 0..65535 and stops a negative int from
                // sign-extending. For example, -1 becomes 65535 rather than 4294967295.
                LogicalAddress eventAddress = new LogicalAddress(this.SystemId, NodeType.GenericIO, (uint)(ushort)objectId);

                msg = new GmsEventMessage(eventAddress, sourceAddress, eventTime, (uint)objectId, null, null, cause, null, gmsEventType, isAlarm, Solrovia.Messaging.Enums.MessageFormat.OpenSolrovia, message.GetBytes())
                {
                    PortNumber = portNumber
                };
            }

            // A successful translation always yields exactly one event.
            List<Message> translated = new List<Message>() { msg };

            return translated;
        }

        /// <summary>
        /// Translates a Solrovia<see cref="Message" /> to a ZendenexMessage message.
        /// </summary>
        /// <param name="message">
        /// The message being translated.
        /// </param>
        /// <returns>
        /// The translated message or null if there is no translation.
        /// </returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Outgoing payloads carry the message timestamp in this machine's local time zone.
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(message.UtcTimestamp, TimeZoneInfo.Local);

            GmsEventMessage solroviaMessage = message as GmsEventMessage;
            if (solroviaMessage == null)
            {
                return null;
            }

            ZendenexEvent payload;

            CpuCardPortDeviceType deviceType = CpuCardPortDeviceType.RtuLocalController;

            NetworkAlarmType networkAlarmType = NetworkAlarmType.ClPassThroughPort;
            uint nodeId = solroviaMessage.EventAddress.NodeId;
            // Panel object numbers are one byte, so node ids of 255 or more are sent as 255. For
            // example, 300 becomes 255.
            byte networkObjectId = nodeId < 255 ? (byte)nodeId : (byte)255;

            bool isRtuType = false;

            RtuStatusType statusType = RtuStatusType.NetworkNormal;

            bool isIntrumentAlarm = false;

            InternalAlarmType internalAlarmType = InternalAlarmType.VoiceStatus;

            switch (solroviaMessage.EventType)
            {
                case GmsEventType.Startup:
                    networkAlarmType = NetworkAlarmType.StationRestart;
                    break;

                case GmsEventType.FactoryReset:
                    networkAlarmType = NetworkAlarmType.FactoryResetReceived;
                    break;

                case GmsEventType.NetworkNormal:
                    statusType = RtuStatusType.NetworkNormal;
                    isRtuType = true;
                    break;

                case GmsEventType.IsolatedInputEvent:
                    isIntrumentAlarm = true;
                    break;

                case GmsEventType.Reserved:
                    // Reserved events go back as an upload-data response with null data, addressed
                    // by RTU number with port 0.
                    return new ZendenexMessage(this.DetermineRtuNumber(solroviaMessage), 0, false, false, new RtuUploadGmsDataResponse(null));

                default:
                    return null;
            }

            if (isRtuType)
            {
                payload = new RtuStatusReportEvent(SolroviaDeviceType.Input, statusType, networkObjectId, now);

                return new ZendenexMessage(this.DetermineRtuNumber(solroviaMessage), 0, false, false, payload);
            }

            if (isIntrumentAlarm)
            {
                // The GMS cause is mapped back to a panel isolate type.
                InternalIsolateEventType internalIsoType = EventTranslatorBase.ConvertIsolateCause(solroviaMessage.Cause);

                // Restore selects the deisolate payload. The object number is always 0 here, and
                // the alarm type is always VoiceStatus.
                if (solroviaMessage.Restore)
                {
                    payload = new InternalPointDeisolateEvent(SolroviaDeviceType.Input, internalIsoType, internalAlarmType, 0, now);
                }
                else
                {
                    payload = new InternalPointIsolateEvent(SolroviaDeviceType.Input, internalIsoType, internalAlarmType, 0, now);

                }

                return new ZendenexMessage(this.DetermineRtuNumber(solroviaMessage), 0, false, false, payload);
            }
            else
            {
                if (solroviaMessage.Restore)
                {
                    payload = new NetworkAlarmResetEvent(deviceType, networkAlarmType, networkObjectId, 0, now);
                }
                else
                {
                    payload = new NetworkAlarmSetEvent(deviceType, networkAlarmType, networkObjectId, 0, now);
                }

                byte sourceObjectNumber = 0;
                NetworkElementType subnetId = NetworkElementType.RtuNetwork;
                // Messages from a comm link go out on the pass-through subnet, with the link's
                // node id as source object number, capped at 255. All others use the RTU network
                // with source object 0.
                if (message.LogicalSourceAddress != null && message.LogicalSourceAddress.Type == NodeType.CommLink)
                {
                    subnetId = NetworkElementType.ClPassThroughPort;
                    sourceObjectNumber = BytePacker.ClampToByte((int)message.LogicalSourceAddress.NodeId, 255);
                }

                // Only 6 bits for targetPortNumber
                byte targetPortNumber = BytePacker.ClampToByte(solroviaMessage.PortNumber, 63);
                return new ZendenexMessage(subnetId, targetPortNumber, sourceObjectNumber, 0, false, false, payload);
            }
        }
    }
}
