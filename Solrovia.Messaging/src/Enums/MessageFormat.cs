namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The format of the message.
    /// </summary>
    public enum MessageFormat
    {
        /// <summary>
        /// No specific message format.
        /// </summary>
        None,

        /// <summary>
        /// Open SOLROVIA format.
        /// </summary>
        OpenSolrovia,

        /// <summary>
        /// Solrovia 1000 format.
        /// </summary>
        Zendenex,

        /// <summary>
        /// Contact ID type format.
        /// </summary>
        ContactId,

        /// <summary>
        /// SIA type format.
        /// </summary>
        Sia,

        /// <summary>
        /// Redcare type format.
        /// </summary>
        Redcare,

        /// <summary>
        /// IxneDex type format.
        /// </summary>
        IxneDex,

        /// <summary>
        /// ASN.1 format.
        /// </summary>
        Asn1,
    }
}
