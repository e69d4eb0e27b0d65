namespace Solrovia.Messaging.Contracts
{
    /// <summary>
    /// The AlveVikStatus interface.
    /// </summary>
    public interface IAlveVikStatus
    {
        /// <summary>
        /// Gets or sets the logical identifier of the associated Solrovia object.
        /// </summary>
        int LogicalId { get; set; }

        /// <summary>
        /// Gets or sets the state representing the event status of the associated Solrovia object.
        /// </summary>
        /// <remarks>ulong is the biggest numeric data type.</remarks>
        ulong State { get; set; }
    }
}
