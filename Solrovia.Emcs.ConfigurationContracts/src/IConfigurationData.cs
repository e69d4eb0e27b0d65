namespace Solrovia.Emcs.ConfigurationContracts
{
    /// <summary>
    /// Configuration data that can be loaded on a change.
    /// </summary>
    public interface IConfigurationData
    {
        /// <summary>
        /// Loads the configuration for the given change.
        /// </summary>
        /// <param name="change">
        /// The kind of change that occurred.
        /// </param>
        void LoadConfiguration(EmcsConfigurationChangeTypes change);
    }
}
