/*
 * Models one keypad device as an AlveVik whose settings are edited through property-grid
 * attributes and checked before saving. Most settings are common ones: their setters reject
 * out-of-range values through ErrorMessage and DisplayProvider and show a notice only on a real
 * change, while SyncCommonKeypadProperties copies the shared values from the controller's common
 * keypad straight into the fields. Setting HardwareType creates a matching DeviceHardware at an
 * address proposed by getNextAddress. ValidateData later rechecks that address against other
 * keypads, door controllers, I/O devices, vaults and power supplies at the same site. Saving is
 * split between GetPropertiesToSave for per-keypad values and GetCommonPropertiesToSave for the
 * shared ones, and Equals compares both sets plus the hardware's saved properties.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks {
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Drawing.Design;
    using System.Collections;
    using System.Text;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Serialization;
    using Solrovia.Exceptions;
    using Solrovia.ResourceManagement;
    using Solrovia.Messaging;
    
    /// <summary>
    /// Alvevik that represents a Keypad.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(ApplicationServer.Common.PropertySorter))]
    public class Keypad : AlveVik, ICommonProperties {
        #region Constants

        /// <summary>
        /// Time texts used as attribute arguments. default0Second is the TimeFormattedField
        /// template on every time property and the DefaultValue of KeypadIdleTime. default5Minutes,
        /// default10Seconds and default1Minutes feed the DefaultValue attributes of the timeout,
        /// scroll speed and pin-attempt timeout properties.
        /// </summary>
        const string default10Seconds = "00:10";
        const string default30Seconds = "00:00:30";
        const string default30Minutes = "00:30:00";
        const string default15Minutes = "00:15:00";
        const string default1Minutes = "01:00";
        const string default5Minutes = "00:05:00";
        const string default0Second = "00:00";

        #endregion

        #region Private fields
        
        /// <summary>
        /// Backing stores for the three keypad texts. setDefaultValue sets each one to an empty
        /// string, and ValidateData measures their Length against the limits declared below.
        /// </summary>
        string contactSecurityAlternativeText;
        /// <summary>
        /// Backing store for DisplayAreas. setDefaultValue does not touch it, so it starts null,
        /// unlike the three texts above.
        /// </summary>
        string displayAreas;
        string helpPhoneNumber;
        string keypadWelcomeMessage;

        /// <summary>
        /// Each limit is used in two places: as the LimitedLengthField size in the LocCategory
        /// attribute and as the bound in ValidateData, which rejects any longer text. Example: a
        /// 33-character welcome message fails against the limit of 32, and a 32-character one
        /// passes.
        /// </summary>
        const int maxContactSecurityAlternativeText = 20;
        const int maxHelpPhoneNumberText = 10;
        const int maxKeypadWelcomeMessage = 32;
        
        /// <summary>
        /// GetPropertiesToSave writes disableDuringDay, enableCardAccess, enableIO and returnToIdle
        /// for this keypad alone. Every other flag here is a common setting, written by
        /// GetCommonPropertiesToSave and overwritten by SyncCommonKeypadProperties.
        /// </summary>
        bool disableDuringDay;
        bool enableCardAccess;
        bool enableNewMode;
        bool disableStatusWhenIdle;
        bool displayAlarmsOnEntry;
        bool displayInputNumbers;
        bool enableCommsStatusOnExit;
        bool enableDeisolationFromKeypad;
        bool enableIO;
        bool enableIsolationFromKeypad;
        bool enablePowerAlarmOnExit;
        bool enableScrollingAlarmsWithoutLogOn;
        bool enableScrollingPowerAlarms;
        bool enableSonalertDuringMessageScroll;
        bool enableSonalertDuringTestMode;
        bool enableSonalertForDayDelayInputs;
        bool enableSonalertImmediately;
        bool enableSonalertForTampers;
        bool sonalertOnEnvironmentInputs;
        bool returnToIdle;
        bool useCardAccessPin;
        bool supportChangingPinCodes;
        bool combineIdAndPin;
        
        /// <summary>
        /// keypadMessageLogSize and pinAttemptsBeforeFail are bounded by their setters, to 0..65535
        /// and 0..15. expiryDays has no setter check and is bounded to 0..255 only by ValidateData.
        /// </summary>
        int keypadMessageLogSize;
        int pinAttemptsBeforeFail;
        int expiryDays;

        /// <summary>
        /// The setters range-check these durations in seconds, or in minutes for the extended
        /// timeout. GetCommonPropertiesToSave writes them as Ticks, and Equals also compares them
        /// by Ticks.
        /// </summary>
        TimeSpan extendedInactivityTimeout;
        TimeSpan keypadIdleTime;
        TimeSpan messageScrollSpeed;
        TimeSpan multiplePinAttemptTimeout;
        TimeSpan normalInactivityTimeout;
        TimeSpan walktestInactivityTimeout;

        /// <summary>
        /// Function-key trigger references. They are 0 after setDefaultValue, and their setters
        /// store any long without looking the trigger up.
        /// </summary>
        long f3TriggerDisarm;
        long f4TriggerDisarm;
        long f3TriggerArm;
        long f4TriggerArm;
        /// <summary>
        /// The selected keypad model. Its setter also replaces deviceHardware when the model class
        /// changes, and the address helpers read it to build their filters.
        /// </summary>
        HardwareType hardwareType;

        /// <summary>
        /// The model-specific hardware object. The HardwareType setter creates it for the two
        /// supported models and sets it to null for any other type; getLegacyAddress reads its
        /// Address.
        /// </summary>
        DeviceHardware deviceHardware;
        /// <summary>
        /// Area ids shown by this keypad. The DisplayAreaIds getter creates the list on first read,
        /// and its setter refuses more than eight entries.
        /// </summary>
        ArrayList displayAreaIds;

        #endregion


        #region Constructor

        /// <summary>
        /// Default constructor for Keypad.
        /// </summary>
        public Keypad() : base(OpenAlveVikType.Keypad) {
            // setDefaultValue then writes fields directly. As a result, no range check, change
            // notice or dependant removal runs while a new keypad is being constructed.
            base.UseCustomPropertyGrid = true;
            setDefaultValue();
        }

        #endregion


        #region Properties

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("Device_Display_ControllerId")]
        [LocCategory("Device_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Device_Description_ControllerId")]
        public override long ParentId {
            get {
                return base.ParentId;
            }
            set {
                base.ParentId = value;
                // IdentifyRtuType runs only after the base has stored the new controller id, so it
                // works from the new parent rather than the old one.
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_HardwareType")]
        [LocCategory("Device_Category_HardwareType", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [DefaultValue(HardwareType.Unknown)]
        [LocDescription("Keypad_Description_KeypadType")]
        [RtuConfigurationBlock("RA0", 3, 1, RangeOfValidEnums = "Solrovia1061,Solrovia1062", CheckRelevantBytesOnly = true)]
        public HardwareType HardwareType {
            get {
                return this.hardwareType;
            }
            // The field is assigned before getNextAddress runs because getNextAddress and
            // addressUsed both read HardwareType to build their filters. For a type other than the
            // two models both filters stay empty, so the proposal falls back to address 1.
            set {
                this.hardwareType = value;
                // The address is computed for every type, but only the two model cases pass it on.
                // Example: with keypads at 1 and 7 the proposal is 8. If addressUsed finds 8 taken
                // by any device, CommonUtilities.NextDeviceAddress decides instead.
                int connectedAddress = this.getNextAddress();

                switch (this.hardwareType) {
                    case HardwareType.Solrovia1061:
                        // An existing hardware object of the same class is kept, so setting the
                        // same model again keeps its current address and settings. A new object at
                        // connectedAddress appears only when the model class changes or when there
                        // was no object.
                        if (this.DeviceHardware == null 
                            || this.DeviceHardware.GetType() != typeof(DeviceSolrovia1061)) {
                            this.DeviceHardware = new DeviceSolrovia1061(connectedAddress);
                        }
                        break;
                    case HardwareType.Solrovia1062:
                        if (this.DeviceHardware == null
                            || this.DeviceHardware.GetType() != typeof(DeviceSolrovia1062)) {
                            this.DeviceHardware = new DeviceSolrovia1062(connectedAddress);
                        }
                        break;
                    default:
                        // Unknown and any other value both clear the hardware object. ValidateData
                        // reports Unknown with its own message before any address check runs.
                        this.DeviceHardware = null;
                        break;
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_KeypadHardware")]
        [LocCategory("Device_Category_HardwareType", 3)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Keypad_Description_KeypadHardware")]
        [RtuConfigurationBlock("RA0")]
        public DeviceHardware DeviceHardware {
            get {
                if (this.deviceHardware != null) {
                    // Each read pushes this keypad's current Viewer and DisplayProvider onto the
                    // hardware object. Code that reads the deviceHardware field directly bypasses
                    // that update.
                    this.deviceHardware.Viewer = this.Viewer;
                    this.deviceHardware.DisplayProvider = this.DisplayProvider;
                }
                return this.deviceHardware;
            } 
            set {
                // No check against HardwareType happens here; only the HardwareType setter pairs
                // the model with a hardware class.
                this.deviceHardware = value;
            }
        }

        /// <summary>
        /// 1 For keypad page
        /// </summary>
        [LocDisplayName("Keypad_Display_DisplayAreas")]
        [LocCategory("Keypad_Category_KeypadSettings", 4)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [Editor(typeof(DisplayAreaCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(DisplayAreaCollectionConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("")]
        [LocDescription("Keypad_Description_DisplayAreas")]
        [RtuConfigurationBlock("RA0", 5, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
        public string DisplayAreas {
            get {
                return this.displayAreas;
            }
            set {
                this.displayAreas = value;
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_DisableDuringDay")]
        [LocCategory("Keypad_Category_KeypadSettings", 4)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("Keypad_Description_DisableDuringDay")]
        [RtuConfigurationBlock("RA0", 3, 48)]
        public bool DisableDuringDay {
            get {
                return this.disableDuringDay;
            }
            set {
                this.disableDuringDay = value;
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableCardAccess")]
        [LocCategory("Keypad_Category_KeypadSettings", 4)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Keypad_Description_EnableCardAccess")]
        [RtuConfigurationBlock("RA0", 3, 48)]
        public bool EnableCardAccess {
            get {
                return this.enableCardAccess;
            }
            set {
                this.enableCardAccess = value;
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableNewMode")]
        [LocCategory("Keypad_Category_KeypadSettings", 4)]
        [MainProperty(false)]
        [TypeConverter(typeof(EnableNewModeConverter))]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableNewMode")]
        [RtuConfigurationBlock("RA16", 10, 1)]
        public bool EnableNewMode {
            get {
                return this.enableNewMode;
            }
            set {
                // The old value is compared before assigning, so the common-settings notice
                // appears only on a real change; assigning the same value again is silent.
                bool same = this.enableNewMode == value;
                this.enableNewMode = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableIO")]
        [LocCategory("Keypad_Category_InputOutput", 5)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Keypad_Description_EnableIO")]
        [RtuConfigurationBlock("RA0", 51, 1, CheckRelevantBytesOnly = true, SkipLengthCheck = true)]
        public bool EnableIO {
            get {
                return this.enableIO;
            }
            set {
                this.enableIO = value;
                // Turning I/O off on a keypad that already has an id shows a warning, when a
                // DisplayProvider exists, and then removes the dependant inputs and outputs. The
                // removal still runs when there is nothing to show the warning on. There is no
                // change check, so setting false again repeats both steps. Turning I/O on, or
                // turning it off on a keypad without an id, does nothing further.
                if (!this.enableIO && base.Id > 0) {
                    if (this.DisplayProvider != null) this.DisplayProvider.DisplayInfo("Keypad_Warning_AllDependantsDeleted", "Area_Warning_Caption");
                    removeDependantInputOutputObject();
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_DisplayAlarmsOnEntry")]
        [LocCategory("Keypad_Category_AlarmDisplay", 6)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_DisplayAlarmsOnEntry")]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool DisplayAlarmsOnEntry {
            get {
                return this.displayAlarmsOnEntry;
            }
            set {
                // As with the other common flags, only a change raises the notice.
                // SyncCommonKeypadProperties later overwrites this field without raising it.
                bool same = this.displayAlarmsOnEntry == value;
                this.displayAlarmsOnEntry = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_DisplayInputNumbers")]
        [LocCategory("Keypad_Category_AlarmDisplay", 6)]
        [MainProperty(false)]
        [PropertyOrder(2)]
        [DefaultValue(true)]
        [CommonProperty]
        [LocDescription("Keypad_Description_DisplayInputNumbers")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool DisplayInputNumbers {
            get {
                return this.displayInputNumbers;
            }
            set {
                bool same = this.displayInputNumbers == value;
                this.displayInputNumbers = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableCommsStatusOnExit")]
        [LocCategory("Keypad_Category_AlarmDisplay", 6)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableCommsStatusOnExit")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool EnableCommsStatusOnExit {
            get {
                return this.enableCommsStatusOnExit;
            }
            set {
                bool same = this.enableCommsStatusOnExit == value;
                this.enableCommsStatusOnExit = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnablePowerAlarmOnExit")]
        [LocCategory("Keypad_Category_AlarmDisplay", 6)]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnablePowerAlarmOnExit")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool EnablePowerAlarmOnExit {
            get {
                return this.enablePowerAlarmOnExit;
            }
            set {
                bool same = this.enablePowerAlarmOnExit == value;
                this.enablePowerAlarmOnExit = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableDeIsolationFromKeypad")]
        [LocCategory("Keypad_Category_AlarmIsolate", 7)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableDeIsolationFromKeypad")]
        [RtuConfigurationBlock("RA4", 18, 1)]
        public bool EnableDeisolationFromKeypad {
            get {
                return this.enableDeisolationFromKeypad;
            }
            set {
                bool same = this.enableDeisolationFromKeypad == value;
                this.enableDeisolationFromKeypad = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableIsolationFromKeypad")]
        [LocCategory("Keypad_Category_AlarmIsolate", 7)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableIsolationFromKeypad")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool EnableIsolationFromKeypad {
            get {
                return this.enableIsolationFromKeypad;
            }
            set {
                bool same = this.enableIsolationFromKeypad == value;
                this.enableIsolationFromKeypad = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_KeypadMessageLogSize")]
        [LocCategory("Keypad_Category_EventLog", 8)]
        [MainProperty(true)]
        [DefaultValue(3)]
        [CommonProperty]
        [LocDescription("Keypad_Description_KeypadMessageLogSize")]
        [RtuConfigurationBlock("RA16", 5, 2, MaximumValue = 65535)]
        public int KeypadMessageLogSize {
            get {
                return this.keypadMessageLogSize;
            }
            set {
                // An out-of-range value leaves the stored size unchanged. The error text goes into
                // ErrorMessage and, when a DisplayProvider exists, is shown as a SolroviaException
                // rather than thrown. Example: 65536 is rejected and 65535 is accepted.
                if (value >= 0 && value <= 65535) {
                    bool same = this.keypadMessageLogSize == value;
                    this.keypadMessageLogSize = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_KeypadMessageLogSize");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_DisableStatusWhenIdle")]
        [LocCategory("Keypad_Category_IdleSettings", 9)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_DisableStatusWhenIdle")]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool DisableStatusWhenIdle {
            get {
                return this.disableStatusWhenIdle;
            }
            set {
                bool same = this.disableStatusWhenIdle == value;
                this.disableStatusWhenIdle = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_ReturnToIdle")]
        [LocCategory("Keypad_Category_IdleSettings", 9)]
        [MainProperty(false)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("Keypad_Description_ReturnToIdle")]
        [RtuConfigurationBlock("RA0", 3, 48)]
        public bool ReturnToIdle {
            get {
                return this.returnToIdle;
            }
            set {
                this.returnToIdle = value;
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_KeypadIdleTime")]
        [LocCategory("Keypad_Category_IdleSettings", PropertyViewAttributes.TimeFormattedField, default0Second, ':', 9)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(default0Second)]
        [CommonProperty]
        [LocDescription("Keypad_Description_KeypadIdleTime")]
        [RtuConfigurationBlock("RA4", 22, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255)]
        public TimeSpan KeypadIdleTime {
            get {
                return this.keypadIdleTime;
            }
            set {
                // TotalSeconds is fractional, so the check is on the exact duration. Example: 4:15
                // (255 s) passes, 4:16 (256 s) fails, 255.5 s fails, and any negative span fails
                // with the same message.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 255) {
                    bool same = this.keypadIdleTime == value;
                    this.keypadIdleTime = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_255SecondsDuration");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableSonalertDuringMessageScroll")]
        [LocCategory("Keypad_Category_Sonalert", 10)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableSonalertDuringMessageScroll")]
        [RtuConfigurationBlock("RA4", 27, 1)]
        public bool EnableSonalertDuringMessageScroll {
            get {
                return this.enableSonalertDuringMessageScroll;
            }
            set {
                bool same = this.enableSonalertDuringMessageScroll == value;
                this.enableSonalertDuringMessageScroll = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableSonalertDuringTestMode")]
        [LocCategory("Keypad_Category_Sonalert", 10)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableSonalertDuringTestMode")]
        [RtuConfigurationBlock("RA4", 78, 1)]
        public bool EnableSonalertDuringTestMode {
            get {
                return this.enableSonalertDuringTestMode;
            }
            set {
                bool same = this.enableSonalertDuringTestMode == value;
                this.enableSonalertDuringTestMode = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableSonalertForDayDelayInputs")]
        [LocCategory("Keypad_Category_Sonalert", 10)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableSonalertForDayDelayInputs")]
        [RtuConfigurationBlock("RA4", 26, 1)]
        public bool EnableSonalertForDayDelayInputs {
            get {
                return this.enableSonalertForDayDelayInputs;
            }
            set {
                // RefreshProperties.All on this property makes the property grid re-read every
                // property after the value changes.
                bool same = this.enableSonalertForDayDelayInputs == value;
                this.enableSonalertForDayDelayInputs = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Keypad_Display_EnableSonalertImmediately")]
        [LocCategory("Keypad_Category_Sonalert", 10)]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [TypeConverter(typeof(EnableSonalertForDayDelayInputsDependentConverter))]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableSonalertImmediately")]
        [RtuConfigurationBlock("RA4", 26, 1)]
        public bool EnableSonalertImmediately {
            get {
                return this.enableSonalertImmediately;
            }
            set {
                bool same = this.enableSonalertImmediately == value;
                this.enableSonalertImmediately = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableSonalertForTampers")]
        [LocCategory("Keypad_Category_Sonalert", 10)]
        [MainProperty(true)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableSonalertForTampers")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool EnableSonalertForTampers {
            get {
                return this.enableSonalertForTampers;
            }
            set {
                bool same = this.enableSonalertForTampers == value;
                this.enableSonalertForTampers = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_SonalertOnEnvironmentInputs")]
        [LocCategory("Keypad_Category_Sonalert", 10)]
        [MainProperty(true)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_SonalertOnEnvironmentInputs")]
        [RtuConfigurationBlock("RA4", 78, 1)]
        public bool SonalertOnEnvironmentInputs {
            get {
                return this.sonalertOnEnvironmentInputs;
            }
            set {
                bool same = this.sonalertOnEnvironmentInputs == value;
                this.sonalertOnEnvironmentInputs = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_ContactSecurityAlternativeText")]
        [LocCategory("Keypad_Category_KeypadTexts", PropertyViewAttributes.LimitedLengthField, maxContactSecurityAlternativeText, 11)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [CommonProperty]
        [LocDescription("Keypad_Description_ContactSecurityAlternativeText")]
        [RtuConfigurationBlock("RA16", 15, 20)]
        public string ContactSecurityAlternativeText {
            get {
                return this.contactSecurityAlternativeText;
            }
            set {
                // String == compares by value, ordinally. No length limit is enforced on
                // assignment; only ValidateData checks the 20-character limit.
                bool same = this.contactSecurityAlternativeText == value;
                this.contactSecurityAlternativeText = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_KeypadWelcomeMessage")]
        [LocCategory("Keypad_Category_KeypadTexts", PropertyViewAttributes.LimitedLengthField, maxKeypadWelcomeMessage, 11)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [CommonProperty]
        [TypeConverter(typeof(UnicodeStringConverter))]
        [LocDescription("Keypad_Description_KeypadWelcomeMessage")]
        [RtuConfigurationBlock("RA4", 29, 32)]
        public string KeypadWelcomeMessage {
            get {
                return this.keypadWelcomeMessage;
            }
            set {
                // A welcome message longer than 32 characters is still stored here and is caught
                // only by ValidateData.
                bool same = this.keypadWelcomeMessage == value;
                this.keypadWelcomeMessage = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_HelpPhoneNumber")]
        [LocCategory("Keypad_Category_KeypadTexts", PropertyViewAttributes.LimitedLengthField, maxHelpPhoneNumberText, 11)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [CommonProperty]
        [LocDescription("Keypad_Description_HelpPhoneNumber")]
        [RtuConfigurationBlock("RA4", 61, 11)]
        public string HelpPhoneNumber {
            get {
                return this.helpPhoneNumber;
            }
            set {
                // Same change-only notice; the 10-character limit on the help number is likewise
                // checked only at validation.
                bool same = this.helpPhoneNumber == value;
                this.helpPhoneNumber = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }


        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_NormalInactivityTimeout")]
        [LocCategory("Keypad_Category_KeypadTimeouts", PropertyViewAttributes.TimeFormattedField, default0Second, ':', 12)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes)]
        [CommonProperty]
        [LocDescription("Keypad_Description_NormalInactivityTimeout")]
        [RtuConfigurationBlock("RA4", 7, 2, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 3599)]
        public TimeSpan NormalInactivityTimeout {
            get {
                return this.normalInactivityTimeout;
            }
            set {
                // 3599 seconds is 59:59, so exactly one hour is the first duration rejected; zero
                // is allowed.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 3599) {
                    bool same = this.normalInactivityTimeout == value;
                    this.normalInactivityTimeout = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_59Min59SecDuration");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Walktest")]
        [LocDisplayName("Keypad_Display_WalktestInactivityTimeout")]
        [LocCategory("Keypad_Category_KeypadTimeouts", PropertyViewAttributes.TimeFormattedField, default0Second, ':', 12)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes)]
        [CommonProperty]
        [LocDescription("Keypad_Description_WalktestInactivityTimeout")]
        [RtuConfigurationBlock("RA4", 9, 2, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 3599)]
        public TimeSpan WalktestInactivityTimeout {
            get {
                return this.walktestInactivityTimeout;
            }
            set {
                // Uses the same 0..3599-second window and the same error text as
                // NormalInactivityTimeout.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 3599) {
                    bool same = this.walktestInactivityTimeout == value;
                    this.walktestInactivityTimeout = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_59Min59SecDuration");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_ExtendedInactivityTimeout")]
        [LocCategory("Keypad_Category_KeypadTimeouts", PropertyViewAttributes.TimeFormattedField, default0Second, ':')]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(HourMinConverter))]
        [DefaultValue(typeof(TimeSpan), default5Minutes)]
        [CommonProperty]
        [LocDescription("Keypad_Description_ExtendedInactivityTimeout")]
        [RtuConfigurationBlock("RA4", 12, 1, TimeGranularity = TimeGranularity.Minutes, MaximumValue = 255)]
        public TimeSpan ExtendedInactivityTimeout {
            get {
                return this.extendedInactivityTimeout;
            }
            set {
                // Unlike the seconds-based timeouts, zero is rejected here because the lower bound
                // is strict. Example: 4:15:00 is 255 minutes and passes, 4:16:00 fails, and
                // 0:00:00 fails.
                if (value.TotalMinutes > 0 && value.TotalMinutes <= 255) {
                    bool same = this.extendedInactivityTimeout == value;
                    this.extendedInactivityTimeout = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_59Min59SecDuration");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableScrollingAlarmsWithoutLogon")]
        [LocCategory("Keypad_Category_MessageScrolling", 13)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableScrollingAlarmsWithoutLogon")]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool EnableScrollingAlarmsWithoutLogOn {
            get {
                return this.enableScrollingAlarmsWithoutLogOn;
            }
            set {
                bool same = this.enableScrollingAlarmsWithoutLogOn == value;
                this.enableScrollingAlarmsWithoutLogOn = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_EnableScrollingPowerAlarms")]
        [LocCategory("Keypad_Category_MessageScrolling", 13)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_EnableScrollingPowerAlarms")]
        [RtuConfigurationBlock("RA16", 13, 1)]
        public bool EnableScrollingPowerAlarms {
            get {
                return this.enableScrollingPowerAlarms;
            }
            set {
                bool same = this.enableScrollingPowerAlarms == value;
                this.enableScrollingPowerAlarms = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_MessageScrollSpeed")]
        [LocCategory("Keypad_Category_MessageScrolling", PropertyViewAttributes.TimeFormattedField, default0Second, ':', 13)]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(default10Seconds)]
        [CommonProperty]
        [LocDescription("Keypad_Description_MessageScrollSpeed")]
        [RtuConfigurationBlock("RA4", 13, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 15)]
        public TimeSpan MessageScrollSpeed {
            get {
                return this.messageScrollSpeed;
            }
            set {
                // Allows 0 through 15 seconds inclusive, so 0:15 passes and 0:16 is rejected.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= 15) {
                    bool same = this.messageScrollSpeed == value;
                    this.messageScrollSpeed = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_15SecondsDuration");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_PinAttemptsBeforeFail")]
        [LocCategory("Keypad_Category_PinAttempts", 14)]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [DefaultValue(3)]
        [CommonProperty]
        [LocDescription("Keypad_Description_PinAttemptsBeforeFail")]
        [RtuConfigurationBlock("RA4", 13, 1, MaximumValue = 15)]
        public int PinAttemptsBeforeFail {
            get {
                return this.pinAttemptsBeforeFail;
            }
            set {
                // Zero attempts is accepted and 16 is the first value rejected. An invalid value
                // leaves the previous count in place.
                if (value >= 0 && value <= 15) {
                    bool same = this.pinAttemptsBeforeFail == value;
                    this.pinAttemptsBeforeFail = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_PinAttempts");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_MultiplePinAttemptTimeout")]
        [LocCategory("Keypad_Category_PinAttempts", PropertyViewAttributes.TimeFormattedField, default0Second, ':', 14)]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(MinSecConverter))]
        [DefaultValue(default1Minutes)]
        [CommonProperty]
        [LocDescription("Keypad_Description_MultiplePinAttemptTimeout")]
        [RtuConfigurationBlock("RA4", 11, 1, TimeGranularity = TimeGranularity.Seconds, MaximumValue = 255)]
        public TimeSpan MultiplePinAttemptTimeout {
            get {
                return this.multiplePinAttemptTimeout;
            }
            set {
                // The strict lower bound rejects a zero timeout. Any span above zero and up to 255
                // seconds passes, so 4:15 is the longest accepted value.
                if (value.TotalSeconds > 0 && value.TotalSeconds <= 255) {
                    bool same = this.multiplePinAttemptTimeout == value;
                    this.multiplePinAttemptTimeout = value;
                    if (!same) {
                        this.displayCommonProperty();
                    }
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_255SecondsDuration");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_CombineIdAndPin")]
        [LocCategory("Keypad_Category_PinAttempts", 14)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_CombinenIdAndPin")]
        [RtuConfigurationBlock("RA4", 19, 1)]
        public bool CombineIdAndPin {
            get {
                return this.combineIdAndPin;
            }
            set {
                bool same = this.combineIdAndPin == value;
                this.combineIdAndPin = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_UseCardAccessPin")]
        [LocCategory("Keypad_Category_PinAttempts", 14)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_UseCardAccessPin")]
        [RtuConfigurationBlock("RA16", 12, 1)]
        public bool UseCardAccessPin {
            get {
                return this.useCardAccessPin;
            }
            set {
                bool same = this.useCardAccessPin == value;
                this.useCardAccessPin = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_SupportChangingPinCodes")]
        [LocCategory("Keypad_Category_PinAttempts", 14)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Keypad_Description_SupportChangingPinCodes")]
        [RtuConfigurationBlock("RA16", 14, 1)]
        public bool SupportChangingPinCodes {
            get {
                return this.supportChangingPinCodes;
            }
            set {
                bool same = this.supportChangingPinCodes == value;
                this.supportChangingPinCodes = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }

        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_ExpiryDays")]
        [LocCategory("Keypad_Category_PinAttempts", 14)]
        [PropertyOrder(6)]
        [DefaultValue(0)]
        [CommonProperty]
        [LocDescription("Keypad_Description_ExpiryDays")]
        [RtuConfigurationBlock("RA16", 44, 1)]
        public int ExpiryDays {
            get {
                return this.expiryDays;
            }
            set {
               // No range check is made here. Values outside 0..255 are stored and raise the
               // notice, and they are caught only by ValidateData.
               bool same = this.expiryDays == value;
                this.expiryDays = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_F3TriggerDisarm")]
        [LocCategory("Keypad_Category_FunctionKeys", 15)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(TriggerIdConverter))]
        [CommonProperty]
        [LocDescription("Keypad_Description_F3TriggerDisarm")]
        [RtuConfigurationBlock("RA16", 15, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Trigger)]
        public long F3TriggerDisarm {
            get {
                return this.f3TriggerDisarm;
            }
            set {
                // Any long is stored, including the 0 that setDefaultValue gives. The trigger is
                // not looked up here.
                bool same = this.f3TriggerDisarm == value;
                this.f3TriggerDisarm = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_F4TriggerDisarm")]
        [LocCategory("Keypad_Category_FunctionKeys", 15)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TriggerIdConverter))]
        [CommonProperty]
        [LocDescription("Keypad_Description_F4TriggerDisarm")]
        [RtuConfigurationBlock("RA16", 15, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Trigger)]
        public long F4TriggerDisarm {
            get {
                return this.f4TriggerDisarm;
            }
            set {
                bool same = this.f4TriggerDisarm == value;
                this.f4TriggerDisarm = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 1 For Keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_F3TriggerArm")]
        [LocCategory("Keypad_Category_FunctionKeys", 15)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TriggerIdConverter))]
        [CommonProperty]
        [LocDescription("Keypad_Description_F3TriggerArm")]
        [RtuConfigurationBlock("RA16", 15, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Trigger)]
        public long F3TriggerArm {
            get {
                return this.f3TriggerArm;
            }
            set {
                bool same = this.f3TriggerArm == value;
                this.f3TriggerArm = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 1 For keypad Page
        /// </summary>
        [LocDisplayName("Keypad_Display_F4TriggerArm")]
        [LocCategory("Keypad_Category_FunctionKeys", 15)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(TriggerIdConverter))]
        [CommonProperty]
        [LocDescription("Keypad_Description_F4TriggerArm")]
        [RtuConfigurationBlock("RA16", 15, 1)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Trigger)]
        public long F4TriggerArm {
            get {
                return this.f4TriggerArm;
            }
            set {
                bool same = this.f4TriggerArm == value;
                this.f4TriggerArm = value;
                if (!same) {
                    this.displayCommonProperty();
                }
            }
        }

        /// <summary>
        /// 0 Don't display for Keypad Page
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationBlock("RA0", 5, 1)]
        public ArrayList DisplayAreaIds {
            get {
                // Because the list is created on first read, GetDisplayedAreas and other readers
                // of this property never get null from the getter.
                if (this.displayAreaIds == null) this.displayAreaIds = new ArrayList();
                return this.displayAreaIds;
            }
            set {
                // More than eight ids is rejected and the previous list is kept. Example: nine ids
                // set ErrorMessage and leave the old list. Eight or fewer are stored as the same
                // list instance that the caller passed in.
                if (value.Count <= 8) {
                    this.displayAreaIds = value;
                } else {
                    ErrorMessage = ResourceManager.GetString("Keypad_Error_DisplayAreaSetting");
                    if (DisplayProvider != null) DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// 0 Don't display for Keypad Page
        /// </summary>
        [Browsable(false)]
        public override string Areas {
            get {
                return base.Areas;
            }
            set {
                base.Areas = value;
            }
        }

        /// <summary>
        /// 0 Don't display for Keypad Page
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId {
            get {
                return base.PhysicalId;
            }
            set {
                // The incoming value is ignored. Every assignment stores -1 in the base, so
                // setting PhysicalId on a keypad always leaves -1.
                base.PhysicalId = -1;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes fields directly rather than through the properties, so none of the setter checks,
        /// notices or dependant removal run. displayAreas, displayAreaIds and deviceHardware are
        /// left null, and hardwareType keeps the default value of its enum.
        /// </summary>
        private void setDefaultValue() {
            // The message log starts at 100 entries, which lies inside the 0..65535 range the
            // setter enforces.
            this.keypadMessageLogSize = 100;
            this.pinAttemptsBeforeFail = 3;
            // new TimeSpan(0,5,0) is five minutes, the same value as default5Minutes. The normal
            // and walk-test timeouts below get the same value.
            this.extendedInactivityTimeout = new TimeSpan(0,5,0);
            this.keypadIdleTime = new TimeSpan(0, 0, 0);
            this.messageScrollSpeed = new TimeSpan(0,0,10);
            this.multiplePinAttemptTimeout = new TimeSpan(0,1,0);
            this.normalInactivityTimeout = new TimeSpan(0,5,0);
            this.walktestInactivityTimeout = new TimeSpan(0,5,0);
            this.disableDuringDay = false;
            this.enableCardAccess = false;
            this.enableNewMode = false;
            this.disableStatusWhenIdle = false;
            this.displayAlarmsOnEntry = false;
            // displayInputNumbers is the only flag that starts true; every other flag here starts
            // false.
            this.displayInputNumbers = true;
            this.enableCommsStatusOnExit = false;
            this.enableDeisolationFromKeypad = false;
            this.enableIO = false;
            this.enableIsolationFromKeypad = false;
            this.enablePowerAlarmOnExit = false;
            this.enableScrollingAlarmsWithoutLogOn = false;
            this.enableScrollingPowerAlarms = false;
            this.enableSonalertDuringMessageScroll = false;
            this.enableSonalertDuringTestMode = false;
            this.enableSonalertForDayDelayInputs = false;
            this.enableSonalertImmediately = false;
            this.enableSonalertForTampers = false;
            this.f3TriggerDisarm = 0;
            this.f4TriggerDisarm = 0;
            this.f3TriggerArm = 0;
            this.f4TriggerArm = 0;
            this.sonalertOnEnvironmentInputs = false;
            this.supportChangingPinCodes = false;
            this.expiryDays = 0;
            this.returnToIdle = false;
            this.useCardAccessPin = false;
            this.combineIdAndPin = false;
            // The texts start empty, so ValidateData's Length checks have a string to measure on a
            // new keypad.
            this.contactSecurityAlternativeText = string.Empty;
            this.keypadWelcomeMessage = string.Empty;
            this.helpPhoneNumber = string.Empty;
            
        }

        /// <summary>
        /// Does nothing without a controller or before the keypad has an id. Otherwise the
        /// controller removes the inputs and outputs tied to this keypad's Id.
        /// </summary>
        private void removeDependantInputOutputObject() {
            if (this.Controller != null && base.Id > 0) {
                this.Controller.RemoveDependantInputsOutputs(base.Id);
            }
        }

        /// <summary>
        /// Shows one shared information notice, chosen by resource key, through DisplayProvider
        /// when one is attached. Every common-setting setter calls this after a real change.
        /// </summary>
        private void displayCommonProperty() {
            if (DisplayProvider != null) DisplayProvider.DisplayInfo("Keypad_Warning_CommonSettings", "Keypad_Warning_Caption");
        }

        /// <summary>
        /// Reads the hardware's address and accepts only 1 through 128, then checks it for
        /// collisions. An out-of-range address gets a message formatted with 1 and 128. A collision
        /// leaves whatever message addressUsed or its helpers wrote. Example: address 0, which
        /// getLegacyAddress returns when no matching hardware object exists, fails the range check.
        /// </summary>
        private bool checkAddress() {
            bool results = true;
            int address = this.getLegacyAddress();
            if (address <= 0 || address > 128){
                ErrorMessage = String.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Device_Error_AddressNotXToY"), 1, 128);
                results = false;
            } else if (this.addressUsed(address)) {
                results = false;
            }
            return results;
        }

        /// <summary>
        /// Looks first for another keypad of either supported model at the same address. Only if
        /// none is found does it ask the I/O device, door controller, vault and power supply checks
        /// in turn. With no controller the address is reported free, and for a type other than the
        /// two models both stages are skipped.
        /// </summary>
        private bool addressUsed(int address) {
            bool results = false;
            if (this.Controller != null) {
                object[] param = new object[] { OpenAlveVikType.Keypad, base.SiteId };
                // The request is a binary-serialized pair of object type and site id. The reply
                // bytes are deserialized back into the keypad collection table, and Copy then
                // gives a separate table to filter.
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(param));

                DataTable sourceCollection = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();
                StringBuilder sb = new StringBuilder();

                switch (this.HardwareType) {
                    case HardwareType.Solrovia1061:
                    case HardwareType.Solrovia1062:
                        sb.Append("HardwareType IN ('");
                        sb.Append(HardwareType.Solrovia1061.ToString() + "','");
                        sb.Append(HardwareType.Solrovia1062.ToString() + "')");
                        // Excluding this keypad's own LogicalId stops it from colliding with its
                        // own saved row. Example filter: HardwareType IN both models AND LogicalId
                        // <> 5 AND Address = 3.
                        sb.Append(" AND LogicalId <> " + this.LogicalId.ToString());
                        sb.Append(" AND Address = " + address.ToString());
                        break;
                    default:
                        break;
                }

                // An empty filter, which any type other than the two models produces, skips the
                // keypad search entirely.
                if (sb.Length > 0) {
                    DataRow[] sourceRows = sourceCollection.Select(sb.ToString());
                    if (sourceRows.Length != 0) {
                        results = true;
                        // Only the first matching row is named in the message. The casts require
                        // LogicalId to be an int column and ObjectName a string column.
                        string name = CommonUtilities.FormatObjectName((int)sourceRows[0]["LogicalId"], (string)sourceRows[0]["ObjectName"]);
                        string text = ResourceManager.GetString("ObjectExplorerGeneral_KeypadCollection");
                        ErrorMessage = String.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Device_Error_AddressUsed"), name.ToString(), text); 
                    }
                }
                if (!results) {
                    switch (this.HardwareType) {
                        case HardwareType.Solrovia1061:
                        case HardwareType.Solrovia1062:
                            // The || chain stops at the first hit. ErrorMessage therefore holds
                            // the message from the first device type found at this address,
                            // checked in the order I/O device, door controller, vault, power
                            // supply.
                            if (this.addressUsedByIoDevice(address) 
                                || this.addressUsedByDoorController(address) 
                                || this.addressUsedByVault(address)
                                || this.addressUsedByPowerSupply(address)) {

                                results = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Looks for a door controller at the same address whose interface type is in a fixed list.
        /// The list leaves out the one type that pairs with this keypad's model: Solrovia1061 for a
        /// 1061 keypad and Solrovia1062Keypad for a 1062 keypad. That paired type is checked
        /// separately by checkDoorControllerCreatedWithIO, which fails only when both devices have
        /// I/O enabled.
        /// </summary>
        private bool addressUsedByDoorController(int address) {
            bool results = false;
            if (this.Controller != null) {
                object[] param = new object[] { OpenAlveVikType.DoorController, base.SiteId };
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(param));

                DataTable sourceCollection = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();
                StringBuilder sb = new StringBuilder();
                sb.Append("InterfaceType IN ('");
                // Example: for a 1062 keypad the list becomes Solrovia1061, Solrovia1062Cri,
                // Solrovia1064Cri, Solrovia1067Cri, Solrovia1076Cri. For a 1061 keypad it becomes
                // Solrovia1062Cri, Solrovia1062Keypad and the same last three.
                if (this.HardwareType != HardwareType.Solrovia1061) sb.Append(DoorControllerType.Solrovia1061.ToString() + "','");
                sb.Append(DoorControllerType.Solrovia1062Cri.ToString() + "','");
                if (this.HardwareType != HardwareType.Solrovia1062) sb.Append(DoorControllerType.Solrovia1062Keypad.ToString() + "','");
                sb.Append(DoorControllerType.Solrovia1064Cri.ToString() + "','");
                sb.Append(DoorControllerType.Solrovia1067Cri.ToString() + "','");
                // Every item before this one ends in a quote-comma-quote, so this item closes the
                // IN list. The quoting stays balanced whichever optional item was skipped.
                sb.Append(DoorControllerType.Solrovia1076Cri.ToString() + "')");
                sb.Append(" AND Address = " + address.ToString());

                DataRow[] sourceRows = sourceCollection.Select(sb.ToString());
                if (sourceRows.Length != 0) {
                    results = true;
                    string name = CommonUtilities.FormatObjectName((int)sourceRows[0]["LogicalId"], (string)sourceRows[0]["ObjectName"]);
                    string text = ResourceManager.GetString("ObjectExplorerGeneral_DoorControllerCollection");
                    ErrorMessage = String.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Device_Error_AddressUsed"), name.ToString(), text);
                }
            }
            return results;
        }

        /// <summary>
        /// Delegates to CommonUtilities and copies its message into ErrorMessage only on a hit. A
        /// free address leaves ErrorMessage as it was.
        /// </summary>
        private bool addressUsedByIoDevice(int address) {
            bool results = false;
            string msg;
            if (CommonUtilities.AddressUsedByIODevice(address, this.Controller, base.SiteId,out msg)) {
                results = true;
                ErrorMessage = msg;
            }
            return results;
        }

        /// <summary>
        /// Same pattern as addressUsedByIoDevice, applied to vaults at the site.
        /// </summary>
        private bool addressUsedByVault(int address) {
            bool results = false;
            string msg;
            if (CommonUtilities.AddressUsedByVault(address, this.Controller, base.SiteId, out msg)) {
                results = true;
                ErrorMessage = msg;
            }
            return results;
        }

        /// <summary>
        /// Same pattern again, applied to power supplies. It is the last check in addressUsed's
        /// chain.
        /// </summary>
        private bool addressUsedByPowerSupply(int address) {
            bool results = false;
            string msg;
            if (CommonUtilities.AddressUsedByPowerSupply(address, this.Controller, base.SiteId, out msg)) {
                results = true;
                ErrorMessage = msg;
            }
            return results;
        }

        /// <summary>
        /// Proposes an address for new hardware: one above the highest address of any 1061 or 1062
        /// keypad at the site, or 1 when there is no controller. If addressUsed finds that proposal
        /// taken, CommonUtilities.NextDeviceAddress supplies one instead. Because addressUsed
        /// writes ErrorMessage on a hit, a colliding proposal can leave a message set even though a
        /// new address is returned.
        /// </summary>
        private int getNextAddress() {
            int results = 1;
            if (this.Controller != null) {
                object[] param = new object[] { OpenAlveVikType.Keypad, base.SiteId };
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(param));

                DataTable sourceCollection = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();
                StringBuilder sb = new StringBuilder();

                switch (this.HardwareType) {
                    case HardwareType.Solrovia1061:
                    case HardwareType.Solrovia1062:
                        sb.Append("HardwareType IN ('");
                        sb.Append(HardwareType.Solrovia1061.ToString() + "','");
                        sb.Append(HardwareType.Solrovia1062.ToString() + "')");
                        break;
                    default:
                        break;
                }

                if (sb.Length > 0) {
                    // The search covers only keypad rows whose type is Solrovia1061 or
                    // Solrovia1062. Compute returns DBNull when no rows match, so the first such
                    // keypad gets address 1. Example: if the highest keypad address is 7, the
                    // proposal is 8.
                    object maxAddress = sourceCollection.Compute("Max(Address)", sb.ToString());
                    // The cast requires the Address column to hold int values.
                    if (maxAddress != DBNull.Value) results = (int)maxAddress + 1;
                }
                // addressUsed also covers door controllers, I/O devices, vaults and power
                // supplies. A proposal that clashes with any of them therefore moves to the
                // utility's choice, not only one that clashes with another keypad.
                if (this.addressUsed(results)) results = CommonUtilities.NextDeviceAddress(this.Controller, base.SiteId);
            }
            return results;
        }

        /// <summary>
        /// Finds the door controller whose interface type pairs with this keypad's model at the
        /// same address. It loads that controller and reports a clash only when the controller's
        /// EnableIO is set. Only the first matching row is examined. With no controller, or a type
        /// other than the two models, it reports no clash.
        /// </summary>
        private bool checkDoorControllerCreatedWithIO() {
            bool results = false;
            if (this.Controller != null && (this.HardwareType == HardwareType.Solrovia1061 || this.HardwareType == HardwareType.Solrovia1062)) {
                object[] param = new object[] { OpenAlveVikType.DoorController, base.SiteId };
                byte[] buffer = this.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(param));

                DataTable sourceCollection = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer).Copy();
                
                StringBuilder sb = new StringBuilder();
                sb.Append("InterfaceType = '");
                if (this.HardwareType == HardwareType.Solrovia1061) sb.Append(DoorControllerType.Solrovia1061.ToString());
                else sb.Append(DoorControllerType.Solrovia1062Keypad.ToString());
                // The address comes from getLegacyAddress, so the check follows the current
                // DeviceHardware rather than any stored copy.
                sb.Append("' AND Address = " + this.getLegacyAddress().ToString());

                DataRow[] sourceRows = sourceCollection.Select(sb.ToString());
                if (sourceRows.Length != 0) {
                    // The full door controller is fetched by the row's Id so that its EnableIO can
                    // be read. The casts require Id to be a long column and the fetched object to
                    // be a DoorController.
                    DoorController doorController = (DoorController)this.Controller.GetAlveVik((long)sourceRows[0]["Id"]);
                    if (doorController.EnableIO) {
                        results = true;
                        string name = CommonUtilities.FormatObjectName((int)sourceRows[0]["LogicalId"], (string)sourceRows[0]["ObjectName"]);
                        string text = ResourceManager.GetString("ObjectExplorerGeneral_DoorControllerCollection");
                        ErrorMessage = String.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Keypad_Error_DoorControlerWithIO"), name.ToString(), text);
                    } 
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the hardware's Address when the object's class matches HardwareType, and 0
        /// otherwise. Example: type Solrovia1062 with a DeviceSolrovia1061 object, or with no
        /// object, yields 0, which checkAddress rejects as out of range.
        /// </summary>
        private int getLegacyAddress() {
            int results = 0;
            switch (this.HardwareType) {
                case HardwareType.Solrovia1061:
                    DeviceSolrovia1061 d1 = this.DeviceHardware as DeviceSolrovia1061;
                    if (d1 != null) results = d1.Address;
                    break;
                case HardwareType.Solrovia1062:
                    DeviceSolrovia1062 d2 = this.DeviceHardware as DeviceSolrovia1062;
                    if (d2 != null) results = d2.Address;
                    break;
                default:
                    break;

            }
            return results;
        }

        /// <summary>
        /// Builds an empty six-column table with the invariant culture as its locale. Equals passes
        /// one of these to DeviceHardware.GetPropertiesToSave for each side and then compares the
        /// two tables as XML text.
        /// </summary>
        private static DataTable createPropertiesTable(string name) {
            DataTable propertiesTable = new DataTable(name);
            propertiesTable.Locale = CultureInfo.InvariantCulture;
            propertiesTable.Columns.Add(new DataColumn("PropertyPath", typeof(string)));
            propertiesTable.Columns.Add(new DataColumn("PropertyName", typeof(string)));
            propertiesTable.Columns.Add(new DataColumn("PropertyValue", typeof(object)));
            propertiesTable.Columns.Add(new DataColumn("PropertyType", typeof(string)));
            propertiesTable.Columns.Add(new DataColumn("PropertyOrder", typeof(int)));
            propertiesTable.Columns.Add(new DataColumn("Category", typeof(string)));
            propertiesTable.AcceptChanges();
            return propertiesTable;
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Returns all the properties to save by adding them to the given propertiestofill.
        /// </summary>
        /// <param name="propertiesToFill">A List of type PropertyDescriptor to fill with properties to save.</param>
        /// <param name="addClassProperty">Indicates if a property with the item type must be added.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the propertisToFill object is null.</exception><br></br>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty) {
            // Writes only per-keypad values; the common settings are written separately by
            // GetCommonPropertiesToSave. The class-name row comes first when requested, then the
            // base rows, then the keypad values, then the hardware rows when a hardware object
            // exists, and finally GetCustomPropertiesToSave.
            if (propertiesToFill == null) {
                throw new ArgumentNullException("propertiesToFill");
            } else {
                if (addClassProperty) {
                    AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
                }
                // false keeps the base from adding a second class-name row after the one above.
                base.GetPropertiesToSave(propertiesToFill, false);
                // HardwareType is written as its enum name text, not its number.
                AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", this.HardwareType.ToString());
                AddPropertyValue(propertiesToFill, string.Empty, "EnableIO", this.EnableIO);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableDuringDay", this.DisableDuringDay);
                AddPropertyValue(propertiesToFill, string.Empty, "ReturnToIdle", this.ReturnToIdle);
                // Hardware rows are written under the DeviceHardware path, which keeps them apart
                // from the keypad's own rows with an empty path.
                if (this.DeviceHardware != null) this.DeviceHardware.GetPropertiesToSave("DeviceHardware", propertiesToFill);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableCardAccess", this.EnableCardAccess);
                GetCustomPropertiesToSave(propertiesToFill);
            }//end-else
        }


        /// <summary>
        /// Returns an object that describes how the object must be saved.
        /// </summary>
        /// <param name="alveVikId">alvevik id</param>
        /// <param name="nodeType">node type</param>
        /// <param name="nodeId">uniqe node id - can be set to null when the node type is not dynamic</param>
        /// <param name="name">name of node.</param>
        /// <param name="idOfParent">id of parent node type.</param>
        /// <param name="id">id of serialized object</param>
        /// <param name="regionId">The id of a region containing the node</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId) {
            // Fills the save descriptor from base values: the object id, the fixed node name
            // Keypad, the controller as parent and LogicalId as the serialized id. nodeType and
            // regionId stay null.
            alveVikId = base.Id;
            nodeType = null;
            nodeId = null; //In the case that nodeType is null of is dynamically generated - object id
            name = "Keypad";
            idOfParent = base.ParentId;
            id = base.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Used to validate a date entered from the Controller Class
        /// </summary>
        /// <returns>true or false</returns>
        public override bool ValidateData() {
            // Checks run in a fixed order and stop at the first failure, so ErrorMessage describes
            // one problem. It is cleared first, so a keypad that passes leaves it empty. The order
            // is identity and parent, hardware type, address (which needs a known type), text
            // lengths, the door-controller I/O pairing and finally the expiry range.
            bool results = true;
            ErrorMessage = string.Empty;

            if (LogicalId <= 0) {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_NoLogicalId");
                results = false;
            } else if (base.SiteId <= 0) {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                results = false;
            } else if (base.ParentId <= 0) {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                results = false;
            } else if (this.HardwareType == HardwareType.Unknown) {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_NoHardwareType");
                results = false;
            } else if (!this.checkAddress()) {
                results = false;
            } else if (this.ContactSecurityAlternativeText.Length > maxContactSecurityAlternativeText) {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_ContactSecurityAlternativeTextLength");
                results = false;
            } else if (this.KeypadWelcomeMessage.Length > maxKeypadWelcomeMessage) {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_KeypadWelcomeMessageLength");
                results = false;
            } else if (this.HelpPhoneNumber.Length > maxHelpPhoneNumberText) {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_HelpPhoneNumberLength");
                results = false;
            } else if (this.EnableIO && this.checkDoorControllerCreatedWithIO()) {
                results = false;
            } else if (this.ExpiryDays < 0 || this.ExpiryDays > 255) {
                ErrorMessage = ResourceManager.GetString("Keypad_Error_ExpiryDays");
                results = false;
            }
            return results;
        }

        /// <summary>
        /// This method is called by the KeypadDisplayAreaSerializationProxy
        /// </summary>
        /// <param name="displayedAreaInfo">The table to insert into</param>
        public void GetDisplayedAreas(DataTable displayedAreaInfo) {
            // Appends one row per display area id, with this keypad's Id in KeypadId, so the table
            // must already have KeypadId and AreaId columns. An empty list adds nothing.
            if (displayedAreaInfo == null) throw new ArgumentNullException("displayedAreaInfo");
            DataRow newRow;
            for (int i = 0; i < this.DisplayAreaIds.Count; i++) {
                newRow = displayedAreaInfo.NewRow();
                newRow["KeypadId"] = base.Id;
                newRow["AreaId"] = this.DisplayAreaIds[i];
                displayedAreaInfo.Rows.Add(newRow);
                // AcceptChanges runs after every add and commits all pending changes in the table,
                // including rows that were there before the call.
                displayedAreaInfo.AcceptChanges();
            }//end-for
        }

        /// <summary>
        /// This method takes the properties of the common keypad, and sets the 
        /// values of the corrosponding properties in the keypad object to the values
        /// that are in the common keypad. Then all keypads will have the same common properties.
        /// </summary>
        public void SyncCommonKeypadProperties() {
            // Asks the controller for the common keypad and copies each shared setting into the
            // fields directly. This skips setter range checks, the change notice and
            // DisplayProvider messages. Per-keypad values such as HardwareType, EnableIO,
            // ReturnToIdle and DeviceHardware are left alone, and without a controller nothing
            // changes.
            if (this.Controller != null) {
                // The cast requires the controller to return a Keypad.
                Keypad commonKeypad = (Keypad)this.Controller.SyncCommonProperties(this);

                this.normalInactivityTimeout = commonKeypad.NormalInactivityTimeout;
                this.walktestInactivityTimeout = commonKeypad.WalktestInactivityTimeout;
                this.extendedInactivityTimeout = commonKeypad.ExtendedInactivityTimeout;
                this.messageScrollSpeed = commonKeypad.MessageScrollSpeed;
                this.pinAttemptsBeforeFail = commonKeypad.PinAttemptsBeforeFail;
                this.multiplePinAttemptTimeout = commonKeypad.MultiplePinAttemptTimeout;
                this.useCardAccessPin = commonKeypad.UseCardAccessPin;
                this.supportChangingPinCodes = commonKeypad.SupportChangingPinCodes;
                this.expiryDays = commonKeypad.ExpiryDays;
                // combineIdAndPin and enableSonalertImmediately are read from the other keypad's
                // fields, which code in the same class may access. The matching properties return
                // the same values.
                this.combineIdAndPin = commonKeypad.combineIdAndPin;
                this.enableDeisolationFromKeypad = commonKeypad.EnableDeisolationFromKeypad;
                this.enableIsolationFromKeypad = commonKeypad.EnableIsolationFromKeypad;
                this.displayAlarmsOnEntry = commonKeypad.DisplayAlarmsOnEntry;
                this.enablePowerAlarmOnExit = commonKeypad.EnablePowerAlarmOnExit;
                this.displayInputNumbers = commonKeypad.DisplayInputNumbers;
                this.enableCommsStatusOnExit = commonKeypad.EnableCommsStatusOnExit;
                this.enableSonalertForTampers = commonKeypad.EnableSonalertForTampers;
                this.enableSonalertDuringMessageScroll = commonKeypad.EnableSonalertDuringMessageScroll;
                this.enableSonalertDuringTestMode = commonKeypad.EnableSonalertDuringTestMode;
                this.sonalertOnEnvironmentInputs = commonKeypad.SonalertOnEnvironmentInputs;
                this.enableSonalertForDayDelayInputs = commonKeypad.EnableSonalertForDayDelayInputs;
                this.enableSonalertImmediately = commonKeypad.enableSonalertImmediately;
                this.disableStatusWhenIdle = commonKeypad.DisableStatusWhenIdle;
                this.keypadMessageLogSize = commonKeypad.KeypadMessageLogSize;
                this.keypadIdleTime = commonKeypad.KeypadIdleTime;
                this.keypadWelcomeMessage = commonKeypad.KeypadWelcomeMessage;
                this.helpPhoneNumber = commonKeypad.HelpPhoneNumber;
                this.contactSecurityAlternativeText = commonKeypad.ContactSecurityAlternativeText;
                this.enableScrollingPowerAlarms = commonKeypad.EnableScrollingPowerAlarms;
                this.enableScrollingAlarmsWithoutLogOn = commonKeypad.EnableScrollingAlarmsWithoutLogOn;
                this.enableNewMode = commonKeypad.EnableNewMode;
                this.f3TriggerDisarm = commonKeypad.F3TriggerDisarm;
                this.f4TriggerDisarm = commonKeypad.F4TriggerDisarm;
                this.f3TriggerArm = commonKeypad.F3TriggerArm;
                this.f4TriggerArm = commonKeypad.F4TriggerArm;
            }//end-if
        }

        /// <summary>
        /// Implementation of the IEquatable<AlveVik> this method returns true if the object passed is equal
        /// to itself.
        /// </summary>
        /// <param name="other">The other AlveVik object.</param>
        /// <returns>Returns true if an object contains the same properties else it will be false.</returns>
        public override bool Equals(AlveVik other) {
            // Compares the base, the hardware type and the keypad settings listed below, with
            // durations compared by Ticks. It then compares the hardware objects by writing each
            // one's saved properties to XML and comparing the text. A null or non-Keypad argument
            // returns false.
            bool results = false;
            if (other != null) {
                Keypad keypad = other as Keypad;
                if (keypad != null) {
                    if (base.Equals(other)
                        && keypad.HardwareType == this.HardwareType
                        && keypad.EnableIO == this.EnableIO 
                        && keypad.DisableDuringDay == this.DisableDuringDay
                        && keypad.EnableCardAccess == this.EnableCardAccess
                        && keypad.EnableNewMode == this.EnableNewMode
                        && keypad.ReturnToIdle == this.ReturnToIdle

                        && keypad.NormalInactivityTimeout.Ticks == this.NormalInactivityTimeout.Ticks
                        && keypad.WalktestInactivityTimeout.Ticks == this.WalktestInactivityTimeout.Ticks
                        && keypad.ExtendedInactivityTimeout.Ticks == this.ExtendedInactivityTimeout.Ticks
                        && keypad.MessageScrollSpeed.Ticks == this.MessageScrollSpeed.Ticks
                        && keypad.PinAttemptsBeforeFail == this.PinAttemptsBeforeFail

                        && keypad.MultiplePinAttemptTimeout.Ticks == this.MultiplePinAttemptTimeout.Ticks
                        && keypad.UseCardAccessPin == this.UseCardAccessPin
                        && keypad.SupportChangingPinCodes == this.SupportChangingPinCodes
                        && keypad.ExpiryDays == this.ExpiryDays
                        && keypad.CombineIdAndPin == this.CombineIdAndPin
                        && keypad.EnableDeisolationFromKeypad == this.EnableDeisolationFromKeypad
                        && keypad.EnableIsolationFromKeypad == this.EnableIsolationFromKeypad
                        && keypad.DisplayAlarmsOnEntry == this.DisplayAlarmsOnEntry
                        && keypad.EnablePowerAlarmOnExit == this.EnablePowerAlarmOnExit
                        && keypad.DisplayInputNumbers == this.DisplayInputNumbers
                        && keypad.EnableCommsStatusOnExit == this.EnableCommsStatusOnExit
                        && keypad.EnableSonalertForTampers == this.EnableSonalertForTampers
                        && keypad.EnableSonalertDuringMessageScroll == this.EnableSonalertDuringMessageScroll
                        && keypad.EnableSonalertDuringTestMode == this.EnableSonalertDuringTestMode
                        && keypad.SonalertOnEnvironmentInputs == this.SonalertOnEnvironmentInputs
                        && keypad.EnableSonalertForDayDelayInputs == this.EnableSonalertForDayDelayInputs
                        && keypad.EnableSonalertImmediately == this.EnableSonalertImmediately
                        && keypad.DisableStatusWhenIdle == this.DisableStatusWhenIdle
                        && keypad.KeypadMessageLogSize == this.KeypadMessageLogSize

                        && keypad.KeypadIdleTime.Ticks == this.KeypadIdleTime.Ticks
                        && keypad.KeypadWelcomeMessage == this.KeypadWelcomeMessage
                        && keypad.HelpPhoneNumber == this.HelpPhoneNumber
                        && keypad.ContactSecurityAlternativeText == this.ContactSecurityAlternativeText
                        && keypad.EnableScrollingPowerAlarms == this.EnableScrollingPowerAlarms
                        && keypad.EnableScrollingAlarmsWithoutLogOn == this.EnableScrollingAlarmsWithoutLogOn
                        && keypad.F3TriggerDisarm == this.F3TriggerDisarm
                        && keypad.F4TriggerDisarm == this.F4TriggerDisarm
                        && keypad.F3TriggerArm == this.F3TriggerArm
                        && keypad.F4TriggerArm == this.F4TriggerArm

                        ) {

                        results = true;
                        // When neither side has hardware there is nothing left to compare, so the
                        // result is true. Exactly one side without hardware makes the result false
                        // further down.
                        if (keypad.DeviceHardware == null && this.DeviceHardware == null) return results;
                        if (keypad.DeviceHardware != null && this.DeviceHardware != null) {
                            
                            // Each side gets its own fresh table with the same name and layout, so
                            // differences in the XML come only from the hardware properties
                            // written into it.
                            DataTable t1 = createPropertiesTable("DeviceHardware");
                            keypad.DeviceHardware.GetPropertiesToSave("DeviceHardware", t1);
                            TextWriter tw1 = new StringWriter(CultureInfo.InvariantCulture);
                            t1.WriteXml(tw1);

                            DataTable t2 = createPropertiesTable("DeviceHardware");
                            this.DeviceHardware.GetPropertiesToSave("DeviceHardware", t2);
                            TextWriter tw2 = new StringWriter(CultureInfo.InvariantCulture);
                            t2.WriteXml(tw2);

                            // string.CompareTo uses the current culture's comparison. A result of
                            // 0 means the two XML texts compare equal, which keeps the result
                            // true.
                            results = results && tw1.ToString().CompareTo(tw2.ToString()) == 0;                      
                        } else {
                            results = false; 
                        }
                    }
                }
            }
            return results;
        }


        /// <summary>
        /// This method all the common properties will be copied into the serialization table
        /// </summary>
        /// <param name="propertiesToFill">The datatable that will be populated</param>
        public void GetCommonPropertiesToSave(DataTable propertiesToFill) {
            // Writes the same set of shared settings that SyncCommonKeypadProperties copies. It
            // adds no class-name row and no hardware rows.
            if (propertiesToFill == null) {
                throw new ArgumentNullException("propertiesToFill");
            } else {
                // Durations are written as Ticks (long) rather than as TimeSpan. Example: the
                // default five-minute timeout is written as 3,000,000,000 ticks.
                AddPropertyValue(propertiesToFill, string.Empty, "NormalInactivityTimeout", this.NormalInactivityTimeout.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "WalktestInactivityTimeout", this.WalktestInactivityTimeout.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "ExtendedInactivityTimeout", this.ExtendedInactivityTimeout.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "MessageScrollSpeed", this.MessageScrollSpeed.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "PinAttemptsBeforeFail", this.PinAttemptsBeforeFail);
                AddPropertyValue(propertiesToFill, string.Empty, "MultiplePinAttemptTimeout", this.MultiplePinAttemptTimeout.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "UseCardAccessPin", this.UseCardAccessPin);
                AddPropertyValue(propertiesToFill, string.Empty, "SupportChangingPinCodes", this.SupportChangingPinCodes);
                AddPropertyValue(propertiesToFill, string.Empty, "ExpiryDays", this.ExpiryDays);
                AddPropertyValue(propertiesToFill, string.Empty, "CombineIdAndPin", this.CombineIdAndPin);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableDeisolationFromKeypad", this.EnableDeisolationFromKeypad);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableIsolationFromKeypad", this.EnableIsolationFromKeypad);
                AddPropertyValue(propertiesToFill, string.Empty, "DisplayAlarmsOnEntry", this.DisplayAlarmsOnEntry);
                AddPropertyValue(propertiesToFill, string.Empty, "EnablePowerAlarmOnExit", this.EnablePowerAlarmOnExit);
                AddPropertyValue(propertiesToFill, string.Empty, "DisplayInputNumbers", this.DisplayInputNumbers);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableCommsStatusOnExit", this.EnableCommsStatusOnExit);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableSonalertForTampers", this.EnableSonalertForTampers);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableSonalertDuringMessageScroll", this.EnableSonalertDuringMessageScroll);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableSonalertDuringTestMode", this.EnableSonalertDuringTestMode);
                AddPropertyValue(propertiesToFill, string.Empty, "SonalertOnEnvironmentInputs", this.SonalertOnEnvironmentInputs);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableSonalertForDayDelayInputs", this.EnableSonalertForDayDelayInputs);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableSonalertImmediately", this.EnableSonalertImmediately);
                AddPropertyValue(propertiesToFill, string.Empty, "DisableStatusWhenIdle", this.DisableStatusWhenIdle);
                AddPropertyValue(propertiesToFill, string.Empty, "KeypadMessageLogSize", this.KeypadMessageLogSize);
                AddPropertyValue(propertiesToFill, string.Empty, "KeypadIdleTime", this.KeypadIdleTime.Ticks);
                AddPropertyValue(propertiesToFill, string.Empty, "KeypadWelcomeMessage", this.KeypadWelcomeMessage);
                AddPropertyValue(propertiesToFill, string.Empty, "HelpPhoneNumber", this.HelpPhoneNumber);
                AddPropertyValue(propertiesToFill, string.Empty, "ContactSecurityAlternativeText", this.ContactSecurityAlternativeText);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableScrollingPowerAlarms", this.EnableScrollingPowerAlarms);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableScrollingAlarmsWithoutLogOn", this.EnableScrollingAlarmsWithoutLogOn);
                AddPropertyValue(propertiesToFill, string.Empty, "EnableNewMode", this.EnableNewMode);
                AddPropertyValue(propertiesToFill, string.Empty, "F3TriggerDisarm", this.F3TriggerDisarm);
                AddPropertyValue(propertiesToFill, string.Empty, "F4TriggerDisarm", this.F4TriggerDisarm);
                AddPropertyValue(propertiesToFill, string.Empty, "F3TriggerArm", this.F3TriggerArm);
                AddPropertyValue(propertiesToFill, string.Empty, "F4TriggerArm", this.F4TriggerArm);
            }
        }

        #endregion
    }
}
