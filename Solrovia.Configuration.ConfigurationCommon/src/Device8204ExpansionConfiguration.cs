/*
 * Configures the input expansion card with a figure of eight inputs for both input types;
 * AnalogueInput8003Configuration gets a node maximum of 8 but no ChildCount entry. It fixes
 * CardType and HardwareType and re-declares AutoCreateChildren only to carry display attributes.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [ChildCount(typeof(Input8001Configuration), 8)]
    [ChildCount(typeof(Input8003Configuration), 8)]
    [MaximumNodes(typeof(AnalogueInput8003Configuration), 8)]
    [MaximumNodes(typeof(Input8003Configuration), 8)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8204ExpansionConfiguration : ExpansionCardDeviceConfigurationBase
    {
        /// <summary>
        /// Same as on the output card: the override's own backing field takes the place of the base
        /// accessors.
        /// </summary>
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.TreeItems)]
        [UnisonControlType(UnisonControlType.Override)]
        public override bool AutoCreateChildren { get; set; }

        public override ExpansionCardType CardType
        {
            get { return ExpansionCardType.Solrovia8204InputCard; }
        }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8204InputCard; }
        }
    }
}
