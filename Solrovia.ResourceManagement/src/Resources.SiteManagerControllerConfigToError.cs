/*
 * Exposes localized text under keys that all begin with SiteManager_, as read-only static string
 * properties on the partial Resources class. Every getter passes its own property name, written as
 * a string literal, to the class's ResourceManager member together with the shared resourceCulture
 * value, and returns the result unchanged. Nothing is cached, computed or stored in these getters:
 * each read is a fresh lookup, so the text follows whatever resourceCulture holds at the moment of
 * the read. The keys fall into prefix groups: controller configuration and connection dialogs,
 * database and time-kind choices, role deletion prompts, detail grid column headers,
 * dual-reporting buttons, fields and option values, alarm user types, and alarm role and alarm
 * user error messages.
 */
using System.Text;
namespace Solrovia.ResourceManagement.Properties.Resources
{
    public partial class Resources {
        
        /// <summary>
        /// This property has a getter and no setter, like every property in this file, so callers
        /// can read the text but can never replace it at run time.
        /// </summary>
        public static string SiteManager_ControllerConfigChange_radLabel3 {
            get {
                // The literal key matches the property name character for character. For example,
                // reading this property looks up "SiteManager_ControllerConfigChange_radLabel3" in
                // resourceCulture and returns whatever text is stored under that key.
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_radLabel3", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the suffix rcbConfigPriority exactly as written. The resource store must
        /// hold an entry with identical spelling, or this lookup finds no text.
        /// </summary>
        public static string SiteManager_ControllerConfigChange_rcbConfigPriority {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_rcbConfigPriority", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two keys in this file end in _this: this one and SiteManager_DualReporting_this. They
        /// are separate entries, so editing the text of one leaves the other untouched.
        /// </summary>
        public static string SiteManager_ControllerConfigChange_this {
            get {
                // The lookup runs again on every access. If resourceCulture changes between two
                // reads, the second read can return text in a different language from the first.
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_this", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains the digits 8003 as they stand, the same digits that appear in the
        /// DualReporting ControllerConnection8003Entry block further down. Each of those keys is
        /// still looked up on its own.
        /// </summary>
        public static string SiteManager_ControllerConnection8003NameValidation {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConnection8003NameValidation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two DataBaseConnection getters sit side by side. A caller choosing between the two
        /// authentication captions makes one lookup per caption, so each key needs its own entry in
        /// every culture it supports.
        /// </summary>
        public static string SiteManager_DataBaseConnection_DatabaseAuthentication {
            get {
                return ResourceManager.GetString("SiteManager_DataBaseConnection_DatabaseAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter differs from the DatabaseAuthentication getter above only in its name and
        /// literal. When a getter is copied to add a key, both the name and the literal must
        /// change, or the new property silently returns the old text.
        /// </summary>
        public static string SiteManager_DataBaseConnection_WindowsAuthentication {
            get {
                return ResourceManager.GetString("SiteManager_DataBaseConnection_WindowsAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        /// DateTimeKind_Local and DateTimeKind_Utc are the only DateTimeKind keys in this file.
        /// Each of them is resolved independently against resourceCulture.
        /// </summary>
        public static string SiteManager_DateTimeKind_Local {
            get {
                return ResourceManager.GetString("SiteManager_DateTimeKind_Local", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key differs from the Local one only in its last segment. A typo here would not be
        /// caught when the code is compiled, only when a lookup finds no entry.
        /// </summary>
        public static string SiteManager_DateTimeKind_Utc {
            get {
                return ResourceManager.GetString("SiteManager_DateTimeKind_Utc", resourceCulture);
            }
        }
        
        /// <summary>
        /// DeleteRole, DeleteRoleQuestion and the two DeleteSystemRoleManager keys are four
        /// distinct entries. A dialog needing a question and a title makes two separate reads, one
        /// per key.
        /// </summary>
        public static string SiteManager_DeleteRole {
            get {
                return ResourceManager.GetString("SiteManager_DeleteRole", resourceCulture);
            }
        }
        
        public static string SiteManager_DeleteRoleQuestion {
            get {
                return ResourceManager.GetString("SiteManager_DeleteRoleQuestion", resourceCulture);
            }
        }
        
        public static string SiteManager_DeleteSystemRoleManagerQuestion {
            get {
                return ResourceManager.GetString("SiteManager_DeleteSystemRoleManagerQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// The title and its question text are stored under separate keys, so they can be
        /// translated independently. It also means that one of them can be missing while the other
        /// is present.
        /// </summary>
        public static string SiteManager_DeleteSystemRoleManagerQuestionTitle {
            get {
                return ResourceManager.GetString("SiteManager_DeleteSystemRoleManagerQuestionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DetailGridHeader block runs from Address down to Zipcode: 54 getters, one key per
        /// column caption. Each caption is a separate lookup made whenever a caller reads it.
        /// </summary>
        public static string SiteManager_DetailGridHeaderAddress {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderAddress", resourceCulture);
            }
        }
        
        /// <summary>
        /// AreaId and AreaLogicalId are separate keys even though one name extends the other. The
        /// literal has to stop exactly at AreaId for this lookup to find its own entry rather than
        /// nothing.
        /// </summary>
        public static string SiteManager_DetailGridHeaderAreaId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderAreaId", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderAreaLogicalId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderAreaLogicalId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Bms keys (BmsDeviceType, BmsInputType, BmsType) share a prefix but nothing
        /// else. Each getter reads only its own entry.
        /// </summary>
        public static string SiteManager_DetailGridHeaderBmsDeviceType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderBmsDeviceType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderBmsInputType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderBmsInputType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderBmsType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderBmsType", resourceCulture);
            }
        }
        
        /// <summary>
        /// For example, reading DetailGridHeaderCity passes "SiteManager_DetailGridHeaderCity" and
        /// resourceCulture to GetString. If resourceCulture names a culture with its own entry,
        /// that text comes back; otherwise the manager's own fallback decides the result.
        /// </summary>
        public static string SiteManager_DetailGridHeaderCity {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderCity", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderControllerId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderControllerId", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderCountry {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderCountry", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderDayTypeName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderDayTypeName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderDeviceLoopAddress {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderDeviceLoopAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderDisplayTimeZone {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderDisplayTimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        /// EffectiveRights and EffectiveSystemRights, which follows, are two entries. Changing the
        /// caption of one column does not change the other.
        /// </summary>
        public static string SiteManager_DetailGridHeaderEffectiveRights {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderEffectiveRights", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderEffectiveSystemRights {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderEffectiveSystemRights", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderElevatorLevels {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderElevatorLevels", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key name is long but follows the same rule as the short ones: the literal must equal
        /// the stored key exactly, because no part of it is built at run time.
        /// </summary>
        public static string SiteManager_DetailGridHeaderEnableSavePendingConfigBlock {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderEnableSavePendingConfigBlock", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderExpansionCardSlot {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderExpansionCardSlot", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderFirstDeviceAddress {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderFirstDeviceAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderHardwareType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderHardwareType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderHierarchyPath {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderHierarchyPath", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderInterfaceType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderInterfaceType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderLogicalId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderLogicalId", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxSiteId and MinSiteId, which follows, are read as a pair of independent lookups.
        /// Neither getter depends on the other or on any value outside the key and the culture.
        /// </summary>
        public static string SiteManager_DetailGridHeaderMaxSiteId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderMaxSiteId", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderMinSiteId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderMinSiteId", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderNodeName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderNodeName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderObjectName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderObjectName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderObjectType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderObjectType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderOutputNumber {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderOutputNumber", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderParentName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderParentName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderPhysicalAddress {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPhysicalAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderPhysicalId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPhysicalId", resourceCulture);
            }
        }
        
        /// <summary>
        /// PointNumberOnDevice and PointNumberOnParent differ only in their final word. Getters
        /// with such similar literals are easy to cross when editing, and swapping them would swap
        /// the two column captions.
        /// </summary>
        public static string SiteManager_DetailGridHeaderPointNumberOnDevice {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPointNumberOnDevice", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderPointNumberOnParent {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPointNumberOnParent", resourceCulture);
            }
        }
        
        /// <summary>
        /// PortNumberOnParent opens a run of five Port keys: PortNumberOnParent, PortPriority,
        /// PortProtocolName, PortType, and this one. Each is resolved on its own.
        /// </summary>
        public static string SiteManager_DetailGridHeaderPortNumberOnParent {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPortNumberOnParent", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderPortPriority {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPortPriority", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderPortProtocolName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPortProtocolName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderPortType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderPortType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderReaderModel {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderReaderModel", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderRegionName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderRegionName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderRtuType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderRtuType", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderSerialNo {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderSerialNo", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderSiteGroupName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderSiteGroupName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderSiteName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderSiteName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderSiteNumber {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderSiteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// The StateImage key returns a string like every other getter here. Nothing in this file
        /// loads or returns an image.
        /// </summary>
        public static string SiteManager_DetailGridHeaderStateImage {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderStateImage", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimeOff comes before TimeOn in this file, but the order of the properties has no effect.
        /// Every lookup is keyed by name alone.
        /// </summary>
        public static string SiteManager_DetailGridHeaderTimeOff {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTimeOff", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderTimeOn {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTimeOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimeScheduleName and TimeScheduleType are separate entries with a shared prefix. Each
        /// getter reads only the key named in its own literal.
        /// </summary>
        public static string SiteManager_DetailGridHeaderTimeScheduleName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTimeScheduleName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderTimeScheduleType {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTimeScheduleType", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key writes Timezone with a lower-case z, while the next key writes TimeZone. A
        /// ResourceManager that does not ignore case treats these as different keys, so each
        /// literal must match the casing of its stored entry.
        /// </summary>
        public static string SiteManager_DetailGridHeaderTimezoneId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTimezoneId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The casing here differs from the TimezoneId key above. Normalising the casing of the
        /// property name alone would leave the literal, and so the lookup, unchanged.
        /// </summary>
        public static string SiteManager_DetailGridHeaderTimeZoneName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTimeZoneName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderTypeName {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderTypeName", resourceCulture);
            }
        }
        
        public static string SiteManager_DetailGridHeaderVaultControllerId {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderVaultControllerId", resourceCulture);
            }
        }
        
        /// <summary>
        /// Zipcode is the last of the 54 DetailGridHeader getters. Lookups for the blocks that
        /// follow work the same way, and only the key prefix changes.
        /// </summary>
        public static string SiteManager_DetailGridHeaderZipcode {
            get {
                return ResourceManager.GetString("SiteManager_DetailGridHeaderZipcode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Disconnected and UnidentifiedLogonError share no segment beyond SiteManager_. They are
        /// looked up exactly like the grid headers, with the same resourceCulture.
        /// </summary>
        public static string SiteManager_Disconnected {
            get {
                return ResourceManager.GetString("SiteManager_Disconnected", resourceCulture);
            }
        }
        
        public static string SiteManager_UnidentifiedLogonError {
            get {
                // The result is passed straight back with no fallback text of its own. For a
                // System.Resources.ResourceManager, a key with no entry in any culture yields
                // null, so a caller showing this message receives that null.
                return ResourceManager.GetString("SiteManager_UnidentifiedLogonError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DualReporting buttons have caption keys for Apply, Cancel, New and OK, and Tooltip
        /// keys for Apply, Cancel, Delete and OK. A caption and its tooltip are two separate reads.
        /// </summary>
        public static string SiteManager_DualReporting_BtnApply {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnApply", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tooltip key is the caption key with Tooltip appended. The two are unrelated entries
        /// to the manager, so a translated caption does not imply a translated tooltip.
        /// </summary>
        public static string SiteManager_DualReporting_BtnApplyTooltip {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnApplyTooltip", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_BtnCancel {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_BtnCancelTooltip {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnCancelTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Delete has a tooltip key in this group but no caption key. Reading this property returns
        /// only the tooltip text.
        /// </summary>
        public static string SiteManager_DualReporting_BtnDeleteTooltip {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnDeleteTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// New has a caption key here and no tooltip key. No other getter supplies text for a
        /// tooltip on this button.
        /// </summary>
        public static string SiteManager_DualReporting_BtnNew {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnNew", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_BtnOK {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_BtnOKTooltip {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_BtnOKTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// CancelWarning is a single entry. Any wording that depends on the situation must already
        /// be in the stored text, because this getter does no formatting.
        /// </summary>
        public static string SiteManager_DualReporting_CancelWarning {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_CancelWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ControllerConnection8003Entry block holds 15 fields, and every field has a plain key
        /// and a key ending in _Description. That gives 30 getters, from AddressFieldValid through
        /// ProtocolType.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_AddressFieldValid {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_AddressFieldValid", resourceCulture);
            }
        }
        
        /// <summary>
        /// The description key is the field key with _Description appended. For example, reading
        /// this property looks up
        /// "SiteManager_DualReporting_ControllerConnection8003Entry_AddressFieldValid_Description",
        /// and this lookup succeeds or fails independently of the AddressFieldValid read above.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_AddressFieldValid_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_AddressFieldValid_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a field to this block in the same pattern takes two properties, one for the label
        /// key and one for its _Description key. Otherwise the pairing that holds for all 15 fields
        /// breaks.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ControllerHeartbeatType {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ControllerHeartbeatType", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ControllerHeartbeatType_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ControllerHeartbeatType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// ControllerPhysicalPort is the field label. The port choices themselves come from the
        /// separate PhysicalPort_Ethernet and PhysicalPort_ExpansionSlot keys further down.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ControllerPhysicalPort {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ControllerPhysicalPort", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ControllerPhysicalPort_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ControllerPhysicalPort_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enable keys (DtpTransfers, EventReporting and FullDataEncryption) each have their
        /// own label and description entries. None of them is derived from another.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EnableDtpTransfers {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EnableDtpTransfers", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EnableDtpTransfers_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EnableDtpTransfers_Description", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EnableEventReporting {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EnableEventReporting", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EnableEventReporting_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EnableEventReporting_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// EnableFullDataEncryption, like every getter here, returns text only. Nothing in this
        /// file reads or changes an encryption setting.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EnableFullDataEncryption {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EnableFullDataEncryption", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EnableFullDataEncryption_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EnableFullDataEncryption_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EncryptionMacType label is a separate entry from the MessageAuthenticationCodeType
        /// value keys further down. Renaming one group does not rename the other.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EncryptionMacType {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EncryptionMacType", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_EncryptionMacType_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_EncryptionMacType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// HashType has its own label and description pair. No key in this file lists hash choices
        /// the way MessageAuthenticationCodeType lists its four values.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_HashType {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_HashType", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_HashType_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_HashType_Description", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_HighLevelAddress {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_HighLevelAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_HighLevelAddress_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_HighLevelAddress_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// IPDestinationAddress and IPDestinationPort, which follows, are two fields, each with a
        /// description. That makes four independent lookups for the destination pair.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationAddress {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationAddress_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationAddress_Description", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationPort {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationPort", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationPort_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_IPDestinationPort_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LowPriorityConnection follows the label and description pattern. Its text comes back as
        /// stored, whatever priority it describes.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_LowPriorityConnection {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_LowPriorityConnection", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_LowPriorityConnection_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_LowPriorityConnection_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// NonImportantCount is a label key like the rest. Any count it refers to is held
        /// elsewhere, since this getter returns only the stored string.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_NonImportantCount {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_NonImportantCount", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_NonImportantCount_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_NonImportantCount_Description", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolServiceAddress {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolServiceAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolServiceAddress_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolServiceAddress_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ProtocolType label here is a different key from the ProtocolType_Asn1 and
        /// ProtocolType_ContactId value keys further down, even though both contain ProtocolType.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolType {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolType", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the 30 getters in the ControllerConnection8003Entry block. It
        /// completes the ProtocolType pair.
        /// </summary>
        public static string SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolType_Description {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ControllerConnection8003Entry_ProtocolType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// There are four DeleteWarning keys: DeleteWarning, DeleteWarningSites,
        /// DeleteWarningSiteTitle and DeleteWarningTitle. Body text and title text are separate
        /// entries, so a caller reads two of them for one prompt.
        /// </summary>
        public static string SiteManager_DualReporting_DeleteWarning {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_DeleteWarning", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_DeleteWarningSites {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_DeleteWarningSites", resourceCulture);
            }
        }
        
        /// <summary>
        /// SiteTitle and Title, which follows, are distinct keys. A dialog about sites and a
        /// general dialog can show different titles.
        /// </summary>
        public static string SiteManager_DualReporting_DeleteWarningSiteTitle {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_DeleteWarningSiteTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_DeleteWarningTitle {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_DeleteWarningTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// MessageAuthenticationCodeType has four value keys: AesEncryptedHash, AesEncryptedMac,
        /// Hmac and None. Each choice is read through its own getter.
        /// </summary>
        public static string SiteManager_DualReporting_MessageAuthenticationCodeType_AesEncryptedHash {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_MessageAuthenticationCodeType_AesEncryptedHash", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_MessageAuthenticationCodeType_AesEncryptedMac {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_MessageAuthenticationCodeType_AesEncryptedMac", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_MessageAuthenticationCodeType_Hmac {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_MessageAuthenticationCodeType_Hmac", resourceCulture);
            }
        }
        
        /// <summary>
        /// The None choice has its own entry, so the choice of no code still has localized display
        /// text, like the three real types.
        /// </summary>
        public static string SiteManager_DualReporting_MessageAuthenticationCodeType_None {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_MessageAuthenticationCodeType_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name text is returned exactly as stored. This getter does not add numbering or any
        /// other suffix.
        /// </summary>
        public static string SiteManager_DualReporting_NewDualReportingName {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_NewDualReportingName", resourceCulture);
            }
        }
        
        /// <summary>
        /// There are three PhysicalPort keys: Ethernet, ExpansionSlot1 and ExpansionSlot2. The slot
        /// number is part of each key, so every slot has its own entry.
        /// </summary>
        public static string SiteManager_DualReporting_PhysicalPort_Ethernet {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_PhysicalPort_Ethernet", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_PhysicalPort_ExpansionSlot1 {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_PhysicalPort_ExpansionSlot1", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExpansionSlot2 differs from ExpansionSlot1 only in its final digit. Keeping the two
        /// literals distinct is what keeps the two slot captions apart.
        /// </summary>
        public static string SiteManager_DualReporting_PhysicalPort_ExpansionSlot2 {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_PhysicalPort_ExpansionSlot2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Asn1 and ContactId are the two ProtocolType value keys in this file. Each is resolved on
        /// its own against resourceCulture.
        /// </summary>
        public static string SiteManager_DualReporting_ProtocolType_Asn1 {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ProtocolType_Asn1", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_ProtocolType_ContactId {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_ProtocolType_ContactId", resourceCulture);
            }
        }
        
        /// <summary>
        /// SiteError is a single message key. Any site-specific detail must be added by the caller,
        /// since the text is returned unformatted.
        /// </summary>
        public static string SiteManager_DualReporting_SiteError {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_SiteError", resourceCulture);
            }
        }
        
        public static string SiteManager_DualReporting_this {
            get {
                return ResourceManager.GetString("SiteManager_DualReporting_this", resourceCulture);
            }
        }
        
        /// <summary>
        /// EditSiteGroup stands alone between the DualReporting block and the Enum keys. Its lookup
        /// is the same as every other getter's.
        /// </summary>
        public static string SiteManager_EditSiteGroup {
            get {
                return ResourceManager.GetString("SiteManager_EditSiteGroup", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Enum_AlarmUserType block has 14 keys, one per value name, from Atm to StaffType4.
        /// Each value's display text is read through its own property.
        /// </summary>
        public static string SiteManager_Enum_AlarmUserType_Atm {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Atm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Aux1 and Aux2 are numbered separately in their keys. Reading one never returns the
        /// other's text.
        /// </summary>
        public static string SiteManager_Enum_AlarmUserType_Aux1 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Aux1", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_Aux2 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Aux2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Cleaner1 and Cleaner2, like Aux1 and Aux2 and StaffType1 to StaffType4, carry the number
        /// inside the key, so each numbered value needs its own stored entry.
        /// </summary>
        public static string SiteManager_Enum_AlarmUserType_Cleaner1 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Cleaner1", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_Cleaner2 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Cleaner2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Duress is one of the 14 value keys. The Error_AlarmUser_LastPinDuress key further down
        /// is a separate entry with its own text.
        /// </summary>
        public static string SiteManager_Enum_AlarmUserType_Duress {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Duress", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_Engineer {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Engineer", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_Guard {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Guard", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_Maintenance {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_Maintenance", resourceCulture);
            }
        }
        
        /// <summary>
        /// Enum_AlarmUserType_NoPin and Error_AlarmUser_NoPin end in the same word but are
        /// different keys. One is a value caption and the other an error message.
        /// </summary>
        public static string SiteManager_Enum_AlarmUserType_NoPin {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_NoPin", resourceCulture);
            }
        }
        
        /// <summary>
        /// StaffType1 opens the run of four StaffType keys that ends the Enum block. Each is a
        /// separate lookup.
        /// </summary>
        public static string SiteManager_Enum_AlarmUserType_StaffType1 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_StaffType1", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_StaffType2 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_StaffType2", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_StaffType3 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_StaffType3", resourceCulture);
            }
        }
        
        public static string SiteManager_Enum_AlarmUserType_StaffType4 {
            get {
                return ResourceManager.GetString("SiteManager_Enum_AlarmUserType_StaffType4", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Error_AlarmRole block has five keys: ActivityNotIndentical,
        /// AlarmUserTypeNotIndentical, NoAreas, NoName and TemporaryRolesExceeded. The literals
        /// must match the stored keys exactly as spelled.
        /// </summary>
        public static string SiteManager_Error_AlarmRole_ActivityNotIndentical {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmRole_ActivityNotIndentical", resourceCulture);
            }
        }
        
        public static string SiteManager_Error_AlarmRole_AlarmUserTypeNotIndentical {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmRole_AlarmUserTypeNotIndentical", resourceCulture);
            }
        }
        
        public static string SiteManager_Error_AlarmRole_NoAreas {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmRole_NoAreas", resourceCulture);
            }
        }
        
        public static string SiteManager_Error_AlarmRole_NoName {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmRole_NoName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TemporaryRolesExceeded text comes back as stored. No count or limit is inserted by
        /// this getter.
        /// </summary>
        public static string SiteManager_Error_AlarmRole_TemporaryRolesExceeded {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmRole_TemporaryRolesExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Error_AlarmUser block has eight keys, from LastPinDuress to NoUserIdEntered. Each
        /// message is read through its own getter.
        /// </summary>
        public static string SiteManager_Error_AlarmUser_LastPinDuress {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_LastPinDuress", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxPinEightDigits and MaxPinFourDigits are two separate messages. This getter returns
        /// text only and does not check the length of any PIN.
        /// </summary>
        public static string SiteManager_Error_AlarmUser_MaxPinEightDigits {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_MaxPinEightDigits", resourceCulture);
            }
        }
        
        public static string SiteManager_Error_AlarmUser_MaxPinFourDigits {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_MaxPinFourDigits", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error_AlarmUser_NoName and Error_AlarmRole_NoName are distinct keys, so the user and
        /// role messages can be worded differently.
        /// </summary>
        public static string SiteManager_Error_AlarmUser_NoName {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_NoName", resourceCulture);
            }
        }
        
        public static string SiteManager_Error_AlarmUser_NoPin {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_NoPin", resourceCulture);
            }
        }
        
        /// <summary>
        /// NoRolesAssigned is returned as a fixed string with no role names inserted.
        /// </summary>
        public static string SiteManager_Error_AlarmUser_NoRolesAssigned {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_NoRolesAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        /// NoUserId and NoUserIdEntered, which follows, are two keys. The longer literal must not
        /// be shortened, or it would resolve to the other message.
        /// </summary>
        public static string SiteManager_Error_AlarmUser_NoUserId {
            get {
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_NoUserId", resourceCulture);
            }
        }
        
        public static string SiteManager_Error_AlarmUser_NoUserIdEntered {
            get {
                // This is the last lookup in the file. Like every getter above, it pairs its own
                // name with resourceCulture and returns the result directly.
                return ResourceManager.GetString("SiteManager_Error_AlarmUser_NoUserIdEntered", resourceCulture);
            }
        }
    }
}
