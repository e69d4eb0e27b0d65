namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Disabled is 0.
    /// </summary>
    public enum BasicScheduleLevel
    {
        Disabled = 0,

        Enabled = 1
    }
}
