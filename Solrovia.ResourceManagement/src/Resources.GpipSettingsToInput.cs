/*
 * Serves localized text as static read-only string properties, each asking the class's
 * ResourceManager for one named entry in the culture held by resourceCulture. No property stores
 * its result in a field, so every read repeats the lookup, and a change to resourceCulture shows
 * up on the next read. The properties need no instance and no setup call from this code before
 * use. The keys run alphabetically, ignoring case, from the GpipSettings_ group through the Input_
 * group. Many follow a Prefix_Kind_Name shape whose kind is Category, Description, Display, Enum,
 * Error or Warning. Only the quoted key string, never the property name, decides which entry comes
 * back.
 */
namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        /// This key has no kind segment between the group prefix and the name, unlike the Display_
        /// and Description_ keys further down. It is still resolved like every other property here:
        /// exact key literal plus the current resourceCulture.
        /// </summary>
        public static string GpipSettings_Copy {
            get {
                // Both arguments are evaluated at call time. The key is a fixed literal, while
                // resourceCulture is whatever the class holds at that moment, so two reads on
                // either side of a culture change can return text in two languages.
                return ResourceManager.GetString("GpipSettings_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Named as a counterpart to GpipSettings_Source, but each getter performs its own lookup.
        /// Neither depends on the other having been read first, and reading one does not set or
        /// change anything the other returns.
        /// </summary>
        public static string GpipSettings_Data {
            get {
                return ResourceManager.GetString("GpipSettings_Data", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only message text. No comparison of names takes place in this getter, so
        /// deciding when a name counts as duplicated stays with the code that shows this string.
        /// </summary>
        public static string GpipSettings_DuplicatedName {
            get {
                return ResourceManager.GetString("GpipSettings_DuplicatedName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key repeats Gpip, once in the group prefix and once before DefaultName, and both
        /// must stay. Shortening the literal to GpipSettings_DefaultName would look up a different
        /// entry, while the property name could change without any effect on the lookup.
        /// </summary>
        public static string GpipSettings_Gpip_DefaultName {
            get {
                return ResourceManager.GetString("GpipSettings_Gpip_DefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number six appears only in the key name and whatever the stored text says. This
        /// getter counts nothing and enforces no limit; it just returns the string for that key.
        /// </summary>
        public static string GpipSettings_MaxSixGpipWarning {
            get {
                return ResourceManager.GetString("GpipSettings_MaxSixGpipWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// No formatting is applied to the returned string here. If a caller needs to insert a type
        /// name or other detail into this message, that substitution happens after the getter has
        /// returned.
        /// </summary>
        public static string GpipSettings_NoSerializable {
            get {
                return ResourceManager.GetString("GpipSettings_NoSerializable", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of GpipSettings_Data: the two literals differ, so editing the text behind
        /// one key leaves the other unchanged.
        /// </summary>
        public static string GpipSettings_Source {
            get {
                return ResourceManager.GetString("GpipSettings_Source", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in this class, this one returns a fresh lookup result on each read
        /// instead of a value captured once, so a caller that keeps the string keeps the language
        /// that was current when it read it.
        /// </summary>
        public static string GpipSettings_Title {
            get {
                return ResourceManager.GetString("GpipSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in plain Warning, while GpipSettings_MaxSixGpipWarning has a longer name.
        /// They are separate entries, and changing the text of one has no effect on the other.
        /// </summary>
        public static string GpipSettings_Warning {
            get {
                return ResourceManager.GetString("GpipSettings_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        /// The HashAlgorithmType_Enum_ keys hold one text for each named value, MD5 here and Sha256
        /// next. Only a string is returned, and no hashing code is touched by reading it.
        /// </summary>
        public static string HashAlgorithmType_Enum_MD5 {
            get {
                return ResourceManager.GetString("HashAlgorithmType_Enum_MD5", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key spells Sha256 in mixed case while the MD5 key is all capitals. Each literal has
        /// to stay exactly as written, because the lookup passes the literal through unchanged
        /// rather than any normalized form.
        /// </summary>
        public static string HashAlgorithmType_Enum_Sha256 {
            get {
                return ResourceManager.GetString("HashAlgorithmType_Enum_Sha256", resourceCulture);
            }
        }
        
        /// <summary>
        /// The category key repeats the group word: HeartbeatTime_Category_HeartbeatTime. Both
        /// occurrences belong to the literal, and removing either one would point the lookup at a
        /// different entry.
        /// </summary>
        public static string HeartbeatTime_Category_HeartbeatTime {
            get {
                return ResourceManager.GetString("HeartbeatTime_Category_HeartbeatTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// HeartbeatTime_ starts a set where Id, Name, MinimumHeartbeatTime and
        /// MaximumHeartbeatTime each have a Description_ key and a Display_ key. Each of the two is
        /// read through its own property, so they can be localized and fetched separately.
        /// </summary>
        public static string HeartbeatTime_Description_Id {
            get {
                return ResourceManager.GetString("HeartbeatTime_Description_Id", resourceCulture);
            }
        }
        
        /// <summary>
        /// Maximum sorts before Minimum because the keys are ordered by text, and Ma comes before
        /// Mi. This order follows the key spelling, not the relation between the two values.
        /// </summary>
        public static string HeartbeatTime_Description_MaximumHeartbeatTime {
            get {
                return ResourceManager.GetString("HeartbeatTime_Description_MaximumHeartbeatTime", resourceCulture);
            }
        }
        
        public static string HeartbeatTime_Description_MinimumHeartbeatTime {
            get {
                return ResourceManager.GetString("HeartbeatTime_Description_MinimumHeartbeatTime", resourceCulture);
            }
        }
        
        public static string HeartbeatTime_Description_Name {
            get {
                return ResourceManager.GetString("HeartbeatTime_Description_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Among the HeartbeatTime_ properties listed here, this is the only Display_ key without a
        /// matching Description_ key. Id, Name, MinimumHeartbeatTime and MaximumHeartbeatTime each
        /// have both.
        /// </summary>
        public static string HeartbeatTime_Display_HeartbeatTimes {
            get {
                return ResourceManager.GetString("HeartbeatTime_Display_HeartbeatTimes", resourceCulture);
            }
        }
        
        public static string HeartbeatTime_Display_Id {
            get {
                return ResourceManager.GetString("HeartbeatTime_Display_Id", resourceCulture);
            }
        }
        
        public static string HeartbeatTime_Display_MaximumHeartbeatTime {
            get {
                return ResourceManager.GetString("HeartbeatTime_Display_MaximumHeartbeatTime", resourceCulture);
            }
        }
        
        public static string HeartbeatTime_Display_MinimumHeartbeatTime {
            get {
                return ResourceManager.GetString("HeartbeatTime_Display_MinimumHeartbeatTime", resourceCulture);
            }
        }
        
        public static string HeartbeatTime_Display_Name {
            get {
                return ResourceManager.GetString("HeartbeatTime_Display_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the stored error text only. Nothing in this getter inspects a heartbeat list or
        /// decides that it is empty.
        /// </summary>
        public static string HeartbeatTime_Error_Empty {
            get {
                return ResourceManager.GetString("HeartbeatTime_Error_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only text comes back. The minimum and maximum heartbeat values are not compared here, so
        /// whatever check decides to show this message is done before the string is read.
        /// </summary>
        public static string HeartbeatTime_Error_MinMax {
            get {
                return ResourceManager.GetString("HeartbeatTime_Error_MinMax", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens the HighLevelInterfaceParameter_ keys. Six setting names each have one
        /// Description_ and one Display_ entry: CommandTypeSupported, CommunityName,
        /// EnableCondensedAlarmFormat, FilterSetting, IncludeCRAndLFToAlarmMsg and
        /// UseRijndaelEncryption.
        /// </summary>
        public static string HighLevelInterfaceParameter_Description_CommandTypeSupported {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Description_CommandTypeSupported", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Description_CommunityName {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Description_CommunityName", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Description_EnableCondensedAlarmFormat {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Description_EnableCondensedAlarmFormat", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Description_FilterSetting {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Description_FilterSetting", resourceCulture);
            }
        }
        
        /// <summary>
        /// CRAndLF is part of the key literal and must be kept exactly. The getter returns the
        /// stored text unchanged, so whether that text itself contains line breaks depends only on
        /// the resource entry.
        /// </summary>
        public static string HighLevelInterfaceParameter_Description_IncludeCRAndLFToAlarmMsg {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Description_IncludeCRAndLFToAlarmMsg", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property only fetches a string. No encryption setting is read, applied or
        /// changed here.
        /// </summary>
        public static string HighLevelInterfaceParameter_Description_UseRijndaelEncryption {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Description_UseRijndaelEncryption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Display_ entries for this group follow the six Description_ entries in the same name
        /// order, because both sets sort by the same name tail after the kind segment.
        /// </summary>
        public static string HighLevelInterfaceParameter_Display_CommandTypeSupported {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Display_CommandTypeSupported", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Display_CommunityName {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Display_CommunityName", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Display_EnableCondensedAlarmFormat {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Display_EnableCondensedAlarmFormat", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Display_FilterSetting {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Display_FilterSetting", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Display_IncludeCRAndLFToAlarmMsg {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Display_IncludeCRAndLFToAlarmMsg", resourceCulture);
            }
        }
        
        public static string HighLevelInterfaceParameter_Display_UseRijndaelEncryption {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Display_UseRijndaelEncryption", resourceCulture);
            }
        }
        
        /// <summary>
        /// CommunityName is the only name in this group with an Error_ key among these properties.
        /// The getter supplies the text but performs no validation of any community name.
        /// </summary>
        public static string HighLevelInterfaceParameter_Error_CommunityName {
            get {
                return ResourceManager.GetString("HighLevelInterfaceParameter_Error_CommunityName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The HliCommandType_Enum_ keys name four values: All, AllButCardAccessAndUserPinChanges,
        /// AllButUserPinChanges and None. They appear alphabetically, so this order need not match
        /// the order of any enumeration these texts describe.
        /// </summary>
        public static string HliCommandType_Enum_All {
            get {
                return ResourceManager.GetString("HliCommandType_Enum_All", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is a longer form of AllButUserPinChanges, but it sorts first because CardAccess
        /// begins with C and UserPinChanges with U. Both literals are looked up independently.
        /// </summary>
        public static string HliCommandType_Enum_AllButCardAccessAndUserPinChanges {
            get {
                return ResourceManager.GetString("HliCommandType_Enum_AllButCardAccessAndUserPinChanges", resourceCulture);
            }
        }
        
        public static string HliCommandType_Enum_AllButUserPinChanges {
            get {
                return ResourceManager.GetString("HliCommandType_Enum_AllButUserPinChanges", resourceCulture);
            }
        }
        
        public static string HliCommandType_Enum_None {
            get {
                return ResourceManager.GetString("HliCommandType_Enum_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is a single word with no prefix or kind segment. It is still passed to the same
        /// lookup with the same culture argument as every other property.
        /// </summary>
        public static string Holidays {
            get {
                return ResourceManager.GetString("Holidays", resourceCulture);
            }
        }
        
        /// <summary>
        /// ImageFile_Incorrect and ImageFile_IncorrectCaption are separate entries. A message and
        /// its caption can therefore be localized independently and read in either order.
        /// </summary>
        public static string ImageFile_Incorrect {
            get {
                return ResourceManager.GetString("ImageFile_Incorrect", resourceCulture);
            }
        }
        
        public static string ImageFile_IncorrectCaption {
            get {
                return ResourceManager.GetString("ImageFile_IncorrectCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// ImportantCardAccessAlarms_Enum_ keys cover three values, Duress, Invalid and Valid.
        /// Duress also appears under ImportantStatusAlarms_Enum_ as a separate key, and the two
        /// texts do not share storage through this code.
        /// </summary>
        public static string ImportantCardAccessAlarms_Enum_Duress {
            get {
                return ResourceManager.GetString("ImportantCardAccessAlarms_Enum_Duress", resourceCulture);
            }
        }
        
        public static string ImportantCardAccessAlarms_Enum_Invalid {
            get {
                return ResourceManager.GetString("ImportantCardAccessAlarms_Enum_Invalid", resourceCulture);
            }
        }
        
        public static string ImportantCardAccessAlarms_Enum_Valid {
            get {
                return ResourceManager.GetString("ImportantCardAccessAlarms_Enum_Valid", resourceCulture);
            }
        }
        
        /// <summary>
        /// ImportantInternalAlarms_Enum_ covers four values: CardAccess, LateToClose, Offline and
        /// Tamper. Each is its own lookup, so adding a fifth value means adding another property
        /// with its own key literal.
        /// </summary>
        public static string ImportantInternalAlarms_Enum_CardAccess {
            get {
                return ResourceManager.GetString("ImportantInternalAlarms_Enum_CardAccess", resourceCulture);
            }
        }
        
        public static string ImportantInternalAlarms_Enum_LateToClose {
            get {
                return ResourceManager.GetString("ImportantInternalAlarms_Enum_LateToClose", resourceCulture);
            }
        }
        
        public static string ImportantInternalAlarms_Enum_Offline {
            get {
                return ResourceManager.GetString("ImportantInternalAlarms_Enum_Offline", resourceCulture);
            }
        }
        
        public static string ImportantInternalAlarms_Enum_Tamper {
            get {
                return ResourceManager.GetString("ImportantInternalAlarms_Enum_Tamper", resourceCulture);
            }
        }
        
        /// <summary>
        /// ImportantStatusAlarms_Enum_ has six values: Duress, FinalSet, ModeChange, PinError,
        /// SubmodeChange and Warning. The Duress text here is looked up under a different key from
        /// ImportantCardAccessAlarms_Enum_Duress, so the two can differ per culture.
        /// </summary>
        public static string ImportantStatusAlarms_Enum_Duress {
            get {
                return ResourceManager.GetString("ImportantStatusAlarms_Enum_Duress", resourceCulture);
            }
        }
        
        public static string ImportantStatusAlarms_Enum_FinalSet {
            get {
                return ResourceManager.GetString("ImportantStatusAlarms_Enum_FinalSet", resourceCulture);
            }
        }
        
        public static string ImportantStatusAlarms_Enum_ModeChange {
            get {
                return ResourceManager.GetString("ImportantStatusAlarms_Enum_ModeChange", resourceCulture);
            }
        }
        
        public static string ImportantStatusAlarms_Enum_PinError {
            get {
                return ResourceManager.GetString("ImportantStatusAlarms_Enum_PinError", resourceCulture);
            }
        }
        
        /// <summary>
        /// SubmodeChange sorts after PinError and before Warning because only its key spelling
        /// decides its position. Nothing here ties it to ModeChange beyond the shared word inside
        /// the name.
        /// </summary>
        public static string ImportantStatusAlarms_Enum_SubmodeChange {
            get {
                return ResourceManager.GetString("ImportantStatusAlarms_Enum_SubmodeChange", resourceCulture);
            }
        }
        
        public static string ImportantStatusAlarms_Enum_Warning {
            get {
                return ResourceManager.GetString("ImportantStatusAlarms_Enum_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        /// Opens a receiver group in which Address, MaxInputPoints, PortUsed, ReceiverType and
        /// TransmitterNumber each have a Description_ key and a Display_ key. Error_, Warning_ and
        /// Enum_ keys for the same prefix follow after them.
        /// </summary>
        public static string Inovonic_Description_Address {
            get {
                return ResourceManager.GetString("Inovonic_Description_Address", resourceCulture);
            }
        }
        
        public static string Inovonic_Description_MaxInputPoints {
            get {
                return ResourceManager.GetString("Inovonic_Description_MaxInputPoints", resourceCulture);
            }
        }
        
        public static string Inovonic_Description_PortUsed {
            get {
                return ResourceManager.GetString("Inovonic_Description_PortUsed", resourceCulture);
            }
        }
        
        public static string Inovonic_Description_ReceiverType {
            get {
                return ResourceManager.GetString("Inovonic_Description_ReceiverType", resourceCulture);
            }
        }
        
        public static string Inovonic_Description_TransmitterNumber {
            get {
                return ResourceManager.GetString("Inovonic_Description_TransmitterNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Display_ keys repeat the five names used in the Description_ keys just above. A
        /// setting's two texts come from two separate lookups that can be fetched independently.
        /// </summary>
        public static string Inovonic_Display_Address {
            get {
                return ResourceManager.GetString("Inovonic_Display_Address", resourceCulture);
            }
        }
        
        public static string Inovonic_Display_MaxInputPoints {
            get {
                return ResourceManager.GetString("Inovonic_Display_MaxInputPoints", resourceCulture);
            }
        }
        
        public static string Inovonic_Display_PortUsed {
            get {
                return ResourceManager.GetString("Inovonic_Display_PortUsed", resourceCulture);
            }
        }
        
        public static string Inovonic_Display_ReceiverType {
            get {
                return ResourceManager.GetString("Inovonic_Display_ReceiverType", resourceCulture);
            }
        }
        
        public static string Inovonic_Display_TransmitterNumber {
            get {
                return ResourceManager.GetString("Inovonic_Display_TransmitterNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the Enum_ segment is followed by the type name ReceiverType and then the value, a
        /// three-part tail. The earlier enum keys such as HashAlgorithmType_Enum_MD5 use only a
        /// two-part tail.
        /// </summary>
        public static string Inovonic_Enum_ReceiverType_EN4000 {
            get {
                return ResourceManager.GetString("Inovonic_Enum_ReceiverType_EN4000", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two ReceiverType values sort by their text. The one starting with E comes before the
        /// one starting with F, whatever order any related enumeration uses.
        /// </summary>
        public static string Inovonic_Enum_ReceiverType_FA400 {
            get {
                return ResourceManager.GetString("Inovonic_Enum_ReceiverType_FA400", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the message is returned. Whether a controller port setting exists is not checked in
        /// this getter.
        /// </summary>
        public static string Inovonic_Error_NoControllerPortUsedSetting {
            get {
                return ResourceManager.GetString("Inovonic_Error_NoControllerPortUsedSetting", resourceCulture);
            }
        }
        
        /// <summary>
        /// X and Y are part of the key name only. This getter supplies no numbers and substitutes
        /// none, so any range shown to a user comes from the stored text or from the caller.
        /// </summary>
        public static string Inovonic_Error_TransmitterNotXToY {
            get {
                return ResourceManager.GetString("Inovonic_Error_TransmitterNotXToY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Warning_ keys for this prefix come after its Error_ keys because of the alphabetical
        /// order. Each one resolves on its own, the same way as the other strings in this class.
        /// </summary>
        public static string Inovonic_Warning_ControllerPortUsedChange {
            get {
                return ResourceManager.GetString("Inovonic_Warning_ControllerPortUsedChange", resourceCulture);
            }
        }
        
        public static string Inovonic_Warning_EditInovonic {
            get {
                return ResourceManager.GetString("Inovonic_Warning_EditInovonic", resourceCulture);
            }
        }
        
        /// <summary>
        /// This prefix has an extra s before the underscore compared with the group above, and that
        /// letter must stay. It sorts after the shorter prefix because the underscore orders before
        /// letters. ApplicationId, LogicalDeviceNumber, ReceiverPollTime, SccResetTime and
        /// SupervisionWindow each have Description_, Display_ and Error_ keys.
        /// </summary>
        public static string InovonicsGeneralParameter_Description_ApplicationId {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Description_ApplicationId", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Description_LogicalDeviceNumber {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Description_LogicalDeviceNumber", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Description_ReceiverPollTime {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Description_ReceiverPollTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// SccResetTime is taken as written in the key. The getter adds nothing to the stored text
        /// and does not interpret the name.
        /// </summary>
        public static string InovonicsGeneralParameter_Description_SccResetTime {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Description_SccResetTime", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Description_SupervisionWindow {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Description_SupervisionWindow", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Display_ApplicationId {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Display_ApplicationId", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Display_LogicalDeviceNumber {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Display_LogicalDeviceNumber", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Display_ReceiverPollTime {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Display_ReceiverPollTime", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Display_SccResetTime {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Display_SccResetTime", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Display_SupervisionWindow {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Display_SupervisionWindow", resourceCulture);
            }
        }
        
        /// <summary>
        /// All five general-parameter names have an Error_ key here. The texts only describe
        /// problems; no value is range-checked in this class.
        /// </summary>
        public static string InovonicsGeneralParameter_Error_ApplicationId {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Error_ApplicationId", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Error_LogicalDeviceNumber {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Error_LogicalDeviceNumber", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Error_ReceiverPollTime {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Error_ReceiverPollTime", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Error_SccResetTime {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Error_SccResetTime", resourceCulture);
            }
        }
        
        public static string InovonicsGeneralParameter_Error_SupervisionWindow {
            get {
                return ResourceManager.GetString("InovonicsGeneralParameter_Error_SupervisionWindow", resourceCulture);
            }
        }
        
        /// <summary>
        /// InovonicsProtocol_ has a single setting, LinkLevel, with just a Description_ key and a
        /// Display_ key and no Error_ key among these properties.
        /// </summary>
        public static string InovonicsProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("InovonicsProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        public static string InovonicsProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("InovonicsProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sorting is by key text, so Input_Boolean_12V comes before Input_Boolean_7V. The
        /// comparison meets the character 1 before 7 and never reads the values as numbers.
        /// </summary>
        public static string Input_Boolean_12V {
            get {
                return ResourceManager.GetString("Input_Boolean_12V", resourceCulture);
            }
        }
        
        public static string Input_Boolean_7V {
            get {
                return ResourceManager.GetString("Input_Boolean_7V", resourceCulture);
            }
        }
        
        /// <summary>
        /// Input_Category_ holds twelve category keys, from Activation to ThirdParty. Each is a
        /// separate lookup, so renaming a category's text never affects the setting keys that
        /// follow.
        /// </summary>
        public static string Input_Category_Activation {
            get {
                return ResourceManager.GetString("Input_Category_Activation", resourceCulture);
            }
        }
        
        public static string Input_Category_AlarmReporting {
            get {
                return ResourceManager.GetString("Input_Category_AlarmReporting", resourceCulture);
            }
        }
        
        public static string Input_Category_Connection {
            get {
                return ResourceManager.GetString("Input_Category_Connection", resourceCulture);
            }
        }
        
        public static string Input_Category_Delay {
            get {
                return ResourceManager.GetString("Input_Category_Delay", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name repeats the prefix word, giving Input_Category_Input. Both words belong to the
        /// literal, and dropping the second one would ask for a different key.
        /// </summary>
        public static string Input_Category_Input {
            get {
                return ResourceManager.GetString("Input_Category_Input", resourceCulture);
            }
        }
        
        /// <summary>
        /// InputGroups follows Input because a key that extends another shorter one sorts after it.
        /// </summary>
        public static string Input_Category_InputGroups {
            get {
                return ResourceManager.GetString("Input_Category_InputGroups", resourceCulture);
            }
        }
        
        public static string Input_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("Input_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string Input_Category_Options {
            get {
                return ResourceManager.GetString("Input_Category_Options", resourceCulture);
            }
        }
        
        public static string Input_Category_SelfTest {
            get {
                return ResourceManager.GetString("Input_Category_SelfTest", resourceCulture);
            }
        }
        
        public static string Input_Category_Settings {
            get {
                return ResourceManager.GetString("Input_Category_Settings", resourceCulture);
            }
        }
        
        public static string Input_Category_TestOptions {
            get {
                return ResourceManager.GetString("Input_Category_TestOptions", resourceCulture);
            }
        }
        
        public static string Input_Category_ThirdParty {
            get {
                return ResourceManager.GetString("Input_Category_ThirdParty", resourceCulture);
            }
        }
        
        /// <summary>
        /// Input_Description_ starts the longest group here. Its names line up with the
        /// Input_Display_ keys further down, and each name's two texts come from separate
        /// properties.
        /// </summary>
        public static string Input_Description_Activation {
            get {
                return ResourceManager.GetString("Input_Description_Activation", resourceCulture);
            }
        }
        
        public static string Input_Description_AntiMaskingRangeReductionDetection {
            get {
                return ResourceManager.GetString("Input_Description_AntiMaskingRangeReductionDetection", resourceCulture);
            }
        }
        
        public static string Input_Description_CameraTestOnDayModeEntry {
            get {
                return ResourceManager.GetString("Input_Description_CameraTestOnDayModeEntry", resourceCulture);
            }
        }
        
        /// <summary>
        /// The description keys have ContactIdCode only. The display keys add ContactIdEventCode,
        /// which has no Description_ partner among these properties.
        /// </summary>
        public static string Input_Description_ContactIdCode {
            get {
                return ResourceManager.GetString("Input_Description_ContactIdCode", resourceCulture);
            }
        }
        
        public static string Input_Description_ControllerId {
            get {
                return ResourceManager.GetString("Input_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string Input_Description_DayDelayAlarmCount {
            get {
                return ResourceManager.GetString("Input_Description_DayDelayAlarmCount", resourceCulture);
            }
        }
        
        public static string Input_Description_DayDelayAlarmTime {
            get {
                return ResourceManager.GetString("Input_Description_DayDelayAlarmTime", resourceCulture);
            }
        }
        
        public static string Input_Description_DebounceTime {
            get {
                return ResourceManager.GetString("Input_Description_DebounceTime", resourceCulture);
            }
        }
        
        public static string Input_Description_DelayBackupReporting {
            get {
                return ResourceManager.GetString("Input_Description_DelayBackupReporting", resourceCulture);
            }
        }
        
        public static string Input_Description_DeviceId {
            get {
                return ResourceManager.GetString("Input_Description_DeviceId", resourceCulture);
            }
        }
        
        public static string Input_Description_DeviceType {
            get {
                return ResourceManager.GetString("Input_Description_DeviceType", resourceCulture);
            }
        }
        
        public static string Input_Description_DisableVoltageSwitchingForInputs {
            get {
                return ResourceManager.GetString("Input_Description_DisableVoltageSwitchingForInputs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Enable7VoltReference and Input_Boolean_7V are different keys. Editing the text of one
        /// leaves the other untouched.
        /// </summary>
        public static string Input_Description_Enable7VoltReference {
            get {
                return ResourceManager.GetString("Input_Description_Enable7VoltReference", resourceCulture);
            }
        }
        
        public static string Input_Description_EnableAbortWindow {
            get {
                return ResourceManager.GetString("Input_Description_EnableAbortWindow", resourceCulture);
            }
        }
        
        public static string Input_Description_EnableAlarmReporting {
            get {
                return ResourceManager.GetString("Input_Description_EnableAlarmReporting", resourceCulture);
            }
        }
        
        public static string Input_Description_EnableGroups {
            get {
                return ResourceManager.GetString("Input_Description_EnableGroups", resourceCulture);
            }
        }
        
        public static string Input_Description_EntryDelay {
            get {
                return ResourceManager.GetString("Input_Description_EntryDelay", resourceCulture);
            }
        }
        
        public static string Input_Description_GroupNumber {
            get {
                return ResourceManager.GetString("Input_Description_GroupNumber", resourceCulture);
            }
        }
        
        public static string Input_Description_InputCategory {
            get {
                return ResourceManager.GetString("Input_Description_InputCategory", resourceCulture);
            }
        }
        
        public static string Input_Description_InputTestCycle {
            get {
                return ResourceManager.GetString("Input_Description_InputTestCycle", resourceCulture);
            }
        }
        
        public static string Input_Description_InversePolarity {
            get {
                return ResourceManager.GetString("Input_Description_InversePolarity", resourceCulture);
            }
        }
        
        public static string Input_Description_IsolationMode {
            get {
                return ResourceManager.GetString("Input_Description_IsolationMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Latched sorts before LatchTamperAlarms although an ordinal compare would put the capital
        /// T first. This shows the properties follow case-insensitive order, the order to keep when
        /// inserting a new entry.
        /// </summary>
        public static string Input_Description_Latched {
            get {
                return ResourceManager.GetString("Input_Description_Latched", resourceCulture);
            }
        }
        
        public static string Input_Description_LatchTamperAlarms {
            get {
                return ResourceManager.GetString("Input_Description_LatchTamperAlarms", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxNoOfIsolatedInputs returns text only. No limit on isolated inputs is counted or
        /// enforced here.
        /// </summary>
        public static string Input_Description_MaxNoOfIsolatedInputs {
            get {
                return ResourceManager.GetString("Input_Description_MaxNoOfIsolatedInputs", resourceCulture);
            }
        }
        
        public static string Input_Description_PhysicalId {
            get {
                return ResourceManager.GetString("Input_Description_PhysicalId", resourceCulture);
            }
        }
        
        public static string Input_Description_ReportAsSupervisory {
            get {
                return ResourceManager.GetString("Input_Description_ReportAsSupervisory", resourceCulture);
            }
        }
        
        public static string Input_Description_ReportChangeWhileInactive {
            get {
                return ResourceManager.GetString("Input_Description_ReportChangeWhileInactive", resourceCulture);
            }
        }
        
        public static string Input_Description_ReportDayLocal {
            get {
                return ResourceManager.GetString("Input_Description_ReportDayLocal", resourceCulture);
            }
        }
        
        public static string Input_Description_ReportDuringTestMode {
            get {
                return ResourceManager.GetString("Input_Description_ReportDuringTestMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportLatchTamperAlarms and LatchTamperAlarms are distinct keys with independent text,
        /// even though one name contains the other.
        /// </summary>
        public static string Input_Description_ReportLatchTamperAlarms {
            get {
                return ResourceManager.GetString("Input_Description_ReportLatchTamperAlarms", resourceCulture);
            }
        }
        
        public static string Input_Description_ReportNightLocal {
            get {
                return ResourceManager.GetString("Input_Description_ReportNightLocal", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportOpenShortCircuit and ReportTroubleAsNormal sort after ReportNightLocal because O
        /// and T come after N. The position follows only the letters after the Report prefix.
        /// </summary>
        public static string Input_Description_ReportOpenShortCircuit {
            get {
                return ResourceManager.GetString("Input_Description_ReportOpenShortCircuit", resourceCulture);
            }
        }
        
        public static string Input_Description_ReportTroubleAsNormal {
            get {
                return ResourceManager.GetString("Input_Description_ReportTroubleAsNormal", resourceCulture);
            }
        }
        
        /// <summary>
        /// SelfTestOnDay and SelfTestOnDayModeEntry share a start but are separate keys. The longer
        /// one sorts second because it extends the shorter key.
        /// </summary>
        public static string Input_Description_SelfTestOnDay {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestOnDay", resourceCulture);
            }
        }
        
        public static string Input_Description_SelfTestOnDayModeEntry {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestOnDayModeEntry", resourceCulture);
            }
        }
        
        public static string Input_Description_SelfTestOnNightModeEntry {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestOnNightModeEntry", resourceCulture);
            }
        }
        
        public static string Input_Description_SelfTestOnTestModeEntry {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestOnTestModeEntry", resourceCulture);
            }
        }
        
        /// <summary>
        /// OffTime sorts before OnTime since f comes before n. The two self-test output texts are
        /// read through separate properties.
        /// </summary>
        public static string Input_Description_SelfTestOutputOffTime {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestOutputOffTime", resourceCulture);
            }
        }
        
        public static string Input_Description_SelfTestOutputOnTime {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestOutputOnTime", resourceCulture);
            }
        }
        
        public static string Input_Description_SelfTestType {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestType", resourceCulture);
            }
        }
        
        public static string Input_Description_SelfTestUsingOutput {
            get {
                return ResourceManager.GetString("Input_Description_SelfTestUsingOutput", resourceCulture);
            }
        }
        
        /// <summary>
        /// SiaCode and ContactIdCode are separate keys whose texts are localized independently.
        /// Neither lookup encodes or checks any code value.
        /// </summary>
        public static string Input_Description_SiaCode {
            get {
                return ResourceManager.GetString("Input_Description_SiaCode", resourceCulture);
            }
        }
        
        public static string Input_Description_SubcategoryFire {
            get {
                return ResourceManager.GetString("Input_Description_SubcategoryFire", resourceCulture);
            }
        }
        
        public static string Input_Description_SubgroupNumber {
            get {
                return ResourceManager.GetString("Input_Description_SubgroupNumber", resourceCulture);
            }
        }
        
        public static string Input_Description_SuspectActivationCounter {
            get {
                return ResourceManager.GetString("Input_Description_SuspectActivationCounter", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key name is used as it stands. The getter does nothing beyond the lookup common to
        /// the whole class.
        /// </summary>
        public static string Input_Description_Vocab {
            get {
                return ResourceManager.GetString("Input_Description_Vocab", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the Input_Display_ keys take the same names as the Input_Description_ keys, in
        /// the same case-insensitive order. A display text and its description are never fetched in
        /// a single call.
        /// </summary>
        public static string Input_Display_Activation {
            get {
                return ResourceManager.GetString("Input_Display_Activation", resourceCulture);
            }
        }
        
        public static string Input_Display_AntiMaskingRangeReductionDetection {
            get {
                return ResourceManager.GetString("Input_Display_AntiMaskingRangeReductionDetection", resourceCulture);
            }
        }
        
        public static string Input_Display_CameraTestOnDayModeEntry {
            get {
                return ResourceManager.GetString("Input_Display_CameraTestOnDayModeEntry", resourceCulture);
            }
        }
        
        public static string Input_Display_ContactIdCode {
            get {
                return ResourceManager.GetString("Input_Display_ContactIdCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Display_ key has no Description_ counterpart among the properties listed here. It
        /// sits between ContactIdCode and ControllerId because of its spelling.
        /// </summary>
        public static string Input_Display_ContactIdEventCode {
            get {
                return ResourceManager.GetString("Input_Display_ContactIdEventCode", resourceCulture);
            }
        }
        
        public static string Input_Display_ControllerId {
            get {
                return ResourceManager.GetString("Input_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string Input_Display_DayDelayAlarmCount {
            get {
                return ResourceManager.GetString("Input_Display_DayDelayAlarmCount", resourceCulture);
            }
        }
        
        public static string Input_Display_DayDelayAlarmTime {
            get {
                return ResourceManager.GetString("Input_Display_DayDelayAlarmTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// DebounceTime returns the text only. Any timing unit shown to a user comes from the
        /// stored string, not from this getter.
        /// </summary>
        public static string Input_Display_DebounceTime {
            get {
                return ResourceManager.GetString("Input_Display_DebounceTime", resourceCulture);
            }
        }
        
        public static string Input_Display_DelayBackupReporting {
            get {
                return ResourceManager.GetString("Input_Display_DelayBackupReporting", resourceCulture);
            }
        }
        
        public static string Input_Display_DeviceId {
            get {
                return ResourceManager.GetString("Input_Display_DeviceId", resourceCulture);
            }
        }
        
        public static string Input_Display_DeviceType {
            get {
                return ResourceManager.GetString("Input_Display_DeviceType", resourceCulture);
            }
        }
        
        public static string Input_Display_DisableVoltageSwitchingForInputs {
            get {
                return ResourceManager.GetString("Input_Display_DisableVoltageSwitchingForInputs", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from Input_Description_Enable7VoltReference. Changing the display text
        /// leaves the description untouched.
        /// </summary>
        public static string Input_Display_Enable7VoltReference {
            get {
                return ResourceManager.GetString("Input_Display_Enable7VoltReference", resourceCulture);
            }
        }
        
        public static string Input_Display_EnableAbortWindow {
            get {
                return ResourceManager.GetString("Input_Display_EnableAbortWindow", resourceCulture);
            }
        }
        
        public static string Input_Display_EnableAlarmReporting {
            get {
                return ResourceManager.GetString("Input_Display_EnableAlarmReporting", resourceCulture);
            }
        }
        
        public static string Input_Display_EnableGroups {
            get {
                return ResourceManager.GetString("Input_Display_EnableGroups", resourceCulture);
            }
        }
        
        public static string Input_Display_EntryDelay {
            get {
                return ResourceManager.GetString("Input_Display_EntryDelay", resourceCulture);
            }
        }
        
        public static string Input_Display_GroupNumber {
            get {
                return ResourceManager.GetString("Input_Display_GroupNumber", resourceCulture);
            }
        }
        
        public static string Input_Display_InputCategory {
            get {
                return ResourceManager.GetString("Input_Display_InputCategory", resourceCulture);
            }
        }
        
        public static string Input_Display_InputTestCycle {
            get {
                return ResourceManager.GetString("Input_Display_InputTestCycle", resourceCulture);
            }
        }
        
        public static string Input_Display_InversePolarity {
            get {
                return ResourceManager.GetString("Input_Display_InversePolarity", resourceCulture);
            }
        }
        
        public static string Input_Display_IsolationMode {
            get {
                return ResourceManager.GetString("Input_Display_IsolationMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Latched again precedes LatchTamperAlarms, matching the case-insensitive order of the
        /// description keys above.
        /// </summary>
        public static string Input_Display_Latched {
            get {
                return ResourceManager.GetString("Input_Display_Latched", resourceCulture);
            }
        }
        
        public static string Input_Display_LatchTamperAlarms {
            get {
                return ResourceManager.GetString("Input_Display_LatchTamperAlarms", resourceCulture);
            }
        }
        
        public static string Input_Display_MaxNoOfIsolatedInputs {
            get {
                return ResourceManager.GetString("Input_Display_MaxNoOfIsolatedInputs", resourceCulture);
            }
        }
        
        public static string Input_Display_PhysicalId {
            get {
                return ResourceManager.GetString("Input_Display_PhysicalId", resourceCulture);
            }
        }
        
        public static string Input_Display_ReportAsSupervisory {
            get {
                return ResourceManager.GetString("Input_Display_ReportAsSupervisory", resourceCulture);
            }
        }
        
        public static string Input_Display_ReportChangeWhileInactive {
            get {
                return ResourceManager.GetString("Input_Display_ReportChangeWhileInactive", resourceCulture);
            }
        }
        
        public static string Input_Display_ReportDayLocal {
            get {
                return ResourceManager.GetString("Input_Display_ReportDayLocal", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportDuringTestMode has a display key and a description key, each looked up with the
        /// culture current at the time it is read.
        /// </summary>
        public static string Input_Display_ReportDuringTestMode {
            get {
                return ResourceManager.GetString("Input_Display_ReportDuringTestMode", resourceCulture);
            }
        }
        
        public static string Input_Display_ReportLatchTamperAlarms {
            get {
                return ResourceManager.GetString("Input_Display_ReportLatchTamperAlarms", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last property in this part of the class follows the same fixed pattern as the rest.
        /// Adding another key means adding another static getter with its own literal, placed in
        /// the same alphabetical order.
        /// </summary>
        public static string Input_Display_ReportNightLocal {
            get {
                return ResourceManager.GetString("Input_Display_ReportNightLocal", resourceCulture);
            }
        }
    }
}
