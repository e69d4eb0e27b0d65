/*
 * Supplies localized display text as static read-only string properties. Each getter reads the
 * Resources member with the same name and returns it unchanged; the one exception is
 * FAULT_NoReplyTechnicalNumber. Callers reach the text through ResManager without creating an
 * instance. This part of the class declares no fields and caches nothing, so every read goes back
 * to Resources and returns whatever it yields at that moment. The properties do not depend on each
 * other and can be read in any order.
 */
namespace BRARINIA.ZENRELIA.DotNetResources
{
    /// <summary>
    /// Class to handle the translation of resources
    /// </summary>
    public partial class ResManager
    {

        /// <summary>
        /// The INSTDOC_ properties from here through INSTDOC_UseEnhancedDisablement read different
        /// keys from the unprefixed properties further down, such as UsePrewarning and
        /// RedundantTLON. Editing the text of one entry leaves its counterpart unchanged. Each
        /// getter is a direct member access on Resources, not a lookup by string, so removing or
        /// renaming a key breaks the build instead of failing at run time.
        /// </summary>
        public static string INSTDOC_AlarmResetMethodSingleAutoDisable
        {
            get
            {
                // Returned as is, with no null check, default or trimming. Whatever Resources
                // yields, including null, reaches the caller. The same holds for every getter in
                // this part.
                return Resources.INSTDOC_AlarmResetMethodSingleAutoDisable;
            }
        }
        /// <summary>
        /// This entry and AlarmDelayTimeSeconds further down are separate keys. If both captions
        /// should read the same, both entries have to be edited, because neither property derives
        /// from the other.
        /// </summary>
        public static string INSTDOC_AlarmDelayTimeSeconds
        {
            get
            {
                return Resources.INSTDOC_AlarmDelayTimeSeconds;
            }
        }
        /// <summary>
        /// A single shared entry. Every caller that shows this text gets the same string, so
        /// changing its wording changes it wherever it is used.
        /// </summary>
        public static string INSTDOC_NotUsed
        {
            get
            {
                return Resources.INSTDOC_NotUsed;
            }
        }
        /// <summary>
        /// Counterpart of GlobalResetOfFanControlOutputs below. The two getters read two separate
        /// keys, so a wording change in one is not carried over to the other.
        /// </summary>
        public static string INSTDOC_GlobalResetOfFanControlOutputs
        {
            get
            {
                return Resources.INSTDOC_GlobalResetOfFanControlOutputs;
            }
        }
        /// <summary>
        /// Spelled UseDaylightSaving, while the unprefixed property below is spelled
        /// UseDaylaightSaving. A search for one spelling will not find the other, and each name
        /// must match its own Resources member exactly.
        /// </summary>
        public static string INSTDOC_UseDaylightSaving
        {
            get
            {
                return Resources.INSTDOC_UseDaylightSaving;
            }
        }
        /// <summary>
        /// Reads INSTDOC_UsePrewarning, which is a different entry from the one read by
        /// UsePrewarning below, even though the two names differ only by the prefix.
        /// </summary>
        public static string INSTDOC_UsePrewarning
        {
            get
            {
                return Resources.INSTDOC_UsePrewarning;
            }
        }
        /// <summary>
        /// The INSTDOC_ variant of SilenceSwitchDisablesAlarmDevices. It reads its own key, so
        /// keeping the two wordings aligned is left to whoever edits the resource entries.
        /// </summary>
        public static string INSTDOC_SilenceSwitchDisablesAlarmDevices
        {
            get
            {
                return Resources.INSTDOC_SilenceSwitchDisablesAlarmDevices;
            }
        }
        /// <summary>
        /// Reads INSTDOC_RedundantTLON, not RedundantTLON. The name is used as it stands and must
        /// match the Resources member letter for letter.
        /// </summary>
        public static string INSTDOC_RedundantTLON
        {
            get
            {
                return Resources.INSTDOC_RedundantTLON;
            }
        }
        /// <summary>
        /// The last of the INSTDOC_ properties in this block. Its unprefixed counterpart is named
        /// EnhancedDisablement, not UseEnhancedDisablement, so the pairs do not always share the
        /// same stem after the prefix.
        /// </summary>
        public static string INSTDOC_UseEnhancedDisablement
        {
            get
            {
                return Resources.INSTDOC_UseEnhancedDisablement;
            }
        }
        /// <summary>
        /// A plain pass-through with no prefix. It is read fresh on each access, like every
        /// property here.
        /// </summary>
        public static string UserDefinableText
        {
            get
            {
                return Resources.UserDefinableText;
            }
        }
        /// <summary>
        /// The property and its key share the spelling UseDaylaightSaving. Renaming only one of the
        /// two breaks the build, because the getter names the Resources member directly.
        /// </summary>
        public static string UseDaylaightSaving
        {
            get
            {
                return Resources.UseDaylaightSaving;
            }
        }
        /// <summary>
        /// The unprefixed properties from here to FormTitleSystem form a second set of option
        /// captions. Several of them have an INSTDOC_ twin above that is backed by a separate
        /// resource entry.
        /// </summary>
        public static string SilenceBuzzerWithDoorSwitch
        {
            get
            {
                return Resources.SilenceBuzzerWithDoorSwitch;
            }
        }
        /// <summary>
        /// Returns the entry FlashLEDOnMCP. No INSTDOC_ counterpart appears in this block, so this
        /// entry is its only source.
        /// </summary>
        public static string FlashLEDOnMCP
        {
            get
            {
                return Resources.FlashLEDOnMCP;
            }
        }
        /// <summary>
        /// Reads RedundantTLON, separate from INSTDOC_RedundantTLON above. Changing one entry does
        /// not change the other.
        /// </summary>
        public static string RedundantTLON
        {
            get
            {
                return Resources.RedundantTLON;
            }
        }
        public static string UsePrewarning
        {
            get
            {
                return Resources.UsePrewarning;
            }
        }
        /// <summary>
        /// LatchFaults has no INSTDOC_ counterpart in this block. Its text comes only from this
        /// key.
        /// </summary>
        public static string LatchFaults
        {
            get
            {
                return Resources.LatchFaults;
            }
        }
        public static string GlobalResetOfFanControlOutputs
        {
            get
            {
                return Resources.GlobalResetOfFanControlOutputs;
            }
        }
        /// <summary>
        /// There is one property per tab title and no indexed access. A third page needs both a new
        /// Resources entry and a new property here, because nothing builds the key from the page
        /// number.
        /// </summary>
        public static string SystemFormTabPage1Title
        {
            get
            {
                return Resources.SystemFormTabPage1Title;
            }
        }
        public static string SystemFormTabPage2Title
        {
            get
            {
                return Resources.SystemFormTabPage2Title;
            }
        }
        /// <summary>
        /// Separate from INSTDOC_AlarmDelayTimeSeconds. Both read their own keys directly and share
        /// no value.
        /// </summary>
        public static string AlarmDelayTimeSeconds
        {
            get
            {
                return Resources.AlarmDelayTimeSeconds;
            }
        }
        public static string SilenceSwitchDisablesAlarmDevices
        {
            get
            {
                return Resources.SilenceSwitchDisablesAlarmDevices;
            }
        }
        public static string DoorClosingByTime
        {
            get
            {
                return Resources.DoorClosingByTime;
            }
        }
        /// <summary>
        /// A general-purpose word under the GENERAL_ prefix. It can be reused wherever that word is
        /// shown, so editing it affects every such use.
        /// </summary>
        public static string GENERAL_Active
        {
            get
            {
                return Resources.GENERAL_Active;
            }
        }
        /// <summary>
        /// Only the text is returned. No delay value is stored, checked or converted here, whatever
        /// the name suggests.
        /// </summary>
        public static string MainPowerLossFaultDelayTimeMinutes
        {
            get
            {
                return Resources.MainPowerLossFaultDelayTimeMinutes;
            }
        }
        /// <summary>
        /// Unprefixed counterpart of INSTDOC_UseEnhancedDisablement. Note that it omits the Use
        /// stem.
        /// </summary>
        public static string EnhancedDisablement
        {
            get
            {
                return Resources.EnhancedDisablement;
            }
        }
        public static string FormTitleSystem
        {
            get
            {
                return Resources.FormTitleSystem;
            }
        }
        /// <summary>
        /// The getter keyword is followed by trailing whitespace on its line. This does not affect
        /// the value, which is read from the Resources member of the same name like the others.
        /// </summary>
        public static string INSTDOC_HeaderAddressableBeaconUnits
        {
            get 
            {
                return Resources.INSTDOC_HeaderAddressableBeaconUnits;
            }
        }
        /// <summary>
        /// Message text only. Neither this getter nor LoopUnitAddressMustBeBetween checks an
        /// address or inserts bounds, so any limits shown must come from the entry text itself or
        /// from code that formats it.
        /// </summary>
        public static string LoopUnitAddressExistAlready
        {
            get
            {
                return Resources.LoopUnitAddressExistAlready;
            }
        }
        public static string LoopUnitAddressMustBeBetween
        {
            get
            {
                return Resources.LoopUnitAddressMustBeBetween;
            }
        }
        /// <summary>
        /// Named with a lowercase b in Expansionboards, unlike the ExpansionBoard properties that
        /// follow. The name must match its Resources member exactly as written.
        /// </summary>
        public static string ExpansionboardsCollectionName
        {
            get
            {
                return Resources.ExpansionboardsCollectionName;
            }
        }
        /// <summary>
        /// Two ways of naming a similar message sit side by side:
        /// AnExpansionBoardWithAddressExistAlready here and ExpansionBoardAddressMustBeBetween
        /// next. Each is a fixed key with no shared wording.
        /// </summary>
        public static string AnExpansionBoardWithAddressExistAlready
        {
            get
            {
                return Resources.AnExpansionBoardWithAddressExistAlready;
            }
        }
        public static string ExpansionBoardAddressMustBeBetween
        {
            get
            {
                return Resources.ExpansionBoardAddressMustBeBetween;
            }
        }
        public static string CollectionNameSelectiveAlarmPresentation
        {
            get
            {
                return Resources.CollectionNameSelectiveAlarmPresentation;
            }
        }
        /// <summary>
        /// The display-unit messages mirror the expansion-board ones: one for a duplicate address,
        /// one for a range, and one for a collection name. They are separate entries, so the three
        /// sets can drift apart in wording.
        /// </summary>
        public static string ADisplayUnitWithAddressExistAlready
        {
            get
            {
                return Resources.ADisplayUnitWithAddressExistAlready;
            }
        }
        public static string DisplayUnitAddressMustBeBetween
        {
            get
            {
                return Resources.DisplayUnitAddressMustBeBetween;
            }
        }
        public static string DisplayUnitsCollectionName
        {
            get
            {
                return Resources.DisplayUnitsCollectionName;
            }
        }
        /// <summary>
        /// Returns only the message. No board id is validated here.
        /// </summary>
        public static string IOMatrixBoardIdMustBeBetween
        {
            get
            {
                return Resources.IOMatrixBoardIdMustBeBetween;
            }
        }
        
        public static string InterlockingCombinations
        {
            get
            {
                return Resources.InterlockingCombinations;
            }
        }
        
		/// <summary>
		/// Indented with a tab where its neighbours use spaces. The declaration behaves the same as
		/// the others.
		/// </summary>
		public static string OUTPUT_MediumPriorityOutput
        {
            get
            {
                return Resources.OUTPUT_MediumPriorityOutput;
            }
        }

        
		/// <summary>
		/// The name ends in Pattern. As with every property here, the text is returned as stored,
		/// with no formatting applied by this getter.
		/// </summary>
		public static string UserdefinedPattern
        {
            get
            {
                return Resources.UserdefinedPattern;
            }
        }
        /// <summary>
        /// The language names are themselves resource entries, so their displayed spelling follows
        /// whatever Resources returns, like any other string here.
        /// </summary>
        public static string LanguageSwedish
        {
            get
            {
                return Resources.LanguageSwedish;
            }
        }
        public static string LanguageEnglish
        {
            get
            {
                return Resources.LanguageEnglish;
            }
        }

        /// <summary>
        /// Six FAULT_DU_ entries follow, three for AAU and three for EPU, with matching Fault,
        /// ComFault and SSDFault suffixes. A new suffix for one unit kind needs its own key and
        /// property; nothing derives the other kind's entry.
        /// </summary>
        public static string FAULT_DU_AAUFault
        {
            get
            {
                return Resources.FAULT_DU_AAUFault;
            }
        }
        public static string FAULT_DU_AAUComFault
        {
            get
            {
                return Resources.FAULT_DU_AAUComFault;
            }
        }
        public static string FAULT_DU_AAUSSDFault
        {
            get
            {
                return Resources.FAULT_DU_AAUSSDFault;
            }
        }
        public static string FAULT_DU_EPUFault
        {
            get
            {
                return Resources.FAULT_DU_EPUFault;
            }
        }
        public static string FAULT_DU_EPUComFault
        {
            get
            {
                return Resources.FAULT_DU_EPUComFault;
            }
        }
        public static string FAULT_DU_EPUSSDFault
        {
            get
            {
                return Resources.FAULT_DU_EPUSSDFault;
            }
        }
        /// <summary>
        /// From here on, most FAULT_ names end in Pattern. Each is returned exactly as stored: no
        /// string.Format call or substitution happens in this class, so any placeholder in the text
        /// is filled, if at all, by the code that receives it.
        /// </summary>
        public static string FAULT_ControlUnitExternalPWSFaultPattern
        {
            get
            {
                return Resources.FAULT_ControlUnitExternalPWSFaultPattern;
            }
        }
        /// <summary>
        /// A plain forwarder for the system communication fault text.
        /// </summary>
        public static string FAULT_SystemCommunicationFaultPattern
        {
            get
            {
                return Resources.FAULT_SystemCommunicationFaultPattern;
            }
        }
        /// <summary>
        /// The loop-unit fault patterns that follow each read one fixed key. They differ only in
        /// the resource text, not in how they are fetched.
        /// </summary>
        public static string FAULT_MonitoredOutputLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_MonitoredOutputLoopUnitFaultPattern;
            }
        }
        public static string FAULT_MonitoredInputLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_MonitoredInputLoopUnitFaultPattern;
            }
        }
        public static string FAULT_MonitoredOutputFaultPattern
        {
            get
            {
                return Resources.FAULT_MonitoredOutputFaultPattern;
            }
        }
        public static string FAULT_KeyCabinetFaultPattern
        {
            get
            {
                return Resources.FAULT_KeyCabinetFaultPattern;
            }
        }
        /// <summary>
        /// Compare FAULT_CONTROLUNIT_RestartFaultPattern further down. The two read different keys,
        /// so a restart fault can be worded differently depending on which property the caller
        /// picks.
        /// </summary>
        public static string FAULT_RestartFaultPattern
        {
            get
            {
                return Resources.FAULT_RestartFaultPattern;
            }
        }
        /// <summary>
        /// Unlike every other property in this part, the name and the key differ: the getter drops
        /// the Pattern suffix from its name but reads FAULT_NoReplyTechnicalNumberPattern. A search
        /// for a property of that key's name will not find this one.
        /// </summary>
        public static string FAULT_NoReplyTechnicalNumber
        {
            get
            {
                // The key here carries the Pattern suffix that the property name above does not.
                return Resources.FAULT_NoReplyTechnicalNumberPattern;
            }
        }
        /// <summary>
        /// Mixes the shortened TechNo with the Pattern suffix. The name is used exactly as declared
        /// in Resources.
        /// </summary>
        public static string FAULT_WrongTypeOfUnitTechNoPattern
        {
            get
            {
                return Resources.FAULT_WrongTypeOfUnitTechNoPattern;
            }
        }
        public static string FAULT_GeneralSensorFaultPattern
        {
            get
            {
                return Resources.FAULT_GeneralSensorFaultPattern;
            }
        }
        public static string FAULT_GeneralInputLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_GeneralInputLoopUnitFaultPattern;
            }
        }
        public static string FAULT_OutputLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_OutputLoopUnitFaultPattern;
            }
        }
        public static string FAULT_FuseLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_FuseLoopUnitFaultPattern;
            }
        }
        public static string FAULT_BatteryLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_BatteryLoopUnitFaultPattern;
            }
        }
        public static string FAULT_ChargeLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_ChargeLoopUnitFaultPattern;
            }
        }
        public static string FAULT_EarthLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_EarthLoopUnitFaultPattern;
            }
        }
        /// <summary>
        /// ALFA appears in this name and the next as written. The getter passes the text through,
        /// with nothing else attached.
        /// </summary>
        public static string FAULT_WrongALFAIdLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_WrongALFAIdLoopUnitFaultPattern;
            }
        }
        public static string FAULT_ALFADisplayLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_ALFADisplayLoopUnitFaultPattern;
            }
        }
        /// <summary>
        /// A single pattern for duplicate addresses. It is distinct from the address-already-exists
        /// messages above and reads its own key.
        /// </summary>
        public static string FAULT_DoubleAddressFaultPattern
        {
            get
            {
                return Resources.FAULT_DoubleAddressFaultPattern;
            }
        }
        public static string FAULT_GeneralLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_GeneralLoopUnitFaultPattern;
            }
        }
        public static string FAULT_MainsLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_MainsLoopUnitFaultPattern;
            }
        }
        public static string FAULT_PowerOutLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_PowerOutLoopUnitFaultPattern;
            }
        }
        public static string FAULT_LowVoltageLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_LowVoltageLoopUnitFaultPattern;
            }
        }
        public static string FAULT_ExternalPowerSupplyLoopUnitFaultPattern
        {
            get
            {
                return Resources.FAULT_ExternalPowerSupplyLoopUnitFaultPattern;
            }
        }
        /// <summary>
        /// The NMAST entries (Fuse, OC, SC and LC) are spread across this block rather than placed
        /// together. All of them read keys with the same NMAST infix.
        /// </summary>
        public static string FAULT_FuseNMASTLoopFaultPattern
        {
            get
            {
                return Resources.FAULT_FuseNMASTLoopFaultPattern;
            }
        }
        public static string FAULT_OCNMASTLoopFaultPattern
        {
            get
            {
                return Resources.FAULT_OCNMASTLoopFaultPattern;
            }
        }
        public static string FAULT_InterlockingFaultPattern
        {
            get
            {
                return Resources.FAULT_InterlockingFaultPattern;
            }
        }
        /// <summary>
        /// The _0_1 part of SC_0_1 and OC_0_1 is part of the key names. It is not a parameter; each
        /// property is a fixed entry.
        /// </summary>
        public static string FAULT_SC_0_1FaultPattern
        {
            get
            {
                return Resources.FAULT_SC_0_1FaultPattern;
            }
        }
        public static string FAULT_OC_0_1FaultPattern
        {
            get
            {
                return Resources.FAULT_OC_0_1FaultPattern;
            }
        }
        public static string FAULT_MultipleLoopFaultsPattern
        {
            get
            {
                return Resources.FAULT_MultipleLoopFaultsPattern;
            }
        }
        public static string FAULT_SCNMASTLoopFaultPattern
        {
            get
            {
                return Resources.FAULT_SCNMASTLoopFaultPattern;
            }
        }
        public static string FAULT_LCNMASTLoopFaultPattern
        {
            get
            {
                return Resources.FAULT_LCNMASTLoopFaultPattern;
            }
        }
        public static string FAULT_InternalShortCircuitLoopFaultPattern
        {
            get
            {
                return Resources.FAULT_InternalShortCircuitLoopFaultPattern;
            }
        }
        /// <summary>
        /// This property has no Pattern suffix and differs from
        /// FAULT_ControlUnitExternalPWSFaultPattern above. The two names are close but read
        /// separate keys.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ExternalPWS
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ExternalPWS;
            }
        }
        /// <summary>
        /// The FAULT_CONTROLUNIT_ properties from here to FAULT_CONTROLUNIT_MMICRCFaultPattern each
        /// return one stored pattern. No grouping or severity is attached by this class.
        /// </summary>
        public static string FAULT_CONTROLUNIT_BatteryNotConnectedFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_BatteryNotConnectedFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_LowSystemVoltageFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_LowSystemVoltageFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_ChargeFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ChargeFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_MainsFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_MainsFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_LowMainPWSFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_LowMainPWSFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_HighCurrentConsumptionFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_HighCurrentConsumptionFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_PoolChecksumFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_PoolChecksumFaultPattern;
            }
        }
        /// <summary>
        /// The Delayed Mains and Delayed Battery variants are two separate keys. A caller chooses
        /// between them, because nothing here selects one from a condition.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedMainsFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedMainsFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedBatteryFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedBatteryFaultPattern;
            }
        }
        /// <summary>
        /// Anod here and Chatod in the next property are spelled as they stand in the key names.
        /// They must be matched exactly, in spelling and case, if either is renamed.
        /// </summary>
        public static string FAULT_CONTROLUNIT_EarthFaultToAnodPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_EarthFaultToAnodPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_EarthFaultToChatodPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_EarthFaultToChatodPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_ExternalFuseFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ExternalFuseFaultPattern;
            }
        }
        /// <summary>
        /// Compare FAULT_KeyCabinetFaultPattern above. Sabotage and fault texts for key cabinets
        /// come from distinct keys.
        /// </summary>
        public static string FAULT_CONTROLUNIT_KeyCabinetSabotagePattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_KeyCabinetSabotagePattern;
            }
        }
        public static string FAULT_CONTROLUNIT_RestartFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_RestartFaultPattern;
            }
        }
        /// <summary>
        /// The digits in Board1590 are part of the member name. They are not computed.
        /// </summary>
        public static string FAULT_CONTROLUNIT_Board1590FaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_Board1590FaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_LowBatteryCapacityFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_LowBatteryCapacityFaultPattern;
            }
        }
        
        /// <summary>
        /// There is a blank line with trailing spaces before and after this property. The spacing
        /// has no effect on the value.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ChecksumProgramFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ChecksumProgramFaultPattern;
            }
        }
        
        public static string FAULT_CONTROLUNIT_SSDROMFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_SSDROMFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_SSDRAMFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_SSDRAMFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_RTCRAMFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_RTCRAMFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_SSDSysInfoFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_SSDSysInfoFaultPattern;
            }
        }
        /// <summary>
        /// This entry lacks the Pattern suffix used by its neighbours, and its name starts with a
        /// digit after the underscore. It is still an ordinary key that is read directly.
        /// </summary>
        public static string FAULT_CONTROLUNIT_24VoltageOutput
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_24VoltageOutput;
            }
        }
        public static string FAULT_CONTROLUNIT_ATRFuseFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_ATRFuseFaultPattern;
            }
        }
        /// <summary>
        /// The NoConnectionWith entries for MMI and EBLTalk are separate keys, so the two link
        /// losses can carry independent wording.
        /// </summary>
        public static string FAULT_CONTROLUNIT_NoConnectionWithMMIFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_NoConnectionWithMMIFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_NoConnectionWithEBLTalkFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_NoConnectionWithEBLTalkFaultPattern;
            }
        }
        public static string FAULT_CONTROLUNIT_PrinterFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_PrinterFaultPattern;
            }
        }
        /// <summary>
        /// The last of the FAULT_CONTROLUNIT_ entries, followed by several blank lines before the
        /// LOG_ group.
        /// </summary>
        public static string FAULT_CONTROLUNIT_MMICRCFaultPattern
        {
            get
            {
                return Resources.FAULT_CONTROLUNIT_MMICRCFaultPattern;
            }
        }
        
        
        
        /// <summary>
        /// The LOG_ properties return names for the general, alarm, interlocking and LED-test logs,
        /// as fixed strings.
        /// </summary>
        public static string LOG_GeneralLog
        {
            get
            {
                return Resources.LOG_GeneralLog;
            }
        }
        public static string LOG_AlarmLog
        {
            get
            {
                return Resources.LOG_AlarmLog;
            }
        }
        public static string LOG_InterlockingLog
        {
            get
            {
                return Resources.LOG_InterlockingLog;
            }
        }
        public static string LOG_LEDTestLog
        {
            get
            {
                return Resources.LOG_LEDTestLog;
            }
        }
        /// <summary>
        /// The activated and deactivated LED-test texts are a pair of separate keys. A caller picks
        /// one by state; neither is derived from the other.
        /// </summary>
        public static string LOG_LEDTestActivatedPattern
        {
            get
            {
                return Resources.LOG_LEDTestActivatedPattern;
            }
        }
        public static string LOG_LEDTestDeActivatedPattern
        {
            get
            {
                return Resources.LOG_LEDTestDeActivatedPattern;
            }
        }

        
		/// <summary>
		/// Another tab-indented declaration. The value is fetched from the key
		/// ALARM_SelectedResetPattern and returned unchanged.
		/// </summary>
		public static string ALARM_SelectedResetPattern
        {
            get
            {
                return Resources.ALARM_SelectedResetPattern;
            }
        }
        /// <summary>
        /// An unprefixed pattern. Like the others, any insertion into it happens outside this
        /// getter.
        /// </summary>
        public static string DoesNotExistPattern
        {
            get
            {
                return Resources.DoesNotExistPattern;
            }
        }

        /// <summary>
        /// The MenuString properties supply menu captions. Each declaration line has trailing
        /// spaces, as does the line holding its opening brace, with no effect on the result.
        /// </summary>
        public static string MenuStringTools 
        {           
            get
            {
                return Resources.MenuStringTools;
            }
        }
        public static string MenuStringShowEventLog 
        {           
            get
            {
                return Resources.MenuStringShowEventLog;
            }
        }
        public static string MenuStringNoRecentFiles 
        {           
            get
            {
                return Resources.MenuStringNoRecentFiles;
            }
        }
        public static string MenuStringSystem 
        {           
            get
            {
                return Resources.MenuStringSystem;
            }
        }
        public static string MenuStringTimeChannels 
        {           
            get
            {
                return Resources.MenuStringTimeChannels;
            }
        }
        public static string MenuStringAlarmAlgorithms 
        {           
            get
            {
                return Resources.MenuStringAlarmAlgorithms;
            }
        }
        public static string MenuStringOutputSignalPeriods 
        {           
            get
            {
                return Resources.MenuStringOutputSignalPeriods;
            }
        }
        public static string MenuStringNationalHolidays 
        {           
            get
            {
                return Resources.MenuStringNationalHolidays;
            }
        }
        public static string MenuStringTwoZoneDependencies 
        {           
            get
            {
                return Resources.MenuStringTwoZoneDependencies;
            }
        }
        public static string MenuStringStatistics 
        {           
            get
            {
                return Resources.MenuStringStatistics;
            }
        }
        public static string MenuStringEditAlarmTexts 
        {           
            get
            {
                return Resources.MenuStringEditAlarmTexts;
            }
        }
        /// <summary>
        /// The validate caption is separate from every other menu entry. Changing the wording of
        /// one menu item never touches another.
        /// </summary>
        public static string MenuStringValidate 
        {           
            get
            {
                return Resources.MenuStringValidate;
            }
        }
        /// <summary>
        /// Log on and log off are two keys, distinct from GENERAL_LogOnToControlUnit further down.
        /// Matching wording has to be kept up by hand if it matters.
        /// </summary>
        public static string MenuStringLogOnControlUnit 
        {           
            get
            {
                return Resources.MenuStringLogOnControlUnit;
            }
        }
        public static string MenuStringLogOffControlUnit 
        {           
            get
            {
                return Resources.MenuStringLogOffControlUnit;
            }
        }
        public static string MenuStringSynchronize 
        {           
            get
            {
                return Resources.MenuStringSynchronize;
            }
        }
        /// <summary>
        /// The backup, verify and erase SSD captions read three separate keys.
        /// MenuStringDownloadSSD, further down, is a fourth.
        /// </summary>
        public static string MenuStringBackupSSD 
        {           
            get
            {
                return Resources.MenuStringBackupSSD;
            }
        }
        public static string MenuStringVerifySSD 
        {           
            get
            {
                return Resources.MenuStringVerifySSD;
            }
        }
        public static string MenuStringEraseSSD 
        {           
            get
            {
                return Resources.MenuStringEraseSSD;
            }
        }
        /// <summary>
        /// The two download captions, one of them for display-unit software, are separate entries
        /// even though one name extends the other.
        /// </summary>
        public static string MenuStringDownloadSoftware 
        {           
            get
            {
                return Resources.MenuStringDownloadSoftware;
            }
        }
        public static string MenuStringDownloadDisplayUnitSoftware 
        {           
            get
            {
                return Resources.MenuStringDownloadDisplayUnitSoftware;
            }
        }
        public static string MenuStringOptions 
        {           
            get
            {
                return Resources.MenuStringOptions;
            }
        }
        public static string MenuStringAdvancedFunctions 
        {           
            get
            {
                return Resources.MenuStringAdvancedFunctions;
            }
        }
        
        /// <summary>
        /// The level captions are numbered in their names, as with the tab titles. A further level
        /// needs a new key and property, because nothing indexes them.
        /// </summary>
        public static string MenuStringLevel1 
        {           
            get
            {
                return Resources.MenuStringLevel1;
            }
        }
        public static string MenuStringLevel2 
        {           
            get
            {
                return Resources.MenuStringLevel2;
            }
        }

        /// <summary>
        /// The SSD verification texts (title, button, headers, result and start message) are read
        /// one key each. Whether the check passed is not decided here; the caller chooses between
        /// ChecksumOK and ChecksumDiffers.
        /// </summary>
        public static string FormTitleSSDVerify
        {
            get
            {
                return Resources.FormTitleSSDVerify;
            }
        }
        public static string SSDVerifyButtonLabelVerify
        {
            get
            {
                return Resources.SSDVerifyButtonLabelVerify;
            }
        }
        public static string SSDVerifyControlUnitHeader
        {
            get
            {
                return Resources.SSDVerifyControlUnitHeader;
            }
        }
        /// <summary>
        /// Named with a lowercase h in Versionheader. The name must match its Resources member
        /// exactly.
        /// </summary>
        public static string SSDVerifySoftwareVersionheader
        {
            get
            {
                return Resources.SSDVerifySoftwareVersionheader;
            }
        }
        public static string SSDVerifyChecksumOK
        {
            get
            {
                return Resources.SSDVerifyChecksumOK;
            }
        }
        public static string SSDVerifyChecksumDiffers
        {
            get
            {
                return Resources.SSDVerifyChecksumDiffers;
            }
        }
        public static string SSDVerifyStarted
        {
            get
            {
                return Resources.SSDVerifyStarted;
            }
        }
        /// <summary>
        /// The settings texts follow here: a form title and one caption per option. Each one is a
        /// fixed lookup.
        /// </summary>
        public static string FormTitleWinG3Settings
        {
            get
            {
                return Resources.FormTitleWinG3Settings;
            }
        }
        public static string SettingsOpenMRUAtStartup
        {
            get
            {
                return Resources.SettingsOpenMRUAtStartup;
            }
        }
        public static string SettingsShowTechAddrInTreeView
        {
            get
            {
                return Resources.SettingsShowTechAddrInTreeView;
            }
        }
        public static string SettingsDefaultCOMPort
        {
            get
            {
                return Resources.SettingsDefaultCOMPort;
            }
        }
        public static string SettingsConventionAndDisplayUnitLanguage
        {
            get
            {
                return Resources.SettingsConventionAndDisplayUnitLanguage;
            }
        }
        /// <summary>
        /// A context-menu style group begins here, covering download, properties, delete and the
        /// Add entries. These are plain forwarders like the rest.
        /// </summary>
        public static string MenuStringDownloadSSD
        {
            get
            {
                return Resources.MenuStringDownloadSSD;
            }
        }
        public static string MenuStringProperties
        {
            get
            {
                return Resources.MenuStringProperties;
            }
        }
        public static string MenuStringDelete
        {
            get
            {
                return Resources.MenuStringDelete;
            }
        }
        public static string MenuStringAddControlUnit
        {
            get
            {
                return Resources.MenuStringAddControlUnit;
            }
        }
        /// <summary>
        /// MenuStringAddGeneric reads its own key, separate from the specific Add captions that
        /// follow, such as FanControl and ZoneControl.
        /// </summary>
        public static string MenuStringAddGeneric
        {
            get
            {
                return Resources.MenuStringAddGeneric;
            }
        }
        public static string MenuStringAddFanControl
        {
            get
            {
                return Resources.MenuStringAddFanControl;
            }
        }
        public static string MenuStringAddZoneControl
        {
            get
            {
                return Resources.MenuStringAddZoneControl;
            }
        }
        public static string MenuStringClearLoop
        {
            get
            {
                return Resources.MenuStringClearLoop;
            }
        }
        public static string MenuStringEditAsList
        {
            get
            {
                return Resources.MenuStringEditAsList;
            }
        }
        
        /// <summary>
        /// The numbers inside these Add names are part of the identifiers and are used as they
        /// stand. There is one property per name, with no lookup by number.
        /// </summary>
        public static string MenuStringAddDET84580
        {
            get
            {
                return Resources.MenuStringAddDET84580;
            }
        }
        public static string MenuStringAddRE84581
        {
            get
            {
                return Resources.MenuStringAddRE84581;
            }
        }
        public static string MenuStringAddIOExp4583
        {
            get
            {
                return Resources.MenuStringAddIOExp4583;
            }
        }
        public static string MenuStringAddInterlockingCombination
        {
            get
            {
                return Resources.MenuStringAddInterlockingCombination;
            }
        }
        public static string MenuStringAddInput
        {
            get
            {
                return Resources.MenuStringAddInput;
            }
        }
        public static string MenuStringAddOutput
        {
            get
            {
                return Resources.MenuStringAddOutput;
            }
        }
        public static string MenuStringAddFan
        {
            get
            {
                return Resources.MenuStringAddFan;
            }
        }

        /// <summary>
        /// The declaration has two spaces after string. This does not change the type or the value.
        /// </summary>
        public static string  NumberOfAlarmPointsUpgradedSuccessfully
        {
            get
            {
                return Resources.NumberOfAlarmPointsUpgradedSuccessfully;
            }
        }
        /// <summary>
        /// The success and failure texts for the alarm-point upgrade are two keys. The caller picks
        /// one based on the outcome.
        /// </summary>
        public static string  UpgradeOfNumberOfAlarmPointsFailed
        {
            get
            {
                return Resources.UpgradeOfNumberOfAlarmPointsFailed;
            }
        }
        /// <summary>
        /// The closing brace of this property is indented differently from the others, with a
        /// whitespace-only line before it. The getter itself is an ordinary pass-through.
        /// </summary>
        public static string WrongPassword 
        { 
            get
            {
                return Resources.WrongPassword;
            }
 
         }

        public static string FormTitleUpgradeNumberOfAlarmPoints
        {
            get
            {
                return Resources.FormTitleUpgradeNumberOfAlarmPoints;
            }
        }
        public static string LabelSetNumberOfAlarmPoints
        {
            get
            {
                return Resources.LabelSetNumberOfAlarmPoints;
            }
        }
        /// <summary>
        /// The restart, view binary SSD, software version and upgrade captions are four fixed keys,
        /// ordered here without any relation between them.
        /// </summary>
        public static string MenuStringControlUnitRestart
        {
            get
            {
                return Resources.MenuStringControlUnitRestart;
            }
        }
        public static string MenuStringControlUnitViewBinarySSD
        {
            get
            {
                return Resources.MenuStringControlUnitViewBinarySSD;
            }
        }
        public static string MenuStringControlUnitSoftwareVersion
        {
            get
            {
                return Resources.MenuStringControlUnitSoftwareVersion;
            }
        }
        public static string MenuStringUpgradeNumberOfAlarmPoints
        {
            get
            {
                return Resources.MenuStringUpgradeNumberOfAlarmPoints;
            }
        }
        public static string RadioButtonLabelConsecutiveControlUnits
        {
            get
            {
                return Resources.RadioButtonLabelConsecutiveControlUnits;
            }
        }
        /// <summary>
        /// Four Physical...Greater texts, one per side. Each reads its own key, so the wording is
        /// kept per side in the resource entries.
        /// </summary>
        public static string LabelPrintingPhysicalLeftGreater
        {
            get
            {
                return Resources.LabelPrintingPhysicalLeftGreater;
            }
        }
        public static string LabelPrintingPhysicalRightGreater
        {
            get
            {
                return Resources.LabelPrintingPhysicalRightGreater;
            }
        }
        public static string LabelPrintingPhysicalTopGreater
        {
            get
            {
                return Resources.LabelPrintingPhysicalTopGreater;
            }
        }
        public static string LabelPrintingPhysicalBottomGreater
        {
            get
            {
                return Resources.LabelPrintingPhysicalBottomGreater;
            }
        }
        /// <summary>
        /// Spelled Lable in this name, unlike the LabelPrinting properties around it. It must stay
        /// matched to the Resources member FormTitleLablePrinting.
        /// </summary>
        public static string FormTitleLablePrinting
        {
            get
            {
                return Resources.FormTitleLablePrinting;
            }
        }
        public static string LabelPrintingSelectZoneAddressRange
        {
            get
            {
                return Resources.LabelPrintingSelectZoneAddressRange;
            }
        }
        /// <summary>
        /// Only caption text is returned. No sizes are stored or converted here, whatever unit the
        /// wording names.
        /// </summary>
        public static string LabelPrintingSizesInTenthOfMillimeters
        {
            get
            {
                return Resources.LabelPrintingSizesInTenthOfMillimeters;
            }
        }
        public static string LabelPrintingFont
        {
            get
            {
                return Resources.LabelPrintingFont;
            }
        }
        public static string LabelPrintingSampleZoneAddress
        {
            get
            {
                return Resources.LabelPrintingSampleZoneAddress;
            }
        }
        /// <summary>
        /// From1 and To1 carry a digit suffix in their keys. They return fixed words and take no
        /// range values.
        /// </summary>
        public static string GENERAL_From1
        {
            get
            {
                return Resources.GENERAL_From1;
            }
        }
        public static string GENERAL_To1
        {
            get
            {
                return Resources.GENERAL_To1;
            }
        }
        /// <summary>
        /// The margin, width, height and space captions each read one key. They describe inputs but
        /// do not hold or check any value.
        /// </summary>
        public static string LabelPrintingLeftMargin
        {
            get
            {
                return Resources.LabelPrintingLeftMargin;
            }
        }
        public static string LabelPrintingRightMargin
        {
            get
            {
                return Resources.LabelPrintingRightMargin;
            }
        }
        public static string LabelPrintingTopMargin
        {
            get
            {
                return Resources.LabelPrintingTopMargin;
            }
        }
        public static string LabelPrintingBottomMargin
        {
            get
            {
                return Resources.LabelPrintingBottomMargin;
            }
        }
        public static string LabelPrintingLabelWidth
        {
            get
            {
                return Resources.LabelPrintingLabelWidth;
            }
        }
        public static string LabelPrintingLabelHeight
        {
            get
            {
                return Resources.LabelPrintingLabelHeight;
            }
        }
        public static string LabelPrintingLabelSpace
        {
            get
            {
                return Resources.LabelPrintingLabelSpace;
            }
        }
        public static string LabelPrintingSetAsDefault
        {
            get
            {
                return Resources.LabelPrintingSetAsDefault;
            }
        }
        public static string LabelPrintingMARK0Sheet
        {
            get
            {
                return Resources.LabelPrintingMARK0Sheet;
            }
        }
        /// <summary>
        /// The GENERAL_ button captions can be reused across forms, so changing one affects every
        /// place that reads it.
        /// </summary>
        public static string GENERAL_ButtonFont
        {
            get
            {
                return Resources.GENERAL_ButtonFont;
            }
        }
        public static string GENERAL_ButtonPrint
        {
            get
            {
                return Resources.GENERAL_ButtonPrint;
            }
        }
        public static string GENERAL_ButtonLabelStart
        {
            get
            {
                return Resources.GENERAL_ButtonLabelStart;
            }
        }
        public static string GENERAL_LogOnToControlUnit
        {
            get
            {
                return Resources.GENERAL_LogOnToControlUnit;
            }
        }
        /// <summary>
        /// A pattern returned without formatting. Any count or name it is meant to show must be
        /// inserted by the receiving code.
        /// </summary>
        public static string OutputBufferFullPattern
        {
            get
            {
                return Resources.OutputBufferFullPattern;
            }
        }
        public static string LabelControlUnit
        {
            get
            {
                return Resources.LabelControlUnit;
            }
        }
        public static string LabelStatus
        {
            get
            {
                return Resources.LabelStatus;
            }
        }
        public static string StatusDownloading
        {
            get
            {
                return Resources.StatusDownloading;
            }
        }
        /// <summary>
        /// DisplayUnitPattern and ControlUnitPatternG3, further down, are separate keys. Each is
        /// returned as stored.
        /// </summary>
        public static string DisplayUnitPattern
        {
            get
            {
                return Resources.DisplayUnitPattern;
            }
        }
        public static string FormTitleAlarmAlgorithmList
        {
            get
            {
                return Resources.FormTitleAlarmAlgorithmList;
            }
        }
        public static string FormTitleControlUnitProperties
        {
            get
            {
                return Resources.FormTitleControlUnitProperties;
            }
        }
        /// <summary>
        /// The download outcome texts come in two forms: the short ChecksumError and Timeout, and
        /// the longer Download-prefixed variants. They are separate keys, and nothing here combines
        /// a short text into a long one.
        /// </summary>
        public static string DownloadCompletedSuccessfully
        {
            get
            {
                return Resources.DownloadCompletedSuccessfully;
            }
        }
        public static string ChecksumError
        {
            get
            {
                return Resources.ChecksumError;
            }
        }
        public static string Timeout
        {
            get
            {
                return Resources.Timeout;
            }
        }
        public static string DownloadCompletedWithChecksumError
        {
            get
            {
                return Resources.DownloadCompletedWithChecksumError;
            }
        }
        public static string DownloadTimeout
        {
            get
            {
                return Resources.DownloadTimeout;
            }
        }
        /// <summary>
        /// TooManyLoopUnits and TooManyLoopUnitsOnControlUnit are distinct entries. No count limit
        /// is enforced or stored by these getters.
        /// </summary>
        public static string TooManyLoopUnits
        {
            get
            {
                return Resources.TooManyLoopUnits;
            }
        }
        public static string TooManyLoopUnitsOnControlUnit
        {
            get
            {
                return Resources.TooManyLoopUnitsOnControlUnit;
            }
        }
        /// <summary>
        /// WrongVersion and WrongVersionOfSSD, like Waiting and WaitingForDisplayUnit after them,
        /// pair a general text with a more specific one, each from its own key.
        /// </summary>
        public static string WrongVersion
        {
            get
            {
                return Resources.WrongVersion;
            }
        }
        public static string WrongVersionOfSSD
        {
            get
            {
                return Resources.WrongVersionOfSSD;
            }
        }
        public static string Waiting
        {
            get
            {
                return Resources.Waiting;
            }
        }
        public static string WaitingForDisplayUnit
        {
            get
            {
                return Resources.WaitingForDisplayUnit;
            }
        }
        /// <summary>
        /// ZoneAddressExistAlready and ZoneExistAlready read two keys. The caller decides which
        /// case applies.
        /// </summary>
        public static string ZoneAddressExistAlready
        {
            get
            {
                return Resources.ZoneAddressExistAlready;
            }
        }
        public static string ZoneExistAlready
        {
            get
            {
                return Resources.ZoneExistAlready;
            }
        }
        public static string ControlUnitPatternG3
        {
            get
            {
                return Resources.ControlUnitPatternG3;
            }
        }
        /// <summary>
        /// The selector kinds for control unit, zone and zone address each have a plain entry and a
        /// Sequence entry. DUSelectorKeyCabinet has only the plain one here.
        /// </summary>
        public static string DUSelectorControlUnit
        {
            get
            {
                return Resources.DUSelectorControlUnit;
            }
        }
        public static string DUSelectorControlUnitSequence
        {
            get
            {
                return Resources.DUSelectorControlUnitSequence;
            }
        }
        public static string DUSelectorZone
        {
            get
            {
                return Resources.DUSelectorZone;
            }
        }
        public static string DUSelectorZoneSequence
        {
            get
            {
                return Resources.DUSelectorZoneSequence;
            }
        }
        public static string DUSelectorZoneAddress
        {
            get
            {
                return Resources.DUSelectorZoneAddress;
            }
        }
        public static string DUSelectorZoneAddressSequence
        {
            get
            {
                return Resources.DUSelectorZoneAddressSequence;
            }
        }
        public static string DUSelectorKeyCabinet
        {
            get
            {
                return Resources.DUSelectorKeyCabinet;
            }
        }
        /// <summary>
        /// Five short type names, each with the number built into its property name. There is no
        /// method that maps a numeric type to text, so a caller has to choose among these
        /// properties itself.
        /// </summary>
        public static string LoopUnitTypeNameShort2821
        {
            get
            {
                return Resources.LoopUnitTypeNameShort2821;
            }
        }
        public static string LoopUnitTypeNameShort4301
        {
            get
            {
                return Resources.LoopUnitTypeNameShort4301;
            }
        }
        public static string LoopUnitTypeNameShort3308
        {
            get
            {
                return Resources.LoopUnitTypeNameShort3308;
            }
        }
        public static string LoopUnitTypeNameShort4300
        {
            get
            {
                return Resources.LoopUnitTypeNameShort4300;
            }
        }
        public static string LoopUnitTypeNameShort3333
        {
            get
            {
                return Resources.LoopUnitTypeNameShort3333;
            }
        }
    }
}
