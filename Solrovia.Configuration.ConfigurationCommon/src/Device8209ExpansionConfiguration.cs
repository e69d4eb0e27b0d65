namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 8209 expansion configuration.
    /// </summary>
    [ChildCount(typeof(Port8001DialupConfiguration), 1)]
    [ChildCount(typeof(Port8003DialupPortConfiguration), 1)]
    [MaximumNodes(typeof(Port8003DialupPortConfiguration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8209ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// Gets the card type.
        /// </summary>
        public override ExpansionCardType CardType { get { return ExpansionCardType.Solrovia8209PstnCard; } }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8209Expansion; } }
	}
}
