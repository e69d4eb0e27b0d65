using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// Implemented by objects that contribute shared properties when saved.
    /// </summary>
    public interface ICommonProperties
    {
        /// <summary>
        /// Gets the common properties to save.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        void GetCommonPropertiesToSave(DataTable propertiesToFill);
    }
}
