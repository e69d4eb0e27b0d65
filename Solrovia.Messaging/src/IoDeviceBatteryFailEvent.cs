/*
 * Presents a battery-fail event from an IO device, carrying a changed and a current
 * BatteryFailState. The full constructor fixes the event type to BatteryFail and sets both states
 * through setters. Those setters copy the states into the wrapped message only when it is a
 * BatteryFailEvent. The wrapping constructor reads both states through
 * IFlagsStateEvent<BatteryFailState> without writing back. DefaultDescription shows the changed
 * state, the object, and a Latched marker when the wrapped message reports a nonzero latch status.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Utilities;
 
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class IODeviceBatteryFailEvent : IODeviceEventMessage, IFlagsStateEvent<BatteryFailState>
    {
        #region Constants
        /// <summary>
        /// Each tag value equals the PropertyPrivateImplementer key on its property.
        /// </summary>
        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";
        #endregion

        #region Member Fields
        private BatteryFailState changeStateValue;
        private BatteryFailState currentStateValue;
        #endregion

        #region Constructors
        public IODeviceBatteryFailEvent()
        {
        }

        public IODeviceBatteryFailEvent(IEventMessage eventMessage)
        : base(eventMessage)
        {
            // Fields are set directly, so nothing is written to eventMessage; if it is not a
            // battery-fail state event, both states stay at zero.
            var batteryFail = eventMessage as IFlagsStateEvent<BatteryFailState>;

            if (batteryFail != null)
            {
                this.changeStateValue = batteryFail.StateValueChange;
                this.currentStateValue = batteryFail.StateValueCurrent;
            }
        }

        /// <summary>
        /// objectId is an int cast to uint, so -1 becomes 4294967295. Restore comes from the
        /// caller.
        /// </summary>
        public IODeviceBatteryFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, BatteryFailState stateValueChange, BatteryFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
        : base(eventAddress, logicalSourceAddress, utcTimestamp, (uint)objectId, objectName, objectLocation, cause, linkedEvents, IODeviceEventType.BatteryFail, restore, format, payload)
        {
            this.StateValueChange = stateValueChange;
            this.StateValueCurrent = stateValueCurrent;
        }
        #endregion

        #region Public Properties
        [DoNotLog]
        public override Type WrappedType
        {
            get
            {
                return typeof(BatteryFailEvent);
            }
        }

        [PropertyPrivateImplementer("StateValueChange")]
        [DescriptionFormatProperty(false)]
        public BatteryFailState StateValueChange
        {
            get
            {
                return this.changeStateValue;
            }
            set
            {
                this.changeStateValue = value;

                // The state is mirrored only into a concrete BatteryFailEvent, while the wrapping
                // constructor reads through the interface.
                var batteryFail = this.MessageBase as BatteryFailEvent;

                if (batteryFail != null)
                {
                    batteryFail.StateValueChange = this.changeStateValue;
                }
            }
        }

        [PropertyPrivateImplementer("StateValueCurrent")]
        [DescriptionFormatProperty(false)]
        public BatteryFailState StateValueCurrent
        {
            get
            {
                return this.currentStateValue;
            }
            set
            {
                this.currentStateValue = value;

                var batteryFail = this.MessageBase as BatteryFailEvent;

                if (batteryFail != null)
                {
                    batteryFail.StateValueCurrent = this.currentStateValue;
                }
            }
        }

        /// <summary>
        /// The ints are cast without any range check, and the change state is set before the
        /// current state.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (BatteryFailState)valueChange;
            this.StateValueCurrent = (BatteryFailState)valueCurrent;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();

                builder.Append(this.EventTypeString);
                builder.Append(":");

                // A zero change state is left out, so ObjectType follows the colon directly.
                if ((int)this.StateValueChange != 0)
                {
                    builder.Append(" ");
                    builder.Append(this.StateValueChange);
                    builder.Append(" ");
                    builder.Append(';');
                }

                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ", this.ObjectId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }

                // The latch marker comes from EventMessageBase, not MessageBase. It is added only
                // when that message implements IEventSourceLatched and its LatchStatus is
                // numerically nonzero. For ObjectId 4, no name and a latched source, the text
                // after EventTypeString reads ":" then ObjectType, " 4 ;Latched".
                var latchedEvent = this.EventMessageBase as IEventSourceLatched;

                if (latchedEvent != null && (int)latchedEvent.LatchStatus != 0)
                {
                    builder.Append(';');
                    builder.Append("Latched");
                }

                return builder.ToString();
            }
        }
        #endregion
    }
}
