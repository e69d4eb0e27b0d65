/*
 * Translates server communication events between Zendenex network alarm frames and Solrovia
 * ServerEventMessage objects. ToOpenSolrovia turns a server online or offline frame into one Comms
 * event addressed to a comms server. ToZendenex turns a server event into a network alarm set or
 * reset payload. It picks the device class from the event address node type and passes numbers
 * through byte clamps. Both return null for codes, node types or event types they do not handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Event translator for server communication events.
    /// </summary>
    internal sealed class ServerEventTranslator : EventTranslatorBase
    {
        public ServerEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Only ServerOnline and ServerOffline are handled, and the function code is read from the
        /// frame rather than the payload. online is true only for ServerOnline. The event type is
        /// always Comms and the cause always None.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            var payload = message.Payload as ZendenexEvent;
            if (payload == null)
                return null;

            var cause = CauseType.None;
            var eventType = ServerEventType.Comms;
            var online = false;
            uint deviceNumber = 0;

            var port = message.CpuCardPort;
            DateTime eventTime = GetDeviceEventTimeUtc(sourceAddress, payload.Time, payload.Date);
            LogicalAddress logicalAddress = null;
            ServerEventMessage serverEventMessage = null;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.ServerOnline:
                    online = true;
                    goto case ZendenexFunctionCode.ServerOffline;

                // intentional fall through.
                case ZendenexFunctionCode.ServerOffline:
                    // If the payload is not a NetworkAlarmMessage, the address stays null and a
                    // message is still built with it. Otherwise only comms server ports are
                    // accepted, and the device number becomes the node id.
                    var networkAlarmMessage = payload as NetworkAlarmMessage;
                    if (networkAlarmMessage != null)
                    {
                        deviceNumber = (uint)networkAlarmMessage.DeviceNumber;
                        CpuCardPortDeviceType deviceType = networkAlarmMessage.DeviceType;                       
                        switch (deviceType)
                        {
                            case CpuCardPortDeviceType.CommsServerPort:
                                logicalAddress = new LogicalAddress(this.SystemId, NodeType.CommsServer, deviceNumber);
                                break;
                            default:
                                return null;
                        }
                    }
                    break;

                default:
                    return null;
            }

            // serverEventMessage is never assigned before this check, so a message is always built
            // here. The CpuCardPort value is given both to the constructor and to Port.
            if (serverEventMessage == null)
            {
                serverEventMessage = new ServerEventMessage(logicalAddress, sourceAddress, eventTime, null, null, cause, null, eventType, online, null, null, port, null, MessageFormat.Open, message.GetBytes()) { Port = port };
            }
            var messageList = new List<Message> { serverEventMessage };
            return messageList;

        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            // Converts to the time zone of the machine running this code, not a site time zone.
            // TimeZoneInfo.ConvertTimeFromUtc throws if UtcTimestamp has Kind Local, and this
            // happens before the type check.
            var convertedTime = TimeZoneInfo.ConvertTimeFromUtc(message.UtcTimestamp, TimeZoneInfo.Local);
            var serverEventMessage = message as ServerEventMessage;
            if (serverEventMessage == null)
                return null;

            var isRestored = serverEventMessage.Restore;

            IZendenexPayload eventPayload;

            CpuCardPortDeviceType deviceTypeOffsetResourcePurposes;
            // Only controller ports, intelligent boxes and server applications are reported; any
            // other node type returns null.
            switch (serverEventMessage.EventAddress.NodeType)
            {
                case NodeType.ControllerPort:
                    deviceTypeOffsetResourcePurposes = CpuCardPortDeviceType.ServerControllerPort;
                    break;

                case NodeType.IntelligentBox:
                    deviceTypeOffsetResourcePurposes = CpuCardPortDeviceType.ServerIntelligentBox;
                    break;

                case NodeType.ServerApplication:
                    deviceTypeOffsetResourcePurposes = CpuCardPortDeviceType.ServerApplication;
                    break;

                default:
                    return null;
            }

            // The comparison uses the value cast to uint, so any NodeId whose uint value is 255 or
            // more becomes 255. For example, 42 stays 42 and 300 becomes 255.
            byte deviceNumber = (uint)serverEventMessage.EventAddress.NodeId < 255 ? (byte)serverEventMessage.EventAddress.NodeId : (byte)255;
            NetworkAlarmType alarmType;
            switch (serverEventMessage.EventType)
            {
                // only support alarms for communications monitoring
                case ServerEventType.Comms:
                        alarmType = NetworkAlarmType.ServerFailed;
                        break;

                // For backup switching the flag is inverted: Restore false produces a reset of
                // OnBackupPort, and Restore true produces a set.
                case ServerEventType.RedundantToBackup:
                        alarmType = NetworkAlarmType.OnBackupPort;
                        isRestored = !serverEventMessage.Restore;
                        break;

                default:
                    return null;
            }
            
            if (isRestored)
            {
                eventPayload = new NetworkAlarmResetEvent(deviceTypeOffsetResourcePurposes, alarmType, deviceNumber, 0, convertedTime);
            }
            else
            {
                eventPayload = new NetworkAlarmSetEvent(deviceTypeOffsetResourcePurposes, alarmType, deviceNumber, 0, convertedTime);
            }

            NetworkElementType lastRtuRepeater = NetworkElementType.Unknown;
            byte lastRtuRepeaterValue = 0;

            // The repeater fields are filled only when the source is a controller port, using its
            // node id passed through BytePacker.ClampToByte with limit 255. Otherwise they stay
            // Unknown and 0.
            if (message.LogicalSourceAddress != null && message.LogicalSourceAddress.Type == NodeType.ControllerPort)
            {
                lastRtuRepeater = NetworkElementType.CpuCardCommsPort;
                lastRtuRepeaterValue = BytePacker.ClampToByte((int)message.LogicalSourceAddress.NodeId, 255);
            }

            // The event's Port goes through BytePacker.ClampToByte with limit 63 to become the
            // outgoing device number.
            var solroviaDeviceNumber = BytePacker.ClampToByte(serverEventMessage.Port, 63);
            return new ZendenexMessage(lastRtuRepeater, solroviaDeviceNumber, lastRtuRepeaterValue, 0, false, false, eventPayload);
        }

        
    }
}
