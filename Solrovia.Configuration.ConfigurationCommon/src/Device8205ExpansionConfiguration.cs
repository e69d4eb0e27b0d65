/*
 * Configures the serial expansion card, holding no settings beyond its fixed CardType and
 * HardwareType, with one RS485 port figure for each of the 8001 and 8003 port types.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [ChildCount(typeof(Port8001RS485Configuration), 1)]
    [ChildCount(typeof(Port8003RS485PortConfiguration), 1)]
    [MaximumNodes(typeof(Port8003RS485PortConfiguration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8205ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// These two constants are all that set this class apart from the star coupler
        /// configuration, whose attributes are identical.
        /// </summary>
        public override ExpansionCardType CardType
        {
            get { return ExpansionCardType.Solrovia8205SerialCard; }
        }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8205SerialCard; }
        }
    }
}
