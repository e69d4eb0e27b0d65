/*
 * Port status types. The short status is the plain generic bitmask, and the full status only wraps
 * the base text in braces, for example "{LogicalId=5;State=3}".
 */
using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    public class PortShortStatus : PointStatus<PortEventType> { }

    [Serializable]
    public sealed class PortStatus : PortShortStatus
    {
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append(base.ToString());
            builder.Append("}");
            return builder.ToString();
        }
    }
}
