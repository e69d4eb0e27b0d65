namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Interface for forcing notification of object changes
    /// to the site for central site UIs.
    /// </summary>
    public interface IAlveVikChange
    {
        /// <summary>
        /// Notify remote sites to display modifications
        /// </summary>
        /// <param name="siteId">siteId</param>
        void NotifyOnAlveVikChanged( long siteId );
    }
}
