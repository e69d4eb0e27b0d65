namespace Solrovia.Emcs.ConfigurationContracts
{
    /// <summary>
    /// Defines the available session layer protocols.
    /// </summary>
    /// <remarks>
    /// These enumerations are defined by external systems and mapped to internal protocols.
    /// These values cannot be changed without changing the data in clients and configuration systems.
    /// </remarks>
    public enum SessionLayerProtocol
    {
        /// <summary>
        /// empty value.
        /// </summary>
        None = 0,

        /// <summary>
        /// EPCP session layer protocol.
        /// </summary>
        OpenSolrovia = 1,

        /// <summary>
        /// Solrovia 1000 session layer protocol.
        /// </summary>
        Zendenex = 2,

        /// <summary>
        /// Version 2 session layer protocol (no session layer is written for it).
        /// </summary>
        V2 = 3
    }
}
