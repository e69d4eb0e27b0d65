/*
 * Base for devices that sit in an expansion card slot. Each subclass must report its card type,
 * and the slot number is part of the ToString label.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;




namespace Solrovia.Configuration.ConfigurationCommon
{
    public abstract class ExpansionCardDeviceConfigurationBase : DeviceConfigurationBase
    {
        /// <summary>
        /// Abstract and read-only, so each concrete card fixes its own type.
        /// </summary>
        public abstract ExpansionCardType CardType { get; }

        /// <summary>
        /// Declared range is 1 to 6 and the value is shown as a select list, while the Unison
        /// display gives a MaxValue of 4.
        /// </summary>
        [DefaultValue(1)]
        [Category("Hardware", Order = 3, CategoryOrder = 2)]
        [DisplayList(true)]
        [Range(1, 6)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Hardware, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.Basic, Order = 2, MaxValue = 4, IsDeviceAddress = true)]
        [UnisonControlType(UnisonControlType.Select)]
        public int ExpansionCardSlot { get; set; }

        /// <summary>
        /// Unlike the loop-device label, the brackets hold Id rather than the slot. With Id 4, slot
        /// 2 and Name Relay, the label is [Card 4] : 2:Relay when Category renders as Card.
        /// </summary>
        public override string ToString()
        {
            if(!string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ExpansionCardSlot, Name);
            return string.Format("[{0} {1}] : {2}", Category, Id, ExpansionCardSlot);
        }
    }
}
