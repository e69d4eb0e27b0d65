namespace Solrovia.Core.Access
{
    /// <summary>
    /// Card data in the flat form used by older Wiegand controllers, with blocked and expired kept
    /// as separate booleans rather than one status value.
    /// </summary>
    public class Card8003LegacyWiegandConfiguration
    {
        /// <summary>
        /// The facility code.
        /// </summary>
        public int Facility { get; set; }

        /// <summary>
        /// The issue number.
        /// </summary>
        public int Issue { get; set; }

        /// <summary>
        /// The card number.
        /// </summary>
        public long Code { get; set; }

        /// <summary>
        /// The Pin code.
        /// </summary>
        public int UserPin { get; set; }

        /// <summary>
        /// The group ID.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Blocked.
        /// </summary>
        public bool Blocked { get; set; }

        /// <summary>
        /// Expired.
        /// </summary>
        public bool Expired { get; set; }

        /// <summary>
        /// Allowed readers.
        /// </summary>
        public AccessLevel8003LegacyWiegandConfiguration[] Access { get; set; }
    }
}
