/*
 * Wraps a battery-fail event at controller level, keeping a changed and a current BatteryFailState
 * alongside the fields inherited from ControllerEventMessage. Each state setter writes its backing
 * field and, when MessageBase is a BatteryFailEvent, copies the value into that object too, so
 * both stay in step after any assignment through a property. The IEventMessage constructor reads
 * both states from any message that implements IFlagsStateEvent<BatteryFailState> and writes the
 * fields directly, bypassing that copy. DefaultDescription turns the change state, the object and
 * the latch status into one line of text.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;
using LatchedEventSourceStatus = Solrovia.Core.Contracts.EventSourceLatchStatus;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerBatteryFailEvent : ControllerEventMessage, IFlagsStateEvent<BatteryFailState>
    {
        #region Constants

        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";

        #endregion

        /// <summary>
        /// Backing fields for the two states; assigning them directly, as the IEventMessage
        /// constructor does, skips the copy into MessageBase.
        /// </summary>
        BatteryFailState changeStateValue;
        BatteryFailState currentStateValue;

        #region Public Constructors

        public ControllerBatteryFailEvent() {}

        public ControllerBatteryFailEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // A source message without the flags interface leaves both states at their default
            // value.
            var temp = eventMessage as IFlagsStateEvent<BatteryFailState>;
            if (temp != null)
            {
                this.changeStateValue = temp.StateValueChange;
                this.currentStateValue = temp.StateValueCurrent;
            }
        }

        /// <summary>
        /// The event type is fixed to BatteryFail; the states are set after the base constructor
        /// runs and go through the setters, so they reach MessageBase if it is already a
        /// BatteryFailEvent by then.
        /// </summary>
        public ControllerBatteryFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, BatteryFailState stateValueChange, BatteryFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.BatteryFail, restore, format, payload)
        {
            this.StateValueChange = stateValueChange;
            this.StateValueCurrent = stateValueCurrent;
        }

       

        [DoNotLog]
        public override Type WrappedType { get { return typeof(BatteryFailEvent); } }

        [PropertyPrivateImplementer("StateValueChange")]
        [DescriptionFormatProperty(false)]
        public BatteryFailState StateValueChange
        {
            get { return this.changeStateValue; }
            set
            {
                this.changeStateValue = value;
                var temp = this.MessageBase as BatteryFailEvent;
                if (temp != null)
                {
                    temp.StateValueChange = this.changeStateValue;
                }
            }
        }

        [PropertyPrivateImplementer("StateValueCurrent")]
        [DescriptionFormatProperty(false)]
        public BatteryFailState StateValueCurrent
        {
            get { return this.currentStateValue; }
            set
            {
                this.currentStateValue = value;
                var temp = this.MessageBase as BatteryFailEvent;
                if (temp != null)
                {
                    temp.StateValueCurrent = this.currentStateValue;
                }
            }
        }


        /// <summary>
        /// Casting an int to an enum performs no range check, so any bit pattern is stored as given
        /// and copied into MessageBase like a normal assignment.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (BatteryFailState)valueChange;
            this.StateValueCurrent = (BatteryFailState)valueCurrent;
        }
        #endregion

        #region MessageBase Members

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(EventTypeString);
                sb.Append(":");

                // Only the change state is printed. Example: change state S, object type T, id 12
                // and name N give "<type>: S ;T 12  - N", where the double space comes from the
                // trailing space of " {0} " followed by " - ". A None change state leaves T
                // directly after the colon.
                if (this.StateValueChange != BatteryFailState.None)
                {
                    sb.Append(" ");
                    sb.Append(this.StateValueChange);
                    sb.Append(" ");
                    sb.Append(';');
                }

                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);
                
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                // Latching is read from EventMessageBase, not from this object; the suffix is
                // added only when that message implements IEventSourceLatched with a status other
                // than None.
                if (this.EventMessageBase is IEventSourceLatched && ((IEventSourceLatched)this.EventMessageBase).LatchStatus != LatchedEventSourceStatus.None)
                {
                    sb.Append(';');
                    sb.Append("Latched");
                }

                return sb.ToString();
            }
        }

        #endregion

    }
}
