/*
 * Base class for a device's settings that keeps a user-given alias. ToString shows the alias, or a
 * localized generic device label when the alias is null or empty.
 */
using System;
using System.Text;
using DataWriterReaderLib.Properties;

namespace DataWriterReaderLib
{
    /// <summary>
    /// Encoding device configuration.
    /// </summary>
    [Serializable]
    public abstract class EncodingDeviceConfig
    {
        /// <summary>
        /// Alias name.
        /// </summary>
        public string Alias
        { 
            get; 
            set; 
        }

        /// <summary>
        /// ToString override.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string aliasName = Resources.Device;
            if (!string.IsNullOrEmpty(this.Alias))
            {
                aliasName = this.Alias;
            }

            return aliasName;
        }
    }

    
}
