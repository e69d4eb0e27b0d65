namespace Solrovia.Emcs.ConfigurationContracts
{
    /// <summary>
    /// Defines the available link layer protocols.
    /// </summary>
    /// <remarks>
    /// These enumerations are defined by external systems and mapped to internal protocols.
    /// These values cannot be changed without changing the data in clients and configuration systems.
    /// </remarks>
    public enum LinkLayerProtocol
    {
        /// <summary>
        /// No link protocol.
        /// </summary>
        None = 0,

        /// <summary>
        /// EPCP protocol.
        /// </summary>
        Epcp = 1,

        /// <summary>
        /// Digital receiver protocol.
        /// </summary>
        DigitalReceiver = 2,

        /// <summary>
        /// Redcare protocol.
        /// </summary>
        Redcare = 3,

        /// <summary>
        /// IxneDex protocol
        /// </summary>
        IxneDex = 4
    }
}
