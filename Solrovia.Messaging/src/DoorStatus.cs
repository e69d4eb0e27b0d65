using System;
using System.Linq;
using System.Text;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represent a status message for the door's state
    /// </summary>

    [Serializable]
    public sealed class DoorStatus:DoorShortStatus
    {
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public override string ToString()
        {
            var stringBulder = new StringBuilder();
            stringBulder.Append('{');
            // Wraps the base text in one more pair of braces and adds nothing else.
            stringBulder.Append(base.ToString());
            stringBulder.Append('}');

            return stringBulder.ToString();
        }
    }
}
