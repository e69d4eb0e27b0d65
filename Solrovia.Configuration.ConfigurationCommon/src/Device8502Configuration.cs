namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device 8502 configuration.
    /// </summary>
    [ChildCount(typeof(Input8003Configuration), 1)]
    [ChildCount(typeof(Output8003Configuration), 1)]
    [MaximumNodes(typeof(Input8003Configuration), 1)]
    [MaximumNodes(typeof(Output8003Configuration), 1)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8502Configuration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets /sets a value indicating whether auto create children.</summary>
        [UnisonDisplay(UnisonDisplayCategory.Base, UnisonDisplaySubCategory.User)]
        [UnisonControlType(UnisonControlType.Button)]
        public override bool AutoCreateChildren { get; set; }

        /// <summary>Gets or sets a value indicating whether combine inputs for masking.</summary>
        [DefaultValue(false)]
        [Category("Alarms", Order = 5)]
        [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Alarms)]
        public bool CombineInputsForMasking { get; set; }

        /// <summary>Gets or sets the report masking delay.</summary>
        [DefaultValue(0)]
        [TimeSpanRange(0, 25000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.HourMinute)]
        [Category("Alarms")]
        [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Alarms)]
        public TimeSpan ReportMaskingDelay { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8502; } }
	}
}
