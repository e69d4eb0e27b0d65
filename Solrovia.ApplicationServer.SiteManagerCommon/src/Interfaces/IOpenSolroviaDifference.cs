using System;
using System.Collections.Generic;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// Describes one object's differences as a type, an index and a list of difference texts.
    /// </summary>
    public interface IOpenSolroviaDifference
    {
        /// <summary>
        /// Object Type getter
        /// </summary>
        /// <returns>Type</returns>
        Type ObjectTypeGet();
        /// <summary>
        /// Index getter
        /// </summary>
        /// <returns>long</returns>
        long IndexGet();

        /// <summary>
        /// CollectionOfDiffs getter
        /// </summary>
        /// <returns>collection of string info</returns>
        ICollection<string> CollectionOfDiffsGet();

        /// <summary>
        /// concatenated collection of diffs 
        /// </summary>
        /// <returns>strin</returns>
        string FullStringOfDiffsGet();
    }
}
