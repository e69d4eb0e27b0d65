namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The inovonics receiver device configuration.
    /// </summary>
    public class InovonicsReceiverDeviceConfiguration : InovonicsDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType {
            get
            {
                // Reports the receiver peripheral hardware type, not DeviceInovonicsReceiver,
                // which belongs to the standalone receiver configuration.
                return HardwareType.DeviceInovonicsReceiverPeripheral;
            }
        }
    }
}
