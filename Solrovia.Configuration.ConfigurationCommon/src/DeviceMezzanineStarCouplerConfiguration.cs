namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device mezzanine star coupler configuration.
    /// </summary>
    [ChildCount(typeof(Port8001RS485Configuration), 1)]
    public class DeviceMezzanineStarCouplerConfiguration : MezzanineCardDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceMezzanineStarCoupler; } }
    }
}
