namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 8202 expansion configuration.
    /// </summary>
    [ChildCount(typeof(Port8001DialupConfiguration), 1)]
    public class Device8202ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// Gets the card type.
        /// </summary>
        public override ExpansionCardType CardType { get { return ExpansionCardType.Solrovia8202PstnCard; } }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8202Expansion; } }
	}
}
