namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    /// <summary>
    /// Contains all flags describing what type of values changed in the configuration data.
    /// </summary>
    [Flags]
    public enum EmcsConfigurationChangeTypes
    {
        /// <summary>
        /// No flags value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Flag to indicate if the configured controller object changed.
        /// </summary>
        ControllerObjectChanged = 1,

        /// <summary>
        /// Flag to indicate that blacklisted devices changed.
        /// </summary>
        BlacklistChanged = 2,

        /// <summary>
        /// Flag to indicate that the topography changed.
        /// </summary>
        TopographyChanged = 4,

        /// <summary>
        /// Flag to indicate that all values have changed.
        /// </summary>
        All = ControllerObjectChanged | BlacklistChanged | TopographyChanged
    }
}
