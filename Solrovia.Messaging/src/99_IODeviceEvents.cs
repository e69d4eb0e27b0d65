/*
 * Wraps I/O device power-fail and software-download events so that each state value is kept both
 * in a local field and in the wrapped base message. Each class can be built empty for serializers,
 * from an existing IEventMessage whose state it copies, or from explicit address, object and state
 * arguments passed to the IODeviceEventMessage base with a fixed event type. The state setters
 * keep the local field and the wrapped message in step. DefaultDescription builds readable text
 * from the event type, the state, the object and, for power fail, the latch status.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Core.Helpers;
    using LatchState = Solrovia.Core.Contracts.EventSourceLatchStatus;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODevicePowerFailEvent : IODeviceEventMessage, IFlagsStateEvent<PowerFailState>
    {
        /// <summary>
        /// Tag names passed to PropertyPrivateImplementer on the two state properties below.
        /// </summary>
        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";

        /// <summary>
        /// Backing fields: the getters read only these, while the setters also push each value into
        /// the wrapped message.
        /// </summary>
        private PowerFailState changeStateValue;
        private PowerFailState currentStateValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="IODevicePowerFailEvent"/> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public IODevicePowerFailEvent()
        {
        }

        /// <summary>
        /// Copies both state values when the source message implements IFlagsStateEvent of
        /// PowerFailState; otherwise both stay at the enum default. The fields are assigned
        /// directly, so the setters' write-back into the wrapped message does not run here.
        /// </summary>
        public IODevicePowerFailEvent(IEventMessage eventMessage)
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
        /// Takes objectId as int and casts it to uint for the base; in an unchecked context a
        /// negative id such as -1 becomes 4294967295. The event type is fixed to PowerFail.
        /// </summary>
        public IODevicePowerFailEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            int objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            PowerFailState stateValueChange,
            PowerFailState stateValueCurrent,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(
            eventAddress,
            logicalSourceAddress,
            utcTimestamp,
            (uint)objectId,
            objectName,
            objectLocation,
            cause,
            linkedEvents,
            IODeviceEventType.PowerFail,
            restore,
            format,
            payload)
        {
            // The properties are set after the base constructor has run, so each setter can mirror
            // its value into the wrapped message.
            this.StateValueChange = stateValueChange;
            this.StateValueCurrent = stateValueCurrent;
        }

        #region IFlagsStateEvent Members

        [DoNotLog]
        public override Type WrappedType
        {
            get { return typeof(PowerFailEvent); }
        }

        [PropertyPrivateImplementer(ChangeStateValueTag)]
        [DescriptionFormatProperty(isPrimary: false)]
        public PowerFailState StateValueChange
        {
            get
            {
                return this.changeStateValue;
            }

            // Stores the value first, then mirrors it into MessageBase only when that object
            // implements the same flags-state interface; otherwise only the local field changes.
            set
            {
                this.changeStateValue = value;
                var sb = this.MessageBase as IFlagsStateEvent<PowerFailState>;

                if (sb != null)
                {
                    sb.StateValueChange = this.changeStateValue;
                }
            }
        }

        [PropertyPrivateImplementer(CurrentStateValueTag)]
        [DescriptionFormatProperty(isPrimary: false)]
        public PowerFailState StateValueCurrent
        {
            get
            {
                return this.currentStateValue;
            }

            set
            {
                this.currentStateValue = value;
                var sb = this.MessageBase as IFlagsStateEvent<PowerFailState>;

                if (sb != null)
                {
                    sb.StateValueCurrent = this.currentStateValue;
                }
            }
        }

        /// <summary>
        /// Casts raw integers to PowerFailState without any range check, so an undefined value such
        /// as 99 is kept as 99. Both values go through the setters, so the wrapped message is
        /// updated as well.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (PowerFailState)valueChange;
            this.StateValueCurrent = (PowerFailState)valueCurrent;
        }

        #endregion

        #region Description Formatting

        [DoNotLog]
        public override String DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();

                sb.Append(this.EventTypeString);
                sb.Append(Constants.COLON);

                // A NoChange transition adds nothing here, so the text runs straight from the
                // colon to the object type.
                if (this.StateValueChange != PowerFailState.NoChange)
                {
                    sb.Append(Constants.SPACE);
                    sb.Append(this.StateValueChange);
                    sb.Append(Constants.SPACE);
                    sb.Append(Constants.SEMI_COLON);
                }

                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);
                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(Constants.SPACEDASHSPACE);
                    sb.Append(this.ObjectName);
                }

                // The latch segment depends on the wrapped event message implementing
                // IEventSourceLatched. Any status other than Reset prints the name Latched, not
                // the actual status value.
                var latched = this.EventMessageBase as IEventSourceLatched;

                if (latched != null && latched.LatchStatus != LatchState.Reset)
                {
                    sb.Append(Constants.SEMI_COLON);
                    sb.Append(LatchState.Latched.ToString());
                }

                return sb.ToString();
            }
        }        

        #endregion
    }

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceSoftwareDownloadEvent : IODeviceEventMessage, IEnumStateEvent<Solrovia.Events.EventsCommon.SoftwareDownloadState>
    {
        public const string DownloadStatusTag = "DownloadStatus";

        private SoftwareDownloadState stateValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceSoftwareDownloadEvent"/> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public IODeviceSoftwareDownloadEvent()
        {
        }

        /// <summary>
        /// Like the power-fail events, this constructor reads the download state from the
        /// wrapped message; otherwise StateValue starts at its default value.
        /// </summary>
        public IODeviceSoftwareDownloadEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            var download = eventMessage as IEnumStateEvent<SoftwareDownloadState>;

            if (download != null)
            {
                this.stateValue = download.StateValue;
            }
        }

        /// <summary>
        /// The restore flag for the base is derived from the state: Success gives true, and any
        /// other state gives false. The event type is fixed to SoftwareDownload.
        /// </summary>
        public IODeviceSoftwareDownloadEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            SoftwareDownloadState stateValue,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                linkedEvents,
                IODeviceEventType.SoftwareDownload,
                stateValue == Solrovia.Events.EventsCommon.SoftwareDownloadState.Success,
                format,
                payload)
        {
            // Set through the property so that the value also reaches the wrapped message.
            this.StateValue = stateValue;
        }

        #region IEnumStateEvent Members

        [DoNotLog]
        public override Type WrappedType
        {
            get { return typeof(SoftwareDownloadEvent); }
        }

        [PropertyPrivateImplementer(DownloadStatusTag)]
        [DescriptionFormatProperty(isPrimary: false)]
        public SoftwareDownloadState StateValue
        {
            get
            {
                return this.stateValue;
            }

            set
            {
                this.stateValue = value;
                // Unlike the power-fail classes, mirroring here needs MessageBase to be the
                // concrete SoftwareDownloadEvent type; implementing the state interface alone is
                // not enough.
                var sb = this.MessageBase as SoftwareDownloadEvent;

                if (sb != null)
                {
                    sb.StateValue = this.stateValue;
                }
            }
        }

        /// <summary>
        /// Casts the integer without validation; the setter then stores the result and mirrors it
        /// into the wrapped message.
        /// </summary>
        public void SetStateValue(int value)
        {
            this.StateValue = (SoftwareDownloadState)value;
        }

        #endregion

        #region Description Formatting

        [DoNotLog]
        public override String DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();

                sb.Append(this.EventTypeString);
                sb.Append(Constants.COLON);

                // Success is left out of the text, and any other state is written between the
                // colon and the object type. No latch segment is added for downloads.
                if (this.StateValue != SoftwareDownloadState.Success)
                {
                    sb.Append(Constants.SPACE);
                    sb.Append(this.StateValue);
                    sb.Append(Constants.SPACE);
                    sb.Append(Constants.SEMI_COLON);
                }

                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);
                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(Constants.SPACEDASHSPACE);
                    sb.Append(this.ObjectName);
                }

                return sb.ToString();
            }
        }        

        #endregion        

    }
}
