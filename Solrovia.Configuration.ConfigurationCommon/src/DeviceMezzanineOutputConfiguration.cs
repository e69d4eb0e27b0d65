namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device mezzanine output configuration.
    /// </summary>
    [ChildCount(typeof(Output8001Configuration), 8)]
    public class DeviceMezzanineOutputConfiguration : MezzanineCardDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceMezzanineOutput; } }
    }
}
