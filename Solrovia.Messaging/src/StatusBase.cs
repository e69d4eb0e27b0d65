using System;
using System.Collections.Generic;
using System.Linq;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Base of the status records a status event carries: the logical id of the object the status
    /// is for, and the conversion the site status uses to store its lists as arrays.
    /// </summary>
    [Serializable]
    public abstract class StatusBase
    {
        /// <summary>Logical id of the object within its site.</summary>
        public int LogicalId { get; set; }

        /// <summary>The list as an array: the same array when it is one, null for null.</summary>
        public static T[] ConvertList<T>(IList<T> list)
        {
            if (list == null)
                return null;

            return list as T[] ?? list.ToArray();
        }
    }
}
