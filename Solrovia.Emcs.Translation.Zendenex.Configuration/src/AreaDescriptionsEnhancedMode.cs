using System;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This class represents the 'Area Descriptions - Enhanced Mode' configuration.
    /// </summary>
    public sealed class AreaDescriptionsEnhancedMode : AreaDescriptionsBase
    {
        /// <summary>
        /// An unique string that identifies the 'Area Descriptions - Enhanced Mode' configuration. It allows 
        /// to dynamically create instances of this class using a ConfigurationManager instance. 
        /// </summary>
        public const string Identifier = "RA103";


        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <param name="logicalId">The internal identifier used by the 'Area Descriptions - Enhanced Mode'</param>
        public AreaDescriptionsEnhancedMode(int logicalId)
            :
                base(logicalId)
        {
            if (logicalId < 1 || logicalId > 32)
                throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }

        /// <summary>
        /// Creates a new instance of the class using the specified configuration data.
        /// </summary>
        /// <param name="logicalId">The internal identifier used by the 'Area Descriptions - Enhanced Mode'</param>
        /// <param name="configurationData">The data used to initialize the configuration.</param>
        public AreaDescriptionsEnhancedMode(int logicalId, byte[] configurationData)
            :
                base(logicalId, configurationData)
        {
            // These checks run after the base constructor has been given the data.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // A description is a fixed eight-byte record for one area.
            if (configurationData.Length != 8)
                throw new ArgumentOutOfRangeException("configurationData", 8 + " bytes are expected");

            // logicalId is the area number, 1..32, as in AreaDefinitionsEnhancedMode.
            if (logicalId < 1 || logicalId > 32)
                throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }
    }
}
