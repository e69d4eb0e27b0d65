using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;



namespace Solrovia.Configuration.ConfigurationCommon
{
    // Class attributes describe the panel's capacity to the framework. The MaximumNodesAttribute
    // entries set a ceiling per node type, and the ChildCountAttribute entries give per-type
    // counts. Some of these take a second number, which is 0 for every port and expansion type and
    // 2 for inputs. Area8003, the RS485 Asis and OSDP ports, ControllerConnection8003Table, the
    // expansion modules and the Inovonics receiver have a ChildCountAttribute but no
    // MaximumNodesAttribute. Keep both lists in step when adding a node type.
#if OTHER_VERSION // repeats the class attributes of Device8003Configuration.cs, which are built
    [UnisonDeviceInformationDisplay( HasMemory = true, HasActiveChip = true, HasSerialNumber = true, HasMACAddress = true, HasHardwareRevision = true, HasInactiveFirmwareVersion = true, HasDeviceAddress = false )]
    [MaximumNodesAttribute( typeof( Input8003Configuration ), 96 )]
    [MaximumNodesAttribute( typeof( Output8003Configuration ), 40 )]
    [MaximumNodesAttribute( typeof( Reader8003Configuration ), 16 )]
    [MaximumNodesAttribute( typeof( Door8003Configuration ), 8 )]
    [MaximumNodesAttribute( typeof( Port8003IPPortConfiguration ), 1 )]
    [MaximumNodesAttribute( typeof( Port8003DialupPortConfiguration ), 2 )]
    [MaximumNodesAttribute( typeof( Port8003GprsPortConfiguration ), 2 )]
    [MaximumNodesAttribute( typeof( Port8003RS485DeviceLoopPortConfiguration ), 3 )]

    [ChildCountAttribute( typeof( Input8003Configuration ), 8, 2 )]
    [ChildCountAttribute( typeof( Output8003Configuration ), 8, 0 )]
    [ChildCountAttribute( typeof( Area8003Configuration ), 1 )]
    [ChildCountAttribute( typeof( Reader8003Configuration ), 4 )]
    [ChildCountAttribute( typeof( Door8003Configuration ), 2 )]

    [ChildCountAttribute( typeof( Port8003IPPortConfiguration ), 1 )]
    [ChildCountAttribute( typeof( Port8003RS485DeviceLoopPortConfiguration ), 1 )]
    [ChildCountAttribute( typeof( Port8003RS485AsisProprietaryReaderPortConfiguration ), 1, 0 )]
    [ChildCountAttribute( typeof( Port8003RS485OsdpDeviceLoopPortConfiguration ), 1, 0 )]
    [ChildCountAttribute( typeof( Port8003GprsPortConfiguration ), 2, 0 )]
    [ChildCountAttribute( typeof( Port8003DialupPortConfiguration ), 2, 0 )]
    [ChildCountAttribute( typeof( ControllerConnection8003Table ), 2 )]

    [ChildCountAttribute( typeof( Device8201ExpansionConfiguration ), 1, 0 )]
    [ChildCountAttribute( typeof( Device8203ExpansionConfiguration ), 4, 0 )]
    [ChildCountAttribute( typeof( Device8204ExpansionConfiguration ), 4, 0 )]
    [ChildCountAttribute( typeof( Device8205ExpansionConfiguration ), 1, 0 )]
    [ChildCountAttribute( typeof( Device8207ExpansionConfiguration ), 1, 0 )]
    [ChildCountAttribute( typeof( Device8209ExpansionConfiguration ), 1, 0 )]
    [ChildCountAttribute( typeof( InovonicsReceiverDeviceConfiguration ), 1, 0 )]
#endif
    
    public partial class Device8003Configuration : DeviceConfigurationBase
    {
        // Keypad texts from here through DoorInterlockedText carry UnisonDisplay and
        // UnisonControlType attributes, while the vault and alarm texts further down carry only
        // the ControllerConfigurationManager category. Copy the attribute set from the group a new
        // text belongs to. The strings in DefaultValueAttribute are metadata only; an
        // auto-property of type string starts as null until something assigns it.
        [Category( "KeypadLanguage" )]
        [DefaultValueAttribute( "USER EXISTED" )]
        [HidePropertyAttribute( true )] 
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string UserExistedText { get; set; }

        [Category( "KeypadLanguage" )]
        [DefaultValueAttribute( "USER NOT EXIST" )]

        [HidePropertyAttribute( true )]
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]

        public string UserNotExistText { get; set; }

        [Category( "KeypadLanguage" )]
        [DefaultValueAttribute( "FAILED TO ENTER" )]

        [HidePropertyAttribute( true )]
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string FailedToEnterText { get; set; }

        [Category( "KeypadLanguage" )]
        [DefaultValueAttribute( "NOT TRIGGERED" )]

        [HidePropertyAttribute( true )]
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string NotTriggeredText { get; set; }

        // The default contains a slash to combine two outcomes, card or PIN, in one keypad
        // message. The same pattern appears in CardExpiredOrBlockedText.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "INVALID CARD/PIN" )]
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string InvalidCardOrPinText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "INVALID USER" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string InvalidUserText { get; set; }

        // One message covers both the expired case and the blocked case, so the keypad text does
        // not tell which one applied.
        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "CARD EXPIRED/BLOCKED" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string CardExpiredOrBlockedText { get; set; }

        // Shown when a reader is locked out, distinct from the card-level block controlled by
        // BlockCardAfterInvalidPinEntries.
        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "READER LOCKED OUT" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string ReaderLockedOutText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "DOOR INTERLOCKED" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        [UnisonDisplayAttribute( UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Language )]
        [UnisonControlTypeAttribute( UnisonControlType.TextBox )]
        public string DoorInterlockedText { get; set; }

        // Start of the vault texts. From here on, each property carries only Category,
        // HideProperty, DefaultValue and ControllerConfigurationManager attributes, with no Unison
        // display or control type.
        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "VC" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultControllerPrefixText { get; set; }

        // VaultsText, VaultText and VaultNumberText differ in case and wording in their defaults,
        // such as "VAULTS" versus "Vault". Each is a separate property, so editing one default
        // does not change the others.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "VAULTS" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultsText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "OPEN VAULT" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]

        public string OpenVaultText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "SHOW VAULT" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string ShowVaultText { get; set; }

        [Category( "KeypadLanguage" )]
        
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault number" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultNumberText { get; set; }

        // OpenText and AbortText are short single-word forms, separate from OpenVaultText and
        // AbortVaultText, which hold the longer labels.
        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "OPEN" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string OpenText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "ABORT" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string AbortText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "ABORT VAULT" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string AbortVaultText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "VAULT STATE" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultStateText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Number" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string NumberText { get; set; }

        // VaultOpenFailText and VaultAbortFailText both end in upper-case "FAIL" in their
        // defaults, unlike the mixed case around them.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault open FAIL" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultOpenFailText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Not exists" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string NotExistsText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault open" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultOpenText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Requested" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string RequestedText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Area seal" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string AreaSealText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Abort vault open" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string AbortVaultOpenText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault is secure" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultIsSecureText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault is open" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultIsOpenText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault offline" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultOfflineText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Vault abort FAIL" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string VaultAbortFailText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Aborted" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string AbortedText { get; set; }

        // Start of the alarm and tamper texts: seismic, solenoid, door open, lock tamper,
        // emergency, interlock, display tamper and device tamper.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Seismic Alarm" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string SeismicAlarmText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Solenoid Alarm" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string SolenoidAlarmText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]

        [DefaultValueAttribute( "Door Open Alarm" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string DoorOpenAlarmText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Lock Tamper" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string LockTamperText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Emergency Alarm" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string EmergencyAlarmText { get; set; }

        // InterlockText is a separate property from DoorInterlockedText, and each has its own
        // default.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Interlock" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string InterlockText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Display Tamper" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string DisplayTamperText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Device Tamper" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string DeviceTamperText { get; set; }

        // UnlockedText, CloseText and OfflineText are short state words. VaultOfflineText holds
        // the longer vault-specific form.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Unlocked" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string UnlockedText { get; set; }

        [Category( "KeypadLanguage")]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Close" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string CloseText { get; set; }

        [Category( "KeypadLanguage")]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Offline" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string OfflineText { get; set; }

        // Texts for the touch-driven vault selection and opening prompts.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Choose Vault" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string ChooseVaultText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Touch to open" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string TouchToOpenText { get; set; }

        [Category( "KeypadLanguage" )]

        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Touch to stop" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string TouchToStopText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Close vault door" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string CloseVaultDoorText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Hasten" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string HastenText { get; set; }

        // ArmingNotPossibleText and PointsInAlarmText are separate strings with their own
        // defaults.
        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Arming not possible" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string ArmingNotPossibleText { get; set; }

        [Category( "KeypadLanguage" )]
        [HidePropertyAttribute( true )]
        [DefaultValueAttribute( "Points in alarm" )]

        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.KeypadLanguage )]
        public string PointsInAlarmText { get; set; }

        // Turns card blocking on or off; the count of wrong PIN entries that triggers it is held
        // separately in MaximumInvalidPinEntriesBeforeCardBlocked. DefaultValueAttribute from
        // System.ComponentModel only describes the default and does not assign it, so a newly
        // constructed instance holds false here because that is the default for bool.
        [Category( "AccessControl", Order = 1 )]
        [DefaultValueAttribute( false )]
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.AccessControl )]
        public bool BlockCardAfterInvalidPinEntries { get; set; }

        // The default of 4 lies inside the 1 to 200 range declared on the next attribute, so a
        // change to either attribute must keep the default inside the range. Per the AccessControl
        // Order values, this setting sits after the switch it belongs with.
        [Category( "AccessControl", Order = 2 )]
        [DefaultValueAttribute( 4 )]
        [RangeAttribute( 1, 200 )]
        [ControllerConfigurationManagerAttribute( ControllerConfigurationManagerDisplayCategory.AccessControl )]
        public int MaximumInvalidPinEntriesBeforeCardBlocked { get; set; }

        // Fixed identity of this configuration; every instance of this class reports Device8003,
        // whatever its property values.
        public override HardwareType HardwareType { get { return HardwareType.Device8003; } }
    }
}
