namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Configurable input type
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// Standard is 0.
        /// </summary>
        Standard = 0,

        Extended = 1,

        Digital = 2,

        Wireless = 3
    }
}
