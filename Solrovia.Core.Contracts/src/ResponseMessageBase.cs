/*
 * Response message that records which command it answers, whether it succeeded and why it failed,
 * and derives its Topic from its addresses and category.
 */
using System.Text;

namespace Solrovia.Core.Contracts
{
    public class ResponseMessageBase : MessageBase, IResponseMessage
    {
        public long CommandId { get; set; }

        public virtual bool IsSuccess { get; set; }

        public CommandFailureReason FailureReason { get; set; }

        /// <summary>
        /// Builds a semicolon-separated key=value string. A null address drops its pair, but an
        /// empty string still emits the key. With SourceAddress "a" and a null Address, the result
        /// is messageType=Response;logicalSourceAddress=a;objectType= followed by Category's
        /// ToString text.
        /// </summary>
        public override string Topic
        {
            get
            {
                var builder = new StringBuilder();

                builder.Append("messageType=Response");

                if (SourceAddress != null)
                {
                    builder.Append(";logicalSourceAddress=");
                    builder.Append(SourceAddress);
                }

                if (Address != null)
                {
                    builder.Append(";logicalTargetAddress=");
                    builder.Append(Address);
                }

                builder.Append(";objectType=");
                builder.Append(Category);

                return builder.ToString();
            }
        }
    }
}
