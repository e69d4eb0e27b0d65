using System;
using System.ComponentModel;

using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public class Input8001Configuration : InputConfigurationBase
    {
        /// <summary>
        /// Gets or sets the Id of the configuration node.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [Range(1, 256)]
        [DefaultValue(1)]

        public override int Id { get; set; }

        /// <summary>
        /// AreaId must name an existing Area8001Configuration; with the range 1 to 32 the default
        /// of 1 is the first area.
        /// </summary>
        [Category("Installation")]
        [Range(1, 32)]
        [NodeRelation(typeof(Area8001Configuration))]
        [DefaultValue(1)]
        public int AreaId { get; set; }
        /// <summary>
        /// Gets or sets the bypass modes. By default Set to Disarmed
        /// </summary>
        /// <value>
        /// The bypass modes.
        /// </value>
        [Category("Reporting")]
        [DefaultValue(AlarmAreaModes.Disarmed)]
        public AlarmAreaModes BypassModes { get; set; }

        /// <summary>
        /// Gets or sets the number of the input. By default this number is same as Input Id.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        [Category("Installation")]
        [DefaultValue(1)]
        public int PointNumberOnParent { get; set; }
        /// <summary>
        /// InputType has no range attribute, so any value of the enum is accepted.
        /// </summary>
        [DefaultValue(InputType.Standard)]
        [Category("Installation")]
        public InputType InputType { get; set; }

        /// <summary>
        /// Gets or sets the input category. By default set to None.
        /// </summary>
        /// <value>
        /// The input category.
        /// </value>  
        [DefaultValue(InputCategory.None)]
        [Category("Installation")]
        public InputCategory InputCategory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is latched.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is latched; otherwise, <c>false</c>.
        /// </value>
        [Category("Installation")]
        [DefaultValue(false)]
        public bool Latched { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance allow input inhibit.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance allow input inhibit; otherwise, <c>false</c>.
        /// </value>
        [Category("Installation")]
        [DefaultValue(false)]
        public bool AllowInhibit { get; set; }


        /// <summary>
        /// InversePolarity has no summary; it defaults to false like the other wiring flags.
        /// </summary>
        [Category("Installation")]
        [DefaultValue(false)]
        public bool InversePolarity { get; set; }

        /// <summary>
        /// Gets or sets the delay option.
        /// </summary>
        /// <value>
        /// The delay option.
        /// </value>
        [Category("Installation")]
        [DefaultValue(InputDelayOption.None)]
        public InputDelayOption DelayOption { get; set; }   

        /// <summary>
        /// Gets or sets the test option. Default None
        /// </summary>
        /// <value>
        /// The test option.
        /// </value>
        [Category("Test")]
        [DefaultValue(InputTestOption.None)]
        public InputTestOption TestOption { get; set; }

        /// <summary>
        /// Gets or sets the off test output id.
        /// </summary>
        /// <value>
        /// The off test output id.
        /// </value>
        [Category("Test")]
        [NodeRelation(typeof(Output8001Configuration))]
        [DefaultValue(0)]
        public int TestOutputId { get; set; }

        /// <summary>
        /// Gets or sets the test day. By default Set to Unused.
        /// </summary>
        /// <value>
        /// The test day.
        /// </value>
        [Category("Test")]
        [DefaultValue(DayType.Unused)]
        public DayType TestDay { get; set; }

        /// <summary>
        /// Gets or sets the held in time. By default Set to None.
        /// </summary>
        /// <value>
        /// The held in time.
        /// </value>
        [Category("Reporting")]
        [Range(0, 3000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.InMilliSeconds)]
        [DefaultValue(0)]
        public TimeSpan HeldInTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use abort window.
        /// </summary>
        /// <value>
        ///   <c>true</c> if use abort window; otherwise, <c>false</c>.
        /// </value>
        [Category("Installation")]
        [DefaultValue(false)]
        public bool UseAbortWindow { get; set; }

        /// <summary>
        /// Gets or sets the report options.
        /// </summary>
        /// <value>
        /// The report options.
        /// </value>
        [Category("Reporting")]
        [DefaultValue(InputReportOptions.None)]
        public InputReportOptions ReportOptions { get; set; }

        /// <summary>
        /// Gets or sets the sia code.
        /// </summary>
        /// <value>
        /// The sia code.
        /// </value>
        [Category("Reporting")]
        [DefaultValue("BA")]
        public string SiaCode { get; set; }

        /// <summary>
        /// Gets or sets the contact id code. By default set to 130.
        /// </summary>
        /// <value>
        /// The contact id code.
        /// </value>
        [Category("Reporting")]
        [Range(0, 999)]
        [DefaultValue(130)]
        public int ContactIdCode { get; set; }

        #region Advanced
        /// <summary>
        /// Gets or sets a value indicating whether wiring is balanced.
        /// </summary>
        /// <value>
        ///   <c>true</c> if balanced; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool Balanced { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether wiring is normally closed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if normally closed; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool NormallyClosed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether wiring is double balanced.
        /// </summary>
        /// <value>
        ///   <c>true</c> if double balanced; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool DoubleBalanced { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use extended states.
        /// </summary>
        /// <value>
        ///   <c>true</c> if use extended states; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool UseExtendedStates { get; set; }

        /// <summary>
        /// Gets or sets a value indicating no tamper.
        /// </summary>
        /// <value>
        ///   <c>true</c> if no tamper; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool NoTamper { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>
        /// The tolerance.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 100)]
        [DefaultValue(InputTolerance.TwentyFive)]
        public InputTolerance Tolerance { get; set; }

        /// <summary>
        /// Gets or sets the secure value.
        /// </summary>
        /// <value>
        /// The secure value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(1000,100000)]
        [DefaultValue(10000)]
        public int SecureValue { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>
        /// The tolerance.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 100)]
        [DefaultValue(InputTolerance.TwentyFive)]
        public InputTolerance SecureValueTolerance { get; set; }

        /// <summary>
        /// Gets or sets the alarm low value.
        /// </summary>
        /// <value>
        /// The alarm low value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(500, 100000)]
        [DefaultValue(10000)]
        public int AlarmLowValue { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>
        /// The tolerance.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 100)]
        [DefaultValue(InputTolerance.TwentyFive)]
        public InputTolerance AlarmLowValueTolerance { get; set; }

        /// <summary>
        /// Gets or sets the alarm high value.
        /// </summary>
        /// <value>
        /// The alarm high value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(1000, 100000)]
        [DefaultValue(20000)]
        public int AlarmHighValue { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>
        /// The tolerance.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 100)]
        [DefaultValue(InputTolerance.TwentyFive)]
        public InputTolerance AlarmHighValueTolerance { get; set; }

        /// <summary>
        /// Gets or sets the anti mask value.
        /// </summary>
        /// <value>
        /// The anti mask value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(500, 100000)]
        [DefaultValue(5000)]
        public int AntiMaskValue { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>
        /// The tolerance.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 100)]
        [DefaultValue(InputTolerance.TwentyFive)]
        public InputTolerance AntiMaskValueTolerance { get; set; }

        /// <summary>
        /// Gets or sets the range reduction value.
        /// </summary>
        /// <value>
        /// The range reduction value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(500, 100000)]
        [DefaultValue(3300)]
        public int RangeReductionValue { get; set; }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        /// <value>
        /// The tolerance.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 100)]
        [DefaultValue(InputTolerance.TwentyFive)]
        public InputTolerance RangeReductionValueTolerance { get; set; }

        /// <summary>
        /// Gets or sets the open value.
        /// </summary>
        /// <value>
        /// The open value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(500, 100000)]
        [DefaultValue(100000)]
        public int OpenValue { get; set; }

        /// <summary>
        /// Gets or sets the short value.
        /// </summary>
        /// <value>
        /// The short value.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(500, 100000)]
        [DefaultValue(1000)]
        public int ShortValue { get; set; }

        /// <summary>
        /// Gets or sets the multiple alarm high values.
        /// </summary>
        /// <value>
        /// The multiple alarm high values.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(500, 100000)]
        [DefaultValue(1000)]
        public int MultipleAlarmHighValues { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow anti masking and range reduction detection].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow anti masking and range reduction detection]; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool AllowAntiMaskingAndRangeReductionDetection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use individual EOL settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use individual EOL settings]; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool UseIndividualEolSettings { get; set; }

        /// <summary>
        /// Gets or sets the secure resistor level.
        /// </summary>
        /// <value>
        /// The secure resistor level.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(0)]
        [Range(0, 255)]
        public int SecureResistorLevel { get; set; }

        /// <summary>
        /// Gets or sets the alarm resistor level.
        /// </summary>
        /// <value>
        /// The alarm resistor level.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(0)]
        [Range(0, 255)]
        public int AlarmResistorLevel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use wide tolerance].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use wide tolerance]; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool WideTolerance { get; set; }

        /// <summary>
        /// Gets or sets the hit count.
        /// </summary>
        /// <value>
        /// The hit count.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 16)]
        [DefaultValue(0)]
        public int HitCount { get; set; }
        #endregion
        /// <summary>
        /// Gets or sets the inovonics registration transmitter option.
        /// </summary>
        /// <value>
        /// The inovonics registration transmitter option.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 255)]
        [DefaultValue(0)]
        public int InovonicsRegistrationTransmitterOption { get; set; }

        /// <summary>
        /// Gets or sets the inovonics registration transmitter address.
        /// </summary>
        /// <value>
        /// The inovonics registration transmitter address.
        /// </value>
        [Category("AdvancedInstallation")]
        [Range(0, 255)]
        [DefaultValue(0)]
        public int InovonicsRegistrationTransmitterAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [report trouble with no trouble].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [report trouble with no trouble]; otherwise, <c>false</c>.
        /// </value>
        [Category("AdvancedInstallation")]
        [DefaultValue(false)]
        public bool ReportTroubleWithNoTrouble { get; set; }
    }
}
