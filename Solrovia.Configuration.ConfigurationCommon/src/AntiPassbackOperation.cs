namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Antipassback operation setting of a reader
    /// The range of values corresponds to the options presented for the Reader configuration
    /// </summary>
    public enum AntiPassbackOperation
    {
        /// <summary>
        /// None is 0 and is the default for a reader.
        /// </summary>
        None = 0,

        Daily = 1,

        ByTime = 2,

        ByCount = 3,

        ByArea = 4
    }
}
