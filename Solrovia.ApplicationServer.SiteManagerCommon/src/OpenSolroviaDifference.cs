/*
 * Holds the outcome for one pair of objects: their type, an index, the from and to values, and the
 * diff messages. The ...Get methods return the same values through IOpenSolroviaDifference, and
 * FullStringOfDiffsGet writes one line per message, each prefixed with the index.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Text;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    using System.Globalization;

    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

    /// <summary>
    /// Holds differences.
    /// </summary>
    [Serializable()]
    public class OpenSolroviaDifference<T> : IOpenSolroviaDifference
    {
        public Type ObjectType { get; set; }

        public long Index { get; set; }

        public T FromObject { get; set; }

        public T ToObject { get; set; }

        public ICollection<string> CollectionOfDiffs { get; set; }

        /// <summary>
        /// These getters expose the properties through IOpenSolroviaDifference.
        /// </summary>
        public Type ObjectTypeGet()
        {
            return this.ObjectType;
        }

        public long IndexGet()
        {
            return this.Index;
        }

        public ICollection<string> CollectionOfDiffsGet()
        {
            return this.CollectionOfDiffs;
        }

        public string FullStringOfDiffsGet()
        {
            StringBuilder sb = new StringBuilder();
            if (this.CollectionOfDiffs != null)
            {
                foreach (string diffsReturn in this.CollectionOfDiffs)
                {
                    // Every line repeats the index, so index 3 with two messages gives two lines,
                    // each starting "Key number in dictionary: 3, ", and a null collection gives
                    // an empty string.
                    sb.Append("Key number in dictionary: " + this.Index.ToString(CultureInfo.InvariantCulture) + ", ");
                    sb.AppendLine(diffsReturn);
                }
            }
            return sb.ToString();
        }
    }
}
