namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device mezzanine input configuration.
    /// </summary>
    [ChildCount(typeof(Input8001Configuration), 16)]
    public class DeviceMezzanineInputConfiguration : MezzanineCardDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceMezzanineInput; } }
    }
}
