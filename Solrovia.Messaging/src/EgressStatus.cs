using System;
using System.Text;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represent a status message for the Egress state
    /// </summary>
    [Serializable]
    public sealed class EgressStatus : EgressShortStatus
    {
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public override string ToString()
        {
            var stringBulder = new StringBuilder();
            stringBulder.Append('{');
            // Adds a brace layer around the base text and no fields of its own.
            stringBulder.Append(base.ToString());
            stringBulder.Append('}');

            return stringBulder.ToString();
        }
    }
}
