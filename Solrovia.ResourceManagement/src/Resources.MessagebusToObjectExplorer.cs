/*
 * Turns fixed text keys into localized strings through a long run of read-only static properties
 * on the partial Resources class. Each getter passes a key to ResourceManager.GetString together
 * with the shared static resourceCulture field, and returns the result unchanged. The key is
 * spelled exactly like the property's own name. Nothing is cached, checked or transformed on the
 * way, so every read is a fresh lookup. Its result depends on the value resourceCulture holds at
 * that moment and on what the resource store holds for that key. The getters only read
 * ResourceManager and resourceCulture and never assign them, so these properties carry no state of
 * their own.
 */
namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        /// <summary>
        /// Ten MessagebusConfiguration_PropertyName_ keys start here and end with
        /// SubscriberMessageQueueSize. They share one prefix and differ only in the suffix. A
        /// caller that builds a key by joining the prefix and a member name reaches one of these
        /// entries only when its suffix is spelled exactly as written here, because both the
        /// property name and the key literal are typed out by hand.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_HeartbeatFrequency {
            get {
                // The string literal repeats the property name. If the property is renamed and
                // this literal is not, or the other way round, the code still compiles, but the
                // lookup then asks the store for a different entry than the name suggests. Every
                // getter in this class follows this name-equals-key rule, so a mismatch would be
                // the only exception.
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_HeartbeatFrequency", resourceCulture);
            }
        }

        public static string MessagebusConfiguration_PropertyName_HeartbeatTimeout {
            get {
                // There is no null check, default text or fallback between GetString and the
                // caller. Whatever GetString returns, including its result for a key the store
                // does not hold, is handed back as is. Callers that format or display the value
                // must cope with that result themselves.
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_HeartbeatTimeout", resourceCulture);
            }
        }

        /// <summary>
        /// The name ends in LicenseId, but the getter returns only looked-up text. No identifier is
        /// read, stored or checked here. ServerLicenseId, further down this group, works the same
        /// way.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_MachineLicenseId {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_MachineLicenseId", resourceCulture);
            }
        }

        public static string MessagebusConfiguration_PropertyName_MessagebusPerformanceCounterEnabled {
            get {
                // resourceCulture is read again on every call rather than once. Changing that
                // shared static field between two reads of this property can therefore give two
                // different strings for the same key. The getter keeps no copy of an earlier
                // result that could hide the change.
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_MessagebusPerformanceCounterEnabled", resourceCulture);
            }
        }

        /// <summary>
        /// Despite Size in the name, this property returns a string from the store and holds no
        /// numeric limit. Any bound that code elsewhere applies to a bulk copy is not tied to this
        /// text, and changing one does not change the other.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_MessageLoggerBulkCopyMaxSize {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_MessageLoggerBulkCopyMaxSize", resourceCulture);
            }
        }

        /// <summary>
        /// ForceBcpInterval is kept as written in both the property name and the key. The value
        /// returned is text only; no interval is measured or enforced in this getter.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_MessageLoggerForceBcpInterval {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_MessageLoggerForceBcpInterval", resourceCulture);
            }
        }

        public static string MessagebusConfiguration_PropertyName_MessageLoggerPerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_MessageLoggerPerformanceCounterEnabled", resourceCulture);
            }
        }

        /// <summary>
        /// RoutingRetryBand follows the same rule as the rest of the group: one key, the same as
        /// the name, looked up with the shared culture on every read.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_RoutingRetryBand {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_RoutingRetryBand", resourceCulture);
            }
        }

        public static string MessagebusConfiguration_PropertyName_ServerLicenseId {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_ServerLicenseId", resourceCulture);
            }
        }

        /// <summary>
        /// SubscriberMessageQueueSize closes the ten MessagebusConfiguration_PropertyName_ keys.
        /// The next family begins with a differently cased prefix.
        /// </summary>
        public static string MessagebusConfiguration_PropertyName_SubscriberMessageQueueSize {
            get {
                return ResourceManager.GetString("MessagebusConfiguration_PropertyName_SubscriberMessageQueueSize", resourceCulture);
            }
        }

        /// <summary>
        /// Eleven MessageBusSnapshot_ keys run from CollapseAll to WindowText. The prefix writes
        /// Bus with a capital B, while the family above writes Messagebus. These are two separate
        /// key families, so code that builds keys from a prefix must use the casing of the family
        /// it targets to match the literal text here.
        /// </summary>
        public static string MessageBusSnapshot_CollapseAll {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_CollapseAll", resourceCulture);
            }
        }

        /// <summary>
        /// CollapseSelected and ExpandSelected are entries of their own beside CollapseAll and
        /// ExpandAll. The four texts are fetched independently, and none is derived from another.
        /// </summary>
        public static string MessageBusSnapshot_CollapseSelected {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_CollapseSelected", resourceCulture);
            }
        }

        public static string MessageBusSnapshot_ExpandAll {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_ExpandAll", resourceCulture);
            }
        }

        public static string MessageBusSnapshot_ExpandSelected {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_ExpandSelected", resourceCulture);
            }
        }

        public static string MessageBusSnapshot_MessageQueue {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_MessageQueue", resourceCulture);
            }
        }

        /// <summary>
        /// MessageQueueSize is its own key, not MessageQueue with a suffix added in code. Each of
        /// the two is a full lookup of its own, so editing one entry in the store leaves the other
        /// unchanged.
        /// </summary>
        public static string MessageBusSnapshot_MessageQueueSize {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_MessageQueueSize", resourceCulture);
            }
        }

        public static string MessageBusSnapshot_NumberOfSubscriptions {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_NumberOfSubscriptions", resourceCulture);
            }
        }

        /// <summary>
        /// RootPublishers and RootSubscribers are paired names but separate lookups. Nothing in
        /// these getters ties the two texts together.
        /// </summary>
        public static string MessageBusSnapshot_RootPublishers {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_RootPublishers", resourceCulture);
            }
        }

        public static string MessageBusSnapshot_RootSubscribers {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_RootSubscribers", resourceCulture);
            }
        }

        public static string MessageBusSnapshot_ShowProperties {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_ShowProperties", resourceCulture);
            }
        }

        /// <summary>
        /// WindowText is the last MessageBusSnapshot_ key. Like the others, it returns whatever
        /// text the store holds for the current resourceCulture.
        /// </summary>
        public static string MessageBusSnapshot_WindowText {
            get {
                return ResourceManager.GetString("MessageBusSnapshot_WindowText", resourceCulture);
            }
        }

        /// <summary>
        /// Seven MessageFormat_Enum_ keys follow, and one of them is None. A caller that maps an
        /// enum member to text by joining "MessageFormat_Enum_" and the member name finds an entry
        /// only for the seven suffixes written in this group. For example, the member None gives
        /// MessageFormat_Enum_None, which is the key of the property below.
        /// </summary>
        public static string MessageFormat_Enum_ContactId {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_ContactId", resourceCulture);
            }
        }

        public static string MessageFormat_Enum_IxneDex {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_IxneDex", resourceCulture);
            }
        }

        /// <summary>
        /// None is fetched like any other entry. Its text comes from the resource store, not from
        /// an empty or default string in code.
        /// </summary>
        public static string MessageFormat_Enum_None {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_None", resourceCulture);
            }
        }

        public static string MessageFormat_Enum_OpenSolrovia {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_OpenSolrovia", resourceCulture);
            }
        }

        public static string MessageFormat_Enum_Zendenex {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_Zendenex", resourceCulture);
            }
        }

        public static string MessageFormat_Enum_Redcare {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_Redcare", resourceCulture);
            }
        }

        public static string MessageFormat_Enum_Sia {
            get {
                return ResourceManager.GetString("MessageFormat_Enum_Sia", resourceCulture);
            }
        }

        /// <summary>
        /// Two MessageProvider_ keys end in Error. The getters only fetch text. Raising, logging or
        /// showing an error is left to the code that reads these properties.
        /// </summary>
        public static string MessageProvider_PublishCmdError {
            get {
                return ResourceManager.GetString("MessageProvider_PublishCmdError", resourceCulture);
            }
        }

        public static string MessageProvider_SubscribeError {
            get {
                return ResourceManager.GetString("MessageProvider_SubscribeError", resourceCulture);
            }
        }

        /// <summary>
        /// Mezz1Port, Mezz2Port and MezzPort are bare keys without the Prefix_Kind_Member pattern
        /// that most entries here use. Each is still the property name repeated and is looked up on
        /// its own.
        /// </summary>
        public static string Mezz1Port {
            get {
                return ResourceManager.GetString("Mezz1Port", resourceCulture);
            }
        }

        public static string Mezz2Port {
            get {
                return ResourceManager.GetString("Mezz2Port", resourceCulture);
            }
        }

        public static string MezzPort {
            get {
                return ResourceManager.GetString("MezzPort", resourceCulture);
            }
        }

        /// <summary>
        /// Modbus_ has one member, PointNumberOnDevice, with a Description key and a Display key.
        /// The two are separate entries, so changing one text in the store does not change the
        /// other.
        /// </summary>
        public static string Modbus_Description_PointNumberOnDevice {
            get {
                return ResourceManager.GetString("Modbus_Description_PointNumberOnDevice", resourceCulture);
            }
        }

        public static string Modbus_Display_PointNumberOnDevice {
            get {
                return ResourceManager.GetString("Modbus_Display_PointNumberOnDevice", resourceCulture);
            }
        }

        /// <summary>
        /// Five Modbus_Enum_ModbusDeviceType_ keys put the enum type name between Enum_ and the
        /// member name. MessageFormat_Enum_ above puts the member directly after Enum_. A key
        /// builder that works for one family therefore does not work for the other without the
        /// extra type segment.
        /// </summary>
        public static string Modbus_Enum_ModbusDeviceType_Adam4055 {
            get {
                return ResourceManager.GetString("Modbus_Enum_ModbusDeviceType_Adam4055", resourceCulture);
            }
        }

        public static string Modbus_Enum_ModbusDeviceType_Adam4068 {
            get {
                return ResourceManager.GetString("Modbus_Enum_ModbusDeviceType_Adam4068", resourceCulture);
            }
        }

        public static string Modbus_Enum_ModbusDeviceType_HC6000 {
            get {
                return ResourceManager.GetString("Modbus_Enum_ModbusDeviceType_HC6000", resourceCulture);
            }
        }

        public static string Modbus_Enum_ModbusDeviceType_MC521 {
            get {
                return ResourceManager.GetString("Modbus_Enum_ModbusDeviceType_MC521", resourceCulture);
            }
        }

        public static string Modbus_Enum_ModbusDeviceType_Plc {
            get {
                return ResourceManager.GetString("Modbus_Enum_ModbusDeviceType_Plc", resourceCulture);
            }
        }

        /// <summary>
        /// Two ModbusOverSerialGeneralParameter_Boolean_ keys, OneTenthSecond and Second, are
        /// fetched independently. Nothing here chooses between them or holds the flag they might
        /// describe.
        /// </summary>
        public static string ModbusOverSerialGeneralParameter_Boolean_OneTenthSecond {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Boolean_OneTenthSecond", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Boolean_Second {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Boolean_Second", resourceCulture);
            }
        }

        /// <summary>
        /// Five Description keys for this prefix cover InterfaceMode, PollRate, PollRateInSeconds,
        /// ResponseTimeout and TransmissionMode. The five Display keys below match them one for
        /// one, in the same order.
        /// </summary>
        public static string ModbusOverSerialGeneralParameter_Description_InterfaceMode {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Description_InterfaceMode", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Description_PollRate {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Description_PollRate", resourceCulture);
            }
        }

        /// <summary>
        /// PollRateInSeconds is a distinct member from PollRate, with its own Description and
        /// Display entries. No unit conversion or text change happens in code. The two texts differ
        /// only as far as the store makes them differ.
        /// </summary>
        public static string ModbusOverSerialGeneralParameter_Description_PollRateInSeconds {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Description_PollRateInSeconds", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Description_ResponseTimeout {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Description_ResponseTimeout", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Description_TransmissionMode {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Description_TransmissionMode", resourceCulture);
            }
        }

        /// <summary>
        /// The Display keys mirror the five Description keys above. Adding a member to this prefix
        /// means adding a property in both groups so that the pair stays complete.
        /// </summary>
        public static string ModbusOverSerialGeneralParameter_Display_InterfaceMode {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Display_InterfaceMode", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Display_PollRate {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Display_PollRate", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Display_PollRateInSeconds {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Display_PollRateInSeconds", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Display_ResponseTimeout {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Display_ResponseTimeout", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Display_TransmissionMode {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Display_TransmissionMode", resourceCulture);
            }
        }

        /// <summary>
        /// Four Enum keys fall under two enum names. ModbusInterfaceMode has BusMaster and
        /// ListenMode, and ModbusTransmissionMode has Ascii and Controller. As with
        /// ModbusDeviceType, the enum type name sits inside the key between Enum_ and the member.
        /// </summary>
        public static string ModbusOverSerialGeneralParameter_Enum_ModbusInterfaceMode_BusMaster {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Enum_ModbusInterfaceMode_BusMaster", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Enum_ModbusInterfaceMode_ListenMode {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Enum_ModbusInterfaceMode_ListenMode", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Enum_ModbusTransmissionMode_Ascii {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Enum_ModbusTransmissionMode_Ascii", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Enum_ModbusTransmissionMode_Controller {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Enum_ModbusTransmissionMode_Controller", resourceCulture);
            }
        }

        /// <summary>
        /// Two Error keys, PollRateOutOfRange and ResponseTimeoutOutOfRange, return message text
        /// only. The range bounds are not held or checked here, so any limits the text states are
        /// not linked to the check that uses it. There is an Error key for PollRate but none under
        /// the name PollRateInSeconds.
        /// </summary>
        public static string ModbusOverSerialGeneralParameter_Error_PollRateOutOfRange {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Error_PollRateOutOfRange", resourceCulture);
            }
        }

        public static string ModbusOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("ModbusOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        /// ModbusOverSerialProtocol_ has a single member, LinkLevel, with a Description key and a
        /// Display key, fetched separately.
        /// </summary>
        public static string ModbusOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("ModbusOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }

        public static string ModbusOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("ModbusOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }

        /// <summary>
        /// Modem_ covers three members, ForceDownloadModemString, ModemStringToUse and ModemType,
        /// each with a Description and a Display key. Of these, only ModemStringToUse also has an
        /// Error key, further down this group.
        /// </summary>
        public static string Modem_Description_ForceDownloadModemString {
            get {
                return ResourceManager.GetString("Modem_Description_ForceDownloadModemString", resourceCulture);
            }
        }

        public static string Modem_Description_ModemStringToUse {
            get {
                return ResourceManager.GetString("Modem_Description_ModemStringToUse", resourceCulture);
            }
        }

        public static string Modem_Description_ModemType {
            get {
                return ResourceManager.GetString("Modem_Description_ModemType", resourceCulture);
            }
        }

        public static string Modem_Display_ForceDownloadModemString {
            get {
                return ResourceManager.GetString("Modem_Display_ForceDownloadModemString", resourceCulture);
            }
        }

        public static string Modem_Display_ModemStringToUse {
            get {
                return ResourceManager.GetString("Modem_Display_ModemStringToUse", resourceCulture);
            }
        }

        public static string Modem_Display_ModemType {
            get {
                return ResourceManager.GetString("Modem_Display_ModemType", resourceCulture);
            }
        }

        /// <summary>
        /// Modem_Error_ModemStringToUse is the only Error key under the Modem_ prefix. Like every
        /// getter here, it returns text and performs no validation.
        /// </summary>
        public static string Modem_Error_ModemStringToUse {
            get {
                return ResourceManager.GetString("Modem_Error_ModemStringToUse", resourceCulture);
            }
        }

        /// <summary>
        /// ModemDriverParameter_ has fourteen members with both Description and Display keys, from
        /// AnswerOnRedial to TimeToWaitForFirstDataMsg. Ten of those members also have Error keys,
        /// starting with NumberOfRespsBeforeMarkingModemFailed.
        /// </summary>
        public static string ModemDriverParameter_Description_AnswerOnRedial {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_AnswerOnRedial", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_AnswerWithListenOnRedial {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_AnswerWithListenOnRedial", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_DialType {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_DialType", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_ModemSetting {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_ModemSetting", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_NumberOfRespsBeforeMarkingModemFailed {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_NumberOfRespsBeforeMarkingModemFailed", resourceCulture);
            }
        }

        /// <summary>
        /// The key matches the property name character for character. The same member spelling
        /// recurs in the Display and Error keys for NumberOfRingsUntilAswer, so any edit to it has
        /// to be made in all three properties and in their store entries together.
        /// </summary>
        public static string ModemDriverParameter_Description_NumberOfRingsUntilAswer {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_NumberOfRingsUntilAswer", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeAllowedBetweenDataMsg {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeAllowedBetweenDataMsg", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeBetweenDialToneTests {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeBetweenDialToneTests", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeBetweenPollsToModem {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeBetweenPollsToModem", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeBetweenSccResets {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeBetweenSccResets", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeForAckRespToTX {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeForAckRespToTX", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeToWaitForDcdAfterAnswering {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeToWaitForDcdAfterAnswering", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeToWaitForDcdAfterDialing {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeToWaitForDcdAfterDialing", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Description_TimeToWaitForFirstDataMsg {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Description_TimeToWaitForFirstDataMsg", resourceCulture);
            }
        }

        /// <summary>
        /// The fourteen Display keys follow the same member order as the Description keys above, so
        /// each Description property has a Display twin with the same suffix.
        /// </summary>
        public static string ModemDriverParameter_Display_AnswerOnRedial {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_AnswerOnRedial", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_AnswerWithListenOnRedial {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_AnswerWithListenOnRedial", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_DialType {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_DialType", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_ModemSetting {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_ModemSetting", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_NumberOfRespsBeforeMarkingModemFailed {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_NumberOfRespsBeforeMarkingModemFailed", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_NumberOfRingsUntilAswer {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_NumberOfRingsUntilAswer", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeAllowedBetweenDataMsg {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeAllowedBetweenDataMsg", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeBetweenDialToneTests {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeBetweenDialToneTests", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeBetweenPollsToModem {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeBetweenPollsToModem", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeBetweenSccResets {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeBetweenSccResets", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeForAckRespToTX {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeForAckRespToTX", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeToWaitForDcdAfterAnswering {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeToWaitForDcdAfterAnswering", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeToWaitForDcdAfterDialing {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeToWaitForDcdAfterDialing", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Display_TimeToWaitForFirstDataMsg {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Display_TimeToWaitForFirstDataMsg", resourceCulture);
            }
        }

        /// <summary>
        /// The ten Error keys run from here to TimeToWaitForFirstDataMsg. Each pairs with a
        /// Description and a Display key of the same member name. AnswerOnRedial,
        /// AnswerWithListenOnRedial, DialType and ModemSetting are the four members with text but
        /// no Error entry.
        /// </summary>
        public static string ModemDriverParameter_Error_NumberOfRespsBeforeMarkingModemFailed {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_NumberOfRespsBeforeMarkingModemFailed", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_NumberOfRingsUntilAswer {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_NumberOfRingsUntilAswer", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeAllowedBetweenDataMsg {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeAllowedBetweenDataMsg", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeBetweenDialToneTests {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeBetweenDialToneTests", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeBetweenPollsToModem {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeBetweenPollsToModem", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeBetweenSccResets {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeBetweenSccResets", resourceCulture);
            }
        }

        /// <summary>
        /// The uppercase TX at the end of TimeForAckRespToTX is part of the key. It appears the
        /// same way in the Description, Display and Error forms, so all three lookups ask for
        /// matching spellings.
        /// </summary>
        public static string ModemDriverParameter_Error_TimeForAckRespToTX {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeForAckRespToTX", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeToWaitForDcdAfterAnswering {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeToWaitForDcdAfterAnswering", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeToWaitForDcdAfterDialing {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeToWaitForDcdAfterDialing", resourceCulture);
            }
        }

        public static string ModemDriverParameter_Error_TimeToWaitForFirstDataMsg {
            get {
                return ResourceManager.GetString("ModemDriverParameter_Error_TimeToWaitForFirstDataMsg", resourceCulture);
            }
        }

        /// <summary>
        /// ModemString is a bare key with no prefix. It is separate from
        /// Modem_Display_ModemStringToUse and the other Modem_ entries, and fetching one does not
        /// involve the others.
        /// </summary>
        public static string ModemString {
            get {
                return ResourceManager.GetString("ModemString", resourceCulture);
            }
        }

        /// <summary>
        /// Four ModemStringType_Enum_ keys are Default, None, One and Two. The member names are
        /// words, so the text returned for One or Two is whatever the store holds, not a digit
        /// produced in code.
        /// </summary>
        public static string ModemStringType_Enum_Default {
            get {
                return ResourceManager.GetString("ModemStringType_Enum_Default", resourceCulture);
            }
        }

        public static string ModemStringType_Enum_None {
            get {
                return ResourceManager.GetString("ModemStringType_Enum_None", resourceCulture);
            }
        }

        public static string ModemStringType_Enum_One {
            get {
                return ResourceManager.GetString("ModemStringType_Enum_One", resourceCulture);
            }
        }

        public static string ModemStringType_Enum_Two {
            get {
                return ResourceManager.GetString("ModemStringType_Enum_Two", resourceCulture);
            }
        }

        /// <summary>
        /// Twenty-two ModemTypeOption_Enum_ keys run from here to the end of this group. As in
        /// MessageFormat_Enum_, the member name follows Enum_ directly, without an enum type
        /// segment. Each is a full lookup of its own.
        /// </summary>
        public static string ModemTypeOption_Enum_AsciiModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_AsciiModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_AusOptusModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_AusOptusModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_AusTelstraModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_AusTelstraModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_AusVirginModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_AusVirginModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_AusVodaModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_AusVodaModem", resourceCulture);
            }
        }

        /// <summary>
        /// AutoModem is an ordinary entry like its neighbours. Nothing in this getter detects or
        /// picks a modem type; it only returns text.
        /// </summary>
        public static string ModemTypeOption_Enum_AutoModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_AutoModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_CidSiaOverSerialPort {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_CidSiaOverSerialPort", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_DataplexV23Modem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_DataplexV23Modem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_DataplexV34Modem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_DataplexV34Modem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_Dynalink {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_Dynalink", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_FalcomGsmModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_FalcomGsmModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_GenericModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_GenericModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_GsmData {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_GsmData", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_Modem1075 {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_Modem1075", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_MultitechGprs {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_MultitechGprs", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_NetcommE7FandM7F {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_NetcommE7FandM7F", resourceCulture);
            }
        }

        /// <summary>
        /// NoModem is fetched the same way as every other option. No code here treats it as a
        /// default, empty or special choice.
        /// </summary>
        public static string ModemTypeOption_Enum_NoModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_NoModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_Quincraft {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_Quincraft", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_SmartModem {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_SmartModem", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_Tdk222V22ModemChipEia {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_Tdk222V22ModemChipEia", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_VcsIsdnVideoInterface {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_VcsIsdnVideoInterface", resourceCulture);
            }
        }

        public static string ModemTypeOption_Enum_VirtualAccessIsdn {
            get {
                return ResourceManager.GetString("ModemTypeOption_Enum_VirtualAccessIsdn", resourceCulture);
            }
        }

        /// <summary>
        /// Three NewController_ keys, AllowFailed, BlacklistFailed and IgnoreFailed, return text
        /// for separate outcomes. None of them reports whether any action actually failed.
        /// </summary>
        public static string NewController_AllowFailed {
            get {
                return ResourceManager.GetString("NewController_AllowFailed", resourceCulture);
            }
        }

        public static string NewController_BlacklistFailed {
            get {
                return ResourceManager.GetString("NewController_BlacklistFailed", resourceCulture);
            }
        }

        public static string NewController_IgnoreFailed {
            get {
                return ResourceManager.GetString("NewController_IgnoreFailed", resourceCulture);
            }
        }

        /// <summary>
        /// NormalAccessSubReport_ uses DisplayName_ where the other families here use Display_. A
        /// search or key builder keyed on "_Display_" therefore does not reach this member's
        /// display entry.
        /// </summary>
        public static string NormalAccessSubReport_Description_CardId {
            get {
                return ResourceManager.GetString("NormalAccessSubReport_Description_CardId", resourceCulture);
            }
        }

        public static string NormalAccessSubReport_DisplayName_CardId {
            get {
                return ResourceManager.GetString("NormalAccessSubReport_DisplayName_CardId", resourceCulture);
            }
        }

        /// <summary>
        /// ObjectExplorer is a bare key. The six keys after it combine one of three scopes,
        /// Regional, SiteGroup or Site, with Logical or Physical, giving 3 × 2 = 6 entries. The
        /// combination is written out in full for each key and is not composed in code, so adding a
        /// scope means two more keys and two more properties.
        /// </summary>
        public static string ObjectExplorer {
            get {
                return ResourceManager.GetString("ObjectExplorer", resourceCulture);
            }
        }

        public static string ObjectExplorer_RegionalViewLogical {
            get {
                return ResourceManager.GetString("ObjectExplorer_RegionalViewLogical", resourceCulture);
            }
        }

        public static string ObjectExplorer_RegionalViewPhysical {
            get {
                return ResourceManager.GetString("ObjectExplorer_RegionalViewPhysical", resourceCulture);
            }
        }

        public static string ObjectExplorer_SiteGroupViewLogical {
            get {
                return ResourceManager.GetString("ObjectExplorer_SiteGroupViewLogical", resourceCulture);
            }
        }

        public static string ObjectExplorer_SiteGroupViewPhysical {
            get {
                return ResourceManager.GetString("ObjectExplorer_SiteGroupViewPhysical", resourceCulture);
            }
        }

        public static string ObjectExplorer_SiteViewLogical {
            get {
                return ResourceManager.GetString("ObjectExplorer_SiteViewLogical", resourceCulture);
            }
        }

        public static string ObjectExplorer_SiteViewPhysical {
            get {
                return ResourceManager.GetString("ObjectExplorer_SiteViewPhysical", resourceCulture);
            }
        }

        /// <summary>
        /// ObjectExplorerDetail and ObjectExplorerDetail_Items are two keys, and the first is a
        /// prefix of the second. They are looked up independently, and neither text is built from
        /// the other.
        /// </summary>
        public static string ObjectExplorerDetail {
            get {
                return ResourceManager.GetString("ObjectExplorerDetail", resourceCulture);
            }
        }

        public static string ObjectExplorerDetail_Items {
            get {
                return ResourceManager.GetString("ObjectExplorerDetail_Items", resourceCulture);
            }
        }

        /// <summary>
        /// Fourteen ObjectExplorerGeneral_ keys run from here to BmsAction. AlarmUser, Area and
        /// AreaProfile each come in three forms: a base key, a Collection key and a Collection8003
        /// key. Each form is a separate entry.
        /// </summary>
        public static string ObjectExplorerGeneral_AlarmUser {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AlarmUser", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AlarmUserCollection {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AlarmUserCollection", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AlarmUserCollection8003 {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AlarmUserCollection8003", resourceCulture);
            }
        }

        /// <summary>
        /// AnalogueInput appears only as a base key and a Collection key, with no 8003 form. A
        /// caller that appends 8003 to its Collection key asks the store for an entry that has no
        /// property in this group.
        /// </summary>
        public static string ObjectExplorerGeneral_AnalogueInput {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AnalogueInput", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AnalogueInputCollection {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AnalogueInputCollection", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_Area {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_Area", resourceCulture);
            }
        }

        /// <summary>
        /// Area8003Configuration places the number inside the name rather than at the end. For
        /// example, "ObjectExplorerGeneral_AreaCollection" plus "8003" gives the existing key
        /// ObjectExplorerGeneral_AreaCollection8003. But "ObjectExplorerGeneral_Area" plus "8003"
        /// gives ObjectExplorerGeneral_Area8003, which is not one of these keys.
        /// </summary>
        public static string ObjectExplorerGeneral_Area8003Configuration {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_Area8003Configuration", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AreaCollection {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AreaCollection", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AreaCollection8003 {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AreaCollection8003", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AreaProfile {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AreaProfile", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AreaProfileCollection {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AreaProfileCollection", resourceCulture);
            }
        }

        public static string ObjectExplorerGeneral_AreaProfileCollection8003 {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_AreaProfileCollection8003", resourceCulture);
            }
        }

        /// <summary>
        /// BaseStationCollection appears here only in its Collection form. Like the others, it
        /// passes its own name as the key with the shared culture.
        /// </summary>
        public static string ObjectExplorerGeneral_BaseStationCollection {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_BaseStationCollection", resourceCulture);
            }
        }

        /// <summary>
        /// BmsAction is the last key in this part of the class. It follows the same single-lookup
        /// pattern, with no caching or fallback.
        /// </summary>
        public static string ObjectExplorerGeneral_BmsAction {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_BmsAction", resourceCulture);
            }
        }
    }
}
