/*
 * Tracks one step of a task: the message to send and the conditions that mark it done. Success
 * needs both an acknowledgement and a success event. A command waits for an ACK, while event and
 * response messages count as acknowledged from the start, and a missing success pattern counts as
 * an event already seen. Failure is a NAK or a matching fail event. The task manager passes
 * responses to ProcessResponse and events to ProcessEvent, then reads IsSuccessful and IsFailed.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.RulesEngine
{
    public class SubtaskInformation
    {
        private readonly Message message;
        /// <summary>
        /// Set only for command messages; otherwise it stays 0. The task manager uses it to find
        /// the current subtask's entry in its sequence lookup when a task is cancelled.
        /// </summary>
        private readonly long commandSequenceId;
        private readonly Regex successMessageRegex;
        private readonly IDictionary<PropertyInfo, object> successEventProperties;

        private readonly Regex failEventRegex;
        private readonly IDictionary<PropertyInfo, object> failEventProperties;
        private readonly string failReason;

        // indicates if the response for the sent message has been recieved.
        private bool ackReceived;
        /// <summary>
        /// Stays at its default until a NAK arrives. IsFailed treats any value other than Unknown
        /// as a failure.
        /// </summary>
        private ReasonType nakReason;

        // ingicate if the success and fail event has been triggered.
        private bool successEventReceived;
        private bool failEventReceived;

        public SubtaskInformation(Message message)
            : this(message, null, null, null, null, null)
        {
        }

        public SubtaskInformation(Message message, string successMessageRegex, IDictionary<PropertyInfo, object> successEventProperties)
            : this(message, successMessageRegex, successEventProperties, null, null, null)
        {
        }

        public SubtaskInformation(Message message,
                                  string successMessageRegex,
                                  IDictionary<PropertyInfo, object> successEventProperties,
                                  string failEventRegex,
                                  IDictionary<PropertyInfo, object> failEventProperties,
                                  string failReason)
        {
            this.message = message;
            // With no pattern, only the acknowledgement decides success. For example, a command
            // with no pattern becomes successful as soon as an ACK arrives.
            if (string.IsNullOrEmpty(successMessageRegex))
            {
                // set the success trigger to true if no trigger has been set.
                this.successEventReceived = true;
            }
            else
            {
                this.successMessageRegex = RegexWrapper.CreateRegex(successMessageRegex);
            }

            this.successEventProperties = successEventProperties;

            if (!string.IsNullOrEmpty(failEventRegex))
            {
                this.failEventRegex = RegexWrapper.CreateRegex(failEventRegex);
            }

            this.failEventProperties = failEventProperties;
            this.failReason = failReason;

            // Message types other than Command, Event and Response leave both the sequence id and
            // ackReceived at their defaults.
            switch (message.Type)
            {
                case MessageType.Command:
                    var cmnd = message as CommandMessage;
                    if (cmnd != null)
                    {
                        this.commandSequenceId = cmnd.SequenceNumber;
                    }

                    break;
                case MessageType.Event:
                case MessageType.Response:
                    this.ackReceived = true;
                    break;
            }
        }

        public Message Message => this.message;

        public string TaskId { get; internal set; }

        public long CommandSequenceId => this.commandSequenceId;

        /// <summary>
        /// Both flags must hold. For example, a command with a success pattern stays unsuccessful
        /// after its ACK until a matching event also arrives.
        /// </summary>
        public bool IsSuccessful => this.ackReceived && this.successEventReceived;

        public bool IsFailed => this.nakReason != ReasonType.Unknown || this.failEventReceived;

        public string FailReason => this.failReason;

        public void ProcessResponse(ResponseMessage response)
        {
            if (response.Ack)
            {
                this.ackReceived = true;
            }
            else
            {
                // A NAK with no reason is recorded as HardwareFailure, so it still counts as
                // failed.
                this.nakReason = response.NakReason.GetValueOrDefault(ReasonType.HardwareFailure);
            }
        }

        public void ProcessEvent(Message eventMessage)
        {
            // The pattern is matched against the event's topic. Each listed property is then read
            // by reflection from the event and compared with Equals, and every one must match.
            if (this.successMessageRegex != null && this.successMessageRegex.IsMatch(eventMessage.Topic))
            {
                bool success = true;
                if (this.successEventProperties != null)
                {
                    foreach (var item in this.successEventProperties)
                    {
                        var value = item.Key.GetValue(eventMessage, null);
                        if (!value.Equals(item.Value))
                        {
                            success = false;
                            break;
                        }
                    }
                }

                // Overwritten on each matching topic, so a later matching event with different
                // property values sets success back to false.
                this.successEventReceived = success;
            }

            if (this.failEventRegex != null && this.failEventRegex.IsMatch(eventMessage.Topic))
            {
                bool fail = true;
                if (this.failEventProperties != null)
                {
                    foreach (var item in this.failEventProperties)
                    {
                        var value = item.Key.GetValue(eventMessage, null);
                        if (!value.Equals(item.Value))
                        {
                            fail = false;
                            break;
                        }
                    }
                }

                // Set the same way as the success flag. A topic can match both patterns, and then
                // both flags are updated from the same event.
                this.failEventReceived = fail;
            }
        }
    }
}
