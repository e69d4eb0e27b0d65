/*
 * Describes a power supply on the device loop as range, battery-test and general settings, each
 * grouped by Category and tagged with a ControllerConfigurationManager display category and
 * position. The range settings come in lower/upper pairs flagged LeafNodeOnly; nothing in the
 * class checks that a lower bound stays at or below its upper, so only the declared defaults keep
 * each pair ordered. No child figures and no UnisonDisplay attributes are given.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public class Device8303PowerSupplyConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>
        /// Plain integer with no attributes, so it has no declared range, default or display
        /// placement and starts at 0.
        /// </summary>
        public int PowerSupplyId { get; set; }

        #region TemperatureRange

        /// <summary>
        /// Both bounds share the 0 to 100000 range; the defaults 10000 and 70000 keep lower below
        /// upper.
        /// </summary>
        [Category("TemperatureRange", Order = 4, CategoryOrder = 4)]
        [Range(0, 100000)]
        [DefaultValue(10000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyTemperatureRange, 1, ControllerConfigurationManagerAttributeFlag.LeafNodeOnly)]
        public int ExpectedTemperatureRangeLowerBound { get; set; }

        [Category("TemperatureRange")]
        [Range(0, 100000)]
        [DefaultValue(70000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyTemperatureRange, 2, ControllerConfigurationManagerAttributeFlag.LeafNodeOnly)]
        public int ExpectedTemperatureRangeUpperBound { get; set; }

        #endregion

        #region InputSupplyRange

        /// <summary>
        /// The lower bound may go down to 0 while the upper bound's floor is 5000, so values under
        /// 5000 are open only to the lower; defaults are 14000 and 21000.
        /// </summary>
        [Category("InputSupplyRange", Order = 5, CategoryOrder = 3)]
        [Range(0, 24500)]
        [DefaultValue(14000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyInputSupplyRange, 1, ControllerConfigurationManagerAttributeFlag.LeafNodeOnly)]
        public int ExpectedInputVoltageRangeLowerBound { get; set; }

        [Category("InputSupplyRange")]
        [Range(5000, 24500)]
        [DefaultValue(21000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyInputSupplyRange, 2, ControllerConfigurationManagerAttributeFlag.LeafNodeOnly)]
        public int ExpectedInputVoltageRangeUpperBound { get; set; }
        #endregion

        #region BatteryVoltageRange

        /// <summary>
        /// Same shape as the input supply pair: upper floor 1000, shared ceiling 16000, defaults
        /// 11500 and 15000.
        /// </summary>
        [Category("BatteryVoltageRange", Order = 6, CategoryOrder = 6)]
        [Range(0, 16000)]
        [DefaultValue(11500)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyBatteryVoltageRange, 1, ControllerConfigurationManagerAttributeFlag.LeafNodeOnly)]
        public int ExpectedBatteryVoltageRangeLowerBound { get; set; }

        [Category("BatteryVoltageRange")]
        [Range(1000, 16000)]
        [DefaultValue(15000)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyBatteryVoltageRange, 2, ControllerConfigurationManagerAttributeFlag.LeafNodeOnly)]
        public int ExpectedBatteryVoltageRangeUpperBound { get; set; }
        #endregion

        #region BatteryTesting

        /// <summary>
        /// No DefaultValue, so an untouched instance holds default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        [Category("BatteryTesting", Order = 7, CategoryOrder = 7)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyBatteryTesting, 1)]
        public DateTime BatteryTestTime { get; set; }

        /// <summary>
        /// Range 0 to 1270 with a default of 60; like the others, the attribute does not assign 60
        /// by itself.
        /// </summary>
        [Category("BatteryTesting")]
        [Range(0,1270)]
        [DefaultValue(60)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupplyBatteryTesting, 2)]
        public int BatteryTestDuration { get; set; }

        #endregion

        #region General

        /// <summary>
        /// These ranges start at 1 while an int auto-property starts at 0, so a fresh instance sits
        /// outside the range until DefaultValue(18) and DefaultValue(1) below are applied.
        /// </summary>
        [Category("General", Order = 8, CategoryOrder = 5)]
        [Range(1, 100)]
        [DefaultValue(18)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupply0General)]
        public int BatteryCapacity { get; set; }

        [Category("General")]
        [Range(1, 16)]
        [DefaultValue(1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupply0General)]
        public int NominalCurrentDrain { get; set; }

        /// <summary>
        /// Limits 1000*3600 = 3600000 to 57600000 with default 14400000, which as milliseconds are
        /// 1, 16 and 4 hours, in line with the Hours display option.
        /// </summary>
        [Category("General")]
        [TimeSpanRange(1000 * 3600, 1000 * 3600 * 16)]
        [DefaultValue(1000 * 3600 * 4)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Hours)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSupply0General)]
        public TimeSpan PreWarningTime { get; set; }

        /// <summary>
        /// Unlike the other General settings it is placed in the General display category at
        /// position 2 rather than PowerSupply0General.
        /// </summary>
        [Category("General")]
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 2)]
        public bool ControllersPowerSupply { get; set; }

        #endregion

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8303PowerSupply; }
        }
    }
}
