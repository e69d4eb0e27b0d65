/*
 * Wraps a power-fail event as a device event message that carries two PowerFailState values: the
 * state that changed and the complete current state. It implements
 * IFlagsStateEvent<PowerFailState> itself and reads from and writes to any message that implements
 * the same interface. Values arrive from an IEventMessage, from explicit constructor arguments
 * with DeviceEventType.PowerFail, or as raw integers through SetStateValue. DefaultDescription
 * shows the changed state, the object fields and a latched marker.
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
    /// Device power fail event
    /// </summary>
    [FormatMessageDescription]
    [SimulateMessage]
    [Serializable]
    public class DevicePowerFailEvent : DeviceEventMessage, IFlagsStateEvent<PowerFailState>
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
        public DevicePowerFailEvent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DevicePowerFailEvent(Solrovia.Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // The test is on the interface, not on PowerFailEvent, so any message implementing
            // IFlagsStateEvent<PowerFailState> supplies both values; otherwise both stay at their
            // defaults.
            if (eventMessage is IFlagsStateEvent<PowerFailState> powerFailEvent)
            {
                // Fields are assigned directly, so nothing is copied into MessageBase here.
                this.changeStateValue = powerFailEvent.StateValueChange;
                this.currentStateValue = powerFailEvent.StateValueCurrent;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Event logical address</param>
        /// <param name="logicalSourceAddress">Logical source address</param>
        /// <param name="utcTimestamp">Timestamp</param>
        /// <param name="objectId">Object identifier</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectLocation">Object location</param>
        /// <param name="cause">Event cause</param>
        /// <param name="linkedEvents">Linked events</param>
        /// <param name="stateValueChange">Power fail state</param>
        /// <param name="stateValueCurrent">Power fail state</param>
        /// <param name="restore">Restore event</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DevicePowerFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PowerFailState stateValueChange, PowerFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.PowerFail, restore, format, payload)
        {
            // Change is set before current; each setter copies its value into MessageBase when
            // that implements IFlagsStateEvent<PowerFailState>.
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
            // Reports PowerFailEvent as the wrapped type, while the constructor and setters accept
            // any implementer of the interface.
            get { return typeof(PowerFailEvent); }
        }

        #endregion

        #region Public Properites

        private PowerFailState changeStateValue;

        /// <summary>
        /// Contains the power fail state changed value
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("StateValueChange")]
        public PowerFailState StateValueChange
        {
            get { return this.changeStateValue; }
            set
            {
                this.changeStateValue = value;
                // A null or non-matching MessageBase leaves only the local field changed.
                if (this.MessageBase is IFlagsStateEvent<PowerFailState> powerFailEvent)
                {
                    powerFailEvent.StateValueChange = this.changeStateValue;
                }
            }
        }

        private PowerFailState currentStateValue;

        /// <summary>
        /// Contains the complete power fail state
        /// </summary>        
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("StateValueCurrent")]
        public PowerFailState StateValueCurrent
        {
            get { return this.currentStateValue; }
            set
            {
                this.currentStateValue = value;
                if (this.MessageBase is IFlagsStateEvent<PowerFailState> powerFailEvent)
                {
                    powerFailEvent.StateValueCurrent = this.currentStateValue;
                }
            }
        }

        /// <summary>
        /// Casts raw integers straight to PowerFailState; a C# enum cast never fails, so undefined
        /// values are kept as given. Both go through the setters, so MessageBase is updated too.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (PowerFailState)valueChange;
            this.StateValueCurrent = (PowerFailState)valueCurrent;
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
                // semicolon before the object type.
                if (this.StateValueChange != PowerFailState.Normal)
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
                // IEventSourceLatched with a LatchStatus other than None. Traced with a non-Normal
                // change S, ObjectId 4, HardwareType None, no name and a latch set:
                // <EventTypeString>: S ;<ObjectType> 4 ;Latched.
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
