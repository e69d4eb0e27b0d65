/*
 * Adds a device loop address to device configurations and uses it, together with the inherited
 * device fields, to build a readable ToString label.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;




namespace Solrovia.Configuration.ConfigurationCommon
{
    public abstract class DeviceLoopDeviceConfigurationBase : DeviceConfigurationBase
    {
        /// <summary>
        /// Declared default 1 and range 1 to 256, while the Unison display entry marks this as the
        /// device address with its own MaxValue of 128.
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 256)]
        [Category("Hardware", Order = 3, CategoryOrder = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Hardware, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.LoopDevice, Order = 1, IsDeviceAddress = true, MaxValue = 128)]
        public virtual int DeviceLoopAddress { get; set; }

        public override string ToString()
        {
            // If Category renders as Sensor, with address 5, Id 12, ParentDeviceId 3 and Name
            // Lobby, the label is [Sensor 5] : 12:3:Lobby; a null or empty Name drops the trailing
            // :Lobby.
            if (!string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}:{3}:{4}", Category, DeviceLoopAddress, Id, ParentDeviceId, Name);
            return string.Format("[{0} {1}] : {2}:{3}", Category, DeviceLoopAddress, Id, ParentDeviceId);
        }
    }
}
