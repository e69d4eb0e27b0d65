using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Area Decriptions (RA2) are is 4K EEPROM in panel
    /// </summary>
    /// <remarks>
    /// This class uses 0 based indexing to maintain continuity with the 
    /// previous version of the translation layer.
    /// </remarks>
    public sealed class AreaDescriptions: AreaDescriptionsBase
    {
        /// <summary>
        /// Command identifier.
        /// </summary>
        public const string Identifier = "RA3";

        /// <summary>
        /// Constructor for description area.
        /// </summary>
        /// <param name="logicalId"></param>
        public AreaDescriptions(int logicalId)
            : base(logicalId)
        {
            // Only logical areas 1 to 8 are accepted, which matches the eight areas of the
            // definitions block.
            if (logicalId < 1 || logicalId > 8)
                throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }

        public AreaDescriptions(int logicalId, byte[] configurationData)
            : base(logicalId, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // A description block is exactly 8 bytes. Other lengths are rejected after the base
            // constructor has already received the array.
            if (configurationData.Length != 8)
                throw new ArgumentOutOfRangeException("configurationData", 8 + " bytes are expected");

            if (logicalId < 1 || logicalId > 8)
                throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }
    }

}
