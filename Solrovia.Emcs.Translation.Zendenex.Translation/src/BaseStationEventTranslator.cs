/*
 * Translates base-station events between the Zendenex message format and the messaging layer's
 * BaseStationEventMessage types, in both directions. ToOpenSolrovia picks a branch on the function
 * code (alarm or restoral, alarm reminder, status report). Each branch reads the typed payload and
 * works out an event type, an element type and number, an event address and a bus id. It then
 * builds one BaseStationEventMessage, or a BaseStationElementEvent for Board events. ToZendenex
 * goes the other way: it switches on the event type to choose a network element, an alarm type or
 * a ready-made payload, then wraps the result in a new ZendenexMessage. The two private helpers,
 * convert and convertElementType, hold the alarm-type and element-type tables used by the inbound
 * direction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;


namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Base Station Related Event Translator
    /// </summary>
    internal class BaseStationEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationEventTranslator"/> class.
        /// </summary>
        /// <param name="systemId">Identifies the system in the messaging infrastructure.</param>
        /// <param name="timeZoneData">Provides site-to-UTC time offset information required to translate EMCS time into UTC time.</param>
        public BaseStationEventTranslator(int systemId, ISiteTimeZones timeZoneData) : base(systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Converts a Solrovia 1000 message into SolroviaOpen events.
        /// </summary>
        /// <param name="message">The <see cref="ZendenexMessage"/> to convert.</param>
        /// <param name="sourceAddress">The Messaging source address.</param>
        /// <param name="sequenceId">The sequence number for ordering and checking for missed messages.</param>
        /// <param name="sequenceIdReset">True if the sequence number should be considered reset.</param>
        /// <returns>Returns a collection of <see cref="Message"/> objects.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "eventTime")]
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // A payload that is not an ZendenexEvent yields null, not an empty collection. Callers
            // must handle null.
            var zendenexEvent = message.Payload as ZendenexEvent;

            // Any payload of another type stops here, before the event time is computed from its
            // fields.
            if (zendenexEvent == null)
                return null;

            // These locals hold the defaults that a branch below keeps unless it overwrites them.
            // The cause is never changed, so every produced event carries CauseType.None, and
            // non-Board events keep element type BaseStation and element number 0.
            var cause = CauseType.None;
            BaseStationEventType? baseStationEventType = null;
            var baseStationElementType = BaseStationElementType.BaseStation;
            var elementNumber = 0;
            var restore = false;
            var reminder = false;
            var cpuCardPort = message.CpuCardPort;
            // The UTC time is worked out by the base class from the payload's own time and date
            // fields and the source address. It is fixed here, before any branch can change the
            // event address.
            var eventTime = GetDeviceEventTimeUtc(sourceAddress, zendenexEvent.Time, zendenexEvent.Date);
            // The event address starts out built from the link source address. Only the
            // BaseStation, Processor and DigitalDistribution alarm cases replace it.
            var eventAddress = new LogicalAddress(sourceAddress);
            // The bus id defaults to the source node id and is replaced only where the alarm line
            // number names the real source.
            var busId = sourceAddress.NodeId;
            BaseStationEventMessage eventMessage = null;

            // Restorals and alarms share one path, because restorals carry the same alarm payload
            // and differ only in the restore flag set below.
            if (message.FunctionCode == ZendenexFunctionCode.Restoral || message.FunctionCode == ZendenexFunctionCode.Alarm)
            {
                if (message.FunctionCode == ZendenexFunctionCode.Restoral)
                {
                    // For restoral, we need to determine the corresponding event type of the alarm which only has rendition for alarms,
                    // therefore we are going to reuse the alarm conversion logic.
                    restore = true;
                }

                // If the payload is not a NetworkAlarmMessage, the event type stays null, and the
                // check after the branches returns null.
                var networkAlarmMessage = zendenexEvent as NetworkAlarmMessage;

                // Handle alarms here
                if (networkAlarmMessage != null)
                {
                    var elementType = message.ElementType;
                    var num = message.ElementNumber;
                    // The alarm type decides the event type before the element switch, because the
                    // Board checks below depend on it. An unmapped alarm type leaves null and ends
                    // in a null result.
                    baseStationEventType = convert(networkAlarmMessage.AlarmType);

                    // Note that due to inconsistencies with sourcing the bus ID, we need to bus specific source address.  We have observed
                    // 201 events sourced from a bus address and not from the link source address. To accommodate receipt of such message
                    // we need to build the event source between the link and bus address (the actual source).
                    switch (elementType)
                    {
                        case NetworkElementType.BaseStation:
                        case NetworkElementType.Processor:
                        case NetworkElementType.DigitalDistribution:
                            // The line number in the alarm becomes the bus id, and it is also used
                            // as the node id of the rebuilt event address.
                            busId = (uint)networkAlarmMessage.LineNumber;
                            // A LAN port device gives a Bus node address, and every other device
                            // type gives a Link node. For example, line number 3 with LANPort
                            // gives LogicalAddress(SystemId, Bus, 3), and with CPUModule gives a
                            // Link node 3. ToZendenex checks for the Bus type to pick the LAN port
                            // device again for AcFailure.
                            switch (networkAlarmMessage.DeviceType)
                            {
                                case CpuCardPortDeviceType.LANPort:
                                    eventAddress = new LogicalAddress(SystemId, NodeType.Bus, busId);
                                    break;
                                default:
                                    eventAddress = new LogicalAddress(SystemId, NodeType.Link, busId);
                                    break;
                            }

                            // Only Board failures identify a specific board. For these three
                            // element types, the board is taken from the payload's device type and
                            // not from the message's element type.
                            if (baseStationEventType != null && baseStationEventType == BaseStationEventType.Board)
                            {
                                switch (networkAlarmMessage.DeviceType)
                            {
                                case CpuCardPortDeviceType.CPUModule:
                                    baseStationElementType = BaseStationElementType.BaseStationCpu;
                                    break;
                                case CpuCardPortDeviceType.SpeechSynthesisCard:
                                    baseStationElementType = BaseStationElementType.SpeechSynthesisCard;
                                    break;
                                case CpuCardPortDeviceType.DialerModule:
                                    baseStationElementType = BaseStationElementType.DialerCard;
                                    break;
                                case CpuCardPortDeviceType.PowerSupply:
                                    baseStationElementType = BaseStationElementType.PowerSupply1;
                                    break;
                                case CpuCardPortDeviceType.SerialController:
                                    baseStationElementType = BaseStationElementType.SerialCard;
                                    break;
                                case CpuCardPortDeviceType.WANPort:
                                    baseStationElementType = BaseStationElementType.WanPort1;
                                    break;
                                case CpuCardPortDeviceType.LANPort:
                                    baseStationElementType = BaseStationElementType.LAN;
                                    break;
                                case CpuCardPortDeviceType.BaseStation:
                                case CpuCardPortDeviceType.WANPort2:
                                case CpuCardPortDeviceType.SerialPort:
                                    baseStationElementType = BaseStationElementType.UnknownBoard;
                                    break;
                                // Device types not listed fall back to the plain BaseStation
                                // element.
                                default:
                                    baseStationElementType = BaseStationElementType.BaseStation;
                                    break;
                            }

                            // The element number of a Board event is the line number, the same
                            // value used as bus id above.
                            elementNumber = networkAlarmMessage.LineNumber;
                        }
                            break;
                        // For these element types, the event keeps the original source address and
                        // bus id, and only the element details come from the message header.
                        case NetworkElementType.PowerSupply:
                        case NetworkElementType.MidLevel:
                        case NetworkElementType.SerialCard:
                        case NetworkElementType.Lan:
                        case NetworkElementType.Wan:
                        case NetworkElementType.Dialer:
                        case NetworkElementType.RelayCard:
                            // The element type is converted only for Board events. The element
                            // number is copied for every event type, although only a Board event
                            // carries it in the message built below.
                            if (baseStationEventType != null && baseStationEventType == BaseStationEventType.Board)
                                baseStationElementType = convertElementType(elementType, num);
                            elementNumber = num;
                            break;

                        // Any other network element type drops the whole message, even when the
                        // alarm type was mapped.
                        default:
                            return null;
                    }
                }
            }
            else if (message.FunctionCode == ZendenexFunctionCode.AlarmReminder)
            {
                // Reminders are recognised by payload type. Any other payload leaves the event
                // type null, so the method returns null. The restore flag is never set on this
                // path.
                if (zendenexEvent is NetworkAlarmReminderReportEvent e)
                {
                    reminder = true;
                    var elementType = message.ElementType;
                    var num = message.ElementNumber;
                    baseStationEventType = convert(e.AlarmType);

                    // A reminder keeps its converted event type with Reminder set. Board reminders
                    // also carry the element, and mid-level communication reminders become the
                    // dedicated Reminder type that ToZendenex turns back into a reminder report.
                    switch (baseStationEventType)
                    {
                        // Board reminders take the element from the message header through
                        // convertElementType. Here every element type is accepted, and unlisted
                        // ones map to BaseStation.
                        case BaseStationEventType.Board:
                            baseStationElementType = convertElementType(elementType, num);
                            elementNumber = num;
                            break;
                        // Other converted types pass through unchanged with only the Reminder flag
                        // set.
                        case BaseStationEventType.MidLevelCommunications:
                            baseStationEventType = BaseStationEventType.Reminder;
                            break;
                    }
                }
            }
            else if (message.FunctionCode == ZendenexFunctionCode.StatusReport)
            {
                var zendenexStatusReportingEvent = zendenexEvent as NetworkStatusReportEvent;

                // A payload that is not a NetworkStatusReportEvent leaves the event type null and
                // produces no event. Every status report on this path keeps restore false.
                if (zendenexStatusReportingEvent != null)
                {
                    switch (zendenexStatusReportingEvent.StatusType)
                    {
                        case Zendenex.Events.NetworkStatusType.MidLevelCommunicationsFailure:
                            baseStationEventType = BaseStationEventType.MidLevelCommunications;
                            // A mid-level communications failure status report is raised as an
                            // alarm, not a restoral. Likewise, BaseStationCommunicationsFailure below maps
                            // to the same event type with restore left false.
                            restore = false;
                            break;

                        case Zendenex.Events.NetworkStatusType.BaseStationCommunicationsFailure:
                            baseStationEventType = BaseStationEventType.MidLevelCommunications;
                            break;

                        case Zendenex.Events.NetworkStatusType.LowBaseStationAuxBatteryVoltage:
                            baseStationEventType = BaseStationEventType.BaseStationBatteryLow;
                            break;

                        case Zendenex.Events.NetworkStatusType.BaseStationAuxBatteryChargerOff:
                            baseStationEventType = BaseStationEventType.BatteryCharger;
                            break;

                        case Zendenex.Events.NetworkStatusType.AuxContactOpen:
                            baseStationEventType = BaseStationEventType.AuxiliaryOutput;
                            break;

                        case Zendenex.Events.NetworkStatusType.OverCurrent:
                            baseStationEventType = BaseStationEventType.BattesryOvercurrent;
                            break;

                        case Zendenex.Events.NetworkStatusType.CommunicationsActivity:
                            baseStationEventType = BaseStationEventType.Activity;
                            break;

                        case Zendenex.Events.NetworkStatusType.BaseStationAuxBatteryChargerMalfunction:
                            baseStationEventType = BaseStationEventType.BaseStationBatteryMalfunction;
                            break;

                        case Zendenex.Events.NetworkStatusType.ChassisIntrusion:
                            baseStationEventType = BaseStationEventType.ChassisIntrusion;
                            break;
                        // Status types not listed drop the message.
                        default:
                            return null;
                    }
                }
            }
            else
            {
                // Any other function code is not a base-station event for this translator.
                return null;
            }

            // A null here covers every path that recognised the function code but could not map
            // the payload to an event type.
            if (!baseStationEventType.HasValue)
                return null;

            if (eventMessage == null)
            {
                // Only Board events get the element subtype, which carries the element type and
                // number. All other types use the plain message, so their element details are
                // discarded. Both forms carry the raw Zendenex bytes, the CPU card port from the
                // header and the reminder flag.
                if (baseStationEventType.Value == BaseStationEventType.Board)
                {
                    eventMessage = new BaseStationElementEvent(
                        eventAddress, sourceAddress, eventTime, busId, null, null, cause, null,
                        baseStationEventType.Value, baseStationElementType, elementNumber, restore,
                        MessageFormat.Zendenex, message.GetBytes()) {CpuPortId = cpuCardPort};
                    eventMessage.Reminder = reminder;
                }
                else
                {
                    eventMessage = new BaseStationEventMessage(
                        eventAddress, sourceAddress, eventTime, busId, null, null, cause, null,
                        baseStationEventType.Value, restore,
                        MessageFormat.Zendenex, message.GetBytes()) {CpuPortId = cpuCardPort};
                    eventMessage.Reminder = reminder;
                }
            }

            // The result is always a single-event list once a type was mapped.
            var list = new List<Message> {eventMessage};
            return list;
        }

        /// <summary>
        /// Maps a network element type from the message header to a base-station element type.
        /// Element number 1 selects the first power supply or WAN port, and any other number,
        /// including 0, selects the second. MidLevel, SerialCard and Lan all map to SerialCard.
        /// BaseStation, Processor and any other unlisted type fall to the default BaseStation.
        /// </summary>
        private static BaseStationElementType convertElementType(NetworkElementType elementType, int elementNumber)
        {
            switch (elementType)
            {
                case NetworkElementType.DigitalDistribution:
                    return BaseStationElementType.BaseStationCpu;
                case NetworkElementType.PowerSupply:
                    return elementNumber == 1 ? BaseStationElementType.PowerSupply1 : BaseStationElementType.PowerSupply2;
                case NetworkElementType.Dialer:
                    return BaseStationElementType.DialerCard;
                case NetworkElementType.MidLevel:
                case NetworkElementType.SerialCard:
                case NetworkElementType.Lan:
                    return BaseStationElementType.SerialCard;
                case NetworkElementType.Wan:
                    if (elementNumber == 1)
                        return BaseStationElementType.WanPort1;
                    return BaseStationElementType.WanPort2;
                case NetworkElementType.RelayCard:
                    return BaseStationElementType.RelayCard;
                default:
                    return BaseStationElementType.BaseStation;
            }
        }

        /// <summary>
        /// Alarm types not listed return null, which makes ToOpenSolrovia return null for that
        /// message.
        /// </summary>
        private static BaseStationEventType? convert(NetworkAlarmType alarmType)
        {
            // BoardFailure is the only alarm type that yields Board, so it alone leads to element
            // details. The other cases group several hardware alarms into one fault, power fault,
            // communication or restore event type.
            switch (alarmType)
            {
                case NetworkAlarmType.BoardFailure:
                    return BaseStationEventType.Board;
                case NetworkAlarmType.Processor:
                case NetworkAlarmType.Dialer:
                case NetworkAlarmType.Relay:
                case NetworkAlarmType.LanPortCommunications:
                case NetworkAlarmType.WanPortCommunications:
                case NetworkAlarmType.SerialPortCommunications:
                case NetworkAlarmType.SpeechSynthesisCard:
                case NetworkAlarmType.LowBatteryOrACfailure:
                    return BaseStationEventType.BaseStationFault;
                case NetworkAlarmType.BatteryFuseBlown:
                case NetworkAlarmType.LowBaseStationVoltage:
                    return BaseStationEventType.BaseStationPowerFault;
                case NetworkAlarmType.CommunicationRestore:
                case NetworkAlarmType.MidLevelCommunicationRestore:
                    return BaseStationEventType.CommunicationResumed;
                case NetworkAlarmType.MidLevelCommunicationFailure:
                    return BaseStationEventType.MidLevelCommunications;
                case NetworkAlarmType.Restore:
                    return BaseStationEventType.BaseStationBatteryOK;
                case NetworkAlarmType.BaseStationRestore:
                    return BaseStationEventType.BaseStationCommOk;
            }
            return null;
        }

        /// <summary>
        /// Converts <see cref="Message"/> into a platform specific message.
        /// </summary>
        /// <param name="message">The message to convert.</param>
        /// <returns>Returns a solrovia 1000 format message.</returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // The timestamp is converted to the local time zone of the running machine, not
            // through the site time zone data used on the inbound path. It is computed before the
            // type check, so it is also worked out for messages that are then rejected.
            var eventTime = TimeZoneInfo.ConvertTimeFromUtc(message.UtcTimestamp, TimeZoneInfo.Local);

            // Only base-station events, including the BaseStationElementEvent subtype, are
            // translated; any other message yields null.
            if (!(message is BaseStationEventMessage baseStationEvent))
                return null;

            // A case that sets this variable supplies the full payload itself. Cases that leave it
            // null only choose the element and alarm type, and the generic set or reset alarm is
            // built after the switch.
            ZendenexEvent solrovia = null;
            // For now default to the base station
            var elementType = NetworkElementType.BaseStation;
            // These defaults stand for the base station itself with a board failure alarm and
            // element number 0 unless a case overrides them.
            var alarmType = NetworkAlarmType.BoardFailure;
            byte elementNumber = 0;
            // The node id is capped to fit a byte, so id 12 stays 12, while 255 or more, such as
            // 300, becomes 255.
            var nodeId = baseStationEvent.EventAddress.NodeId < 255u ? (byte)baseStationEvent.EventAddress.NodeId : (byte)255;

            // Now process the specific event generating the appropriate solrovia event
            switch (baseStationEvent.EventType)
            {
                // The first power supply keeps element number 0; only the second sets 2.
                case BaseStationEventType.PowerSupply1Failure:
                    elementType = NetworkElementType.PowerSupply;
                    alarmType = NetworkAlarmType.BoardFailure;
                    break;
                case BaseStationEventType.PowerSupply2Failure:
                    elementType = NetworkElementType.PowerSupply;
                    alarmType = NetworkAlarmType.BoardFailure;
                    elementNumber = 2;
                break;
                case BaseStationEventType.DialerFailure:
                    elementType = NetworkElementType.Dialer;
                    alarmType = NetworkAlarmType.BoardFailure;
                break;
                // AC failure builds the device-type form of the alarm. The device is PowerSupply,
                // or LANPort when the event address is a Bus node, matching the inbound rule that
                // made LAN port alarms Bus-addressed. Restore chooses a reset over a set, and the
                // trailing numeric argument is 0.
                case BaseStationEventType.AcFailure:
                    var deviceType = CpuCardPortDeviceType.PowerSupply;
                    if (baseStationEvent.EventAddress.Type == NodeType.Bus)
                    {
                      deviceType = CpuCardPortDeviceType.LANPort;
                    }
                    solrovia = (baseStationEvent.Restore) 
                        ? new NetworkAlarmResetEvent(
                            deviceType, NetworkAlarmType.BoardFailure, 
                            nodeId, 0, eventTime) 
                        : new NetworkAlarmSetEvent(
                            deviceType, NetworkAlarmType.BoardFailure, 
                            nodeId, 0, eventTime);
                      break;
                // This undoes the inbound rule that turned mid-level communication reminders into
                // Reminder. The payload is a reminder report whatever the restore flag holds.
                case BaseStationEventType.Reminder:
                    elementType = NetworkElementType.PowerSupply;
                    solrovia = new NetworkAlarmReminderReportEvent(SolroviaNetworkType.BaseStationCommunication, 
                        NetworkAlarmType.MidLevelCommunicationFailure, nodeId, eventTime);
                    break;
                // Status report payloads, like this one and the battery, charger and auxiliary
                // output cases below, ignore the restore flag. BaseStationCommunicationsFailure
                // maps back to MidLevelCommunications on the inbound path.
                case BaseStationEventType.MidLevelCommunications:
                    elementType = NetworkElementType.PowerSupply;
                    solrovia = new NetworkStatusReportEvent(SolroviaNetworkType.BaseStationCommunication, Zendenex.Events.NetworkStatusType.BaseStationCommunicationsFailure,
                        nodeId, eventTime);
                    break;
                case BaseStationEventType.BaseStationBatteryLow:
                    elementType = NetworkElementType.PowerSupply;
                    solrovia = new NetworkStatusReportEvent(SolroviaNetworkType.BaseStationCommunication, Zendenex.Events.NetworkStatusType.LowBaseStationAuxBatteryVoltage,
                        nodeId, eventTime);
                    break;
                case BaseStationEventType.CommunicationResumed:
                    elementType = NetworkElementType.MidLevel;
                    alarmType = NetworkAlarmType.MidLevelCommunicationRestore;
                    break;
                case BaseStationEventType.BatteryCharger:
                    elementType = NetworkElementType.PowerSupply;
                    solrovia = new NetworkStatusReportEvent(SolroviaNetworkType.BaseStationCommunication, Zendenex.Events.NetworkStatusType.BaseStationAuxBatteryChargerOff,
                        nodeId, eventTime);
                    break;
                case BaseStationEventType.AuxiliaryOutput:
                    elementType = NetworkElementType.PowerSupply;
                    solrovia = new NetworkStatusReportEvent(SolroviaNetworkType.BaseStationCommunication, Zendenex.Events.NetworkStatusType.AuxContactOpen,
                        nodeId, eventTime);
                    break;
                // Unlike the other status reports, this one is addressed by CPU port type, using
                // the event's CPU port id or 0 when none is set, instead of the node id.
                case BaseStationEventType.BattesryOvercurrent:
                    elementType = NetworkElementType.BaseStation;
                    solrovia = new NetworkStatusReportEvent(SolroviaNetworkType.CpuPort, Zendenex.Events.NetworkStatusType.OverCurrent,
                        baseStationEvent.CpuPortId.HasValue ? baseStationEvent.CpuPortId.Value : 0, eventTime);
                    break;
                // Both WAN port failures share the Wan element and are told apart only by element
                // number 0 or 2.
                case BaseStationEventType.WanPort1Failure:
                case BaseStationEventType.WanPort2Failure:
                    elementType = NetworkElementType.Wan;
                    alarmType = NetworkAlarmType.BoardFailure;
                    if (baseStationEvent.EventType == BaseStationEventType.WanPort2Failure)
                        elementNumber = 2;
                    break;
                case BaseStationEventType.RelayCardFailure:
                    elementType = NetworkElementType.RelayCard;
                    alarmType = NetworkAlarmType.BoardFailure;
                    break;
                // A Board event carries its board only in the BaseStationElementEvent subtype. A
                // plain BaseStationEventMessage, or an element type with no case below (such as
                // BaseStationCpu, SpeechSynthesisCard, UnknownBoard or BaseStation), keeps the
                // BaseStation element with number 0.
                case BaseStationEventType.Board:
                    alarmType = NetworkAlarmType.BoardFailure;

                    var baseStationElementEvent = baseStationEvent as BaseStationElementEvent;

                    if (baseStationElementEvent != null)
                        // For now discriminate between boards summarized into an event.  In the future we should add additional reporting information
                        // for now we are going to leave it as part of the link address which makes the alarm stateful
                        switch (baseStationElementEvent.ElementType)
                        {
                            case BaseStationElementType.DialerCard:
                                elementType = NetworkElementType.Dialer;
                                // Only dialer and relay boards pass their stored element number
                                // through, cast to a byte. Power supply and WAN boards use the
                                // fixed 0 or 2 instead.
                                elementNumber = (byte)baseStationElementEvent.ElementNumber;
                                break;
                            case BaseStationElementType.RelayCard:
                                elementType = NetworkElementType.RelayCard;
                                elementNumber = (byte)baseStationElementEvent.ElementNumber;
                                break;
                            case BaseStationElementType.WanPort1:
                                elementType = NetworkElementType.Wan;
                                break;
                            case BaseStationElementType.WanPort2:
                                elementType = NetworkElementType.Wan;
                                elementNumber = 2;
                                break;
                            case BaseStationElementType.PowerSupply1:
                                elementType = NetworkElementType.PowerSupply;
                                break;
                            case BaseStationElementType.PowerSupply2:
                                elementType = NetworkElementType.PowerSupply;
                                elementNumber = 2;
                                break;
                            // Serial card and LAN boards both go out as the MidLevel element.
                            case BaseStationElementType.SerialCard:
                            case BaseStationElementType.LAN:
                                elementType = NetworkElementType.MidLevel;
                                break;
                        }
                    break;
                // Event types with no case, for example BaseStationFault, BaseStationPowerFault,
                // Activity or ChassisIntrusion, produce null, even though ToOpenSolrovia can emit
                // them.
                default:
                    return null;
            }

            // Cases that only chose an element and alarm type get a set alarm here, or a reset
            // alarm when the event is a restore, addressed by the clamped node id.
            if (solrovia == null)
            {
                solrovia = (baseStationEvent.Restore) 
                    ? new NetworkAlarmResetEvent(SolroviaNetworkType.BaseStationCommunication, alarmType, 
                        nodeId, eventTime) 
                    : new NetworkAlarmSetEvent(SolroviaNetworkType.BaseStationCommunication, alarmType, 
                        nodeId, eventTime);
            }

            // If the origin of the event is from a Bus/Base (e.g. Sector ~4700 BaseStation events) use "NetworkElementType.DigitalDistribution"
            if ((message.LogicalSourceAddress != null) && (message.LogicalSourceAddress.Type == NodeType.BaseStation))
            {
                // A BaseStation-typed source address overrides whatever element type and number
                // the switch chose, and the source node id becomes the element number instead.
                elementType = NetworkElementType.DigitalDistribution;
                elementNumber = BytePacker.ClampToByte((int)message.LogicalSourceAddress.NodeId, 255);
            }

            // A missing CPU port id becomes 0 before it is passed to BytePacker.ClampToByte with a
            // limit of 63.
            var solroviaCpuCardPort = BytePacker.ClampToByte(baseStationEvent.CpuPortId.GetValueOrDefault(), 63);

            // The header carries the element type, CPU port and element number chosen above, with
            // the chosen payload inside.
            return new ZendenexMessage(elementType, solroviaCpuCardPort, elementNumber, 0, false, false, solrovia);
        }
    }
}
