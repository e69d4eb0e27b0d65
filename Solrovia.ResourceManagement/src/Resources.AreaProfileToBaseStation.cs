/*
 * Exposes a block of localized text entries as static read-only string properties, and each getter
 * passes a fixed key to ResourceManager.GetString together with resourceCulture. No property
 * caches its result or keeps state of its own. The only state involved is the lookup object and
 * the culture value that all getters share, and every access repeats the lookup. Keys follow a
 * Prefix_Kind_Suffix pattern, as in AreaProfile_Display_CodeField, where Kind is Description,
 * Display, Enum, Error or FormatMessage. A few keys, such as AuditTrail and BackupConnection, have
 * no Kind. No call order is needed, because each getter stands alone.
 */
namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        /// In every getter in this class, the key literal is identical to the property name.
        /// Renaming the property alone leaves the lookup unchanged, while editing the literal alone
        /// changes which entry is read. The two should change together so that names and entries
        /// stay in step. InactivityTimerForPinEntry also has a Display key further down, while its
        /// out-of-range error key uses the shorter stem InactivityTimer.
        /// </summary>
        public static string AreaProfile_Description_InactivityTimerForPinEntry {
            get {
                // resourceCulture is passed on each call rather than captured once, so a change to
                // it shows on the next read. A string a caller already holds keeps the text that
                // was current when it was read.
                return ResourceManager.GetString("AreaProfile_Description_InactivityTimerForPinEntry", resourceCulture);
            }
        }
        
        /// <summary>
        /// IssueField is one of the stems with all three kinds of key here: this Description, a
        /// Display key and AreaProfile_Error_IssueFieldOutOfRange. Keeping the suffix spelled the
        /// same in all three keeps them findable as one set.
        /// </summary>
        public static string AreaProfile_Description_IssueField {
            get {
                return ResourceManager.GetString("AreaProfile_Description_IssueField", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxAccessCount likewise has a Description, a Display and an Error key, the last being
        /// AreaProfile_Error_MaxAccessCountOutOfRange. Each of the three is read independently, so
        /// editing one entry's text never changes the other two.
        /// </summary>
        public static string AreaProfile_Description_MaxAccessCount {
            get {
                // Whatever the lookup returns, null included, is handed back unchanged. The getter
                // has no fallback text and no check of its own, so any handling of a missing entry
                // rests with the caller.
                return ResourceManager.GetString("AreaProfile_Description_MaxAccessCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// OverrideInvalidInOutCount has a Description key and a Display key, but no matching Error
        /// key appears among these properties.
        /// </summary>
        public static string AreaProfile_Description_OverrideInvalidInOutCount {
            get {
                return ResourceManager.GetString("AreaProfile_Description_OverrideInvalidInOutCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// ActivateWhenCountReached, Activation and AreaType have only a Display key here, with no
        /// Description or Error key. The nearby error key AreaProfile_Error_ActivateCountOutOfRange
        /// uses the different stem ActivateCount, so a search on the full stem
        /// ActivateWhenCountReached will not find it.
        /// </summary>
        public static string AreaProfile_Display_ActivateWhenCountReached {
            get {
                return ResourceManager.GetString("AreaProfile_Display_ActivateWhenCountReached", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_Activation {
            get {
                return ResourceManager.GetString("AreaProfile_Display_Activation", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_AreaType {
            get {
                return ResourceManager.GetString("AreaProfile_Display_AreaType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here groups or enumerates the Display entries; each is reached only through its
        /// own property. A new Display key therefore needs both a resource entry and a matching
        /// getter written like this one.
        /// </summary>
        public static string AreaProfile_Display_ChangeModeMaxCountReached {
            get {
                return ResourceManager.GetString("AreaProfile_Display_ChangeModeMaxCountReached", resourceCulture);
            }
        }
        
        /// <summary>
        /// CodeField has a Display key and AreaProfile_Error_CodeFieldOutOfRange, but no
        /// Description key.
        /// </summary>
        public static string AreaProfile_Display_CodeField {
            get {
                return ResourceManager.GetString("AreaProfile_Display_CodeField", resourceCulture);
            }
        }
        
        /// <summary>
        /// ControllerId appears only as a Display key in this group.
        /// </summary>
        public static string AreaProfile_Display_ControllerId {
            get {
                return ResourceManager.GetString("AreaProfile_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_DualModeExitEnable {
            get {
                return ResourceManager.GetString("AreaProfile_Display_DualModeExitEnable", resourceCulture);
            }
        }
        
        /// <summary>
        /// DuressCode pairs with AreaProfile_Error_DuressCodeOutOfRange. DuressCodeAtEnd and
        /// DuressIncrementByOne share its prefix but are separate keys, so a change to any one of
        /// the three texts leaves the others as they were.
        /// </summary>
        public static string AreaProfile_Display_DuressCode {
            get {
                return ResourceManager.GetString("AreaProfile_Display_DuressCode", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_DuressCodeAtEnd {
            get {
                return ResourceManager.GetString("AreaProfile_Display_DuressCodeAtEnd", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_DuressIncrementByOne {
            get {
                return ResourceManager.GetString("AreaProfile_Display_DuressIncrementByOne", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_EnableModeChanged {
            get {
                return ResourceManager.GetString("AreaProfile_Display_EnableModeChanged", resourceCulture);
            }
        }
        
        /// <summary>
        /// FacilityField has a Display key and AreaProfile_Error_FacilityFieldOutOfRange, with no
        /// Description key.
        /// </summary>
        public static string AreaProfile_Display_FacilityField {
            get {
                return ResourceManager.GetString("AreaProfile_Display_FacilityField", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Display key shares its suffix with the Description key at the top of the class, so
        /// the two texts can be edited separately.
        /// </summary>
        public static string AreaProfile_Display_InactivityTimerForPinEntry {
            get {
                return ResourceManager.GetString("AreaProfile_Display_InactivityTimerForPinEntry", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_IssueField {
            get {
                return ResourceManager.GetString("AreaProfile_Display_IssueField", resourceCulture);
            }
        }
        
        public static string AreaProfile_Display_MaxAccessCount {
            get {
                return ResourceManager.GetString("AreaProfile_Display_MaxAccessCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the Display half of the OverrideInvalidInOutCount pair; its Description half
        /// sits near the top of the class.
        /// </summary>
        public static string AreaProfile_Display_OverrideInvalidInOutCount {
            get {
                return ResourceManager.GetString("AreaProfile_Display_OverrideInvalidInOutCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Enum keys follow the form AreaProfile_Enum_&lt;TypeName&gt;_&lt;Member&gt;.
        /// ActivationType has two keys here, GeneralPurposeOutput and Trigger. The getter only
        /// returns text, and it has no tie to any enum value of its own.
        /// </summary>
        public static string AreaProfile_Enum_ActivationType_GeneralPurposeOutput {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_ActivationType_GeneralPurposeOutput", resourceCulture);
            }
        }
        
        public static string AreaProfile_Enum_ActivationType_Trigger {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_ActivationType_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        /// AreaProfileType has five keys here: DualEntry, LimitedCount, None, SupervisedArea and
        /// SupervisedDualEntry. SupervisedDualEntry is a separate entry and is not built from
        /// DualEntry.
        /// </summary>
        public static string AreaProfile_Enum_AreaProfileType_DualEntry {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_AreaProfileType_DualEntry", resourceCulture);
            }
        }
        
        public static string AreaProfile_Enum_AreaProfileType_LimitedCount {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_AreaProfileType_LimitedCount", resourceCulture);
            }
        }
        
        public static string AreaProfile_Enum_AreaProfileType_None {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_AreaProfileType_None", resourceCulture);
            }
        }
        
        public static string AreaProfile_Enum_AreaProfileType_SupervisedArea {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_AreaProfileType_SupervisedArea", resourceCulture);
            }
        }
        
        public static string AreaProfile_Enum_AreaProfileType_SupervisedDualEntry {
            get {
                return ResourceManager.GetString("AreaProfile_Enum_AreaProfileType_SupervisedDualEntry", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group holds seven Error keys, and each one ends in OutOfRange. The getters return
        /// the stored text as it is; any range numbers shown to a user come from the entry text,
        /// not from this class.
        /// </summary>
        public static string AreaProfile_Error_ActivateCountOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_ActivateCountOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaProfile_Error_CodeFieldOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_CodeFieldOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaProfile_Error_DuressCodeOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_DuressCodeOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaProfile_Error_FacilityFieldOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_FacilityFieldOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaProfile_Error_InactivityTimerOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_InactivityTimerOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaProfile_Error_IssueFieldOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_IssueFieldOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaProfile_Error_MaxAccessCountOutOfRange {
            get {
                return ResourceManager.GetString("AreaProfile_Error_MaxAccessCountOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        /// The prefix AreaProfileDataTranslator has no underscore after AreaProfile, so this key
        /// belongs to none of the AreaProfile_ groups even though it sits next to them.
        /// </summary>
        public static string AreaProfileDataTranslator_CardProfile {
            get {
                return ResourceManager.GetString("AreaProfileDataTranslator_CardProfile", resourceCulture);
            }
        }
        
        /// <summary>
        /// AreaRestoreOptions has three keys here: RestoreInputs, RestoreOutputs and
        /// RestoreReadersAndDoors.
        /// </summary>
        public static string AreaRestoreOptions_Enum_RestoreInputs {
            get {
                return ResourceManager.GetString("AreaRestoreOptions_Enum_RestoreInputs", resourceCulture);
            }
        }
        
        public static string AreaRestoreOptions_Enum_RestoreOutputs {
            get {
                return ResourceManager.GetString("AreaRestoreOptions_Enum_RestoreOutputs", resourceCulture);
            }
        }
        
        public static string AreaRestoreOptions_Enum_RestoreReadersAndDoors {
            get {
                return ResourceManager.GetString("AreaRestoreOptions_Enum_RestoreReadersAndDoors", resourceCulture);
            }
        }
        
        /// <summary>
        /// AreaState has five keys here: Armed, Disarmed, None, Restricted and Test.
        /// </summary>
        public static string AreaState_Enum_Armed {
            get {
                return ResourceManager.GetString("AreaState_Enum_Armed", resourceCulture);
            }
        }
        
        public static string AreaState_Enum_Disarmed {
            get {
                return ResourceManager.GetString("AreaState_Enum_Disarmed", resourceCulture);
            }
        }
        
        public static string AreaState_Enum_None {
            get {
                return ResourceManager.GetString("AreaState_Enum_None", resourceCulture);
            }
        }
        
        public static string AreaState_Enum_Restricted {
            get {
                return ResourceManager.GetString("AreaState_Enum_Restricted", resourceCulture);
            }
        }
        
        public static string AreaState_Enum_Test {
            get {
                return ResourceManager.GetString("AreaState_Enum_Test", resourceCulture);
            }
        }
        
        /// <summary>
        /// AreaSubState has eleven keys here, None among them. Aux1 and Aux2 differ by a single
        /// digit, so a typo in either literal would read the other entry.
        /// </summary>
        public static string AreaSubState_Enum_Atm {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Atm", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Aux1 {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Aux1", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Aux2 {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Aux2", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Cleaner {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Cleaner", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Courier {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Courier", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Duress {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Duress", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Engineering {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Engineering", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Guard {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Guard", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Maintenance {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Maintenance", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_Management {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_Management", resourceCulture);
            }
        }
        
        public static string AreaSubState_Enum_None {
            get {
                return ResourceManager.GetString("AreaSubState_Enum_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// AsynchronousDriverParameter has eight Description keys, and the same eight suffixes
        /// appear again under Display. Adding a new parameter stem means adding both a Description
        /// getter and a Display getter to keep the sets matched.
        /// </summary>
        public static string AsynchronousDriverParameter_Description_BaudRateSetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_BaudRateSetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Description_EncodingMode {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_EncodingMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaximumIdleTime, like ReceiveBufferSize, has a Description, a Display and an Error key.
        /// No other stem in this group has an Error key.
        /// </summary>
        public static string AsynchronousDriverParameter_Description_MaximumIdleTime {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_MaximumIdleTime", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Description_NumberOfDataBitSetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_NumberOfDataBitSetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Description_NumberOfStopBitSetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_NumberOfStopBitSetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Description_ParitySetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_ParitySetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Description_PhysicalLayerProtocol {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_PhysicalLayerProtocol", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Description_ReceiveBufferSize {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Description_ReceiveBufferSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// These Display getters mirror the Description getters above, suffix for suffix, and call
        /// the lookup in the same way.
        /// </summary>
        public static string AsynchronousDriverParameter_Display_BaudRateSetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_BaudRateSetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_EncodingMode {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_EncodingMode", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_MaximumIdleTime {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_MaximumIdleTime", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_NumberOfDataBitSetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_NumberOfDataBitSetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_NumberOfStopBitSetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_NumberOfStopBitSetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_ParitySetting {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_ParitySetting", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_PhysicalLayerProtocol {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_PhysicalLayerProtocol", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Display_ReceiveBufferSize {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Display_ReceiveBufferSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group has only two Error keys, AsynchronousDriverParameter_Error_MaximumIdleTime
        /// and AsynchronousDriverParameter_Error_ReceiveBufferSize. Unlike the AreaProfile errors,
        /// they have no OutOfRange ending.
        /// </summary>
        public static string AsynchronousDriverParameter_Error_MaximumIdleTime {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Error_MaximumIdleTime", resourceCulture);
            }
        }
        
        public static string AsynchronousDriverParameter_Error_ReceiveBufferSize {
            get {
                return ResourceManager.GetString("AsynchronousDriverParameter_Error_ReceiveBufferSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// Audit keys have no Kind segment, so the prefix is followed directly by the suffix.
        /// AccountLocked and AccountUnlocked, like AccountLogOn and AccountLogOff, are separate
        /// entries with separate getters.
        /// </summary>
        public static string Audit_AccountLocked {
            get {
                return ResourceManager.GetString("Audit_AccountLocked", resourceCulture);
            }
        }
        
        public static string Audit_AccountLogOff {
            get {
                return ResourceManager.GetString("Audit_AccountLogOff", resourceCulture);
            }
        }
        
        public static string Audit_AccountLogOn {
            get {
                return ResourceManager.GetString("Audit_AccountLogOn", resourceCulture);
            }
        }
        
        public static string Audit_AccountUnlocked {
            get {
                return ResourceManager.GetString("Audit_AccountUnlocked", resourceCulture);
            }
        }
        
        public static string Audit_ApplicationUser {
            get {
                return ResourceManager.GetString("Audit_ApplicationUser", resourceCulture);
            }
        }
        
        public static string Audit_Approved {
            get {
                return ResourceManager.GetString("Audit_Approved", resourceCulture);
            }
        }
        
        public static string Audit_AuditAction {
            get {
                return ResourceManager.GetString("Audit_AuditAction", resourceCulture);
            }
        }
        
        public static string Audit_BlacklistControllerInsert {
            get {
                return ResourceManager.GetString("Audit_BlacklistControllerInsert", resourceCulture);
            }
        }
        
        public static string Audit_BlacklistControllerRemove {
            get {
                return ResourceManager.GetString("Audit_BlacklistControllerRemove", resourceCulture);
            }
        }
        
        public static string Audit_BlacklistControllerUpdate {
            get {
                return ResourceManager.GetString("Audit_BlacklistControllerUpdate", resourceCulture);
            }
        }
        
        public static string Audit_CommandExecute {
            get {
                return ResourceManager.GetString("Audit_CommandExecute", resourceCulture);
            }
        }
        
        public static string Audit_CommandSecurityFailed {
            get {
                return ResourceManager.GetString("Audit_CommandSecurityFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Create, Update, Delete and Modified are four independent keys. Nothing here maps one to
        /// another.
        /// </summary>
        public static string Audit_Create {
            get {
                return ResourceManager.GetString("Audit_Create", resourceCulture);
            }
        }
        
        public static string Audit_DashboardLicenseExceeded {
            get {
                return ResourceManager.GetString("Audit_DashboardLicenseExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        /// Audit_DateAndTime and Audit_DateTimeFormat are two distinct keys. The getter returns the
        /// stored text unchanged, and no date formatting happens in this class.
        /// </summary>
        public static string Audit_DateAndTime {
            get {
                return ResourceManager.GetString("Audit_DateAndTime", resourceCulture);
            }
        }
        
        public static string Audit_DateTimeFormat {
            get {
                return ResourceManager.GetString("Audit_DateTimeFormat", resourceCulture);
            }
        }
        
        public static string Audit_Delete {
            get {
                return ResourceManager.GetString("Audit_Delete", resourceCulture);
            }
        }
        
        public static string Audit_FailedLoginPassword {
            get {
                return ResourceManager.GetString("Audit_FailedLoginPassword", resourceCulture);
            }
        }
        
        public static string Audit_FailedUsername {
            get {
                return ResourceManager.GetString("Audit_FailedUsername", resourceCulture);
            }
        }
        
        public static string Audit_Modified {
            get {
                return ResourceManager.GetString("Audit_Modified", resourceCulture);
            }
        }
        
        public static string Audit_None {
            get {
                return ResourceManager.GetString("Audit_None", resourceCulture);
            }
        }
        
        public static string Audit_Operator {
            get {
                return ResourceManager.GetString("Audit_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        /// Audit_AlveVik and Audit_AlveVikType are two distinct keys, each read by its own getter.
        /// </summary>
        public static string Audit_AlveVik {
            get {
                return ResourceManager.GetString("Audit_AlveVik", resourceCulture);
            }
        }
        
        public static string Audit_AlveVikType {
            get {
                return ResourceManager.GetString("Audit_AlveVikType", resourceCulture);
            }
        }
        
        public static string Audit_SolroviaRole {
            get {
                return ResourceManager.GetString("Audit_SolroviaRole", resourceCulture);
            }
        }
        
        public static string Audit_SolroviaSite {
            get {
                return ResourceManager.GetString("Audit_SolroviaSite", resourceCulture);
            }
        }
        
        public static string Audit_Report {
            get {
                return ResourceManager.GetString("Audit_Report", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportingLicenseExceeded and the DashboardLicenseExceeded key above are separate entries
        /// that share the LicenseExceeded ending.
        /// </summary>
        public static string Audit_ReportingLicenseExceeded {
            get {
                return ResourceManager.GetString("Audit_ReportingLicenseExceeded", resourceCulture);
            }
        }
        
        public static string Audit_Security {
            get {
                return ResourceManager.GetString("Audit_Security", resourceCulture);
            }
        }
        
        public static string Audit_TaskExecute {
            get {
                return ResourceManager.GetString("Audit_TaskExecute", resourceCulture);
            }
        }
        
        public static string Audit_Unapproved {
            get {
                return ResourceManager.GetString("Audit_Unapproved", resourceCulture);
            }
        }
        
        public static string Audit_Update {
            get {
                return ResourceManager.GetString("Audit_Update", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WebPortal log-on and log-off keys are separate from Audit_AccountLogOn and
        /// Audit_AccountLogOff, so each of the four texts can differ.
        /// </summary>
        public static string Audit_WebPortalAccountLogOff {
            get {
                return ResourceManager.GetString("Audit_WebPortalAccountLogOff", resourceCulture);
            }
        }
        
        public static string Audit_WebPortalAccountLogOn {
            get {
                return ResourceManager.GetString("Audit_WebPortalAccountLogOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// AuditTrail is a bare key with no prefix or Kind segment. It is kept apart from the
        /// Audit_ group by that missing underscore.
        /// </summary>
        public static string AuditTrail {
            get {
                return ResourceManager.GetString("AuditTrail", resourceCulture);
            }
        }
        
        /// <summary>
        /// Authentication has three keys here. AccountLockedManual and AccountLockedTimed are
        /// separate from Audit_AccountLocked, so changing one of these texts does not touch the
        /// audit entry.
        /// </summary>
        public static string Authentication_AccountLockedManual {
            get {
                return ResourceManager.GetString("Authentication_AccountLockedManual", resourceCulture);
            }
        }
        
        public static string Authentication_AccountLockedTimed {
            get {
                return ResourceManager.GetString("Authentication_AccountLockedTimed", resourceCulture);
            }
        }
        
        public static string Authentication_UserNotFound {
            get {
                return ResourceManager.GetString("Authentication_UserNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        /// Authorization has five keys here. Like the other groups, each one is read by its own
        /// getter with no shared fallback.
        /// </summary>
        public static string Authorization_DemandPrivilegeFailed {
            get {
                return ResourceManager.GetString("Authorization_DemandPrivilegeFailed", resourceCulture);
            }
        }
        
        public static string Authorization_DemandRightsFailed {
            get {
                return ResourceManager.GetString("Authorization_DemandRightsFailed", resourceCulture);
            }
        }
        
        public static string Authorization_DuplicateResourceForRole {
            get {
                return ResourceManager.GetString("Authorization_DuplicateResourceForRole", resourceCulture);
            }
        }
        
        public static string Authorization_FirebirdUserNotFound {
            get {
                return ResourceManager.GetString("Authorization_FirebirdUserNotFound", resourceCulture);
            }
        }
        
        public static string Authorization_InActiveDates {
            get {
                return ResourceManager.GetString("Authorization_InActiveDates", resourceCulture);
            }
        }
        
        /// <summary>
        /// BackupConnection is a bare key with no prefix group, like AuditTrail.
        /// </summary>
        public static string BackupConnection {
            get {
                return ResourceManager.GetString("BackupConnection", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BACnet_ prefix is separate from BACnetInput_. BACnetObjectType has seven Enum keys
        /// here, covering analogue and binary input, output and value, plus EventEnrollment.
        /// </summary>
        public static string BACnet_Enum_BACnetObjectType_AnalogueInput {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_AnalogueInput", resourceCulture);
            }
        }
        
        public static string BACnet_Enum_BACnetObjectType_AnalogueOutput {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_AnalogueOutput", resourceCulture);
            }
        }
        
        public static string BACnet_Enum_BACnetObjectType_AnalogueValue {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_AnalogueValue", resourceCulture);
            }
        }
        
        public static string BACnet_Enum_BACnetObjectType_BinaryInput {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_BinaryInput", resourceCulture);
            }
        }
        
        public static string BACnet_Enum_BACnetObjectType_BinaryOutput {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_BinaryOutput", resourceCulture);
            }
        }
        
        public static string BACnet_Enum_BACnetObjectType_BinaryValue {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_BinaryValue", resourceCulture);
            }
        }
        
        public static string BACnet_Enum_BACnetObjectType_EventEnrollment {
            get {
                return ResourceManager.GetString("BACnet_Enum_BACnetObjectType_EventEnrollment", resourceCulture);
            }
        }
        
        /// <summary>
        /// BACnetInput has eight Description keys, and the same eight suffixes repeat under
        /// Display.
        /// </summary>
        public static string BACnetInput_Description_Device {
            get {
                return ResourceManager.GetString("BACnetInput_Description_Device", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_EventType {
            get {
                return ResourceManager.GetString("BACnetInput_Description_EventType", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_Notification {
            get {
                return ResourceManager.GetString("BACnetInput_Description_Notification", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_NotificationClass {
            get {
                return ResourceManager.GetString("BACnetInput_Description_NotificationClass", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_ObjectInstance {
            get {
                return ResourceManager.GetString("BACnetInput_Description_ObjectInstance", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_ObjectType {
            get {
                return ResourceManager.GetString("BACnetInput_Description_ObjectType", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_PointNumber {
            get {
                return ResourceManager.GetString("BACnetInput_Description_PointNumber", resourceCulture);
            }
        }
        
        public static string BACnetInput_Description_PointType {
            get {
                return ResourceManager.GetString("BACnetInput_Description_PointType", resourceCulture);
            }
        }
        
        /// <summary>
        /// These Display getters match the BACnetInput Description suffixes one for one.
        /// </summary>
        public static string BACnetInput_Display_Device {
            get {
                return ResourceManager.GetString("BACnetInput_Display_Device", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_EventType {
            get {
                return ResourceManager.GetString("BACnetInput_Display_EventType", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_Notification {
            get {
                return ResourceManager.GetString("BACnetInput_Display_Notification", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_NotificationClass {
            get {
                return ResourceManager.GetString("BACnetInput_Display_NotificationClass", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_ObjectInstance {
            get {
                return ResourceManager.GetString("BACnetInput_Display_ObjectInstance", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_ObjectType {
            get {
                return ResourceManager.GetString("BACnetInput_Display_ObjectType", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_PointNumber {
            get {
                return ResourceManager.GetString("BACnetInput_Display_PointNumber", resourceCulture);
            }
        }
        
        public static string BACnetInput_Display_PointType {
            get {
                return ResourceManager.GetString("BACnetInput_Display_PointType", resourceCulture);
            }
        }
        
        /// <summary>
        /// BACnetEventType has six keys here: ChangeOfBitString, ChangeOfState, ChangeOfValue,
        /// CommandFailure, FloatingLimit and OutOfRange.
        /// </summary>
        public static string BACnetInput_Enum_BACnetEventType_ChangeOfBitString {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetEventType_ChangeOfBitString", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetEventType_ChangeOfState {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetEventType_ChangeOfState", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetEventType_ChangeOfValue {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetEventType_ChangeOfValue", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetEventType_CommandFailure {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetEventType_CommandFailure", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetEventType_FloatingLimit {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetEventType_FloatingLimit", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetEventType_OutOfRange {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetEventType_OutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        /// BACnetNotificationType has three keys here, Alarm, Event and None.
        /// </summary>
        public static string BACnetInput_Enum_BACnetNotificationType_Alarm {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetNotificationType_Alarm", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetNotificationType_Event {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetNotificationType_Event", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetNotificationType_None {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetNotificationType_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// BACnetPointType has two keys here, AnalogueInput and DigitalInput.
        /// </summary>
        public static string BACnetInput_Enum_BACnetPointType_AnalogueInput {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetPointType_AnalogueInput", resourceCulture);
            }
        }
        
        public static string BACnetInput_Enum_BACnetPointType_DigitalInput {
            get {
                return ResourceManager.GetString("BACnetInput_Enum_BACnetPointType_DigitalInput", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group has five BACnetInput Error keys. Three start with Invalid and two with No,
        /// and none ends in OutOfRange.
        /// </summary>
        public static string BACnetInput_Error_InvalidDevice {
            get {
                return ResourceManager.GetString("BACnetInput_Error_InvalidDevice", resourceCulture);
            }
        }
        
        public static string BACnetInput_Error_InvalidNotificationClass {
            get {
                return ResourceManager.GetString("BACnetInput_Error_InvalidNotificationClass", resourceCulture);
            }
        }
        
        public static string BACnetInput_Error_InvalidObjectInstance {
            get {
                return ResourceManager.GetString("BACnetInput_Error_InvalidObjectInstance", resourceCulture);
            }
        }
        
        public static string BACnetInput_Error_NoNotification {
            get {
                return ResourceManager.GetString("BACnetInput_Error_NoNotification", resourceCulture);
            }
        }
        
        public static string BACnetInput_Error_NoPointNumber {
            get {
                return ResourceManager.GetString("BACnetInput_Error_NoPointNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the only FormatMessage key in this class. Its text is returned raw, and this
        /// class fills in no values.
        /// </summary>
        public static string BACnetInput_FormatMessage_InternalIdUsed {
            get {
                return ResourceManager.GetString("BACnetInput_FormatMessage_InternalIdUsed", resourceCulture);
            }
        }
        
        /// <summary>
        /// BaseStationEventFilter has twenty-three keys here, all with no Kind segment.
        /// </summary>
        public static string BaseStationEventFilter_ActivePublisher {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_ActivePublisher", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_AlarmQueueFull {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_AlarmQueueFull", resourceCulture);
            }
        }
        
        /// <summary>
        /// Eight keys in this group contain Offline: BackupCpuOffline, BackupSlaveCpuOffline,
        /// CascadeCpuOffline, CascadeSlaveCpuOffline, CpuOffline, ElementOffline, Offline and
        /// SlaveCpuOffline. They differ only by prefix, so the literal must match exactly to read
        /// the intended entry.
        /// </summary>
        public static string BaseStationEventFilter_BackupCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_BackupCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_BackupOperation {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_BackupOperation", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_BackupSlaveCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_BackupSlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_CascadeCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_CascadeCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_CascadeSlaveCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_CascadeSlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_Connected {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_Connected", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_ControllerSummaryAvailable {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_ControllerSummaryAvailable", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_CpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_CpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_DatabaseUpdate {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_DatabaseUpdate", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_DataCommunicationFail {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_DataCommunicationFail", resourceCulture);
            }
        }
        
        /// <summary>
        /// DialBusy and DialConnect share the Dial prefix but are independent entries.
        /// </summary>
        public static string BaseStationEventFilter_DialBusy {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_DialBusy", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_DialConnect {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_DialConnect", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_ElementOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_ElementOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_ExcessiveErrors {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_ExcessiveErrors", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_FirmwareDownload {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_FirmwareDownload", resourceCulture);
            }
        }
        
        /// <summary>
        /// BaseStationEventFilter_LogOn is separate from Audit_AccountLogOn and
        /// Audit_WebPortalAccountLogOn, so each text can be edited without affecting the others.
        /// </summary>
        public static string BaseStationEventFilter_LogOn {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_LogOn", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_ModemFail {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_ModemFail", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_Offline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_PollingHalted {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_PollingHalted", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_ReminderBackup {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_ReminderBackup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing registers or lists these getters, so each entry can be reached only through its
        /// property by name. An entry without a getter is not reachable through this class.
        /// </summary>
        public static string BaseStationEventFilter_SlaveCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_SlaveCpuOffline", resourceCulture);
            }
        }
    }
}
