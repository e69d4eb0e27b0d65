namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Identifyer for events related to a card using the legacy credential structure
    /// </summary>
    public interface ILegacyCardEvent
    {
        /// <summary>
        /// The card Facility number
        /// </summary>
        int Facility { get; set; }

        /// <summary>
        /// The card Issue level number
        /// </summary>
        int Issue { get; set; }

        /// <summary>
        /// The card Code number
        /// </summary>
        long Code { get; set; }
    }
}
