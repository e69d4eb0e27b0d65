using System;
using Solrovia.Core.Contracts;
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public partial class Device8003Configuration : DeviceConfigurationBase
    {

	    /* Device Overall Alarm Settings*/
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 2)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchPrimaryPowerSourceAlarms { set; get; }
		
		
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 3)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchSecondaryPowerSourceAlarms { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 4)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchBatteryChargerFailAlarms { set; get; }
		
		
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 5)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchFuseFailAlarms { set; get; }
	    
	    
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 6)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchInternalBatteryLowAlarms { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 7)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchTemperatureAlarms { set; get; }
	    
	    
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 8)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchReportingFailAlarms { set; get; }
	    
	    
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 9)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool LatchSignalFailAlarms { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Compliance_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.SuspectDevice, Order = 1)]
	    [Category("SuspectDevice", Order = 14, IsAdvancedProperty = true, CategoryOrder = 7)]
	    [DefaultValue(true)]
	    public bool SuspectDeviceActivation { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Compliance_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.SuspectDevice, Order = 2)]
	    [Category("SuspectDevice", IsAdvancedProperty = true)]
	    [DefaultValue(10)]
		[ComplianceLevelRange(3, 10, ComplianceLevel.TypeB)]
		[ComplianceLevelRange(3, 10, ComplianceLevel.NotApplicable)]
	    [Range(1, 20)]
	    public int SuspectDeviceActivationCounter { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Startup, Order = 1)]
	    [Category("General", IsAdvancedProperty = true, CategoryFieldOrder = 9)]
	    [DefaultValue(false)]
	    public bool CompletionOfSettingRequired { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Startup, Order = 2)]
	    [Category("General", IsAdvancedProperty = true, CategoryFieldOrder = 10)]
	    [DefaultValue(false)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(true, ComplianceLevel.NotApplicable)]
	    public bool DeisolateAllPointsInAlarmWhenDisarming { set; get; }
		
		
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging_1)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.Latching_Alarms, Order = 10)]
	    [Category("LatchAlarms", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
	    public bool LatchInovonicsSpecificAlarms { set; get; }

	    /* Alarm Settings*/
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.AlarmQueue, Order = 3)]
		[Category("Keypad", IsAdvancedProperty = true)]
		[DefaultValue(50)]
		[ComplianceLevelDefaultValue(1000, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(1000, ComplianceLevel.NotApplicable)]
		[Range(0, 1000)]
		[ComplianceLevelRange(1000, 1000, ComplianceLevel.TypeB)]
		[ComplianceLevelRange(1000, 1000, ComplianceLevel.NotApplicable)]
	    public int EventQueueCapacity { set; get; }

	    /* SIA over IP*/

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForSiaIP)]
		[UnisonDisplay(UnisonDisplayCategory.Communication, UnisonDisplaySubCategory.SiaOverIP, Order = 1)]
	    [Category("SiaOverIP", Order = 10, IsAdvancedProperty = true, CategoryOrder = 6)]
	    [DefaultValue(false)]
	    public bool SiaOverIPIncludeTimestamp { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForSiaIP)]
		[UnisonDisplay(UnisonDisplayCategory.Communication, UnisonDisplaySubCategory.SiaOverIP, Order = 2)]
	    [Category("SiaOverIP", Order = 10, IsAdvancedProperty = true, CategoryOrder = 6)]
	    [DefaultValue(false)]
	    public bool SiaOverIPIncludeMacAddress { set; get; }

    /*GPRS Data Usage parameters*/
		[UnisonDisplay(UnisonDisplayCategory.Communication, UnisonDisplaySubCategory.GprsMessaging, Order = 2)]
        [Category("GprsDataUsageReporting", IsAdvancedProperty = true)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.GPRSDataUsageReporting_Title, 2, ControllerConfigurationManagerAttributeFlag.ControllerConfigurationRequiredForPropertyGridDisplay | ControllerConfigurationManagerAttributeFlag.ManagersConfigurationRequiredForPropertyGridDisplay)]
        public DateTime GprsDataUsageReportingStartDate { get; set; }

		[UnisonDisplay(UnisonDisplayCategory.Communication, UnisonDisplaySubCategory.GprsMessaging, Order = 1)]
        [Category("GprsDataUsageReporting", IsAdvancedProperty = true)]
		[DefaultValue(GprsDataUsageReportingFrequency.Never)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.GPRSDataUsageReporting_Title, 1)]
        public GprsDataUsageReportingFrequency GprsDataUsageReportingFrequency { get; set; }

        /*
         * Peer to Peer
         * 
         */

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForPeerToPeer, 1)]
		[UnisonDisplay(UnisonDisplayCategory.Other, UnisonDisplaySubCategory.Peer_to_Peer, Order = 1)]
        [Category("PeerToPeer", Order = 15)]
        [DefaultValue(PeerToPeerMode.Disabled)]
        public PeerToPeerMode PeerToPeerMode { get; set; }

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForPeerToPeer, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Other, UnisonDisplaySubCategory.Peer_to_Peer, Order = 4, IsPassword = true)]
        [Category("PeerToPeer")]
        [DefaultValue("")]
        public string PeerToPeerPassword { get; set; }

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForPeerToPeer, 4, ControllerConfigurationManagerAttributeFlag.ControllerConfigurationRequiredForPropertyGridDisplay | ControllerConfigurationManagerAttributeFlag.ManagersConfigurationRequiredForPropertyGridDisplay)]
		[UnisonDisplay(UnisonDisplayCategory.Other, UnisonDisplaySubCategory.Peer_to_Peer, Order = 2)]
        [Category("PeerToPeer")]
        [DefaultValue("10.1.1.1")]
        public string PeerToPeerMasterIPAddress { get; set; }

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForPeerToPeer, 5, ControllerConfigurationManagerAttributeFlag.ControllerConfigurationRequiredForPropertyGridDisplay | ControllerConfigurationManagerAttributeFlag.ManagersConfigurationRequiredForPropertyGridDisplay)]
		[UnisonDisplay(UnisonDisplayCategory.Other, UnisonDisplaySubCategory.Peer_to_Peer, Order = 3)]
        [Category("PeerToPeer")]
        [Range(1024, ushort.MaxValue)]
        [DefaultValue(ushort.MaxValue)]
        public int PeerToPeerMasterIPPort { get; set; }

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForPeerToPeer, 3)]
		[UnisonDisplay(UnisonDisplayCategory.Other, UnisonDisplaySubCategory.Peer_to_Peer, Order = 5)]
        [Category("PeerToPeer")]
        [DefaultValue(0)]
        public PeerToPeerFeatures PeerToPeerEnabledFeatures { get; set; }

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PropertiesForPeerToPeer, 6)]
        [Category("PeerToPeer")]
        [DefaultValue(Solrovia8003PeerToPeerEthernetPort.LAN)]
        public Solrovia8003PeerToPeerEthernetPort PeerToPeerEthernetPort { set; get; }
        



        /* Vault Controller properties*/

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.VaultControllerProperties, 1)]
	    [Category("VaultController")]
	    [DefaultValue(5 * 60 * 1000)]
	    [TimeSpanRange(0, 15300000)]
	    [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
	    public TimeSpan PreOpenTime { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.VaultControllerProperties, 2)]
	    [Category("VaultController")]
	    [DefaultValue(120 * 1000)]
    	[TimeSpanRange(0, 15300000)]
	    [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
	    public TimeSpan PreAlarmHastenTime { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.VaultControllerProperties, 3)]
	    [Category("VaultController")]
	    [DefaultValue(false)]
	    public bool InterlockOnlyWhenUnlocked { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmServers_1, 1)]
	    [Category("NetworkServers")]
	    [DisplayList(true)]
	    [NodeRelation(typeof(Port8003IPPortConfiguration))]
	    public int[] AperioIPListeningInterfaces { set; get; }

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmServers_1, 2)]
	    [Category("NetworkServers")]
	    [DefaultValue(9999)]
	    [Range(1024, 65535)]
	    public int AperioIPAcuPort { set; get; }


	    /*Alarm User Property*/

		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.AlarmQueue, Order = 2)]
	    [Category("Keypad")]
		[ComplianceLevelDefaultValue(6, ComplianceLevel.TypeB)]
		[ComplianceLevelDefaultValue(6, ComplianceLevel.NotApplicable)]
	    [DefaultValue(4)]
	    [Range(4, 10)]
		[ComplianceLevelRange(6, 10, ComplianceLevel.TypeB)]
		[ComplianceLevelRange(6, 10, ComplianceLevel.NotApplicable)]
	    public int AlarmUserPinLength { set; get; }
		
		
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.AlarmQueue, Order = 7)]
	    [Category("Keypad", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
	    public bool KeypadPinOnlyMode { set; get; }
		
		
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.AlarmQueue, Order = 5)]
	    [Category("Keypad", IsAdvancedProperty = true)]
	    [DefaultValue(false)]
	    public bool ArmWithoutLogin { set; get; }
		
		
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AlarmMessaging)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.AlarmQueue, Order = 6)]
	    [Category("Keypad", IsAdvancedProperty = true)]
	    [DefaultValue(true)]
	    public bool ConfirmActions { set; get; }


        /*KeypadLanguage*/

#if UNISON
		[Browsable(false)]
#else
		[HidePropertyAttribute(true)]
#endif
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.HighSpeed_NetworkLanguageProperties)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.KeypadLanguage)]
	    [Category("KeypadLanguage")]
	    [DefaultValue("MONDAY")]
		[UnisonControlType(UnisonControlType.TextBox)]
	    public string MondayText { set; get; }

#if UNISON
		[Browsable(false)]
#else
		[HidePropertyAttribute(true)]
#endif
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.HighSpeed_NetworkLanguageProperties)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.KeypadLanguage)]
	    [Category("KeypadLanguage")]
	    [DefaultValue("TUESDAY")]
		[UnisonControlType(UnisonControlType.TextBox)]
	    public string TuesdayText { set; get; }

#if UNISON
		[Browsable(false)]
#else
		[HidePropertyAttribute(true)]
#endif
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.HighSpeed_NetworkLanguageProperties)]
		[UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.KeypadLanguage)]
	    [Category("KeypadLanguage")]
	    [DefaultValue("WEDNESDAY")]
		[UnisonControlType(UnisonControlType.TextBox)]
	    public string WednesdayText { set; get; }

    }
}
