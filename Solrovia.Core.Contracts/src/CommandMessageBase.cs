/*
 * Base for command messages. It adds a command name and a numeric command id to the shared message
 * fields, and builds a routing topic from the source address, target address and category.
 */
using System.ComponentModel;

namespace Solrovia.Core.Contracts
{
    using System.Text;

    public abstract class CommandMessageBase : MessageBase, ICommandMessage
    {
        public abstract string CommandName { get; }
        public long CommandId { get; set; }

        /// <summary>
        /// Segments are joined by semicolons. A null source or target address drops its segment,
        /// but the objectType segment is always added last. For example, a message with only a
        /// target gives "messageType=Command;logicalTargetAddress=X;objectType=" followed by the
        /// category.
        /// </summary>
        public override string Topic
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append("messageType=Command");

                if (this.SourceAddress != null)
                {
                    stringBuilder.Append(";logicalSourceAddress=");
                    stringBuilder.Append(this.SourceAddress);
                }
                if (this.Address != null)
                {
                    stringBuilder.Append(";logicalTargetAddress=");
                    stringBuilder.Append(this.Address);
                }
                stringBuilder.Append(";objectType=");
                stringBuilder.Append(Category);

                return stringBuilder.ToString();
            }
        }
    }
}
