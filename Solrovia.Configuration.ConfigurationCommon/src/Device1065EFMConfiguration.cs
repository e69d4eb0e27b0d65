namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 1065 EFM configuration.
    /// </summary>
    public class Device1065EFMConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device1065EFM; } }
	}
}
