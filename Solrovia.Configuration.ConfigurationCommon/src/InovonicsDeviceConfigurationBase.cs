using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// An inovonics device configuration has a permanent address on the network and uses the parent device to perform it actual installation and function.
    /// </summary>
    public abstract class InovonicsDeviceConfigurationBase : DeviceConfigurationBase
    {
        /// <summary>
        /// Gets or sets the device loop address that this device has on the bus.
        /// </summary>
        /// <value>
        /// The device loop address.
        /// </value>
        [DefaultValue(1)]
        [Category("Hardware", Order=3)]
        [UnisonDisplay(UnisonDisplayCategory.Base, UnisonDisplaySubCategory.Normal, Order = 2, IsUnique = true)]
        public int DeviceLoopAddress { get; set; }

        /// <summary>
        /// Gets or sets the device type.
        /// </summary>
        /// <value>
        /// The device type.
        /// </value>
        [Category("Hardware")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Inovonics, 3, typeof(InovonicsSecurityDeviceType))]
        public virtual InovonicsDeviceType DeviceType { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The name segment is appended only when Name is neither null nor empty, so an unnamed
            // device prints as "[Category Id] : ParentDeviceId" with no trailing colon. Example:
            // Category Input, Id 7, parent 3, Name "Lobby" gives "[Input 7] : 3:Lobby"; with no
            // name it gives "[Input 7] : 3". The parent id is always shown because this device
            // works through its parent.
            return !string.IsNullOrEmpty(this.Name) ? string.Format("[{0} {1}] : {2}:{3}", this.Category, this.Id, this.ParentDeviceId, this.Name) : string.Format("[{0} {1}] : {2}", this.Category, this.Id, this.ParentDeviceId);
        }
    }
}
