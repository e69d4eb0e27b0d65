using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public class Input8003Configuration : InputConfigurationBase
    {
        /// <summary>
        /// Gets or sets the Parent Area Id.
        /// </summary>
        [DisplayList(true)]
        [NodeRelation(typeof(Area8003Configuration))]
        [DefaultValue(1)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.General, Order = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Area)]
        public int AreaId { get; set; }

        /// <summary>
        /// Gets or sets the Point number.
        /// </summary>
        [DisplayList(true)]
        [DefaultValue(1)]
        [Category("Connection", Order = 2, CategoryOrder = 2, CategoryFieldOrder = 2)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.None, Order = 2)]
        [UnisonControlType(UnisonControlType.TextBoxNumericUpDown)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection, 2)] 
        public int PointNumberOnParent { get; set; }

        /// <summary>
        /// Gets or sets the input category.
        /// </summary>
        [Category("Installation", Order = 4, CategoryOrder = 3)]
        [DefaultValue(InputCategory.None)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation, 1000000, typeof(InputCategory8003Display))]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.General, Order = 1)]
        public InputCategory InputCategory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="bool" /> is latched.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.General, Order = 6)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public bool Latched { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether triggers entry delay for the input
        /// If true, when the input is active the area enters into Alarm Delay mode
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Input)]
        [HideProperty(true)]
        public bool TriggersEntryDelay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [report input when area disarmed] 
        /// If true, attempting to disarm an area with the input in an active state 
        /// will result in an alarm.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.AreaActivity, Order = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public bool ReportPointWhenAreaDisarmed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether report input when area armed.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.AreaActivity, Order = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public bool ReportPointWhenAreaArmed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether no tamper.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.AreaActivity, Order = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public bool NoTamper { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [report alarm as self test fail]
        /// If true, the input will not report register the alarm, but instead it will 
        /// log the input as open. Any active wireless input that hasn't been 
        /// tested in a pre-determined timeframe is automatically selected.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.AreaActivity, Order = 4)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public bool ReportAlarmAsSelfTestFail { get; set; }

        /// <summary>
        /// Gets or sets the hit count.
        /// </summary>
        [DefaultValue(3)]
        [Category("Installation")]
        [Range(1, 15)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.General, Order = 5)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public int HitCount { get; set; }

        #region Advanced

        /// <summary>
        /// Gets or sets the secure value.
        /// </summary>
        /// <value>The secure value.</value>
        [Category("Advanced", Order = 5, IsAdvancedProperty = true, CategoryOrder = 4)]
        [Range(0, 25400)]
        [DefaultValue(10000)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.ResistorValue, Order = 4)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public int SecureValue { get; set; }

        /// <summary>
        /// Gets or sets the resistor tolerance.
        /// </summary>
        [Category("Advanced", IsAdvancedProperty = true)]
        [Range(5, 99)]
        [DefaultValue(25)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.ResistorValue, Order = 5)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public int ResistorTolerance { get; set; }

        /// <summary>
        /// Gets or sets the alarm high value.
        /// </summary>
        /// <value>The alarm high value.</value>
        [Category("Advanced", IsAdvancedProperty = true)]
        [Range(0, 25400)]
        [DefaultValue(20000)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.ResistorValue, Order = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public int AlarmHighValue { get; set; }

        /// <summary>
        ///  Gets or sets the masking resistance value.
        /// </summary>
        [Category("Advanced", IsAdvancedProperty = true)]
        [Range(0, 25400)]
        [DefaultValue(0)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.ResistorValue, Order = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public int MaskingResistanceValue { get; set; }

        /// <summary>
        /// Gets or sets the Range Reduction Resistance Value.
        /// </summary>
        [Category("Advanced", IsAdvancedProperty = true)]
        [Range(0, 25400)]
        [DefaultValue(0)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.ResistorValue, Order = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public int RangeReductionResistanceValue { get; set; }

        /// <summary>
        /// Gets or sets the type of the confirm alarm with other Inputs.
        /// </summary>

        [Category("Advanced", IsAdvancedProperty = true)]
        [DefaultValue(ConfirmedAlarmType.None)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.General, Order = 4)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public ConfirmedAlarmType ConfirmedAlarmType { get; set; }

        /// <summary>
        /// Gets or sets the type of the entry delay running action.
        /// </summary>
        [Category("Advanced", IsAdvancedProperty = true)]
        [DefaultValue(EntryDelayRunningActionType.ReportAlarm)]
        [UnisonDisplay(UnisonDisplayCategory.Settings, UnisonDisplaySubCategory.General, Order = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Installation)]
        public EntryDelayRunningActionType EntryDelayRunningActionType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [required to be secure when arming].
        /// </summary>
        [Category("Advanced", IsAdvancedProperty = true)]
        [DefaultValue(true)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.Arming, Order = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced)]
        public bool RequiredToBeSecureWhenArming { get; set; }
        #endregion     

        /// <summary>
        /// Gets or sets a value indicating whether [display failures on keypad during arming].
        /// </summary>
        [Category("AutomaticIntegrityCheck")]
        [DefaultValue(true)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.AutomaticIntegrityCheck, Order = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AutomaticIntegrityCheck, 3)]
        public bool DisplayFailuresOnKeypadDuringArming { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic integrity check enabled].
        /// </summary>
        [Category("AutomaticIntegrityCheck")]
        [DefaultValue(false)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.AutomaticIntegrityCheck, Order = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AutomaticIntegrityCheck, 1)]
        public bool AutomaticIntegrityCheckEnabled { get; set; }

        /// <summary>
        /// Gets or sets the permitted inactivity in days. valid range 1-365 
        /// </summary>
        [Category("AutomaticIntegrityCheck")]
        [Range(1, 365)]
        [DefaultValue(1)]
        [UnisonDisplay(UnisonDisplayCategory.InputValue, UnisonDisplaySubCategory.AutomaticIntegrityCheck, Order = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AutomaticIntegrityCheck, 2)]
        public int PermittedInactivityInDays { get; set; }

    }
}
