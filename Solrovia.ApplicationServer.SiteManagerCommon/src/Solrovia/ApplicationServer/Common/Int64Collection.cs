using System;
using System.Collections.ObjectModel;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// A collection of Int64 objects.
    /// </summary>
    [Serializable]
    public class Int64Collection : Collection<long>
    {
        /// <summary>
        /// Initializes a new instance of the Int64Collection class.
        /// </summary>
        public Int64Collection()
        {

        }
    }
}
