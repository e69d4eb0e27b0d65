/*
 * Base for event messages. It adds an event name, a level, a numeric value, a priority flag and
 * the originating user to the shared message fields. The routing topic is built the same way as
 * for command messages, but the target is labelled eventAddress. New events start out as coming
 * from the system user with user id -1.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    using System.Text;

    public abstract class EventMessageBase : MessageBase, IEventMessage
    {
        /// <summary>
        /// Sets in code the same values the DefaultValue attributes below declare, because those
        /// attributes do not initialise properties by themselves.
        /// </summary>
        public EventMessageBase()
        {
            UserId = -1;
            OriginUserType = OriginatingUserType.SystemUser;
        }

        public abstract string EventName { get; }
        public abstract EventLevel Level { get; }

        /// <summary>
        /// Zero unless a derived event overrides it.
        /// </summary>
        public virtual int Value
        {
            get { return 0; }
        }

        public bool HighPriority { get; set; }

        /// <summary>
        /// A null source address or event address omits its segment, while the objectType segment
        /// is always added last.
        /// </summary>
        public override string Topic
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append("messageType=Event");

                if (this.SourceAddress != null)
                {
                    stringBuilder.Append(";logicalSourceAddress=");
                    stringBuilder.Append(this.SourceAddress);                    
                }
                if (this.Address != null)
                {
                    stringBuilder.Append(";eventAddress=");
                    stringBuilder.Append(this.Address);
                }
                stringBuilder.Append(";objectType=");
                stringBuilder.Append(Category);

                return stringBuilder.ToString();
            }
        }

        [DefaultValue(OriginatingUserType.SystemUser)]
        public OriginatingUserType OriginUserType { get; set; }

        [DefaultValue(-1)]
        public int UserId { get; set; }
    }
}
