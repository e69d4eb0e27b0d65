namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    /// <summary>
    /// A set of configuration data a monitor holds, marked with the kind of change that reloads it.
    /// </summary>
    [Serializable]
    public abstract class ConfigurationData
    {
        protected ConfigurationData(EmcsConfigurationChangeTypes changeType)
        {
            this.ChangeType = changeType;
        }

        public EmcsConfigurationChangeTypes ChangeType { get; private set; }
    }
}
