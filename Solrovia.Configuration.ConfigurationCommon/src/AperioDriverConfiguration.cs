/*
 * Configures an Aperio driver device that reports HardwareType.AperioDriver. MaximumNodes caps its
 * 8003 door and reader children at 127 each, and it selects a physical port on its parent that
 * defaults to RS485.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using System.ComponentModel;
    
    [MaximumNodes(typeof(Door8003Configuration), 127)]
    [MaximumNodes(typeof(Reader8003Configuration), 127)]
    public class AperioDriverConfiguration : DeviceConfigurationBase
    {
        public override HardwareType HardwareType
        {
            get
            {
                return HardwareType.AperioDriver;
            }
        }

        [DefaultValue(Solrovia8003PhysicalPort.RS485)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Drivers)]
        public Solrovia8003PhysicalPort PortNumberOnParent { get; set; }

        /// <summary>
        /// The label is Category and Id in brackets followed by ParentDeviceId, with ":Name"
        /// appended only when Name is non-empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name);
            else
                return string.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
        }
    }
}
