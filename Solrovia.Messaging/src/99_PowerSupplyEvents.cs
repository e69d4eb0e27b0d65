/*
 * Wraps power-supply battery-fail, power-fail and software-download events on top of
 * PowerSupplyEventMessage, keeping each state value in a local field and mirroring it into the
 * wrapped base message. Each class offers an empty constructor for serializers, a constructor that
 * copies state from an existing IEventMessage, and a full constructor that passes a fixed
 * PowerSupplyEventType to the base and then sets state through the properties. DefaultDescription
 * assembles the event type, a non-default state, the object type, id and name. For the two fail
 * events it also adds a latch marker taken from the wrapped event message.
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
    public class PowerSupplyBatteryFailEvent : PowerSupplyEventMessage, IFlagsStateEvent<BatteryFailState>
    {
        /// <summary>
        /// Tag names passed to PropertyPrivateImplementer on the two battery state properties.
        /// </summary>
        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";

        /// <summary>
        /// The getters read these fields; the setters also copy each value into the wrapped
        /// BatteryFailEvent when there is one.
        /// </summary>
        private BatteryFailState changeStateValue;
        private BatteryFailState currentStateValue;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyBatteryFailEvent" /> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public PowerSupplyBatteryFailEvent()
        {
        }

        /// <summary>
        /// Copies the change and current states when the source implements IFlagsStateEvent of
        /// BatteryFailState; for any other message both stay at the enum default. The fields are
        /// written directly, so nothing is pushed back into the wrapped message.
        /// </summary>
        public PowerSupplyBatteryFailEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            var powerFail = eventMessage as IFlagsStateEvent<BatteryFailState>;

            if (powerFail != null)
            {
                this.changeStateValue = powerFail.StateValueChange;
                this.currentStateValue = powerFail.StateValueCurrent;
            }
        }

        /// <summary>
        /// Casts the int objectId to uint for the base, and fixes the event type to BatteryFail.
        /// Restore is passed through unchanged, unlike the download events, which derive it from
        /// the state.
        /// </summary>
        public PowerSupplyBatteryFailEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            int objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            BatteryFailState stateValueChange,
            BatteryFailState stateValueCurrent,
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
            PowerSupplyEventType.BatteryFail,
            restore,
            format,
            payload)
        {
            // Assigned through the properties after the base constructor, so the wrapped message
            // receives both values.
            this.StateValueChange = stateValueChange;
            this.StateValueCurrent = stateValueCurrent;
        }

        #region IFlagsStateEvent Members

        [DoNotLog]
        public override Type WrappedType
        {
            get { return typeof(BatteryFailEvent); }
        }

        [PropertyPrivateImplementer(ChangeStateValueTag)]
        [DescriptionFormatProperty(isPrimary: false)]
        public BatteryFailState StateValueChange
        {
            get
            {
                return this.changeStateValue;
            }

            set
            {
                this.changeStateValue = value;
                // Mirroring requires MessageBase to be the concrete BatteryFailEvent; if it is
                // another type or null, only the local field is updated.
                var sb = this.MessageBase as BatteryFailEvent;

                if (sb != null)
                {
                    sb.StateValueChange = this.changeStateValue;
                }
            }
        }

        [PropertyPrivateImplementer(CurrentStateValueTag)]
        [DescriptionFormatProperty(isPrimary: false)]
        public BatteryFailState StateValueCurrent
        {
            get
            {
                return this.currentStateValue;
            }

            set
            {
                this.currentStateValue = value;
                var sb = this.MessageBase as BatteryFailEvent;

                if (sb != null)
                {
                    sb.StateValueCurrent = this.currentStateValue;
                }
            }
        }

        /// <summary>
        /// Takes raw integers and casts them to BatteryFailState with no range check, then runs
        /// both setters so the wrapped message stays in step.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            this.StateValueChange = (BatteryFailState)valueChange;
            this.StateValueCurrent = (BatteryFailState)valueCurrent;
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

                // When the change state is NoChange, the state segment is skipped entirely,
                // leaving event type, colon and then object type.
                if (this.StateValueChange != BatteryFailState.NoChange)
                {
                    sb.Append(Constants.SPACE);
                    sb.Append(this.StateValueChange);
                    sb.Append(Constants.SPACE);
                    sb.Append(Constants.SEMI_COLON);
                }

                sb.Append(this.ObjectType);
                // The object id is surrounded by single spaces by the format string itself, before
                // the optional name segment.
                sb.AppendFormat(" {0} ", this.ObjectId);
                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(Constants.SPACEDASHSPACE);
                    sb.Append(this.ObjectName);
                }

                // Appends the name Latched whenever the wrapped event message reports any latch
                // status other than Reset; with no IEventSourceLatched support, nothing is added.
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
    public class PowerSupplyPowerFailEvent : PowerSupplyEventMessage, IFlagsStateEvent<PowerFailState>
    {
        /// <summary>
        /// Same tag names as the battery class, here used for the PowerFailState properties.
        /// </summary>
        public const string ChangeStateValueTag = "StateValueChange";
        public const string CurrentStateValueTag = "StateValueCurrent";

        private PowerFailState changeStateValue;
        private PowerFailState currentStateValue;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyPowerFailEvent" /> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public PowerSupplyPowerFailEvent()
        {
        }

        /// <summary>
        /// Copies both flags-state values when the source message implements IFlagsStateEvent of
        /// PowerFailState; otherwise they remain at the enum default. Direct field writes skip the
        /// setters' mirroring.
        /// </summary>
        public PowerSupplyPowerFailEvent(IEventMessage eventMessage)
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
        /// Casts objectId from int to uint, so a negative value wraps in an unchecked context. The
        /// event type is fixed to PowerFail, and restore is forwarded as given.
        /// </summary>
        public PowerSupplyPowerFailEvent(            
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
            PowerSupplyEventType.PowerFail,
            restore,
            format,
            payload)
        {
            // The properties are used rather than the fields, so that both states reach the
            // wrapped message.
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

            set
            {
                this.changeStateValue = value;
                // Here mirroring only needs MessageBase to implement IFlagsStateEvent of
                // PowerFailState, not a particular concrete class.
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
        /// The casts accept any integer, so unnamed flag combinations are stored unchanged; both
        /// setters then update the wrapped message.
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

                // For example, a NoChange state produces the event type, a colon and then the
                // object type directly; any other state is inserted between them.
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

                // The latch check reads EventMessageBase, not MessageBase, and prints Latched for
                // every status except Reset.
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
    public class PowerSupplySoftwareDownloadEvent : PowerSupplyEventMessage, IEnumStateEvent<Solrovia.Events.EventsCommon.SoftwareDownloadState>
    {
        /// <summary>
        /// Tag name passed to PropertyPrivateImplementer on StateValue.
        /// </summary>
        public const string DownloadStatusTag = "DownloadStatus";

        private SoftwareDownloadState stateValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplySoftwareDownloadEvent"/> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public PowerSupplySoftwareDownloadEvent()
        {
        }

        /// <summary>
        /// Restore is computed from the state: Success passes true to the base, and any other
        /// download state passes false. The objectId is already a uint here, so no cast is needed.
        /// </summary>
        public PowerSupplySoftwareDownloadEvent(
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
                PowerSupplyEventType.SoftwareDownload,
                stateValue == Solrovia.Events.EventsCommon.SoftwareDownloadState.Success,
                format,
                payload)
        {
            // Set through the property after the base is built, so that the state is mirrored into
            // the wrapped message.
            this.StateValue = stateValue;
        }

        /// <summary>
        /// The download state is read from the wrapped message when it carries one; otherwise it
        /// stays at its default value.
        /// </summary>
        public PowerSupplySoftwareDownloadEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            var download = eventMessage as IEnumStateEvent<SoftwareDownloadState>;

            if (download != null)
            {
                this.stateValue = download.StateValue;
            }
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
                // Mirroring needs MessageBase to be the concrete SoftwareDownloadEvent; otherwise
                // only the field changes.
                var sb = this.MessageBase as SoftwareDownloadEvent;

                if (sb != null)
                {
                    sb.StateValue = this.stateValue;
                }
            }
        }

        /// <summary>
        /// Casts the integer without validation and stores it through the setter.
        /// </summary>
        public void SetStateValue(int value)
        {
            this.StateValue = (SoftwareDownloadState)value;
        }

        #region Description Formatting

        [DoNotLog]
        public override String DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();

                sb.Append(this.EventTypeString);
                sb.Append(Constants.COLON);

                // Success adds no state text, while a non-success state is written before the
                // object type. This class adds no latch segment.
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
