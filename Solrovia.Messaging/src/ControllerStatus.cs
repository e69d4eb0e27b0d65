/*
 * A controller status whose ToString wraps the base PointStatus text in braces; for example, a
 * base string "X" becomes "{X}".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Solrovia.Messaging
{
    [Serializable]
    public sealed class ControllerStatus : ControllerShortStatus
    {
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            stringBuilder.Append(base.ToString());
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
    }
}
