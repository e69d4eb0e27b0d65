/*
 * Describes a device-loop device that declares 8 inputs and 4 outputs per family through
 * ChildCount, links to one area and carries vault timing settings. Every timing is given as a
 * millisecond count and shown as minutes and seconds.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using System.ComponentModel;

    [ChildCount(typeof(Input8001Configuration), 8)]
    [ChildCount(typeof(Input8003Configuration), 8)]
    [ChildCount(typeof(Output8001Configuration), 4)]
    [ChildCount(typeof(Output8003Configuration), 4)]
    /// <summary>
    /// Represents an Unison Device 1076vc device loop controller and can be childen by a Solrovia8000CbusController
    /// </summary>
    public class Device1076VCConfiguration:DeviceLoopDeviceConfigurationBase
    {
        public override HardwareType HardwareType
        {
            get
            {
                return HardwareType.Device1076VC;
            }
        }

        /// <summary>
        /// AreaId links by id to an Area8003Configuration node and defaults to 1.
        /// </summary>
        [DefaultValue(1)]
        [NodeRelation(typeof(Area8003Configuration))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 10)]
        public int AreaId { get; set; }

        /// <summary>
        /// The default 15 * 60 * 1000 is 900000 ms, 15 minutes. The range runs from 0 to 3780000
        /// ms, 63 minutes, so zero is allowed.
        /// </summary>
        [DefaultValue(15 * 60 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.UseMinutesSeconds)]
        [Range(0, 63 * 60 * 1000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced, 2)]
        public TimeSpan WaitTimeBeforeOpeningVault { get; set; }

        /// <summary>
        /// The default of 300000 ms is 5 minutes. The range runs from 60000 ms (1 minute) to
        /// 15300000 ms (255 minutes), so zero is not allowed here.
        /// </summary>
        [DefaultValue(5 * 60 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.UseMinutesSeconds)]
        [Range(1 * 60 * 1000, 255 * 60 * 1000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced, 3)]
        public TimeSpan VaultAccessDuration{ get; set; }
        
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced, 4)]
        public bool VaultAccessPermanent { get; set; }
    }
}
