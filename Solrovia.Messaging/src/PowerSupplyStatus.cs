/*
 * Full power supply status that keeps all of PowerSupplyShortStatus's data and only changes
 * ToString to wrap the base text in braces, e.g. "{x}".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using Solrovia.Serialization;

namespace Solrovia.Messaging
{
    [Serializable]
    public sealed class PowerSupplyStatus : PowerSupplyShortStatus
    {
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.Append("{");
            sb.Append(base.ToString());
            sb.Append("}");

            return sb.ToString();
        }

    }
}
