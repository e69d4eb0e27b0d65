#pragma warning disable 1591

namespace Solrovia.Configuration.ConfigurationCommon
{
    #region
    using System;
    using System.ComponentModel;
    using global::Solrovia.Core.Attributes;
    using CategoryAttribute = global::Solrovia.Core.Attributes.CategoryAttribute;

    using Solrovia.Core.Contracts;

    #endregion

    // Declares which child configurations this controller may hold, with count limits for each
    // type. The MaximumNodes entries set separate upper limits for readers, doors, inputs, outputs
    // and ports across the controller.
    [ChildCount(typeof(Input8003Configuration), 8, 2)]
    [ChildCount(typeof(Output8003Configuration), 8, 0)]
    [ChildCount(typeof(Area8003Configuration), 1)]
    [ChildCount(typeof(Reader8003Configuration), 4)]
    [ChildCount(typeof(Door8003Configuration), 2)]
    [ChildCount(typeof(Port8003IPPortConfiguration), 1)]
    [ChildCount(typeof(Port8003RS485DeviceLoopPortConfiguration), 1)]
    [ChildCount(typeof(Port8003RS485AsisProprietaryReaderPortConfiguration), 1, 0)]
    [ChildCount(typeof(Port8003RS485OsdpDeviceLoopPortConfiguration), 1, 0)]
    [ChildCount(typeof(Port8003GprsPortConfiguration), 2, 0)]
    [ChildCount(typeof(Port8003DialupPortConfiguration), 2, 0)]
    [ChildCount(typeof(ControllerConnection8003Table), 2)]
    [ChildCount(typeof(Device8201ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Device8203ExpansionConfiguration), 4, 0)]
    [ChildCount(typeof(Device8204ExpansionConfiguration), 4, 0)]
    [ChildCount(typeof(Device8205ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Device8207ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Device8209ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(InovonicsReceiverDeviceConfiguration), 1, 0)]
    [MaximumNodes(typeof(Reader8003Configuration), 16)]
    [MaximumNodes(typeof(Door8003Configuration), 8)]
    [MaximumNodes(typeof(Input8003Configuration), 96)]
    [MaximumNodes(typeof(Output8003Configuration), 40)]
    [MaximumNodes(typeof(Port8003IPPortConfiguration), 1)]
    [MaximumNodes(typeof(Port8003DialupPortConfiguration), 2)]
    [MaximumNodes(typeof(Port8003GprsPortConfiguration), 2)]
    [MaximumNodes(typeof(Port8003RS485DeviceLoopPortConfiguration), 3)]
    [UnisonDeviceInformationDisplay(HasActiveChip = true, HasDeviceAddress = false, HasHardwareRevision = true, HasSerialNumber = true, HasInactiveFirmwareVersion = true, HasMACAddress = true, HasMemory = true)]
    public partial class Device8003Configuration : DeviceConfigurationBase
    {
        #region Redirected Properties...

        // Overridden as a plain auto-property, so any logic in the base class is not used for this
        // device.
        public override int Id { get; set; }

        public override string Name { get; set; }

        #endregion

        #region Connection Properties ...

        // The default of 1 also serves as the Contact ID account number while
        // UseSiteIdAsContactIdAccountNumber is true.
        [Category("Connection", Order = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Connection, UnisonDisplaySubCategory.DeviceData, Order = 1)]
        [DefaultValue(1)]
        public int SiteId { get; set; }

        #endregion

        #region General Properties ...

        [Category("General", Order = 4, CategoryOrder = 2, CategoryFieldOrder = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.OfflineReporting, Order = 1)]
        [DefaultValue(true)]
        public bool ReportInvalidPins { get; set; }

        // Tamper alarms latch by default only at compliance levels 3 and 4.
        [Category("General", CategoryFieldOrder = 2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.LatchAlarms)]
        [UnisonDisplay(UnisonDisplayCategory.Intrusion, UnisonDisplaySubCategory.Tamper, Order = 1)]
        [DefaultValue(false)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level4)]
        public bool LatchTamperAlarms { get; set; }

        // The range 1 to 15 excludes zero, so at least one tamper hit is always counted. The
        // default is 3.
        [Category("General", CategoryFieldOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General)]
        [UnisonDisplay(UnisonDisplayCategory.Intrusion, UnisonDisplaySubCategory.Tamper, Order = 2)]
        [DefaultValue(3)]
        [Range(1, 15)]
        public int TamperHitCount { get; set; }

        [Category("General", CategoryFieldOrder = 4)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.PowerSupplyType, Order = 3)]
        [DefaultValue(PowerSupplyType.Solrovia8305)]
        public PowerSupplyType PowerSupplyType { get; set; }

        // Debug is the default level. The sub-category below narrows what debug output is
        // produced.
        [Category("General", IsAdvancedProperty = true, CategoryFieldOrder = 5)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Logging, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.Logging, Order = 1)]
        [DefaultValue(LoggingLevel.Debug)]
        public LoggingLevel LoggingLevel { get; set; }

        [Category("General", IsAdvancedProperty = true, CategoryFieldOrder = 6)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Logging, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.Logging, Order = 2)]
        [DefaultValue(DebugLoggingSubCategory.None)]
        public DebugLoggingSubCategory DebugLoggingSubCategory { get; set; }

        // No default is declared, so the value stays null until set. The flags mark it as not
        // uploaded and as keeping the existing configuration value when a value of incorrect size
        // is given.
        [Category("General", IsAdvancedProperty = true, CategoryFieldOrder = 7)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Logging, 3, ControllerConfigurationManagerAttributeFlag.KeepExistingConfigValueIfIncorectSizeGiven | ControllerConfigurationManagerAttributeFlag.DoNotUpload)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.Logging, Order = 3)]
        public string SyslogServerAddress { get; set; }

        // The web server is on by default but off by default at compliance levels 3 and 4.
        [Category("WebSettings", Order = 5, CategoryOrder = 1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.WebSettings, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.WebSettings, Order = 1)]
        [DefaultValue(true)]
        [ComplianceLevelDefaultValue(false, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(false, ComplianceLevel.Level4)]
        public bool WebserverEnabled { get; set; }

        // Flagged as hidden and written in the configuration manager. The range 1 to 65535 covers
        // every valid TCP port except 0.
        [Category("WebSettings")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.WebSettings, 2, ControllerConfigurationManagerAttributeFlag.Hide | ControllerConfigurationManagerAttributeFlag.Write)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.WebSettings, Order = 3)]
        [DefaultValue(80)]
        [Range(1, 65535)]
        public int WebserverPort { get; set; }

        // Shown as a password field. The flag keeps the existing configuration value when a value
        // of incorrect size is given.
        [Category("WebSettings")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.WebSettings, 3, ControllerConfigurationManagerAttributeFlag.KeepExistingConfigValueIfIncorectSizeGiven)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.WebSettings, Order = 4, IsPassword = true)]
        [DefaultValue("admin")]
        public string WebserverPassword { get; set; }

        [Category("WebSettings")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.WebSettings, 4)]
        [UnisonDisplay(UnisonDisplayCategory.Device, UnisonDisplaySubCategory.WebSettings, Order = 2)]
        [DefaultValue(true)]
        public bool WebserverLocalConnectOnly { get; set; }

        // Applies to the web server settings above. It has no UnisonDisplay attribute, so it
        // appears only in the configuration manager.
        [Category("WebSettings")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.WebSettings, 5)]
        [DefaultValue(true)]
        public bool WebServerEnabledOnIPv6 { get; set; }

        [Category("Door", Order = 7, CategoryOrder = 8)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Door)]
        [UnisonDisplay(UnisonDisplayCategory.Reader, UnisonDisplaySubCategory.ReaderSettings, Order = 1)]
        [DefaultValue(false)]
        public bool EnableStrikeInputDoor1 { get; set; }

        [Category("Door")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Door)]
        [UnisonDisplay(UnisonDisplayCategory.Reader, UnisonDisplaySubCategory.ReaderSettings, Order = 2)]
        [DefaultValue(false)]
        public bool EnableStrikeInputDoor2 { get; set; }

        [Category("Hardware", Order = 3, IsAdvancedProperty = true, CategoryFieldOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection)]
        [UnisonDisplay(UnisonDisplayCategory.Connection, UnisonDisplaySubCategory.DeviceData, Order = 4)]
        [DefaultValue(false)]
        public bool AutoConfigureDeviceLoop { get; set; }

        // When true, SiteId serves as the Contact ID account number, so ContactIdAccountNumber
        // matters only when this is false.
        [Category("ContactId", Order = 9, IsAdvancedProperty = true, CategoryOrder = 6)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ContactId, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.ContactId, Order = 1)]
        [DefaultValue(true)]
        public bool UseSiteIdAsContactIdAccountNumber { get; set; }

        // Negative account numbers are excluded; 0 is both the default and the lowest value
        // allowed.
        [Category("ContactId", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ContactId, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.ContactId, Order = 2)]
        [DefaultValue(0)]
        [Range(0, int.MaxValue)]
        public int ContactIdAccountNumber { get; set; }

        // No default is declared, so the value starts as DateTime.MinValue. Only the time of day
        // is edited through the time input control.
        [Category("ContactId", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ContactId, 3)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.ContactId, Order = 3)]
        [UnisonControlType(UnisonControlType.Input_Time)]
        public DateTime ContactIdHeartbeatTime { get; set; }

        // Milliseconds: 86399000 is 23 hours 59 minutes 59 seconds, one second short of a full
        // day, unlike the fallback interval, whose upper bound is exactly 86400000.
        [Category("ContactId", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ContactId, 4)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.ContactId, Order = 4)]
        [DefaultValue(0)]
        [TimeSpanRange(0, 86399000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.MillisecondsAsDaysHoursMinutesSeconds)]
        public TimeSpan ContactIdHeartbeatInterval { get; set; }

        // The fallback heartbeat is required by default only at compliance levels 3 and 4.
        [Category("Reporting", Order = 13, IsAdvancedProperty = true, CategoryOrder = 5)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 4)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.FallbackHeartbeatReporting, Order = 1)]
        [DefaultValue(false)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level4)]
        public bool FallbackReportingHeartbeatRequired { get; set; }

        // No default is declared, so the value starts as DateTime.MinValue, and it is edited as a
        // time of day.
        [Category("Reporting", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 5)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.FallbackHeartbeatReporting, Order = 2)]
        [UnisonControlType(UnisonControlType.Input_Time)]
        public DateTime FallbackReportingHeartbeatTime { get; set; }

        // Interval bounds are in milliseconds: 0 to 86400000 is up to 24 hours, while compliance
        // levels 3 and 4 narrow the upper bound to 18000000, which is 5 hours. A value valid at no
        // compliance level can fall outside the range once level 3 or 4 is chosen.
        [Category("Reporting", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 6)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.FallbackHeartbeatReporting, Order = 3)]
        [DefaultValue(0)]
        [TimeSpanRange(0, 86400000)]
        [ComplianceLevelTimeSpanRange(0, 18000000, ComplianceLevel.Level3)]
        [ComplianceLevelTimeSpanRange(0, 18000000, ComplianceLevel.Level4)]
        [TimeSpanDisplay(TimeSpanDisplayOption.MillisecondsAsDaysHoursMinutesSeconds)]
        public TimeSpan FallbackReportingHeartbeatInterval { get; set; }

        [Category("Reporting")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 7)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.OfflineReporting, Order = 3)]
        [DefaultValue(false)]
        public bool VerboseAccessControlEvents { get; set; }

        // Stored as milliseconds: the default 10000 is 10 seconds, within the allowed 1000 to
        // 15000 (1 to 15 seconds).
        [Category("Reader", Order = 6, CategoryOrder = 10)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reader)]
        [UnisonDisplay(UnisonDisplayCategory.Reader, UnisonDisplaySubCategory.ReaderSettings, Order = 3)]
        [DefaultValue(10000)]
        [TimeSpanRange(1000, 15000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.MillisecondsAsDaysHoursMinutesSeconds)]
        public TimeSpan ReaderInactivityTimeout { get; set; }

        // A PIN has 4 to 8 digits; the default is the minimum of 4.
        [Category("Reader")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reader)]
        [UnisonDisplay(UnisonDisplayCategory.Reader, UnisonDisplaySubCategory.ReaderSettings, Order = 4)]
        [DefaultValue(4)]
        [Range(4, 8)]
        public int ReaderNumberOfPinDigits { get; set; }

        // This value selects which ComplianceLevelDefaultValue and ComplianceLevelTimeSpanRange
        // entries apply to the other properties in this class, so changing it can change their
        // defaults and allowed ranges.
        [Category("General", IsAdvancedProperty = true, CategoryFieldOrder = 8)]
        [DefaultValue(ComplianceLevel.ComplianceLevelNone)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 1000000, typeof(ComplianceLevel8003Display))]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.PowerSupplyType, Order = 1)]
        public ComplianceLevel ComplianceLevel { get; set; }

        // Compliance levels 3 and 4 default to the EN50131Grade4 mode in place of SolroviaDefault.
        [Category("Keypad", Order = 8, IsAdvancedProperty = true, CategoryOrder = 9)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Keypad)]
        [UnisonDisplay(UnisonDisplayCategory.Keypad, UnisonDisplaySubCategory.KeypadSettings, Order = 1)]
        [DefaultValue(KeypadOperationalMode.SolroviaDefault)]
        [ComplianceLevelDefaultValue(KeypadOperationalMode.EN50131Grade4, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(KeypadOperationalMode.EN50131Grade4, ComplianceLevel.Level4)]
        public KeypadOperationalMode KeypadOperationalMode { get; set; }

        // Compliance levels 3 and 4 default to SpecialCode duress in place of Trigger.
        [Category("Duress", Order = 11, IsAdvancedProperty = true, CategoryOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Duress)]
        [UnisonDisplay(UnisonDisplayCategory.General, UnisonDisplaySubCategory.PowerSupplyType, Order = 2)]
        [DefaultValue(DuressType.Trigger)]
        [ComplianceLevelDefaultValue(DuressType.SpecialCode, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(DuressType.SpecialCode, ComplianceLevel.Level4)]
        public DuressType DuressType { get; set; }

        [Category("Keypad", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Keypad)]
        [UnisonDisplay(UnisonDisplayCategory.Keypad, UnisonDisplaySubCategory.KeypadSettings, Order = 4)]
        [DefaultValue(true)]
        public bool AllowCommandsAndDtpWithoutKeypadUser { get; set; }

        // Level 3 keeps the base default of false; only level 4 turns immediate offline reporting
        // on. The entry for level 3 repeats the base default.
        [Category("Reporting", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.OfflineReporting, Order = 2)]
        [DefaultValue(false)]
        [ComplianceLevelDefaultValue(false, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level4)]
        public bool ReportOfflineDevicesImmediately { get; set; }

        // Same compliance pattern as ReportOfflineDevicesImmediately: false at level 3, true at
        // level 4. This property has no UnisonDisplay attribute, unlike its neighbours.
        [Category("Reporting", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 3)]
        [DefaultValue(false)]
        [ComplianceLevelDefaultValue(false, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level4)]
        public bool ReportOfflineToHeadEndImmediately { get; set; }

        // Milliseconds throughout: the base default 0 lies outside the level 3 and 4 range of
        // 10000 to 3600000 (10 seconds to 1 hour), so those levels also override the default to
        // 10000. Keep each level default inside its own range when changing either.
        [Category("Reporting", IsAdvancedProperty = true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Reporting, 1)]
        [UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.OfflineReporting, Order = 4)]
        [DefaultValue(0)]
        [TimeSpanRange(0, 3600000)]
        [ComplianceLevelDefaultValue(10000, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(10000, ComplianceLevel.Level4)]
        [ComplianceLevelTimeSpanRange(10000, 3600000, ComplianceLevel.Level3)]
        [ComplianceLevelTimeSpanRange(10000, 3600000, ComplianceLevel.Level4)]
        [TimeSpanDisplay(TimeSpanDisplayOption.MillisecondsAsDaysHoursMinutesSeconds)]
        public TimeSpan PowerFailReportingDelay { get; set; }

        // Offline alarms latch by default only at compliance levels 3 and 4.
        [Category("LatchAlarms", Order = 12, IsAdvancedProperty = true, CategoryOrder = 4)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.LatchAlarms)]
        [UnisonDisplay(UnisonDisplayCategory.Intrusion, UnisonDisplaySubCategory.LatchingOffline, Order = 1)]
        [DefaultValue(false)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level3)]
        [ComplianceLevelDefaultValue(true, ComplianceLevel.Level4)]
        public bool LatchOfflineAlarms { get; set; }

        #endregion
    }
}
#pragma warning restore 1591
