/*
 * Presents a power-fail event from an elevator controller, carrying a changed and a current
 * PowerFailState. The full constructor fixes the event type to PowerFail and sets both states
 * through setters that copy them into the wrapped message when it implements
 * IFlagsStateEvent<PowerFailState>. The wrapping constructor reads both states from an existing
 * message without writing back. DefaultDescription shows the changed state only; the current state
 * never appears in it.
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
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Status;
    using Solrovia.Utilities;

    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class ElevatorControllerPowerFailEvent : ElevatorControllerEventMessage, IFlagsStateEvent<PowerFailState>
    {
        #region Constants
        /// <summary>
        /// Each tag value equals the PropertyPrivateImplementer key on its property.
        /// </summary>
        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";
        #endregion

        #region Member Fields
        private PowerFailState changeStateValue;
        private PowerFailState currentStateValue;
        #endregion

        #region Constructors
        public ElevatorControllerPowerFailEvent()
        {
        }

        /// <summary>
        /// Fields are set directly, so nothing is written to eventMessage; if it is not a
        /// power-fail state event, both states stay at their zero value.
        /// </summary>
        public ElevatorControllerPowerFailEvent(IEventMessage eventMessage)
        : base(eventMessage)
        {
            var powerFail = eventMessage as IFlagsStateEvent<PowerFailState>;

            if (powerFail != null)
            {
                this.changeStateValue = powerFail.StateValueChange;
                this.currentStateValue = powerFail.StateValueCurrent;
            }
        }

        /// <summary>
        /// The event type is fixed to PowerFail, while restore comes from the caller.
        /// </summary>
        public ElevatorControllerPowerFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PowerFailState stateValueChange, PowerFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
        : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ElevatorControllerEventType.PowerFail, restore, format, payload)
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
                return typeof(PowerFailEvent);
            }
        }

        [PropertyPrivateImplementer("StateValueChange")]
        [DescriptionFormatProperty(false)]
        public PowerFailState StateValueChange
        {
            get
            {
                return this.changeStateValue;
            }
            set
            {
                this.changeStateValue = value;

                // The state is mirrored through the interface, so any wrapped message implementing
                // IFlagsStateEvent<PowerFailState> receives it.
                var powerFail = this.MessageBase as IFlagsStateEvent<PowerFailState>;

                if (powerFail != null)
                {
                    powerFail.StateValueChange = this.changeStateValue;
                }
            }
        }

        [PropertyPrivateImplementer("StateValueCurrent")]
        [DescriptionFormatProperty(false)]
        public PowerFailState StateValueCurrent
        {
            get
            {
                return this.currentStateValue;
            }
            set
            {
                this.currentStateValue = value;

                var powerFail = this.MessageBase as IFlagsStateEvent<PowerFailState>;

                if (powerFail != null)
                {
                    powerFail.StateValueCurrent = this.currentStateValue;
                }
            }
        }

        /// <summary>
        /// The raw ints are cast without any range check, and the change state is set before the
        /// current state.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (PowerFailState)valueChange;
            this.StateValueCurrent = (PowerFailState)valueCurrent;
        }

        /// <summary>
        /// With a zero StateValueChange, ObjectType follows the colon directly. Otherwise the text
        /// reads ": &lt;state&gt; ;" before ObjectType. Cause is never shown here.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();

                builder.Append(this.EventTypeString);
                builder.Append(":");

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

                return builder.ToString();
            }
        }
        #endregion

    }
}
