/*
 * Holds settings for a power-supply device on the device loop. These cover expected bounds for
 * temperature, input voltage and battery voltage, battery test timing, and general supply
 * properties. Every value is an auto-property whose default, allowed range, category and manager
 * placement come from attributes, and the class overrides only HardwareType. Within each category,
 * only the first property sets a Category Order, running from 5 for TemperatureRange to 9 for
 * General.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using System.ComponentModel;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Represents an Unison 8308 Power Supply device and can be childen by a Solrovia8000CbusController
    /// </summary>
    public class Device8308PowerSupplyConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>
        /// PowerSupplyId carries no attributes, so it has no declared default or range.
        /// </summary>
        public int PowerSupplyId { get; set; }

        #region Failure conditions

        #region Temperature range

        /// <summary>
        /// The lower and upper temperature bounds share the range 0 to 100000, with defaults of
        /// 10000 and 70000. The six bound properties are the only ones here that pass
        /// ControllerConfigurationManagerAttributeFlag.ShowInManager.
        /// </summary>
        [DefaultValue( 10000 )]
        [Category( "TemperatureRange", Order = 5 )]
        [Range(0, 100000)]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsPowerSupplyNormalConditions, 1, ControllerConfigurationManagerAttributeFlag.ShowInManager )]
        public int ExpectedTemperatureRangeLowerBound { get; set; }

        [DefaultValue( 70000 )]
        [Category( "TemperatureRange" )]
        [Range( 0, 100000 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsPowerSupplyNormalConditions, 2, ControllerConfigurationManagerAttributeFlag.ShowInManager )]
        public int ExpectedTemperatureRangeUpperBound { get; set; }

        #endregion

        #region Input Voltage range

        /// <summary>
        /// The lower bound may go down to 0, while the upper bound's range starts at 5000. Both cap
        /// at 24500, and the defaults are 14000 and 21000.
        /// </summary>
        [DefaultValue( 14000 )]
        [Category( "InputSupplyRange", Order = 6 )]
        [Range( 0, 24500 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsInputSupplyNormalConditions, 1, ControllerConfigurationManagerAttributeFlag.ShowInManager )]
        public int ExpectedInputVoltageRangeLowerBound { get; set; }

        [DefaultValue( 21000 )]
        [Category( "InputSupplyRange" )]
        [Range( 5000, 24500 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsInputSupplyNormalConditions, 2, ControllerConfigurationManagerAttributeFlag.ShowInManager )]
        public int ExpectedInputVoltageRangeUpperBound { get; set; }

        #endregion

        #region Battery Voltage range

        /// <summary>
        /// The lower bound ranges from 0 to 16000 with a default of 11500; the upper bound ranges
        /// from 1000 to 16000 with a default of 15000.
        /// </summary>
        [DefaultValue( 11500 )]
        [Category( "BatteryVoltageRange", Order = 7 )]
        [Range( 0, 16000 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsBatteryNormalConditions, 1, ControllerConfigurationManagerAttributeFlag.ShowInManager )]
        public int ExpectedBatteryVoltageRangeLowerBound { get; set; }

        [DefaultValue( 15000 )]
        [Category( "BatteryVoltageRange" )]
        [Range( 1000, 16000 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsBatteryNormalConditions, 2, ControllerConfigurationManagerAttributeFlag.ShowInManager )]
        public int ExpectedBatteryVoltageRangeUpperBound { get; set; }

        #endregion

        #endregion

        #region Battery Testing

        /// <summary>
        /// BatteryTestTime has no DefaultValue, so it holds DateTime's default value until it is
        /// set.
        /// </summary>
        [Category( "BatteryTesting", Order = 8 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.OperationBattery, 1 )]
        public DateTime BatteryTestTime { get; set; }

        /// <summary>
        /// Defaults to 60 within a range of 0 to 255. Unlike PreWarningTime, this is a plain int
        /// rather than a TimeSpan.
        /// </summary>
        [DefaultValue( 60 )]
        [Category( "BatteryTesting" )]
        [Range( 0, 255 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.OperationBattery, 2 )]
        public int BatteryTestDuration { get; set; }

        #endregion

        #region General

        /// <summary>
        /// BatteryCapacity ranges from 1 to 100 with a default of 18; NominalCurrentDrain below
        /// ranges from 1 to 16 with a default of 1.
        /// </summary>
        [DefaultValue( 18 )]
        [Category( "General", Order = 9 )]
        [Range( 1, 100 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.OperationPowerSupplyProperties )]
        public int BatteryCapacity { get; set; }

        [DefaultValue( 1 )]
        [Category( "General" )]
        [Range( 1, 16 )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.OperationPowerSupplyProperties )]
        public int NominalCurrentDrain { get; set; }

        /// <summary>
        /// The default (1000 * 60) * 240 is 14400000 ms, 4 hours. TimeSpanRange, used here instead
        /// of Range, allows 3600000 ms (1 hour) to 57600000 ms (16 hours), shown as hours and
        /// minutes.
        /// </summary>
        [DefaultValue( (1000 * 60) * 240 ) ]
        [TimeSpanDisplay( TimeSpanDisplayOption.UseHoursMinutes )]
        [TimeSpanRange( ( ( 1 * 60 ) * 60 ) * 1000, ( ( 16 * 60 ) * 60 ) * 1000 )]
        [Category( "General" )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.OperationPowerSupplyProperties )]
        public TimeSpan PreWarningTime { get; set; }

        /// <summary>
        /// The two monitoring flags default differently: ControllersPowerSupply is false and
        /// ReportTamper is true.
        /// </summary>
        [DefaultValue( false )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsPowerSupplyOperationalMonitoring, 2 )]
        [Category( "General" )]
        public bool ControllersPowerSupply { get; set; }

        [DefaultValue( true )]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.ConditionsPowerSupplyOperationalMonitoring, 3 )]
        [Category( "General" )]
        public bool ReportTamper { get; set; }

        #endregion

        public override HardwareType HardwareType
        {
            get
            {
                return HardwareType.Device8308PowerSupply;
            }
        }
    }
}
