/*
 * Configures the output expansion card with a figure of four outputs for both output types, fixing
 * CardType and HardwareType and re-declaring AutoCreateChildren to attach display attributes.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [ChildCount(typeof(Output8001Configuration), 4)]
    [ChildCount(typeof(Output8003Configuration), 4)]
    [MaximumNodes(typeof(Output8003Configuration), 4)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8203ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// As an overriding auto-property it has its own backing field, so any base accessor logic
        /// is not run for this type.
        /// </summary>
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.TreeItems)]
        [UnisonControlType(UnisonControlType.Override)]
        public override bool AutoCreateChildren { get; set; }

        public override ExpansionCardType CardType
        {
            get { return ExpansionCardType.Solrovia8203OutputCard; }
        }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8203OutputCard; }
        }
    }
}
