namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The inovonics repeater device configuration.
    /// </summary>
    public class InovonicsRepeaterDeviceConfiguration : InovonicsDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType {
            get
            {
                // Repeaters share the inherited loop address and device type settings; only this
                // hardware type tells them apart from receivers.
                return HardwareType.DeviceInovonicsRepeaterPeripheral;
            }
        }
    }
}
