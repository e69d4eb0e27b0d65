/*
 * Wraps a battery-fail event reported by a device, holding a changed and a current
 * BatteryFailState next to the DeviceEventMessage fields. Each state setter stores its value and,
 * when MessageBase is a BatteryFailEvent, copies it into that object. The IEventMessage
 * constructor instead fills the fields directly from any source implementing
 * IFlagsStateEvent<BatteryFailState>. DefaultDescription adds the device hardware type to the
 * object part of the text and marks latched sources.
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
    public class DeviceBatteryFailEvent : DeviceEventMessage, IFlagsStateEvent<BatteryFailState>
    {
        #region Constants

        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";

        #endregion

        /// <summary>
        /// Direct writes to these fields bypass the copy into MessageBase; only the IEventMessage
        /// constructor writes them this way.
        /// </summary>
        BatteryFailState changeStateValue;
        BatteryFailState currentStateValue;

        #region Public Constructors

        public DeviceBatteryFailEvent() {}

        public DeviceBatteryFailEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // A source without the flags interface leaves both states at their defaults.
            var temp = eventMessage as IFlagsStateEvent<BatteryFailState>;
            if (temp != null)
            {
                this.changeStateValue = temp.StateValueChange;
                this.currentStateValue = temp.StateValueCurrent;
            }
        }

        /// <summary>
        /// The object id is an int here, and the event type is fixed to
        /// DeviceEventType.BatteryFail; the states go through the setters after the base
        /// constructor runs.
        /// </summary>
        public DeviceBatteryFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, BatteryFailState stateValueChange, BatteryFailState stateValueCurrent, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.BatteryFail, restore, format, payload)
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
        /// The casts are unchecked, so any int becomes a BatteryFailState value and is copied into
        /// MessageBase as given.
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

                // Only the change state is shown; a None change state leaves the object type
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

                // Object type T, id 9, hardware type H and name N give "T 9 (H)  - N"; a None
                // hardware type drops the parenthesised part.
                if (this.HardwareType != HardwareType.None)
                {
                    sb.AppendFormat("({0}) ", this.HardwareType);
                }
                
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                // The suffix is driven by EventMessageBase implementing IEventSourceLatched with a
                // non-None status.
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
