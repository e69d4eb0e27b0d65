/*
 * Configures the star coupler expansion card, with one RS485 port figure for each of the 8001 and
 * 8003 port types and no settings of its own; only its CardType and HardwareType constants
 * distinguish it from the serial card.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [ChildCount(typeof(Port8001RS485Configuration), 1)]
    [ChildCount(typeof(Port8003RS485PortConfiguration), 1)]
    [MaximumNodes(typeof(Port8003RS485PortConfiguration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8207ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        public override ExpansionCardType CardType
        {
            get { return ExpansionCardType.Solrovia8207StarCouplerCard; }
        }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8207StarCouplerCard; }
        }
    }
}
