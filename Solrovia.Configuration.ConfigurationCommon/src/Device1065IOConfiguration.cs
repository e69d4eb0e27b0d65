namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 1065 IO configuration.
    /// </summary>
    [ChildCount(typeof(Input8001Configuration), 48, 16)]
    [ChildCount(typeof(Input8003Configuration), 48, 16)]
    [ChildCount(typeof(Output8001Configuration), 20, 4)]
    [ChildCount(typeof(Output8003Configuration), 20, 4)]
    [MaximumNodes(typeof(Input8003Configuration), 48)]
    [MaximumNodes(typeof(Output8003Configuration), 20)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device1065IOConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets /sets a value indicating whether auto create children.</summary>
        [UnisonDisplay(UnisonDisplayCategory.Base, UnisonDisplaySubCategory.User)]
        [UnisonControlType(UnisonControlType.Button)]
        public override bool AutoCreateChildren { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device1065IO; } }
	}
}
