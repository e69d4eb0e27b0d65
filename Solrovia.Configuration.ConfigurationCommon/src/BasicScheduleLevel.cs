namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Disabled is 0.
    /// </summary>
    public enum BasicScheduleLevel
    {
        Disabled = 0,

        Enabled = 1,

        // Names the protocol-service configuration (056) uses.
        Disallow = Disabled,
        Allow = Enabled,
    }
}
