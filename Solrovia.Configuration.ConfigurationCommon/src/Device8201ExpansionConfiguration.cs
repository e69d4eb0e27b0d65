/*
 * Configures the GPRS expansion card with no settings of its own, only fixed CardType and
 * HardwareType, and a child figure of 1 for both GPRS port types plus a node maximum of 1 for the
 * 8003 one.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [ChildCount(typeof(Port8001GprsConfiguration), 1)]
    [ChildCount(typeof(Port8003GprsPortConfiguration), 1)]
    [MaximumNodes(typeof (Port8003GprsPortConfiguration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8201ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        public override ExpansionCardType CardType
        {
            get { return ExpansionCardType.Solrovia8201GprsCard; }
        }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8201GprsCard; }
        }
    }
}
