/*
 * Base for devices mounted in one of two mezzanine card slots, labelled by category, Id, slot and
 * an optional name.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;




namespace Solrovia.Configuration.ConfigurationCommon
{
    public abstract class MezzanineCardDeviceConfigurationBase : DeviceConfigurationBase
    {
        [DefaultValue(1)]
        [Category("Hardware", Order = 1)]
        [DisplayList(true)]
        [Range(1, 2)]
        public int MezzanineCardSlot { get; set; }

        /// <summary>
        /// Uses the same label shape as expansion cards: with Id 7, slot 1 and no Name, the label
        /// is [Card 7] : 1 when Category renders as Card.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, MezzanineCardSlot, Name);
            return string.Format("[{0} {1}] : {2}", Category, Id, MezzanineCardSlot);
        }
    }
}
