/*
 * Exposes localized strings for protocol service configuration and its data access errors as
 * static read-only properties. Each getter passes one literal key, spelled exactly like its own
 * property name, together with resourceCulture to ResourceManager.GetString, and returns whatever
 * that lookup yields. Nothing is cached here, so every read performs a fresh lookup and reflects
 * the culture and resource entries in effect at that moment. The properties share only
 * ResourceManager and resourceCulture; no getter reads another, so they can be called in any order
 * and from any number of places.
 */
namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        /// Starts the CpuCardPortDeviceType run, whose keys all begin with
        /// ProtocolServiceConfig_CpuCardPortDeviceType_ followed by a device name. The getter
        /// computes nothing itself and only returns the stored entry, so adding a device type takes
        /// both a new resource entry and a new property whose literal key matches that entry
        /// character for character.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_CommunicationsControllerUnit {
            get {
                // GetString first looks for the key in the resources for resourceCulture. If that
                // culture has no such entry, it falls back through parent cultures to the neutral
                // resources; for example, a request for fr-CA tries fr-CA, then fr, then neutral.
                // If no level holds the key, the call returns null instead of a string, so callers
                // that concatenate or measure the value must allow for null. If resourceCulture is
                // null, the lookup uses the current thread's UI culture.
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_CommunicationsControllerUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adds another device type key under the same prefix; like its neighbours it carries no
        /// logic beyond the single lookup.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_ConfigurationSetupComputer {
            get {
                // The key is typed twice, once as the property name and once as this string
                // literal. A rename that touches only the property leaves the old literal in
                // place, and a literal that no longer matches a stored entry makes the getter
                // return null rather than fail at build time.
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_ConfigurationSetupComputer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter holds no state. Two reads in a row issue two separate lookups, and if
        /// resourceCulture or the thread culture changes between them, the two reads can return
        /// different strings.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_CpuSystem {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_CpuSystem", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same pattern as above: one key, one lookup, result returned unchanged to the caller.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_DiagnosticComputer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_DiagnosticComputer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DigitalReceiver suffix also appears under ExternalConnectionType, LinkLayerProtocol
        /// and NodeType. Those are four distinct keys with four separate entries, so changing the
        /// text of one leaves the other three as they were.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_DigitalReceiver {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_DigitalReceiver", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resource names are matched case-sensitively by default, so the stored entry must use the
        /// same mixed casing as this literal. A key that differs only in letter case makes the
        /// getter return null.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_Emcs {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_Emcs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key length has no effect on the lookup; even long compound keys are a single exact
        /// string match.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_GraphicSystemDisplayComputer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_GraphicSystemDisplayComputer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in this file, this one does not trim, format or otherwise change the
        /// value it gets back.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_Keypad {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_Keypad", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_MxlFirePanelSystem {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_MxlFirePanelSystem", resourceCulture);
            }
        }
        
        /// <summary>
        /// Where a property sits in this file has no effect on lookup, because each entry is found
        /// by its key alone. Moving or re-sorting these properties therefore changes no returned
        /// value.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_SolroviaPortCombiner {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_SolroviaPortCombiner", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property from several places is harmless; each call only reads shared
        /// resources and changes nothing.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_Printer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_Printer", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReceiverCommunicationsPort, ReceiverLine and ReceiverLineCard share a leading part of
        /// their keys, but the lookup does not match prefixes. A request for the ReceiverLine key
        /// never returns the ReceiverLineCard entry, and the reverse is also true.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_ReceiverCommunicationsPort {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_ReceiverCommunicationsPort", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_ReceiverLine {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_ReceiverLine", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_ReceiverLineCard {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_ReceiverLineCard", resourceCulture);
            }
        }
        
        /// <summary>
        /// RemoteCpuSystem and CpuSystem are separate keys, so the two strings can be translated
        /// independently.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_RemoteCpuSystem {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_RemoteCpuSystem", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_Rtu {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_Rtu", resourceCulture);
            }
        }
        
        /// <summary>
        /// Follows the same single-lookup pattern; no validation of the returned text is done here.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_SlaveCpuCard {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_SlaveCpuCard", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_SnaInterface {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_SnaInterface", resourceCulture);
            }
        }
        
        /// <summary>
        /// The longest key in the device type run. It is still one literal, and it must match its
        /// entry exactly, casing included.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_TecomChallengerConfigurationComputer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_TecomChallengerConfigurationComputer", resourceCulture);
            }
        }
        
        /// <summary>
        /// ThirdPartyDevice here and NodeType_ThirdPartyApplication further down are different
        /// keys, so their entries are independent.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_ThirdPartyDevice {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_ThirdPartyDevice", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_TrendBuildingManagementSystem {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_TrendBuildingManagementSystem", resourceCulture);
            }
        }
        
        /// <summary>
        /// Closes the device type run. Digits inside a key, as here, are ordinary characters in the
        /// exact match.
        /// </summary>
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_X25Interface {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_X25Interface", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the CriticalLevel keys. Each one, including the None key further down, returns a
        /// stored entry like any other, not an empty string or a built-in placeholder.
        /// </summary>
        public static string ProtocolServiceConfig_CriticalLevel_Critical {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CriticalLevel_Critical", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CriticalLevel_CriticalGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CriticalLevel_CriticalGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CriticalLevel_CriticalWhenOnline {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CriticalLevel_CriticalWhenOnline", resourceCulture);
            }
        }
        
        /// <summary>
        /// None is an ordinary key. If its entry is absent, the result is null, the same as for any
        /// other missing key, not an empty string.
        /// </summary>
        public static string ProtocolServiceConfig_CriticalLevel_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CriticalLevel_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the Delete keys, which come in pairs: a plain form and a form ending in Question.
        /// Each half of a pair is its own entry, so editing one leaves its partner's text
        /// unchanged.
        /// </summary>
        public static string ProtocolServiceConfig_DeleteControllerPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteControllerPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeleteControllerPortGroupConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteControllerPortGroupConnection", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored text without applying string.Format or any other
        /// arguments. Any values that need to be inserted must be supplied by the caller after
        /// reading the string.
        /// </summary>
        public static string ProtocolServiceConfig_DeleteControllerPortGroupConnectionQuestion {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteControllerPortGroupConnectionQuestion", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeleteControllerPortGroupQuestion {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteControllerPortGroupQuestion", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeleteExternalApplication {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteExternalApplication", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeleteExternalApplicationQuestion {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteExternalApplicationQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// DeletePort and DeletePortGroup are separate keys; the shorter one is not a prefix match
        /// for the longer.
        /// </summary>
        public static string ProtocolServiceConfig_DeletePort {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeletePort", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeletePortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeletePortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeletePortGroupQuestion {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeletePortGroupQuestion", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeletePortQuestion {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeletePortQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ProtocolService pair follows the same plain-and-Question scheme as the pairs above
        /// it.
        /// </summary>
        public static string ProtocolServiceConfig_DeleteProtocolService {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_DeleteProtocolServiceQuestion {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_DeleteProtocolServiceQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the Delivery keys: CanQueue, ImmediateConnect and OnlyIfConnected. They are
        /// independent entries that share only their prefix.
        /// </summary>
        public static string ProtocolServiceConfig_Delivery_CanQueue {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Delivery_CanQueue", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Delivery_ImmediateConnect {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Delivery_ImmediateConnect", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Delivery_OnlyIfConnected {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Delivery_OnlyIfConnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExpandAll and ExpandSelected are two keys looked up separately; neither getter derives
        /// its text from the other.
        /// </summary>
        public static string ProtocolServiceConfig_ExpandAll {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExpandAll", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExpandSelected {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExpandSelected", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExternalApplications has no further segment after the prefix. It is still an exact key,
        /// distinct from the ExternalApplicationType_ entries below.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalApplications {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalApplications", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in Id, while the ExternalConnectionType_ key with the same meaning ends in
        /// ID. Because matching is case-sensitive by default, each spelling must exist as written
        /// in the stored entries.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalApplicationType_ContactId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalApplicationType_ContactId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Gms spelling here and the GMS spelling under ExternalConnectionType are different
        /// keys because letter case counts in the match.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalApplicationType_Gms {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalApplicationType_Gms", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the ExternalConnectionType keys. Several of their suffixes repeat under NodeType
        /// and LinkLayerProtocol, but each prefix makes its own entry.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalConnectionType_BaseStation {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_BaseStation", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_ContactID {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_ContactID", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in Error but sits under ExternalConnectionType, not under the
        /// ProtocolServiceDataAccess_Error_ keys. The getter treats it exactly like its neighbours.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalConnectionType_ControllerOffsetError {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_ControllerOffsetError", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_DigitalReceiver {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_DigitalReceiver", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_GMS {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_GMS", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_IxneDex {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_IxneDex", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another None key. It is separate from the None keys under LinkLayerProtocol, NodeType,
        /// PhysicalLayerProtocol and SessionLayerProtocol, so each can carry different text.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalConnectionType_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// Digits embedded in the key are matched literally, like any other characters.
        /// </summary>
        public static string ProtocolServiceConfig_ExternalConnectionType_Solrovia8003Connection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_Solrovia8003Connection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_SolroviaDirectConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_SolroviaDirectConnection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_Redcare {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_Redcare", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ExternalConnectionType_TransIT {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_TransIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the LinkLayerProtocol keys, one of four layer prefixes along with
        /// PhysicalLayerProtocol and SessionLayerProtocol further down.
        /// </summary>
        public static string ProtocolServiceConfig_LinkLayerProtocol_DigitalReceiver {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_LinkLayerProtocol_DigitalReceiver", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_LinkLayerProtocol_Epcp {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_LinkLayerProtocol_Epcp", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_LinkLayerProtocol_IxneDex {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_LinkLayerProtocol_IxneDex", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_LinkLayerProtocol_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_LinkLayerProtocol_None", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_LinkLayerProtocol_Redcare {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_LinkLayerProtocol_Redcare", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the NodeType keys, the longest run in this file. Each key is still read with its
        /// own independent lookup.
        /// </summary>
        public static string ProtocolServiceConfig_NodeType_Application {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_Application", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_ApplicationInterface {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_ApplicationInterface", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_ApplicationServer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_ApplicationServer", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_BaseStation {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_BaseStation", resourceCulture);
            }
        }
        
        /// <summary>
        /// CommandsController and DialupController share a suffix but not a key, so each has its
        /// own entry.
        /// </summary>
        public static string ProtocolServiceConfig_NodeType_CommandsController {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_CommandsController", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_ContactId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_ContactId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_DialupController {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_DialupController", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_DigitalReceiver {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_DigitalReceiver", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_Gms {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_Gms", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_Logger {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_Logger", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries in this run are not strictly alphabetical, which has no effect because lookup
        /// uses only the key string.
        /// </summary>
        public static string ProtocolServiceConfig_NodeType_MessageBus {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_MessageBus", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_IxneDex {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_IxneDex", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NodeType None key is independent of every other None key in the file.
        /// </summary>
        public static string ProtocolServiceConfig_NodeType_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// NodeType_ProtocolService is a different key from the ProtocolServices and
        /// ProtocolServiceView keys below, despite their shared words.
        /// </summary>
        public static string ProtocolServiceConfig_NodeType_ProtocolService {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_ProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_Redcare {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_Redcare", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_Site {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_Site", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_SystemMonitor {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_SystemMonitor", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_ThirdPartyApplication {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_ThirdPartyApplication", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_NodeType_TransIT {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_NodeType_TransIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the PhysicalLayerProtocol keys: Dialup, None, Serial and TcpIP.
        /// </summary>
        public static string ProtocolServiceConfig_PhysicalLayerProtocol_Dialup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PhysicalLayerProtocol_Dialup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_PhysicalLayerProtocol_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PhysicalLayerProtocol_None", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_PhysicalLayerProtocol_Serial {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PhysicalLayerProtocol_Serial", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells TcpIP with a capital P, while ProtocolServiceController_TcpIpPortNumber
        /// uses TcpIp. Both spellings must match their stored entries exactly.
        /// </summary>
        public static string ProtocolServiceConfig_PhysicalLayerProtocol_TcpIP {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PhysicalLayerProtocol_TcpIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// PortGroup, PortGroups and PortGroupView are three exact keys. A lookup for one never
        /// falls back to another, even though they share a prefix.
        /// </summary>
        public static string ProtocolServiceConfig_PortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_PortGroups {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PortGroups", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_PortGroupView {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PortGroupView", resourceCulture);
            }
        }
        
        /// <summary>
        /// PortLogicalId and ProtocolServiceLogicalId are separate keys with separate entries.
        /// </summary>
        public static string ProtocolServiceConfig_PortLogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_PortLogicalId", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the Priority keys: Primary, Secondary and Tertiary. This file sets no ordering
        /// between them; they are only three string lookups.
        /// </summary>
        public static string ProtocolServiceConfig_Priority_Primary {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Priority_Primary", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Priority_Secondary {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Priority_Secondary", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Priority_Tertiary {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Priority_Tertiary", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain key with a single segment after the prefix, read the same way as the rest.
        /// </summary>
        public static string ProtocolServiceConfig_Properties {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from ProtocolServiceController_LogicalId further down, even though both end in
        /// LogicalId.
        /// </summary>
        public static string ProtocolServiceConfig_ProtocolServiceLogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ProtocolServiceLogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ProtocolServices {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ProtocolServices", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ProtocolServiceView {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ProtocolServiceView", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the SessionLayerProtocol keys, with its own None entry.
        /// </summary>
        public static string ProtocolServiceConfig_SessionLayerProtocol_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SessionLayerProtocol_None", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_SessionLayerProtocol_OpenSolrovia {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SessionLayerProtocol_OpenSolrovia", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_SessionLayerProtocol_Zendenex {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SessionLayerProtocol_Zendenex", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three SetBaseStation keys are looked up independently; the getters only return their
        /// text.
        /// </summary>
        public static string ProtocolServiceConfig_SetBaseStationActive {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SetBaseStationActive", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_SetBaseStationBackup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SetBaseStationBackup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_SetBaseStationTime {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SetBaseStationTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetupConnection and ShowConnections are unrelated keys; neither getter depends on the
        /// other.
        /// </summary>
        public static string ProtocolServiceConfig_SetupConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_SetupConnection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ShowConnections {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ShowConnections", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last key with the ProtocolServiceConfig_ prefix.
        /// </summary>
        public static string ProtocolServiceConfig_UnassignedPorts {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_UnassignedPorts", resourceCulture);
            }
        }
        
        /// <summary>
        /// The prefix changes here to ProtocolServiceConfiguration_. A key written with the shorter
        /// ProtocolServiceConfig_ prefix will not find these entries, because the match is exact.
        /// </summary>
        public static string ProtocolServiceConfiguration_Category_General {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Category_General", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns this entry as stored and fills in nothing, even though the key ends
        /// in Format. Any formatting with arguments happens after the value is returned.
        /// </summary>
        public static string ProtocolServiceConfiguration_ComPortFormat {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_ComPortFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the Description_ keys. Several of their suffixes, such as DisconnectTime and
        /// MaxDeviceConnections, repeat under Error_ and PropertyName_ as separate entries.
        /// </summary>
        public static string ProtocolServiceConfiguration_Description_AllowUnknownDeviceConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_AllowUnknownDeviceConnection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Description_DisconnectTime {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_DisconnectTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Description_HeartbeatTime {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_HeartbeatTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Description_LogBroadcastResponses {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_LogBroadcastResponses", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Description_MaxDeviceConnections {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_MaxDeviceConnections", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Description_PerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_PerformanceCounterEnabled", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Description_SystemId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Description_SystemId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Error_ keys share suffixes with the Description_ and PropertyName_ keys but are
        /// separate entries. Changing an error text leaves the matching description and property
        /// name as they were.
        /// </summary>
        public static string ProtocolServiceConfiguration_Error_DisconnectTime {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Error_DisconnectTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_Error_MaxDeviceConnections {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_Error_MaxDeviceConnections", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the PropertyName_ keys, read with the same single-lookup getter as every other
        /// property here.
        /// </summary>
        public static string ProtocolServiceConfiguration_PropertyName_AllowUnknownDeviceConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_AllowUnknownDeviceConnection", resourceCulture);
            }
        }
        
        /// <summary>
        /// ClusterId, like the other keys, returns null if no stored entry carries this exact name.
        /// </summary>
        public static string ProtocolServiceConfiguration_PropertyName_ClusterId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_ClusterId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_PropertyName_DisconnectTime {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_DisconnectTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_PropertyName_HeartbeatTime {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_HeartbeatTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_PropertyName_LogBroadcastResponses {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_LogBroadcastResponses", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_PropertyName_MaxDeviceConnections {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_MaxDeviceConnections", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_PropertyName_PerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_PerformanceCounterEnabled", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfiguration_PropertyName_SystemId {
            get {
                return ResourceManager.GetString("ProtocolServiceConfiguration_PropertyName_SystemId", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no ProtocolServiceConfig or ProtocolServiceConfiguration prefix; it is the
        /// bare name ProtocolServiceConnections.
        /// </summary>
        public static string ProtocolServiceConnections {
            get {
                return ResourceManager.GetString("ProtocolServiceConnections", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the ProtocolServiceController_ keys. Several of them, such as LogicalId,
        /// PortNumber and Timeout, share words with keys elsewhere but are distinct entries.
        /// </summary>
        public static string ProtocolServiceController_DeliveryType {
            get {
                return ResourceManager.GetString("ProtocolServiceController_DeliveryType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_LinkProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceController_LinkProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceController_LogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_Name {
            get {
                return ResourceManager.GetString("ProtocolServiceController_Name", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_Note {
            get {
                return ResourceManager.GetString("ProtocolServiceController_Note", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_ObjectName {
            get {
                return ResourceManager.GetString("ProtocolServiceController_ObjectName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_PermanentDeviceNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceController_PermanentDeviceNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_PermanentDeviceType {
            get {
                return ResourceManager.GetString("ProtocolServiceController_PermanentDeviceType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_PhysicalProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceController_PhysicalProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        /// PortNumber, SerialPortName and TcpIpPortNumber are three separate keys. Reading one
        /// never yields another's text.
        /// </summary>
        public static string ProtocolServiceController_PortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceController_PortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_SerialPortName {
            get {
                return ResourceManager.GetString("ProtocolServiceController_SerialPortName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_SessionProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceController_SessionProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceController_TcpIpPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceController_TcpIpPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text only. Any number or duration tied to a timeout is handled by the caller,
        /// not by this getter.
        /// </summary>
        public static string ProtocolServiceController_Timeout {
            get {
                return ResourceManager.GetString("ProtocolServiceController_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the ProtocolServiceDataAccess_Error_ keys. Like every getter in this file, these
        /// only fetch text; they do not raise or log anything themselves.
        /// </summary>
        public static string ProtocolServiceDataAccess_Error_CreatingPortObject {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_CreatingPortObject", resourceCulture);
            }
        }
        
        /// <summary>
        /// DeletedError and PortDeleted further down are different keys despite similar wording, so
        /// each needs its own entry.
        /// </summary>
        public static string ProtocolServiceDataAccess_Error_DeletedError {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_DeletedError", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_DeletePortGroupInUse {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_DeletePortGroupInUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins four Duplicate keys: ControllerPortGroup, PortGroup, PortProtocolService and
        /// ProtocolService. Each is looked up separately, and none falls back to another.
        /// </summary>
        public static string ProtocolServiceDataAccess_Error_DuplicateControllerPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicateControllerPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_DuplicatePortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicatePortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_DuplicatePortProtocolService {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicatePortProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_DuplicateProtocolService {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicateProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_PortComIPAddressInUse {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortComIPAddressInUse", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_PortComPortInUse {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortComPortInUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property in the class. It follows the same pattern: one exact key, one lookup, and
        /// the result returned unchanged.
        /// </summary>
        public static string ProtocolServiceDataAccess_Error_PortDeleted {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortDeleted", resourceCulture);
            }
        }
    }
}
