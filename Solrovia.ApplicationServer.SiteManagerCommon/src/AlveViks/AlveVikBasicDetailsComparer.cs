using System.Collections.Generic;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// AlveVik Basic Detail Comparer.
    /// </summary>
    public sealed class AlveVikBasicDetailsComparer : IComparer<AlveVikBasicDetails>
    {
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public int Compare(AlveVikBasicDetails x, AlveVikBasicDetails y)
        {
            // Orders by ObjectType first and then by LogicalId. Only the sign matters: LogicalId 2
            // against 5 gives -3, so x sorts first.
            var ret = (int)x.ObjectType - (int)y.ObjectType;
            if (ret == 0)
            {
                ret = x.LogicalId - y.LogicalId;
            }
            return ret;
        }
    }
}
