/*
 * Models an access event that carries raw credential bytes and their bit length, always reports
 * diagnostic level, and has an event name that can be replaced.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Undefined Access Credential Event.
    /// </summary>
    public class UndefinedAccessCredentialEvent : AccessEvent, ICredentialEvent
    {
        public int CardBitLength { get; set; }

        public byte[] CredentialData { get; set; }

        public override string EventName
        {
            get
            {
                return eventName;
            }
        }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.Diagnostic;
            }
        }

        private string eventName = "AccessCredential";
        /// <summary>
        /// Replaces the default name that EventName returns; any value, including null, is stored
        /// as given.
        /// </summary>
        public void SetEventName(string value)
        {
            eventName = value;
        }

        /// <summary>
        /// Forwards to the inherited UserId, so both views share one value.
        /// </summary>
        int ICredentialEvent.UserId
        {
            get => base.UserId;
            set => base.UserId = value;
        }
    }
}
