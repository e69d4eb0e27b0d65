/*
 * Translates digital receiver alarm events between the Zendenex wire format and open SOLROVIA
 * messages, in both directions. ToOpenSolrovia reads a ZendenexEvent payload and takes set or
 * reset from the function code. For network alarm messages it also takes the device number and
 * alarm type, then wraps everything in one DigitalReceiverEventMessage with the raw bytes and CPU
 * card port. ToZendenex reverses this, building a network alarm set or reset event and packing it
 * with a clamped port and source address. Both return null for input they do not handle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Relies on EventTranslatorBase for SystemId and device time conversion and declares no fields
    /// of its own.
    /// </summary>
    internal class DigitalReceiverEventTranslator : EventTranslatorBase
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of <see cref="DigitalReceiverEventTranslator"/>
        /// </summary>
        public DigitalReceiverEventTranslator(int systemId, ISiteTimeZones timeZoneData)
            : base(systemId, timeZoneData) { }

        #endregion

        #region EventTranslatorBase Overrides

        /// <summary>
        /// Converts an event received from a PPC1000 unit to an open SOLROVIA Message
        /// </summary>
        /// <remarks>
        /// If the function code is unrecognized, null is returned.
        /// </remarks>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "eventTime")]
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            ZendenexEvent pevent = message.Payload as ZendenexEvent;
            // Payloads that are not events, including a null payload, produce null rather than an
            // empty list.
            if (pevent == null) return null;


            CauseType causeType = CauseType.Undefinded;
            DigitalReceiverEventType eventType = DigitalReceiverEventType.DigitalReceiverEvent;
            bool restore = false;
            uint deviceNumber = 0;
            int port = message.CpuCardPort;
            // The base class turns the event's own time and date fields into UTC, given the source
            // address.
            DateTime eventTime = GetDeviceEventTimeUtc(sourceAddress, pevent.Time, pevent.Date);
            LogicalAddress eventDeviceAddress = null;
            DigitalReceiverEventMessage nshe = null;

            // Only alarm set and reset are translated, and reset marks the event as a restore; any
            // other function code yields null.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.AlarmReset:
                    restore = true;
                    break;
                case ZendenexFunctionCode.AlarmSet:
                    break;
                default:
                    {
                        return null;
                    }
            }


            // For events that are not network alarms, the address stays null, the device number 0
            // and the type generic.
            if (pevent is NetworkAlarmMessage)
            {
                var nam = (NetworkAlarmMessage)pevent;
                deviceNumber = (uint)nam.DeviceNumber;
                // Only network devices get an address; alarms from any other port device type are
                // dropped with null.
                switch (nam.DeviceType)
                {
                    case CpuCardPortDeviceType.NetworkDevice:
                        eventDeviceAddress = new LogicalAddress(this.SystemId, NodeType.DigitalReceiverEvent, deviceNumber);
                        break;
                    default:
                        return null;
                }

                // Hostage alarms get a distinct type, and every other alarm type maps to the
                // generic digital receiver event.
                switch (nam.AlarmType)
                {
                    case NetworkAlarmType.HostiageAlarm:
                        eventType = DigitalReceiverEventType.ClosedCircuitHostage;
                        break;
                    default:
                        eventType = DigitalReceiverEventType.DigitalReceiverEvent;
                        break;
                }
            }

            if (nshe == null)
            {
                // Cause stays Undefinded, the raw message bytes are attached under
                // BinaryLogEventName, and the CPU card port is copied onto the message.
                nshe = new DigitalReceiverEventMessage(eventDeviceAddress, sourceAddress, eventTime, deviceNumber, null, null, causeType, null, eventType, restore, MessageFormat.BinaryLogEventName, message.GetBytes())
                {
                    PortNumber = port
                };
            }

            // A successful translation always yields a one-element list.
            List<Message> list = new List<Message>();
            list.Add(nshe);

            return list;
        }

        /// <summary>
        /// Converts an open SOLROVIA message to a PPC1000 message
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Converts the UTC timestamp to the local zone of the machine running this code, not
            // through the base class conversion used inbound.
            DateTime eventTime = TimeZoneInfo.ConvertTimeFromUtc(message.UtcTimestamp, TimeZoneInfo.Local);
            var nsm = message as DigitalReceiverEventMessage;
            if (nsm == null) return null;

            ZendenexEvent p1KEvent = null;
            var cpuCardPortDeviceType = CpuCardPortDeviceType.NetworkDevice;
            NetworkAlarmType alarmType;
            // NodeId values of 255 or more saturate at 255; for example NodeId 300 becomes 255,
            // while 12 stays 12.
            byte deviceNumber = (byte)(nsm.EventAddress.NodeId < 255 ? (byte)nsm.EventAddress.NodeId : 255); // zero based device number in network

            // Event types other than these two have no Zendenex alarm type and return null.
            switch (nsm.EventType)
            {
                case DigitalReceiverEventType.DigitalReceiverEvent:
                    alarmType = NetworkAlarmType.GenericAlarm;
                    break;
                case DigitalReceiverEventType.ClosedCircuitHostage:
                    alarmType = NetworkAlarmType.HostiageAlarm;
                    break;
                default:
                    return null;
            }

            // Restore selects a reset event, mirroring AlarmReset on the inbound side; otherwise a
            // set event is built, in both cases with 0 as the fourth argument.
            if (nsm.Restore)
                p1KEvent = new NetworkAlarmResetEvent(cpuCardPortDeviceType, alarmType, deviceNumber, 0, eventTime);
            else
                p1KEvent = new NetworkAlarmSetEvent(cpuCardPortDeviceType, alarmType, deviceNumber, 0, eventTime);

            byte sourceAddress = 0;
            NetworkElementType networkElementType = NetworkElementType.NoElement;

            // Element type and source address are set only when the logical source is a
            // CardHolderEventFormating node; otherwise they stay NoElement and 0.
            if (message.LogicalSourceAddress != null &&
                message.LogicalSourceAddress.Type == NodeType.CardHolderEventFormating
            )
            {
                networkElementType = NetworkElementType.NetworkUnit;
                sourceAddress = BytePacker.ClampToByte((int)message.LogicalSourceAddress.NodeId, 255);
            }

            // The port number goes through ClampToByte with 63 as the limit argument, while source
            // addresses use 255.
            byte CpuCardPort = BytePacker.ClampToByte(nsm.PortNumber, 63);
            // The 0 and the two false arguments are fixed for every outgoing message.
            ZendenexMessage p1Kmessage = new ZendenexMessage(networkElementType, CpuCardPort, (int)sourceAddress, 0, false, false, p1KEvent);

            return p1Kmessage;
        }

        #endregion
    }
}
