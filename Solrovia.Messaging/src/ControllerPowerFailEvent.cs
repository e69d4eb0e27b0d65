/*
 * Wraps a power-fail event at controller level with a changed and a current PowerFailState. Each
 * state setter stores its value and, when MessageBase implements IFlagsStateEvent<PowerFailState>,
 * copies it there. Because the match is on the interface rather than on PowerFailEvent, any
 * wrapped message with that interface is kept in step. The IEventMessage constructor fills the
 * fields directly from a source with the same interface, without that copy. DefaultDescription
 * builds a one-line summary of the change state, the object and the latch status.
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
    public class ControllerPowerFailEvent : ControllerEventMessage, IFlagsStateEvent<PowerFailState>
    {
        #region Constants

        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";

        #endregion

        /// <summary>
        /// Written directly only by the IEventMessage constructor; every other write goes through
        /// the properties so MessageBase follows.
        /// </summary>
        PowerFailState changeStateValue;
        PowerFailState currentStateValue;

        #region Public Constructors

        public ControllerPowerFailEvent() {}

        public ControllerPowerFailEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // A source lacking the interface leaves both states at their defaults.
            var temp = eventMessage as IFlagsStateEvent<PowerFailState>;
            if (temp != null)
            {
                this.changeStateValue = temp.StateValueChange;
                this.currentStateValue = temp.StateValueCurrent;
            }
        }

        /// <summary>
        /// The event type is fixed to PowerFail; the states are assigned after the base constructor
        /// runs and go through the setters, so they reach MessageBase if it exists at that point.
        /// </summary>
        public ControllerPowerFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PowerFailState stateValueChange, PowerFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.PowerFail, restore, format, payload)
        {
            this.StateValueChange = stateValueChange;
            this.StateValueCurrent = stateValueCurrent;
        }

       

        [DoNotLog]
        public override Type WrappedType { get { return typeof(PowerFailEvent); } }

        [PropertyPrivateImplementer("StateValueChange")]
        [DescriptionFormatProperty(false)]
        public PowerFailState StateValueChange
        {
            get { return this.changeStateValue; }
            set
            {
                this.changeStateValue = value;
                var temp = this.MessageBase as IFlagsStateEvent<PowerFailState>;
               
                if (temp != null)
                {
                    temp.StateValueChange = this.changeStateValue;
                }
            }
        }

        [PropertyPrivateImplementer("StateValueCurrent")]
        [DescriptionFormatProperty(false)]
        public PowerFailState StateValueCurrent
        {
            get { return this.currentStateValue; }
            set
            {
                this.currentStateValue = value;
                var temp = this.MessageBase as IFlagsStateEvent<PowerFailState>;
               
                if (temp != null)
                {
                    temp.StateValueCurrent = this.currentStateValue;
                }
            }
        }



        /// <summary>
        /// The int-to-enum casts are unchecked, so any flag combination is stored and copied into
        /// MessageBase as given.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (PowerFailState)valueChange;
            this.StateValueCurrent = (PowerFailState)valueCurrent;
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

                // Only the change state is printed; the current state never appears in the text.
                // Change state S, object type T and id 4 give "<type>: S ;T 4 ", while None leaves
                // T right after the colon.
                if (this.StateValueChange != PowerFailState.None)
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

                // The "Latched" suffix depends on EventMessageBase implementing
                // IEventSourceLatched with a non-None status, not on any field of this class.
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
