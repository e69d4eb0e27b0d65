/*
 * Wraps a signal-fail event as a device event message that carries two SignalFailState values: the
 * state that changed and the complete current state. It implements
 * IFlagsStateEvent<SignalFailState> itself; the constructor reads from any message implementing
 * that interface, while the setters write only into a SignalFailEvent held in MessageBase. Values
 * arrive from an IEventMessage, from explicit constructor arguments with
 * DeviceEventType.SignalFail, or as raw integers through SetStateValue. DefaultDescription shows
 * the changed state, the object fields and a latched marker.
 */
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Device signal fail event
    /// </summary>
    [FormatMessageDescription]
    [SimulateMessage]
    [Serializable]
    public class DeviceSignalFailEvent : DeviceEventMessage, IFlagsStateEvent<SignalFailState>
    {
        /// <summary>
        /// Changed state value tag
        /// </summary>
        public const string ChangeStateValueTag = "StateValueChange";

        /// <summary>
        /// Current state value tag
        /// </summary>
        public const string CurrentStateValueTag = "StateValueCurrent";

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceSignalFailEvent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DeviceSignalFailEvent(Solrovia.Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // This is a wider test than the setters use: any IFlagsStateEvent<SignalFailState>
            // supplies both values, and other messages leave both at their defaults.
            if (eventMessage is IFlagsStateEvent<SignalFailState> signalFailEvent)
            {
                // Fields are assigned directly, so nothing is copied into MessageBase here.
                this.changeStateValue = signalFailEvent.StateValueChange;
                this.currentStateValue = signalFailEvent.StateValueCurrent;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Event logical address</param>
        /// <param name="logicalSourceAddress">Logical source address</param>
        /// <param name="utcTimestamp">Time stamp</param>
        /// <param name="objectId">Object identifier</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectLocation">Object location</param>
        /// <param name="cause">Event cause</param>
        /// <param name="linkedEvents">Linked events</param>
        /// <param name="stateValueChange">Signal fail state</param>
        /// <param name="stateValueCurrent">Signal fail state</param>
        /// <param name="restore">Restore state</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceSignalFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, SignalFailState stateValueChange, SignalFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.SignalFail, restore, format, payload)
        {
            // Change is set before current, each through its setter so that a SignalFailEvent in
            // MessageBase receives the values.
            this.StateValueChange = stateValueChange;
            this.StateValueCurrent = stateValueCurrent;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Wrapped type
        /// </summary>
        [DoNotLog]
        public override Type WrappedType
        {
            // Names SignalFailEvent, the same concrete type the setters test MessageBase against.
            get { return typeof(SignalFailEvent); }
        }

        #endregion

        #region Public Properites

        private SignalFailState changeStateValue;

        /// <summary>
        /// Contains the signal fail state changed value
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("StateValueChange")]
        public SignalFailState StateValueChange
        {
            get { return this.changeStateValue; }
            set
            {
                this.changeStateValue = value;
                // Unlike the constructor's interface test, this copies only into a
                // SignalFailEvent; any other MessageBase, or null, leaves just the field changed.
                if (this.MessageBase is SignalFailEvent signalFailEvent)
                {
                    signalFailEvent.StateValueChange = this.changeStateValue;
                }
            }
        }

        private SignalFailState currentStateValue;

        /// <summary>
        /// Contains the complete signal fail state
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("StateValueCurrent")]
        public SignalFailState StateValueCurrent
        {
            get { return this.currentStateValue; }
            set
            {
                this.currentStateValue = value;
                if (this.MessageBase is SignalFailEvent signalFailEvent)
                {
                    signalFailEvent.StateValueCurrent = this.currentStateValue;
                }
            }
        }

        /// <summary>
        /// Casts raw integers straight to SignalFailState; a C# enum cast never fails, so undefined
        /// values are kept as given. Both go through the setters, so MessageBase is updated too.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (SignalFailState)valueChange;
            this.StateValueCurrent = (SignalFailState)valueCurrent;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder messageBuilder = new StringBuilder();

                messageBuilder.Append(this.EventTypeString);
                messageBuilder.Append(":");

                // Only the changed state is shown, and not when it is Normal; StateValueCurrent
                // never appears. A non-Normal state adds a space, the state, a space and a
                // semicolon.
                if (this.StateValueChange != SignalFailState.Normal)
                {
                    messageBuilder.Append(" ");
                    messageBuilder.Append(this.StateValueChange);
                    messageBuilder.Append(" ");
                    messageBuilder.Append(';');
                }

                messageBuilder.Append(this.ObjectType);
                messageBuilder.AppendFormat(" {0} ", ObjectId);

                // The hardware type is bracketed and only written when it is not None.
                if (this.HardwareType != Core.Contracts.HardwareType.None)
                {
                    messageBuilder.AppendFormat("({0}) ", HardwareType);
                }

                if (!String.IsNullOrEmpty(ObjectName))
                {
                    messageBuilder.Append(" - ");
                    messageBuilder.Append(ObjectName);
                }

                // Latched is added after a semicolon only when EventMessageBase implements
                // IEventSourceLatched with a LatchStatus other than None. Traced with Normal,
                // ObjectId 9, HardwareType None, ObjectName Panel and no latch:
                // <EventTypeString>:<ObjectType> 9  - Panel, with two spaces before the dash.
                if (this.EventMessageBase is IEventSourceLatched latched)
                {
                    if (latched.LatchStatus != Solrovia.Core.Contracts.EventSourceLatchStatus.None)
                    {
                        messageBuilder.Append(';');
                        messageBuilder.Append("Latched");
                    }
                }             

                return messageBuilder.ToString();
            }
        }

        #endregion
    }
}
