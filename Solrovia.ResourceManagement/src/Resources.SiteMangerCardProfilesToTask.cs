/*
 * Exposes localized text as read-only static string properties, one per resource key. Each getter
 * fetches its value on every read by passing a literal key and the shared resourceCulture field to
 * the ResourceManager member of this partial class. Nothing is stored here, so a change to
 * resourceCulture affects every later read, while strings already handed to callers keep the
 * language they were read in. Each key literal equals its property name character for character,
 * and only that literal drives the lookup, so a property can be renamed freely but its string must
 * keep matching the resource entry.
 */
namespace Solrovia.ResourceManagement.Properties.Resources
{

	public partial class Resources {

		/// <summary>
		/// Reading this property calls GetString with the literal "SiteManger_CardProfiles_btnUndo"
		/// and resourceCulture. With the framework's System.Resources.ResourceManager, a null
		/// resourceCulture means the current UI culture is used. A specific culture such as fr-CA
		/// falls back to fr and then to the neutral resources. A key found in none of them returns
		/// null rather than throwing, so callers may receive null.
		/// </summary>
		public static string SiteManger_CardProfiles_btnUndo {
			// Every getter in the class is this same single statement with only the literal
			// changed. A new key is added by copying one property and changing its name and its
			// literal together; changing just one of them leaves the key and the name out of step.
			get { return ResourceManager.GetString("SiteManger_CardProfiles_btnUndo", resourceCulture); }
		}

		/// <summary>
		/// The thirteen SiteManger_CardProfiles keys mix the segments btn, cmdBtn, cmdButton and
		/// lbl. These segments are part of the literal key, so each entry must be read with exactly
		/// the segment it uses, for example cmdButtonCopy and not cmdBtnCopy.
		/// </summary>
		public static string SiteManger_CardProfiles_cmdBtnAdd {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdBtnAdd", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdBtnDeleteProperties {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdBtnDeleteProperties", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdBtnMoveDown {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdBtnMoveDown", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdBtnMoveUp {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdBtnMoveUp", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdBtnReferencedBy {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdBtnReferencedBy", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdButtonCopy {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdButtonCopy", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdButtonCreate {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdButtonCreate", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_cmdButtonDeleteMain {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_cmdButtonDeleteMain", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_lblCardProfileData {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_lblCardProfileData", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_lblName {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_lblName", resourceCulture); }
		}

		public static string SiteManger_CardProfiles_lblProperties {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_lblProperties", resourceCulture); }
		}

		/// <summary>
		/// The key ends in the segment this. As a string it is an ordinary resource name, unrelated
		/// to the C# keyword, and it is matched like any other key.
		/// </summary>
		public static string SiteManger_CardProfiles_this {
			get { return ResourceManager.GetString("SiteManger_CardProfiles_this", resourceCulture); }
		}

		/// <summary>
		/// The SiteOutOfServiceReport keys come in twin sets. Each of the six suffixes
		/// AccessDateFrom, AccessDateTo, SiteMapIndex, SiteNumberFrom, SiteNumberTo and
		/// SiteStateName appears once under Description and once under DisplayName. A further
		/// parameter keeps that pattern only if both a Description and a DisplayName property, and
		/// both resource entries, are added.
		/// </summary>
		public static string SiteOutOfServiceReport_Description_AccessDateFrom {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_Description_AccessDateFrom", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_Description_AccessDateTo {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_Description_AccessDateTo", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_Description_SiteMapIndex {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_Description_SiteMapIndex", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_Description_SiteNumberFrom {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_Description_SiteNumberFrom", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_Description_SiteNumberTo {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_Description_SiteNumberTo", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_Description_SiteStateName {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_Description_SiteStateName", resourceCulture); }
		}

		/// <summary>
		/// These are the DisplayName twins of the six Description keys above. The two halves differ
		/// only in the middle segment, so for SiteMapIndex the lookups are
		/// SiteOutOfServiceReport_Description_SiteMapIndex and
		/// SiteOutOfServiceReport_DisplayName_SiteMapIndex.
		/// </summary>
		public static string SiteOutOfServiceReport_DisplayName_AccessDateFrom {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_DisplayName_AccessDateFrom", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_DisplayName_AccessDateTo {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_DisplayName_AccessDateTo", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_DisplayName_SiteMapIndex {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_DisplayName_SiteMapIndex", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_DisplayName_SiteNumberFrom {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_DisplayName_SiteNumberFrom", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_DisplayName_SiteNumberTo {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_DisplayName_SiteNumberTo", resourceCulture); }
		}

		public static string SiteOutOfServiceReport_DisplayName_SiteStateName {
			get { return ResourceManager.GetString("SiteOutOfServiceReport_DisplayName_SiteStateName", resourceCulture); }
		}

		/// <summary>
		/// SiteProvinceReport carries only the AccessDateFrom and AccessDateTo pair, in Description
		/// and DisplayName forms, four keys in all. The same date-range pair recurs under
		/// StateCauseReport, StatisticByTerritoryReport and SummaryAlarmFrequencyReport. Each copy
		/// sits under its own prefix, so the same suffix read through different prefixes reaches
		/// separate resource entries that may hold different text.
		/// </summary>
		public static string SiteProvinceReport_Description_AccessDateFrom {
			get { return ResourceManager.GetString("SiteProvinceReport_Description_AccessDateFrom", resourceCulture); }
		}

		public static string SiteProvinceReport_Description_AccessDateTo {
			get { return ResourceManager.GetString("SiteProvinceReport_Description_AccessDateTo", resourceCulture); }
		}

		public static string SiteProvinceReport_DisplayName_AccessDateFrom {
			get { return ResourceManager.GetString("SiteProvinceReport_DisplayName_AccessDateFrom", resourceCulture); }
		}

		public static string SiteProvinceReport_DisplayName_AccessDateTo {
			get { return ResourceManager.GetString("SiteProvinceReport_DisplayName_AccessDateTo", resourceCulture); }
		}

		/// <summary>
		/// The twelve SnmpParameter keys split into Description, Display and Error groups of four.
		/// The middle segment here is Display, not DisplayName as in the report groups. The Error
		/// keys name the addresses InternetProtocolAddress1 and InternetProtocolAddress2, while the
		/// other two groups use IpAddress1 and IpAddress2. Because of this, a key cannot be built
		/// from a sibling's name by swapping one segment.
		/// </summary>
		public static string SnmpParameter_Description_CommunityName {
			get { return ResourceManager.GetString("SnmpParameter_Description_CommunityName", resourceCulture); }
		}

		public static string SnmpParameter_Description_IpAddress1 {
			get { return ResourceManager.GetString("SnmpParameter_Description_IpAddress1", resourceCulture); }
		}

		public static string SnmpParameter_Description_IpAddress2 {
			get { return ResourceManager.GetString("SnmpParameter_Description_IpAddress2", resourceCulture); }
		}

		public static string SnmpParameter_Description_MessageText {
			get { return ResourceManager.GetString("SnmpParameter_Description_MessageText", resourceCulture); }
		}

		/// <summary>
		/// These are the Display counterparts of the four Description keys above, matched by the
		/// same suffixes CommunityName, IpAddress1, IpAddress2 and MessageText.
		/// </summary>
		public static string SnmpParameter_Display_CommunityName {
			get { return ResourceManager.GetString("SnmpParameter_Display_CommunityName", resourceCulture); }
		}

		public static string SnmpParameter_Display_IpAddress1 {
			get { return ResourceManager.GetString("SnmpParameter_Display_IpAddress1", resourceCulture); }
		}

		public static string SnmpParameter_Display_IpAddress2 {
			get { return ResourceManager.GetString("SnmpParameter_Display_IpAddress2", resourceCulture); }
		}

		public static string SnmpParameter_Display_MessageText {
			get { return ResourceManager.GetString("SnmpParameter_Display_MessageText", resourceCulture); }
		}

		/// <summary>
		/// The Error keys pair with CommunityName and MessageText through the TooLong suffix, and
		/// with the two addresses through the longer InternetProtocolAddress names. Each property
		/// returns only the text; no length or address check is done here.
		/// </summary>
		public static string SnmpParameter_Error_CommunityNameTooLong {
			get { return ResourceManager.GetString("SnmpParameter_Error_CommunityNameTooLong", resourceCulture); }
		}

		public static string SnmpParameter_Error_InternetProtocolAddress1 {
			get { return ResourceManager.GetString("SnmpParameter_Error_InternetProtocolAddress1", resourceCulture); }
		}

		public static string SnmpParameter_Error_InternetProtocolAddress2 {
			get { return ResourceManager.GetString("SnmpParameter_Error_InternetProtocolAddress2", resourceCulture); }
		}

		public static string SnmpParameter_Error_MessageTextTooLong {
			get { return ResourceManager.GetString("SnmpParameter_Error_MessageTextTooLong", resourceCulture); }
		}

		/// <summary>
		/// These two keys carry no underscore-separated prefix. The key is the whole property name,
		/// digits included, for example the literal SpareD25SyncPort, and the lookup treats it like
		/// any prefixed key.
		/// </summary>
		public static string SpareD25SyncPort {
			get { return ResourceManager.GetString("SpareD25SyncPort", resourceCulture); }
		}

		public static string SpareD9Async {
			get { return ResourceManager.GetString("SpareD9Async", resourceCulture); }
		}

		/// <summary>
		/// StandardWeekView is a key on its own and also the prefix of the six keys after it.
		/// StandardWeekView and StandardWeekView_StandardWeek are distinct entries, so reading one
		/// never returns the other's text, even though the suffix repeats the prefix.
		/// </summary>
		public static string StandardWeekView {
			get { return ResourceManager.GetString("StandardWeekView", resourceCulture); }
		}

		public static string StandardWeekView_AddStandardWeek {
			get { return ResourceManager.GetString("StandardWeekView_AddStandardWeek", resourceCulture); }
		}

		public static string StandardWeekView_DeleteStandardWeek {
			get { return ResourceManager.GetString("StandardWeekView_DeleteStandardWeek", resourceCulture); }
		}

		public static string StandardWeekView_EditStandardWeek {
			get { return ResourceManager.GetString("StandardWeekView_EditStandardWeek", resourceCulture); }
		}

		public static string StandardWeekView_Refresh {
			get { return ResourceManager.GetString("StandardWeekView_Refresh", resourceCulture); }
		}

		public static string StandardWeekView_StandardWeek {
			get { return ResourceManager.GetString("StandardWeekView_StandardWeek", resourceCulture); }
		}

		public static string StandardWeekView_StandardWeekName {
			get { return ResourceManager.GetString("StandardWeekView_StandardWeekName", resourceCulture); }
		}

		/// <summary>
		/// StateCauseReport repeats the four-key date-range layout: Description and DisplayName for
		/// AccessDateFrom and AccessDateTo, each its own entry.
		/// </summary>
		public static string StateCauseReport_Description_AccessDateFrom {
			get { return ResourceManager.GetString("StateCauseReport_Description_AccessDateFrom", resourceCulture); }
		}

		public static string StateCauseReport_Description_AccessDateTo {
			get { return ResourceManager.GetString("StateCauseReport_Description_AccessDateTo", resourceCulture); }
		}

		public static string StateCauseReport_DisplayName_AccessDateFrom {
			get { return ResourceManager.GetString("StateCauseReport_DisplayName_AccessDateFrom", resourceCulture); }
		}

		public static string StateCauseReport_DisplayName_AccessDateTo {
			get { return ResourceManager.GetString("StateCauseReport_DisplayName_AccessDateTo", resourceCulture); }
		}

		/// <summary>
		/// The three StateForm tooltip keys are Copy, Pin and Close. Pin sits before Close rather
		/// than in alphabetical order, which changes nothing, since each property resolves its own
		/// key independently.
		/// </summary>
		public static string StateForm_Copy_Tooltip {
			get { return ResourceManager.GetString("StateForm_Copy_Tooltip", resourceCulture); }
		}

		public static string StateForm_Pin_Tooltip {
			get { return ResourceManager.GetString("StateForm_Pin_Tooltip", resourceCulture); }
		}

		public static string StateForm_Close_Tooltip {
			get { return ResourceManager.GetString("StateForm_Close_Tooltip", resourceCulture); }
		}

		/// <summary>
		/// StatisticByTerritoryReport uses the same four-key date-range layout as the other report
		/// groups, under its own prefix.
		/// </summary>
		public static string StatisticByTerritoryReport_Description_AccessDateFrom {
			get { return ResourceManager.GetString("StatisticByTerritoryReport_Description_AccessDateFrom", resourceCulture); }
		}

		public static string StatisticByTerritoryReport_Description_AccessDateTo {
			get { return ResourceManager.GetString("StatisticByTerritoryReport_Description_AccessDateTo", resourceCulture); }
		}

		public static string StatisticByTerritoryReport_DisplayName_AccessDateFrom {
			get { return ResourceManager.GetString("StatisticByTerritoryReport_DisplayName_AccessDateFrom", resourceCulture); }
		}

		public static string StatisticByTerritoryReport_DisplayName_AccessDateTo {
			get { return ResourceManager.GetString("StatisticByTerritoryReport_DisplayName_AccessDateTo", resourceCulture); }
		}

		/// <summary>
		/// The StatusCondition_InputAction keys cover Alarm, None and Normal, three separate
		/// entries. None is an ordinary key suffix here and returns whatever text the resource
		/// holds under StatusCondition_InputAction_None.
		/// </summary>
		public static string StatusCondition_InputAction_Alarm {
			get { return ResourceManager.GetString("StatusCondition_InputAction_Alarm", resourceCulture); }
		}

		public static string StatusCondition_InputAction_None {
			get { return ResourceManager.GetString("StatusCondition_InputAction_None", resourceCulture); }
		}

		public static string StatusCondition_InputAction_Normal {
			get { return ResourceManager.GetString("StatusCondition_InputAction_Normal", resourceCulture); }
		}

		/// <summary>
		/// StatusConditionTransition holds twelve keys. Each of ActivateEvent, Condition, Event,
		/// IntervalEvent, Mode and Transition appears with an Enter and an Exit suffix, with the
		/// Enter key listed first each time. Event, ActivateEvent and IntervalEvent are unrelated
		/// entries despite the shared word, since matching is on the whole literal.
		/// </summary>
		public static string StatusConditionTransition_ActivateEvent_Enter {
			get { return ResourceManager.GetString("StatusConditionTransition_ActivateEvent_Enter", resourceCulture); }
		}

		public static string StatusConditionTransition_ActivateEvent_Exit {
			get { return ResourceManager.GetString("StatusConditionTransition_ActivateEvent_Exit", resourceCulture); }
		}

		public static string StatusConditionTransition_Condition_Enter {
			get { return ResourceManager.GetString("StatusConditionTransition_Condition_Enter", resourceCulture); }
		}

		public static string StatusConditionTransition_Condition_Exit {
			get { return ResourceManager.GetString("StatusConditionTransition_Condition_Exit", resourceCulture); }
		}

		public static string StatusConditionTransition_Event_Enter {
			get { return ResourceManager.GetString("StatusConditionTransition_Event_Enter", resourceCulture); }
		}

		public static string StatusConditionTransition_Event_Exit {
			get { return ResourceManager.GetString("StatusConditionTransition_Event_Exit", resourceCulture); }
		}

		public static string StatusConditionTransition_IntervalEvent_Enter {
			get { return ResourceManager.GetString("StatusConditionTransition_IntervalEvent_Enter", resourceCulture); }
		}

		public static string StatusConditionTransition_IntervalEvent_Exit {
			get { return ResourceManager.GetString("StatusConditionTransition_IntervalEvent_Exit", resourceCulture); }
		}

		public static string StatusConditionTransition_Mode_Enter {
			get { return ResourceManager.GetString("StatusConditionTransition_Mode_Enter", resourceCulture); }
		}

		public static string StatusConditionTransition_Mode_Exit {
			get { return ResourceManager.GetString("StatusConditionTransition_Mode_Exit", resourceCulture); }
		}

		public static string StatusConditionTransition_Transition_Enter {
			get { return ResourceManager.GetString("StatusConditionTransition_Transition_Enter", resourceCulture); }
		}

		public static string StatusConditionTransition_Transition_Exit {
			get { return ResourceManager.GetString("StatusConditionTransition_Transition_Exit", resourceCulture); }
		}

		/// <summary>
		/// SummaryAlarmFrequencyReport has eight parameter suffixes: AccessDateFrom, AccessDateTo,
		/// MessageCategory, ReportTitle, SiteGroup, SiteNumberFrom, SiteNumberTo and
		/// TopNunberSites. Each appears in a Description key here and a DisplayName key below,
		/// sixteen keys in all.
		/// </summary>
		public static string SummaryAlarmFrequencyReport_Description_AccessDateFrom {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_AccessDateFrom", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_Description_AccessDateTo {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_AccessDateTo", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_Description_MessageCategory {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_MessageCategory", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_Description_ReportTitle {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_ReportTitle", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_Description_SiteGroup {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_SiteGroup", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_Description_SiteNumberFrom {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_SiteNumberFrom", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_Description_SiteNumberTo {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_SiteNumberTo", resourceCulture); }
		}

		/// <summary>
		/// The suffix TopNunberSites is spelled this way in the property, in the key literal and in
		/// its DisplayName twin. The resource entry must carry the same spelling for the lookup to
		/// find it.
		/// </summary>
		public static string SummaryAlarmFrequencyReport_Description_TopNunberSites {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_Description_TopNunberSites", resourceCulture); }
		}

		/// <summary>
		/// This is the DisplayName half of the sixteen, in the same suffix order as the Description
		/// half. The entry for any suffix therefore sits eight properties after its Description
		/// counterpart; for example, AccessDateFrom moves from the first Description property to
		/// the first DisplayName property.
		/// </summary>
		public static string SummaryAlarmFrequencyReport_DisplayName_AccessDateFrom {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_AccessDateFrom", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_AccessDateTo {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_AccessDateTo", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_MessageCategory {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_MessageCategory", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_ReportTitle {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_ReportTitle", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_SiteGroup {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_SiteGroup", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_SiteNumberFrom {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_SiteNumberFrom", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_SiteNumberTo {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_SiteNumberTo", resourceCulture); }
		}

		public static string SummaryAlarmFrequencyReport_DisplayName_TopNunberSites {
			get { return ResourceManager.GetString("SummaryAlarmFrequencyReport_DisplayName_TopNunberSites", resourceCulture); }
		}

		/// <summary>
		/// The ten SysCommandProvider keys end in the word Error. This first one has _Error after
		/// its own underscore, while the rest join Error to the preceding word, as in
		/// NoRoutingInfoError, so each form must be kept exactly as written.
		/// </summary>
		public static string SysCommandProvider_ControllerSetListenInParametersCommand_Error {
			get { return ResourceManager.GetString("SysCommandProvider_ControllerSetListenInParametersCommand_Error", resourceCulture); }
		}

		public static string SysCommandProvider_ElevatorFloorLevelsError {
			get { return ResourceManager.GetString("SysCommandProvider_ElevatorFloorLevelsError", resourceCulture); }
		}

		public static string SysCommandProvider_InvalidSettingError {
			get { return ResourceManager.GetString("SysCommandProvider_InvalidSettingError", resourceCulture); }
		}

		public static string SysCommandProvider_NoRoutingInfoError {
			get { return ResourceManager.GetString("SysCommandProvider_NoRoutingInfoError", resourceCulture); }
		}

		/// <summary>
		/// The two NotValid8003 keys differ only by the word Type before Error. The digits are part
		/// of the literal key and are not parsed or formatted here.
		/// </summary>
		public static string SysCommandProvider_NotValid8003CommandError {
			get { return ResourceManager.GetString("SysCommandProvider_NotValid8003CommandError", resourceCulture); }
		}

		public static string SysCommandProvider_NotValid8003CommandTypeError {
			get { return ResourceManager.GetString("SysCommandProvider_NotValid8003CommandTypeError", resourceCulture); }
		}

		/// <summary>
		/// The three AlveVik keys follow the NotValid8003 keys instead of sitting in alphabetical
		/// order. Placement has no effect on which entry each property reads.
		/// </summary>
		public static string SysCommandProvider_AlveVikDoesNotExistError {
			get { return ResourceManager.GetString("SysCommandProvider_AlveVikDoesNotExistError", resourceCulture); }
		}

		public static string SysCommandProvider_AlveVikNotSpecifiedError {
			get { return ResourceManager.GetString("SysCommandProvider_AlveVikNotSpecifiedError", resourceCulture); }
		}

		public static string SysCommandProvider_AlveVikSiteNotSpecifiedError {
			get { return ResourceManager.GetString("SysCommandProvider_AlveVikSiteNotSpecifiedError", resourceCulture); }
		}

		public static string SysCommandProvider_PayloadError {
			get { return ResourceManager.GetString("SysCommandProvider_PayloadError", resourceCulture); }
		}

		/// <summary>
		/// This single SystemCommandControl key is separate from the SystemCommandForm group that
		/// follows, despite the shared SystemCommand start.
		/// </summary>
		public static string SystemCommandControl_lblCommands {
			get { return ResourceManager.GetString("SystemCommandControl_lblCommands", resourceCulture); }
		}

		/// <summary>
		/// SystemCommandForm has thirty-nine keys, running in alphabetical order from Area to
		/// Vault. CommandSent, None and the two PropGrid_TabText keys sit among them in that same
		/// order.
		/// </summary>
		public static string SystemCommandForm_Area {
			get { return ResourceManager.GetString("SystemCommandForm_Area", resourceCulture); }
		}

		public static string SystemCommandForm_BmsDevice {
			get { return ResourceManager.GetString("SystemCommandForm_BmsDevice", resourceCulture); }
		}

		public static string SystemCommandForm_Cctv {
			get { return ResourceManager.GetString("SystemCommandForm_Cctv", resourceCulture); }
		}

		public static string SystemCommandForm_CommandSent {
			get { return ResourceManager.GetString("SystemCommandForm_CommandSent", resourceCulture); }
		}

		public static string SystemCommandForm_Controller {
			get { return ResourceManager.GetString("SystemCommandForm_Controller", resourceCulture); }
		}

		public static string SystemCommandForm_Device {
			get { return ResourceManager.GetString("SystemCommandForm_Device", resourceCulture); }
		}

		public static string SystemCommandForm_DigitalReceiver {
			get { return ResourceManager.GetString("SystemCommandForm_DigitalReceiver", resourceCulture); }
		}

		public static string SystemCommandForm_Door {
			get { return ResourceManager.GetString("SystemCommandForm_Door", resourceCulture); }
		}

		public static string SystemCommandForm_DoorController {
			get { return ResourceManager.GetString("SystemCommandForm_DoorController", resourceCulture); }
		}

		public static string SystemCommandForm_Dvr {
			get { return ResourceManager.GetString("SystemCommandForm_Dvr", resourceCulture); }
		}

		public static string SystemCommandForm_Egress {
			get { return ResourceManager.GetString("SystemCommandForm_Egress", resourceCulture); }
		}

		public static string SystemCommandForm_Elevator {
			get { return ResourceManager.GetString("SystemCommandForm_Elevator", resourceCulture); }
		}

		public static string SystemCommandForm_ElevatorController {
			get { return ResourceManager.GetString("SystemCommandForm_ElevatorController", resourceCulture); }
		}

		public static string SystemCommandForm_Floor {
			get { return ResourceManager.GetString("SystemCommandForm_Floor", resourceCulture); }
		}

		public static string SystemCommandForm_Gms {
			get { return ResourceManager.GetString("SystemCommandForm_Gms", resourceCulture); }
		}

		public static string SystemCommandForm_Group {
			get { return ResourceManager.GetString("SystemCommandForm_Group", resourceCulture); }
		}

		public static string SystemCommandForm_Inovonics {
			get { return ResourceManager.GetString("SystemCommandForm_Inovonics", resourceCulture); }
		}

		public static string SystemCommandForm_Input {
			get { return ResourceManager.GetString("SystemCommandForm_Input", resourceCulture); }
		}

		public static string SystemCommandForm_Keypad {
			get { return ResourceManager.GetString("SystemCommandForm_Keypad", resourceCulture); }
		}

		public static string SystemCommandForm_Macro {
			get { return ResourceManager.GetString("SystemCommandForm_Macro", resourceCulture); }
		}

		public static string SystemCommandForm_Microphone {
			get { return ResourceManager.GetString("SystemCommandForm_Microphone", resourceCulture); }
		}

		/// <summary>
		/// None is one more resource key in this group. Reading it performs the same lookup as any
		/// other property and returns the text stored under SystemCommandForm_None.
		/// </summary>
		public static string SystemCommandForm_None {
			get { return ResourceManager.GetString("SystemCommandForm_None", resourceCulture); }
		}

		public static string SystemCommandForm_Output {
			get { return ResourceManager.GetString("SystemCommandForm_Output", resourceCulture); }
		}

		public static string SystemCommandForm_Port {
			get { return ResourceManager.GetString("SystemCommandForm_Port", resourceCulture); }
		}

		public static string SystemCommandForm_PowerSupply {
			get { return ResourceManager.GetString("SystemCommandForm_PowerSupply", resourceCulture); }
		}

		/// <summary>
		/// The PropGrid_TabText segment nests two more levels under SystemCommandForm. Lookup
		/// matches the whole key, so reading Send never yields the SendAndClose text, even though
		/// one name begins with the other.
		/// </summary>
		public static string SystemCommandForm_PropGrid_TabText_Send {
			get { return ResourceManager.GetString("SystemCommandForm_PropGrid_TabText_Send", resourceCulture); }
		}

		public static string SystemCommandForm_PropGrid_TabText_SendAndClose {
			get { return ResourceManager.GetString("SystemCommandForm_PropGrid_TabText_SendAndClose", resourceCulture); }
		}

		public static string SystemCommandForm_PulseCounter {
			get { return ResourceManager.GetString("SystemCommandForm_PulseCounter", resourceCulture); }
		}

		public static string SystemCommandForm_Reader {
			get { return ResourceManager.GetString("SystemCommandForm_Reader", resourceCulture); }
		}

		public static string SystemCommandForm_Site {
			get { return ResourceManager.GetString("SystemCommandForm_Site", resourceCulture); }
		}

		public static string SystemCommandForm_Speaker {
			get { return ResourceManager.GetString("SystemCommandForm_Speaker", resourceCulture); }
		}

		public static string SystemCommandForm_ThirdPartyApplication {
			get { return ResourceManager.GetString("SystemCommandForm_ThirdPartyApplication", resourceCulture); }
		}

		public static string SystemCommandForm_ThirdPartyDevice {
			get { return ResourceManager.GetString("SystemCommandForm_ThirdPartyDevice", resourceCulture); }
		}

		public static string SystemCommandForm_Timer {
			get { return ResourceManager.GetString("SystemCommandForm_Timer", resourceCulture); }
		}

		public static string SystemCommandForm_TimeSchedule {
			get { return ResourceManager.GetString("SystemCommandForm_TimeSchedule", resourceCulture); }
		}

		public static string SystemCommandForm_TimeZone {
			get { return ResourceManager.GetString("SystemCommandForm_TimeZone", resourceCulture); }
		}

		public static string SystemCommandForm_Trigger {
			get { return ResourceManager.GetString("SystemCommandForm_Trigger", resourceCulture); }
		}

		public static string SystemCommandForm_User {
			get { return ResourceManager.GetString("SystemCommandForm_User", resourceCulture); }
		}

		public static string SystemCommandForm_Vault {
			get { return ResourceManager.GetString("SystemCommandForm_Vault", resourceCulture); }
		}

		/// <summary>
		/// The eight SystemConfiguration keys group by kind: Category, Description, Error,
		/// PropertyName and Warning. LicenseServerList appears under four of those kinds, each a
		/// separate entry with its own text, and CommPerformanceCountersEnabled appears under
		/// Description and PropertyName.
		/// </summary>
		public static string SystemConfiguration_Category_General {
			get { return ResourceManager.GetString("SystemConfiguration_Category_General", resourceCulture); }
		}

		public static string SystemConfiguration_Description_CommPerformanceCountersEnabled {
			get { return ResourceManager.GetString("SystemConfiguration_Description_CommPerformanceCountersEnabled", resourceCulture); }
		}

		public static string SystemConfiguration_Description_LicenseServerList {
			get { return ResourceManager.GetString("SystemConfiguration_Description_LicenseServerList", resourceCulture); }
		}

		public static string SystemConfiguration_Error_LicenseServerList {
			get { return ResourceManager.GetString("SystemConfiguration_Error_LicenseServerList", resourceCulture); }
		}

		public static string SystemConfiguration_PropertyName_CommPerformanceCountersEnabled {
			get { return ResourceManager.GetString("SystemConfiguration_PropertyName_CommPerformanceCountersEnabled", resourceCulture); }
		}

		public static string SystemConfiguration_PropertyName_LicenseServerList {
			get { return ResourceManager.GetString("SystemConfiguration_PropertyName_LicenseServerList", resourceCulture); }
		}

		/// <summary>
		/// LicenseMismatch appears only as a Warning key and, being alphabetically earlier,
		/// precedes Warning_LicenseServerList.
		/// </summary>
		public static string SystemConfiguration_Warning_LicenseMismatch {
			get { return ResourceManager.GetString("SystemConfiguration_Warning_LicenseMismatch", resourceCulture); }
		}

		public static string SystemConfiguration_Warning_LicenseServerList {
			get { return ResourceManager.GetString("SystemConfiguration_Warning_LicenseServerList", resourceCulture); }
		}

		/// <summary>
		/// SystemManagement, like SystemRoleManager further down, is a bare key with no segment
		/// after the name.
		/// </summary>
		public static string SystemManagement {
			get { return ResourceManager.GetString("SystemManagement", resourceCulture); }
		}

		/// <summary>
		/// There are five SystemPassword keys: Error_Caption, Error_WrongPasswordFormat,
		/// Error_WrongPasswordFormat2, Warning and Warning_Caption. Warning is both a full key and
		/// the start of Warning_Caption. WrongPasswordFormat and WrongPasswordFormat2 are distinct
		/// entries, and the trailing 2 is part of the literal.
		/// </summary>
		public static string SystemPassword_Error_Caption {
			get { return ResourceManager.GetString("SystemPassword_Error_Caption", resourceCulture); }
		}

		public static string SystemPassword_Error_WrongPasswordFormat {
			get { return ResourceManager.GetString("SystemPassword_Error_WrongPasswordFormat", resourceCulture); }
		}

		public static string SystemPassword_Error_WrongPasswordFormat2 {
			get { return ResourceManager.GetString("SystemPassword_Error_WrongPasswordFormat2", resourceCulture); }
		}

		public static string SystemPassword_Warning {
			get { return ResourceManager.GetString("SystemPassword_Warning", resourceCulture); }
		}

		public static string SystemPassword_Warning_Caption {
			get { return ResourceManager.GetString("SystemPassword_Warning_Caption", resourceCulture); }
		}

		public static string SystemRoleManager {
			get { return ResourceManager.GetString("SystemRoleManager", resourceCulture); }
		}

		/// <summary>
		/// The Task keys are grouped by kind: two Button keys, two Caption keys, three Category
		/// keys, eleven Description keys, and the DisplayName keys that close the class.
		/// </summary>
		public static string Task_Button_CancelExecute {
			get { return ResourceManager.GetString("Task_Button_CancelExecute", resourceCulture); }
		}

		public static string Task_Button_ExecuteNow {
			get { return ResourceManager.GetString("Task_Button_ExecuteNow", resourceCulture); }
		}

		public static string Task_Caption_ConfirmDelete {
			get { return ResourceManager.GetString("Task_Caption_ConfirmDelete", resourceCulture); }
		}

		public static string Task_Caption_Info {
			get { return ResourceManager.GetString("Task_Caption_Info", resourceCulture); }
		}

		public static string Task_Category_Common {
			get { return ResourceManager.GetString("Task_Category_Common", resourceCulture); }
		}

		public static string Task_Category_Output {
			get { return ResourceManager.GetString("Task_Category_Output", resourceCulture); }
		}

		public static string Task_Category_Report {
			get { return ResourceManager.GetString("Task_Category_Report", resourceCulture); }
		}

		/// <summary>
		/// The eleven Description keys run alphabetically from Disabled to UseLocalTime. Each
		/// resolves its own entry by full key, so Task_Description_Name and Task_DisplayName_Name
		/// can hold different text.
		/// </summary>
		public static string Task_Description_Disabled {
			get { return ResourceManager.GetString("Task_Description_Disabled", resourceCulture); }
		}

		public static string Task_Description_Name {
			get { return ResourceManager.GetString("Task_Description_Name", resourceCulture); }
		}

		public static string Task_Description_Recurrence {
			get { return ResourceManager.GetString("Task_Description_Recurrence", resourceCulture); }
		}

		public static string Task_Description_Region {
			get { return ResourceManager.GetString("Task_Description_Region", resourceCulture); }
		}

		public static string Task_Description_ScheduledDate {
			get { return ResourceManager.GetString("Task_Description_ScheduledDate", resourceCulture); }
		}

		public static string Task_Description_ScheduledTime {
			get { return ResourceManager.GetString("Task_Description_ScheduledTime", resourceCulture); }
		}

		public static string Task_Description_Site {
			get { return ResourceManager.GetString("Task_Description_Site", resourceCulture); }
		}

		public static string Task_Description_Status {
			get { return ResourceManager.GetString("Task_Description_Status", resourceCulture); }
		}

		public static string Task_Description_TaskRepeatType {
			get { return ResourceManager.GetString("Task_Description_TaskRepeatType", resourceCulture); }
		}

		public static string Task_Description_TaskSubtype {
			get { return ResourceManager.GetString("Task_Description_TaskSubtype", resourceCulture); }
		}

		public static string Task_Description_UseLocalTime {
			get { return ResourceManager.GetString("Task_Description_UseLocalTime", resourceCulture); }
		}

		/// <summary>
		/// The DisplayName keys for Disabled, Name and Recurrence mirror the Description keys with
		/// the same suffix, differing only in the middle segment, as in Task_DisplayName_Recurrence
		/// against Task_Description_Recurrence.
		/// </summary>
		public static string Task_DisplayName_Disabled {
			get { return ResourceManager.GetString("Task_DisplayName_Disabled", resourceCulture); }
		}

		public static string Task_DisplayName_Name {
			get { return ResourceManager.GetString("Task_DisplayName_Name", resourceCulture); }
		}

		public static string Task_DisplayName_Recurrence {
			get { return ResourceManager.GetString("Task_DisplayName_Recurrence", resourceCulture); }
		}
	}
}
