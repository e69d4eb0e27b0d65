/*
 * Wraps a license grace-period event at controller level, holding one GracePeriodState. The
 * GracePeriod setter stores the value and, when MessageBase is a LicenseGracePeriodEvent, also
 * writes it to that object's StateValue. The IEventMessage constructor reads StateValue from a
 * LicenseGracePeriodEvent source straight into the field, without that copy. DefaultDescription
 * renders the state and the object as text.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Events.EventsCommon.Enums;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerLicenseGracePeriodEvent : ControllerEventMessage
    {
        #region Constants

        public const string GracePeriodTag = "GracePeriod";

        #endregion

        GracePeriodState gracePeriodState;

        #region Public Constructors

        public ControllerLicenseGracePeriodEvent() {}

        public ControllerLicenseGracePeriodEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Any other kind of source message leaves the state at its default.
            var temp = eventMessage as LicenseGracePeriodEvent;
            if (temp != null)
            {
                this.gracePeriodState = temp.StateValue;
            }
        }

        /// <summary>
        /// Restore is always passed as false and the event type is fixed to LicenseGracePeriod; the
        /// state goes through the setter, so a wrapped message receives it too.
        /// </summary>
        public ControllerLicenseGracePeriodEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, GracePeriodState gracePeriod, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.LicenseGracePeriod, false, format, payload)
        {
            this.GracePeriod = gracePeriod;
        }

        [PropertyPrivateImplementer("GracePeriod")]
        [DescriptionFormatProperty(false)]
        public GracePeriodState GracePeriod
        {
            get { return this.gracePeriodState; }
            set
            {
                this.gracePeriodState = value;
                var temp = this.MessageBase as LicenseGracePeriodEvent;
                if (temp != null)
                {
                    temp.StateValue = this.gracePeriodState;
                }
            }
        }

        #endregion

        #region MessageBase Members

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(this.EventTypeString);
                sb.Append(": ");
                // The state is appended even when it holds its default value. For example, state
                // S, object type T, id 5 and name N give "<type>: S ;T 5  - N".
                sb.Append(this.GracePeriod);
                sb.Append(" ");

                sb.Append(';');
                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                return sb.ToString();
            }
        }

        #endregion

    }
}
