namespace Solrovia.Core.Access
{
    /// <summary>
    /// One reader and schedule pair in a legacy Wiegand card's list of allowed readers.
    /// </summary>
    public class AccessLevel8003LegacyWiegandConfiguration
    {
        /// <summary>
        /// ID of the reader to which access is allowed.
        /// </summary>
        public int ReaderId { get; set; }

        /// <summary>
        /// ID of a schedule used to determine if access to the reader is allowed at a particular time.
        /// </summary>
        public int ScheduleId { get; set; }
    }
}
