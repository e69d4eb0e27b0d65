namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 8208 expansion configuration.
    /// </summary>
    [ChildCount(typeof(Input8001Configuration), 127, 0)]
    [ChildCount(typeof(Input8003Configuration), 127, 0)]
    [ChildCount(typeof(Output8001Configuration), 256, 0)]
    [ChildCount(typeof(Output8003Configuration), 256, 0)]
    [MaximumNodes(typeof(Input8003Configuration), 127)]
    [MaximumNodes(typeof(Output8003Configuration), 256)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8208ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// Gets the card type.
        /// </summary>
        public override ExpansionCardType CardType { get { return ExpansionCardType.Solrovia8208SartInputOutputCard; } }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8208Expansion; } }
	}
}
