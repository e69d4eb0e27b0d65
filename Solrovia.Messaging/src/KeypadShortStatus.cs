/*
 * Keypad status types. The short status adds nothing to the generic point status bitmask, and the
 * full status only wraps the base text in braces.
 */
using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    public class KeypadShortStatus : PointStatus<KeypadEventType> { }

    [Serializable]
    public sealed class KeypadStatus : KeypadShortStatus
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
