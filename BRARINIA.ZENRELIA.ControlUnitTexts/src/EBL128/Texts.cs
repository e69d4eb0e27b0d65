/*
 * Exposes a fixed set of texts as read-only static properties and lets callers choose the culture
 * they are read under. Each getter forwards straight to the EBL128Texts member of the same name.
 * SetLanguage writes the static EBL128Texts.Culture, so one call affects what every later property
 * read returns, for every caller that shares the type. No property stores its result: the value is
 * fetched again on each read, so call SetLanguage first and read afterwards. The class keeps no
 * state of its own and returns each text unchanged, leaving any formatting to callers.
 */
using System;
using System.Globalization;
using System.Resources;

namespace BRARINIA.ZENRELIA.ControlUnitTexts.EBL128
{
    /// <summary>
    /// Has only static members, so an instance offers nothing to call. The default public
    /// constructor still exists because the class is not marked static.
    /// </summary>
    public class Texts
    {
        /// <summary>
        /// Builds a CultureInfo from a culture name such as "de-DE" or "sv" and hands it to
        /// EBL128Texts. A null name makes the CultureInfo constructor throw ArgumentNullException,
        /// and an unrecognised name can throw CultureNotFoundException. Either exception escapes to
        /// the caller. Because Culture is static, one caller's choice applies to all callers. Two
        /// threads setting different languages overwrite each other, and whichever assignment runs
        /// last wins.
        /// </summary>
        public static void SetLanguage(String Language)
        {
            // The CultureInfo is fully built before the assignment runs, so a name that throws
            // never reaches EBL128Texts.Culture and the previous culture stays in force. Each call
            // creates a new object, even when the same name is passed twice in a row.
            EBL128Texts.Culture = new System.Globalization.CultureInfo(Language);
        }

        /// <summary>
        /// Like every getter below, this one goes back to EBL128Texts on each read instead of
        /// keeping a copy. After SetLanguage("de-DE"), a fresh read reflects the new culture, while
        /// a string a caller saved earlier still holds the text it had when it was read. There is
        /// no setter, so texts cannot be changed through this class.
        /// </summary>
        public static string AAFZoneAlarmActivated { get { return EBL128Texts.AAFZoneAlarmActivated; } }
        /// <summary>
        /// The two AAFZoneAlarm entries are independent getters. A caller moving between the
        /// Activated and Investigation states must read the other property itself, because neither
        /// getter knows about any state.
        /// </summary>
        public static string AAFZoneAlarmInvestigation { get { return EBL128Texts.AAFZoneAlarmInvestigation; } }
        /// <summary>
        /// The AAU fault entries differ only in the word before Fault. Nothing here checks which
        /// one a caller reads, so picking the wrong property shows another entry's text without any
        /// error.
        /// </summary>
        public static string AAUCommFaultPattern { get { return EBL128Texts.AAUCommFaultPattern; } }
        public static string AAUFaultPattern { get { return EBL128Texts.AAUFaultPattern; } }
        public static string AAUSSDFaultPattern { get { return EBL128Texts.AAUSSDFaultPattern; } }
        /// <summary>
        /// Members ending in Pattern and members ending in String are forwarded in exactly the same
        /// way; the suffix is not acted on here. Whatever EBL128Texts holds is passed through as
        /// is, and any filling-in of values happens in the calling code.
        /// </summary>
        public static string AcknowledgeAlarmCommandEventPattern { get { return EBL128Texts.AcknowledgeAlarmCommandEventPattern; } }
        public static string AcknowledgedFireAlarmEventPattern { get { return EBL128Texts.AcknowledgedFireAlarmEventPattern; } }
        /// <summary>
        /// AcknowledgedString and EventAcknowledgedString use similar words but are separate
        /// entries. Editing one text in EBL128Texts leaves the other unchanged.
        /// </summary>
        public static string AcknowledgedString { get { return EBL128Texts.AcknowledgedString; } }
        public static string AcknowledgeFaultsString { get { return EBL128Texts.AcknowledgeFaultsString; } }
        public static string AcknowledgeSERVICESignalString { get { return EBL128Texts.AcknowledgeSERVICESignalString; } }
        /// <summary>
        /// ActivateAlarmDevices, ActivateATR, ActivateEvent and ActivateFTR each have a DeActivate
        /// counterpart further down, and ActivateTestMode pairs with DeActivateTestMode.
        /// ActivateRealTestMode and the interlocking-output entries have no DeActivate form, so
        /// code that toggles through paired names cannot assume every Activate entry has a
        /// DeActivate partner.
        /// </summary>
        public static string ActivateAlarmDevicesCommandEventString { get { return EBL128Texts.ActivateAlarmDevicesCommandEventString; } }
        public static string ActivateATRCommandEventString { get { return EBL128Texts.ActivateATRCommandEventString; } }
        public static string ActivateEventString { get { return EBL128Texts.ActivateEventString; } }
        public static string ActivateFTRCommandEventString { get { return EBL128Texts.ActivateFTRCommandEventString; } }
        /// <summary>
        /// Three entries share the ActivateInterlockingOutput stem: a CommandEventPattern, a
        /// Pattern and a String. They are three distinct lookups, so changing the text behind one
        /// does not affect the other two.
        /// </summary>
        public static string ActivateInterlockingOutputCommandEventPattern { get { return EBL128Texts.ActivateInterlockingOutputCommandEventPattern; } }
        public static string ActivateInterlockingOutputPattern { get { return EBL128Texts.ActivateInterlockingOutputPattern; } }
        public static string ActivateInterlockingOutputString { get { return EBL128Texts.ActivateInterlockingOutputString; } }
        public static string ActivateRealTestModeCommandEventPattern { get { return EBL128Texts.ActivateRealTestModeCommandEventPattern; } }
        public static string ActivateTestModeCommandEventPattern { get { return EBL128Texts.ActivateTestModeCommandEventPattern; } }
        /// <summary>
        /// Each getter names its EBL128Texts member directly, and that name is resolved at build
        /// time. Removing or renaming AddFaultEventPattern or AddFaultPattern in EBL128Texts stops
        /// the build here, rather than producing a missing text at run time.
        /// </summary>
        public static string AddFaultEventPattern { get { return EBL128Texts.AddFaultEventPattern; } }
        public static string AddFaultPattern { get { return EBL128Texts.AddFaultPattern; } }
        /// <summary>
        /// A read racing with SetLanguage on another thread may see either the old culture or the
        /// new one. Reads that must agree on one language should happen after the language change
        /// has finished.
        /// </summary>
        public static string AddressPattern { get { return EBL128Texts.AddressPattern; } }
        /// <summary>
        /// AlarmDeviceOnOffX and ControlsOnOffX each come as a Pattern entry and a String entry
        /// with the same stem. The getters are identical in form, so the two versions differ only
        /// in what EBL128Texts holds for them.
        /// </summary>
        public static string AlarmDeviceOnOffXPattern { get { return EBL128Texts.AlarmDeviceOnOffXPattern; } }
        public static string AlarmDeviceOnOffXString { get { return EBL128Texts.AlarmDeviceOnOffXString; } }
        /// <summary>
        /// These six AlarmDevices event entries are a plain and a ByKey form each of Blocked and
        /// UnBlocked, plus separate KeyOn and KeyOff entries. The getters share no logic, so the
        /// caller selects the right one purely by property name.
        /// </summary>
        public static string AlarmDevicesBlockedByKeyEventString { get { return EBL128Texts.AlarmDevicesBlockedByKeyEventString; } }
        public static string AlarmDevicesBlockedEventString { get { return EBL128Texts.AlarmDevicesBlockedEventString; } }
        public static string AlarmDevicesKeyOffEventString { get { return EBL128Texts.AlarmDevicesKeyOffEventString; } }
        public static string AlarmDevicesKeyOnEventString { get { return EBL128Texts.AlarmDevicesKeyOnEventString; } }
        public static string AlarmDevicesUnBlockedByKeyEventString { get { return EBL128Texts.AlarmDevicesUnBlockedByKeyEventString; } }
        public static string AlarmDevicesUnBlockedEventString { get { return EBL128Texts.AlarmDevicesUnBlockedEventString; } }
        /// <summary>
        /// The alarm-point and alarm-zone entries form matching triples of Blocked, Normal and
        /// UnBlocked. Point and zone texts are kept apart, so a wording change made for points does
        /// not carry over to zones.
        /// </summary>
        public static string AlarmPointBlockedEventPattern { get { return EBL128Texts.AlarmPointBlockedEventPattern; } }
        public static string AlarmPointNormalEventPattern { get { return EBL128Texts.AlarmPointNormalEventPattern; } }
        public static string AlarmPointUnBlockedEventPattern { get { return EBL128Texts.AlarmPointUnBlockedEventPattern; } }
        public static string AlarmZoneBlockedEventPattern { get { return EBL128Texts.AlarmZoneBlockedEventPattern; } }
        public static string AlarmZoneNormalEventPattern { get { return EBL128Texts.AlarmZoneNormalEventPattern; } }
        public static string AlarmZoneUnBlockedEventPattern { get { return EBL128Texts.AlarmZoneUnBlockedEventPattern; } }
        /// <summary>
        /// Seven AlertAnnunciation entries follow. AlertAnnunciationDisablePattern and
        /// AlertAnnunciationDisabledEventPattern differ by one letter and the word Event. C# treats
        /// them as unrelated names, so a slip between them compiles and silently shows the other
        /// text.
        /// </summary>
        public static string AlertAnnunciationAcknowledgeEventString { get { return EBL128Texts.AlertAnnunciationAcknowledgeEventString; } }
        public static string AlertAnnunciationDisabledEventPattern { get { return EBL128Texts.AlertAnnunciationDisabledEventPattern; } }
        public static string AlertAnnunciationDisablePattern { get { return EBL128Texts.AlertAnnunciationDisablePattern; } }
        public static string AlertAnnunciationDisableString { get { return EBL128Texts.AlertAnnunciationDisableString; } }
        public static string AlertAnnunciationOffPattern { get { return EBL128Texts.AlertAnnunciationOffPattern; } }
        public static string AlertAnnunciationReEnabledEventPattern { get { return EBL128Texts.AlertAnnunciationReEnabledEventPattern; } }
        public static string AlertAnnunciationResetEventString { get { return EBL128Texts.AlertAnnunciationResetEventString; } }
        /// <summary>
        /// The spelling ShutDown here and in ShutDownCommandEventPattern differs from Shutdown in
        /// ShutdownConfirmPattern and ShutdownMenuString. C# names are case-sensitive, so each must
        /// be written exactly as declared, both here and in EBL128Texts.
        /// </summary>
        public static string ApplicationShutDownEventPattern { get { return EBL128Texts.ApplicationShutDownEventPattern; } }
        public static string ApplicationStartupEventPattern { get { return EBL128Texts.ApplicationStartupEventPattern; } }
        /// <summary>
        /// ATRBlockedEventString and ATRUnBlockedEventString are separate from
        /// BlockATRCommandEventString and UnBlockATRCommandEventString further down. Both pairs
        /// exist side by side, and a caller must pick the pair it needs by name.
        /// </summary>
        public static string ATRBlockedEventString { get { return EBL128Texts.ATRBlockedEventString; } }
        public static string ATRFuseFaultPattern { get { return EBL128Texts.ATRFuseFaultPattern; } }
        public static string ATRUnBlockedEventString { get { return EBL128Texts.ATRUnBlockedEventString; } }
        /// <summary>
        /// Most Convention entries have a matching Language entry. AustralianConventionString,
        /// EgyptianConventionString and UAEConventionString are the three without one. Code that
        /// expects a Language counterpart for every Convention member finds none for these three.
        /// </summary>
        public static string AustralianConventionString { get { return EBL128Texts.AustralianConventionString; } }
        public static string AutomaticDisableResetAlarmPointEventPattern { get { return EBL128Texts.AutomaticDisableResetAlarmPointEventPattern; } }
        public static string AutomaticReEnablePattern { get { return EBL128Texts.AutomaticReEnablePattern; } }
        public static string AutomaticReEnableTimePattern { get { return EBL128Texts.AutomaticReEnableTimePattern; } }
        public static string BatteryLoopUnitFaultPattern { get { return EBL128Texts.BatteryLoopUnitFaultPattern; } }
        public static string BatteryNotConnectedFaultPattern { get { return EBL128Texts.BatteryNotConnectedFaultPattern; } }
        public static string BelgiumConventionString { get { return EBL128Texts.BelgiumConventionString; } }
        /// <summary>
        /// The code keeps no link between these Language texts and the culture name passed to
        /// SetLanguage. Reading BelgiumLanguageString does not switch any culture, and the caller
        /// must keep its own mapping from a chosen entry to the name it passes in.
        /// </summary>
        public static string BelgiumLanguageString { get { return EBL128Texts.BelgiumLanguageString; } }
        /// <summary>
        /// Every Block...CommandEvent entry, fifteen in all, has a matching UnBlock...CommandEvent
        /// entry near the end of the class. Declaration order has no effect on lookup, so the two
        /// halves of each pair can sit far apart.
        /// </summary>
        public static string BlockAlarmDevicesCommandEventString { get { return EBL128Texts.BlockAlarmDevicesCommandEventString; } }
        public static string BlockAlarmPointCommandEventPattern { get { return EBL128Texts.BlockAlarmPointCommandEventPattern; } }
        public static string BlockAlarmZoneCommandEventPattern { get { return EBL128Texts.BlockAlarmZoneCommandEventPattern; } }
        public static string BlockATRCommandEventString { get { return EBL128Texts.BlockATRCommandEventString; } }
        public static string BlockControlCommandEventString { get { return EBL128Texts.BlockControlCommandEventString; } }
        public static string BlockExpansionBoardOutputCommandEventPattern { get { return EBL128Texts.BlockExpansionBoardOutputCommandEventPattern; } }
        public static string BlockExtinguisherCommandEventString { get { return EBL128Texts.BlockExtinguisherCommandEventString; } }
        public static string BlockFTRCommandEventString { get { return EBL128Texts.BlockFTRCommandEventString; } }
        public static string BlockInterlockingCommandEventString { get { return EBL128Texts.BlockInterlockingCommandEventString; } }
        public static string BlockInterlockingOutputCommandEventPattern { get { return EBL128Texts.BlockInterlockingOutputCommandEventPattern; } }
        public static string BlockLoopUnitOutputCommandEventPattern { get { return EBL128Texts.BlockLoopUnitOutputCommandEventPattern; } }
        public static string BlockNMASTLoopCommandEventPattern { get { return EBL128Texts.BlockNMASTLoopCommandEventPattern; } }
        public static string BlockROutputCommandEventPattern { get { return EBL128Texts.BlockROutputCommandEventPattern; } }
        public static string BlockSOutputCommandEventPattern { get { return EBL128Texts.BlockSOutputCommandEventPattern; } }
        /// <summary>
        /// BlockUnBlockATR and BlockUnBlockNMASTLoop each come as a Pattern and a String entry.
        /// Unlike the split Block and UnBlock command texts, each of these is a single combined
        /// entry.
        /// </summary>
        public static string BlockUnBlockATRPattern { get { return EBL128Texts.BlockUnBlockATRPattern; } }
        public static string BlockUnBlockATRString { get { return EBL128Texts.BlockUnBlockATRString; } }
        public static string BlockUnBlockNMASTLoopPattern { get { return EBL128Texts.BlockUnBlockNMASTLoopPattern; } }
        public static string BlockUnBlockNMASTLoopString { get { return EBL128Texts.BlockUnBlockNMASTLoopString; } }
        public static string BlockVentilationCommandEventString { get { return EBL128Texts.BlockVentilationCommandEventString; } }
        /// <summary>
        /// BootANMenuString, BootMainMenuString and BootMemoryMenuString are three separate menu
        /// entries next to BootingString. Each is fetched on demand, so a menu redrawn after
        /// SetLanguage picks up the new culture only if its texts are read again.
        /// </summary>
        public static string BootANMenuString { get { return EBL128Texts.BootANMenuString; } }
        public static string BootingString { get { return EBL128Texts.BootingString; } }
        public static string BootMainMenuString { get { return EBL128Texts.BootMainMenuString; } }
        public static string BootMemoryMenuString { get { return EBL128Texts.BootMemoryMenuString; } }
        public static string BulgarianConventionString { get { return EBL128Texts.BulgarianConventionString; } }
        public static string BulgarianLanguageString { get { return EBL128Texts.BulgarianLanguageString; } }
        public static string CalculatingChecksumsString { get { return EBL128Texts.CalculatingChecksumsString; } }
        public static string CalibrationInProgressString { get { return EBL128Texts.CalibrationInProgressString; } }
        public static string CalibrationOutputsCommandEventPattern { get { return EBL128Texts.CalibrationOutputsCommandEventPattern; } }
        public static string CalibrationOutputsString { get { return EBL128Texts.CalibrationOutputsString; } }
        /// <summary>
        /// ChangeAuthorization1String and ChangeAuthorization2String are numbered only in their
        /// names. There is no indexer or lookup by number, so a caller that needs to choose between
        /// them at run time must map the number to the property itself.
        /// </summary>
        public static string ChangeAuthorization1String { get { return EBL128Texts.ChangeAuthorization1String; } }
        public static string ChangeAuthorization2String { get { return EBL128Texts.ChangeAuthorization2String; } }
        public static string ChangeAuthorizationCodeCommandEventPattern { get { return EBL128Texts.ChangeAuthorizationCodeCommandEventPattern; } }
        public static string ChangeAuthorizationCodeFailedString { get { return EBL128Texts.ChangeAuthorizationCodeFailedString; } }
        public static string ChangeAuthorizationForPCPattern { get { return EBL128Texts.ChangeAuthorizationForPCPattern; } }
        public static string ChangeAuthorizationForPCString { get { return EBL128Texts.ChangeAuthorizationForPCString; } }
        public static string ChangeAuthorizationPattern { get { return EBL128Texts.ChangeAuthorizationPattern; } }
        public static string ChargeFaultPattern { get { return EBL128Texts.ChargeFaultPattern; } }
        public static string ChargeLoopUnitFaultPattern { get { return EBL128Texts.ChargeLoopUnitFaultPattern; } }
        public static string CheckingProgramMemoryString { get { return EBL128Texts.CheckingProgramMemoryString; } }
        public static string ChecksumProgramFaultPattern { get { return EBL128Texts.ChecksumProgramFaultPattern; } }
        public static string ChineseConventionString { get { return EBL128Texts.ChineseConventionString; } }
        public static string ChineseLanguageString { get { return EBL128Texts.ChineseLanguageString; } }
        public static string ClearWeeklyAveragePattern { get { return EBL128Texts.ClearWeeklyAveragePattern; } }
        public static string ClearWeeklyAverageString { get { return EBL128Texts.ClearWeeklyAverageString; } }
        /// <summary>
        /// The four COMLoopServiceMode event entries (Off, OnA, OnB, OnBoth) take no parameter. The
        /// caller chooses which mode's text to show by choosing the property.
        /// </summary>
        public static string COMLoopServiceModeOffEventPattern { get { return EBL128Texts.COMLoopServiceModeOffEventPattern; } }
        public static string COMLoopServiceModeOnAEventPattern { get { return EBL128Texts.COMLoopServiceModeOnAEventPattern; } }
        public static string COMLoopServiceModeOnBEventPattern { get { return EBL128Texts.COMLoopServiceModeOnBEventPattern; } }
        public static string COMLoopServiceModeOnBothEventPattern { get { return EBL128Texts.COMLoopServiceModeOnBothEventPattern; } }
        public static string ConfigurationList1Pattern { get { return EBL128Texts.ConfigurationList1Pattern; } }
        public static string ControlBlockedEventString { get { return EBL128Texts.ControlBlockedEventString; } }
        public static string ControlsOnOffXPattern { get { return EBL128Texts.ControlsOnOffXPattern; } }
        public static string ControlsOnOffXString { get { return EBL128Texts.ControlsOnOffXString; } }
        public static string ControlUnBlockedEventString { get { return EBL128Texts.ControlUnBlockedEventString; } }
        public static string CzechConventionString { get { return EBL128Texts.CzechConventionString; } }
        public static string CzechLanguageString { get { return EBL128Texts.CzechLanguageString; } }
        public static string DanishConventionString { get { return EBL128Texts.DanishConventionString; } }
        public static string DanishLanguageString { get { return EBL128Texts.DanishLanguageString; } }
        public static string DateNumberAndVersionOfSSDString { get { return EBL128Texts.DateNumberAndVersionOfSSDString; } }
        public static string DeActivateAlarmDevicesCommandEventString { get { return EBL128Texts.DeActivateAlarmDevicesCommandEventString; } }
        public static string DeActivateATRCommandEventString { get { return EBL128Texts.DeActivateATRCommandEventString; } }
        public static string DeActivateEventString { get { return EBL128Texts.DeActivateEventString; } }
        public static string DeActivateFTRCommandEventString { get { return EBL128Texts.DeActivateFTRCommandEventString; } }
        public static string DeActivateTestModeCommandEventPattern { get { return EBL128Texts.DeActivateTestModeCommandEventPattern; } }
        /// <summary>
        /// The entries ending in FireAlarmEventPattern are spread across the class: Delayed,
        /// Acknowledged, HighHeat, Isolated, Much, PreFire, TestMode, the WaitFor group and the
        /// plain FireAlarmEventPattern. Their position has no meaning, so a search by that suffix
        /// finds them all.
        /// </summary>
        public static string DelayedFireAlarmEventPattern { get { return EBL128Texts.DelayedFireAlarmEventPattern; } }
        public static string DetectorRemovedFaultPattern { get { return EBL128Texts.DetectorRemovedFaultPattern; } }
        public static string DirtySensorActivateEventPattern { get { return EBL128Texts.DirtySensorActivateEventPattern; } }
        public static string DirtySensorDeActivateEventPattern { get { return EBL128Texts.DirtySensorDeActivateEventPattern; } }
        public static string DirtySensorPattern { get { return EBL128Texts.DirtySensorPattern; } }
        /// <summary>
        /// The Disable... entries and the Disabled... entries are distinct sets with near-identical
        /// names, for example DisableZonePattern and DisabledZonePattern. Each resolves to its own
        /// EBL128Texts member.
        /// </summary>
        public static string DisableAddressPattern { get { return EBL128Texts.DisableAddressPattern; } }
        public static string DisableAddressString { get { return EBL128Texts.DisableAddressString; } }
        public static string DisabledAddressByTimeChannelPattern { get { return EBL128Texts.DisabledAddressByTimeChannelPattern; } }
        public static string DisabledAddressPattern { get { return EBL128Texts.DisabledAddressPattern; } }
        public static string DisabledAlarmDevicesBySwitchPattern { get { return EBL128Texts.DisabledAlarmDevicesBySwitchPattern; } }
        /// <summary>
        /// The seven DisabledAll... entries have no ReEnableAll... counterparts, unlike the
        /// single-object Disable and ReEnable pairs. Code that mirrors disable texts with re-enable
        /// texts has nothing to pair these with.
        /// </summary>
        public static string DisabledAllAlarmDevicesPattern { get { return EBL128Texts.DisabledAllAlarmDevicesPattern; } }
        public static string DisabledAllControlOutputsPattern { get { return EBL128Texts.DisabledAllControlOutputsPattern; } }
        public static string DisabledAllExtinguisherOutputsPattern { get { return EBL128Texts.DisabledAllExtinguisherOutputsPattern; } }
        public static string DisabledAllFaultAlarmTransmittersPattern { get { return EBL128Texts.DisabledAllFaultAlarmTransmittersPattern; } }
        public static string DisabledAllFireAlarmTransmittersPattern { get { return EBL128Texts.DisabledAllFireAlarmTransmittersPattern; } }
        public static string DisabledAllFireVentilationOutputsPattern { get { return EBL128Texts.DisabledAllFireVentilationOutputsPattern; } }
        public static string DisabledAllInterlockingOutputsPattern { get { return EBL128Texts.DisabledAllInterlockingOutputsPattern; } }
        public static string DisabledATRRoutingEquipmentString { get { return EBL128Texts.DisabledATRRoutingEquipmentString; } }
        public static string DisableDeviceTypePattern { get { return EBL128Texts.DisableDeviceTypePattern; } }
        public static string DisableDeviceTypeString { get { return EBL128Texts.DisableDeviceTypeString; } }
        public static string DisabledExpansionBoardOutputPattern { get { return EBL128Texts.DisabledExpansionBoardOutputPattern; } }
        public static string DisabledFaultAlarmTransmittersBySwitchPattern { get { return EBL128Texts.DisabledFaultAlarmTransmittersBySwitchPattern; } }
        public static string DisabledFireAlarmTransmittersBySwitchPattern { get { return EBL128Texts.DisabledFireAlarmTransmittersBySwitchPattern; } }
        public static string DisabledFTRRoutingEquipmentString { get { return EBL128Texts.DisabledFTRRoutingEquipmentString; } }
        public static string DisabledInterlockingOutputPattern { get { return EBL128Texts.DisabledInterlockingOutputPattern; } }
        public static string DisabledLoopUnitOutputPattern { get { return EBL128Texts.DisabledLoopUnitOutputPattern; } }
        public static string DisabledROutputPattern { get { return EBL128Texts.DisabledROutputPattern; } }
        public static string DisabledSOutputPattern { get { return EBL128Texts.DisabledSOutputPattern; } }
        public static string DisabledZonePattern { get { return EBL128Texts.DisabledZonePattern; } }
        public static string DisableExpansionBoardOutputPattern { get { return EBL128Texts.DisableExpansionBoardOutputPattern; } }
        public static string DisableInterlockingOutputPattern { get { return EBL128Texts.DisableInterlockingOutputPattern; } }
        public static string DisableInterlockingOutputString { get { return EBL128Texts.DisableInterlockingOutputString; } }
        public static string DisableLoopUnitOutputPattern { get { return EBL128Texts.DisableLoopUnitOutputPattern; } }
        public static string DisableOutputPattern { get { return EBL128Texts.DisableOutputPattern; } }
        public static string DisableOutputString { get { return EBL128Texts.DisableOutputString; } }
        /// <summary>
        /// DisablePointX and DisableZoneX each have a Pattern and a String form, and so do
        /// ReEnablePointX and ReEnableZoneX further down. That gives four stems with two forms
        /// each, all independent of one another.
        /// </summary>
        public static string DisablePointXPattern { get { return EBL128Texts.DisablePointXPattern; } }
        public static string DisablePointXString { get { return EBL128Texts.DisablePointXString; } }
        public static string DisableReEnableString { get { return EBL128Texts.DisableReEnableString; } }
        public static string DisableROutputPattern { get { return EBL128Texts.DisableROutputPattern; } }
        public static string DisableSOutputPattern { get { return EBL128Texts.DisableSOutputPattern; } }
        public static string DisableZonePattern { get { return EBL128Texts.DisableZonePattern; } }
        public static string DisableZoneString { get { return EBL128Texts.DisableZoneString; } }
        public static string DisableZoneXPattern { get { return EBL128Texts.DisableZoneXPattern; } }
        public static string DisableZoneXString { get { return EBL128Texts.DisableZoneXString; } }
        public static string DisconnectionByTCPattern { get { return EBL128Texts.DisconnectionByTCPattern; } }
        /// <summary>
        /// DisconnectReconnectZoneLineInputPattern is a single combined entry. Separate Disconnect
        /// and Reconnect command and pattern entries also exist, so the combined text and the
        /// single-action texts can be worded independently.
        /// </summary>
        public static string DisconnectReconnectZoneLineInputPattern { get { return EBL128Texts.DisconnectReconnectZoneLineInputPattern; } }
        public static string DisconnectZoneLineInputCommandEventPattern { get { return EBL128Texts.DisconnectZoneLineInputCommandEventPattern; } }
        public static string DisconnectZoneLineInputPattern { get { return EBL128Texts.DisconnectZoneLineInputPattern; } }
        public static string DisconnectZoneLineInputString { get { return EBL128Texts.DisconnectZoneLineInputString; } }
        public static string DisplayAlarmsString { get { return EBL128Texts.DisplayAlarmsString; } }
        public static string DisplayDisablementString { get { return EBL128Texts.DisplayDisablementString; } }
        public static string DisplayFaultsString { get { return EBL128Texts.DisplayFaultsString; } }
        public static string DisplayLoopCurrentString { get { return EBL128Texts.DisplayLoopCurrentString; } }
        /// <summary>
        /// The Left and Right loop-statistics texts are separate entries, and nothing here relates
        /// their lengths or joins them. Any code that places them side by side must deal with
        /// whatever each one holds.
        /// </summary>
        public static string DisplayLoopStatisticsLeftPattern { get { return EBL128Texts.DisplayLoopStatisticsLeftPattern; } }
        public static string DisplayLoopStatisticsRightPattern { get { return EBL128Texts.DisplayLoopStatisticsRightPattern; } }
        public static string DisplayLoopStatisticsString { get { return EBL128Texts.DisplayLoopStatisticsString; } }
        public static string DisplayNMASTLoopCurrentPattern { get { return EBL128Texts.DisplayNMASTLoopCurrentPattern; } }
        public static string DoneString { get { return EBL128Texts.DoneString; } }
        public static string DownloadFaultString { get { return EBL128Texts.DownloadFaultString; } }
        public static string DownloadingCompletedString { get { return EBL128Texts.DownloadingCompletedString; } }
        /// <summary>
        /// DownloadInProgressPatter must be spelled exactly this way both here and in EBL128Texts.
        /// Correcting the spelling on only one side breaks the build, and changing it here also
        /// breaks every caller that uses the current name.
        /// </summary>
        public static string DownloadInProgressPatter { get { return EBL128Texts.DownloadInProgressPatter; } }
        public static string DUReadyForDownloadEventPattern { get { return EBL128Texts.DUReadyForDownloadEventPattern; } }
        public static string EarthFaultToAnodPattern { get { return EBL128Texts.EarthFaultToAnodPattern; } }
        public static string EarthFaultToChatodPattern { get { return EBL128Texts.EarthFaultToChatodPattern; } }
        public static string EarthLoopUnitFaultPattern { get { return EBL128Texts.EarthLoopUnitFaultPattern; } }
        public static string EBL128Pattern { get { return EBL128Texts.EBL128Pattern; } }
        public static string EgyptianConventionString { get { return EBL128Texts.EgyptianConventionString; } }
        public static string EndDUSSDDataEventPattern { get { return EBL128Texts.EndDUSSDDataEventPattern; } }
        public static string EndDUSSDUploadEventPattern { get { return EBL128Texts.EndDUSSDUploadEventPattern; } }
        public static string EndSSDDataEventPattern { get { return EBL128Texts.EndSSDDataEventPattern; } }
        public static string EnglishConventionString { get { return EBL128Texts.EnglishConventionString; } }
        public static string EnglishLanguageString { get { return EBL128Texts.EnglishLanguageString; } }
        /// <summary>
        /// AAU, EPU and FBP each have a CommFault, a plain Fault and an SSDFault pattern. The nine
        /// getters are independent, so adding a fourth kind of fault for one of them does not add
        /// it for the others.
        /// </summary>
        public static string EPUCommFaultPattern { get { return EBL128Texts.EPUCommFaultPattern; } }
        public static string EPUFaultPattern { get { return EBL128Texts.EPUFaultPattern; } }
        public static string EPUSSDFaultPattern { get { return EBL128Texts.EPUSSDFaultPattern; } }
        public static string ErasingSSDFlashString { get { return EBL128Texts.ErasingSSDFlashString; } }
        public static string ErasingSSWString { get { return EBL128Texts.ErasingSSWString; } }
        public static string ErasingSysInfoString { get { return EBL128Texts.ErasingSysInfoString; } }
        public static string ErasingTextsString { get { return EBL128Texts.ErasingTextsString; } }
        public static string EvacuateString { get { return EBL128Texts.EvacuateString; } }
        public static string EventAcknowledgedString { get { return EBL128Texts.EventAcknowledgedString; } }
        public static string EventPattern { get { return EBL128Texts.EventPattern; } }
        /// <summary>
        /// Eight ExpansionBoard fault and blocked-state entries follow. As with every other text
        /// here, choosing which one applies to a given condition is done by the caller.
        /// </summary>
        public static string ExpansionBoardGeneralFaultPattern { get { return EBL128Texts.ExpansionBoardGeneralFaultPattern; } }
        public static string ExpansionBoardInputFaultPattern { get { return EBL128Texts.ExpansionBoardInputFaultPattern; } }
        public static string ExpansionBoardNoReplyFaultPattern { get { return EBL128Texts.ExpansionBoardNoReplyFaultPattern; } }
        public static string ExpansionBoardOutputBlockedEventPattern { get { return EBL128Texts.ExpansionBoardOutputBlockedEventPattern; } }
        public static string ExpansionBoardOutputFaultPattern { get { return EBL128Texts.ExpansionBoardOutputFaultPattern; } }
        public static string ExpansionBoardOutputUnBlockedEventPattern { get { return EBL128Texts.ExpansionBoardOutputUnBlockedEventPattern; } }
        public static string ExpansionBoardSupervisedInputFaultPattern { get { return EBL128Texts.ExpansionBoardSupervisedInputFaultPattern; } }
        public static string ExpansionBoardWrongTypeFaultPattern { get { return EBL128Texts.ExpansionBoardWrongTypeFaultPattern; } }
        public static string ExternalFuseFaultPattern { get { return EBL128Texts.ExternalFuseFaultPattern; } }
        public static string ExternalPowerSupplyDelayedBatteryFaultPattern { get { return EBL128Texts.ExternalPowerSupplyDelayedBatteryFaultPattern; } }
        public static string ExternalPowerSupplyDelayedMainsFaultPattern { get { return EBL128Texts.ExternalPowerSupplyDelayedMainsFaultPattern; } }
        public static string ExternalPowerSupplyInputFaultPattern { get { return EBL128Texts.ExternalPowerSupplyInputFaultPattern; } }
        public static string ExternalProgrammableTextFaultPattern { get { return EBL128Texts.ExternalProgrammableTextFaultPattern; } }
        public static string ExternalPWSFaultPattern { get { return EBL128Texts.ExternalPWSFaultPattern; } }
        public static string ExternalPWSFuseFaultPattern { get { return EBL128Texts.ExternalPWSFuseFaultPattern; } }
        public static string ExtinguisherBlockedEventString { get { return EBL128Texts.ExtinguisherBlockedEventString; } }
        public static string ExtinguisherUnBlockedEventString { get { return EBL128Texts.ExtinguisherUnBlockedEventString; } }
        public static string ExtinguishingSystemFaultPattern { get { return EBL128Texts.ExtinguishingSystemFaultPattern; } }
        public static string FactorySettingsFaultPattern { get { return EBL128Texts.FactorySettingsFaultPattern; } }
        public static string FanControlFaultPattern { get { return EBL128Texts.FanControlFaultPattern; } }
        public static string FaultWarningRoutingEquipmentFaultPattern { get { return EBL128Texts.FaultWarningRoutingEquipmentFaultPattern; } }
        /// <summary>
        /// The FBP1587 door entries use Opened and Closed, while MainDoorOpenEventPattern and
        /// MainDoorCloseEventPattern use Open and Close. The names differ in tense and must each be
        /// matched exactly.
        /// </summary>
        public static string FBP1587DoorClosedPattern { get { return EBL128Texts.FBP1587DoorClosedPattern; } }
        public static string FBP1587DoorOpenedPattern { get { return EBL128Texts.FBP1587DoorOpenedPattern; } }
        public static string FBPCommFaultPattern { get { return EBL128Texts.FBPCommFaultPattern; } }
        public static string FBPFaultPattern { get { return EBL128Texts.FBPFaultPattern; } }
        public static string FBPSSDFaultPattern { get { return EBL128Texts.FBPSSDFaultPattern; } }
        public static string FBSilenceSwitchFaultPattern { get { return EBL128Texts.FBSilenceSwitchFaultPattern; } }
        /// <summary>
        /// FinishConventionString and FinishLanguageString are used as spelled. Their getters
        /// follow the same pattern as the other language entries.
        /// </summary>
        public static string FinishConventionString { get { return EBL128Texts.FinishConventionString; } }
        public static string FinishLanguageString { get { return EBL128Texts.FinishLanguageString; } }
        public static string FireAlarmEventPattern { get { return EBL128Texts.FireAlarmEventPattern; } }
        public static string FTRBlockedEventString { get { return EBL128Texts.FTRBlockedEventString; } }
        public static string FTRUnBlockedEventString { get { return EBL128Texts.FTRUnBlockedEventString; } }
        public static string FuseNMASTLoopFaultPattern { get { return EBL128Texts.FuseNMASTLoopFaultPattern; } }
        /// <summary>
        /// GeneralDisablementAAUString, GeneralFaultAAUString and TransmissionFaultAAUString are
        /// String entries. They are separate from the AAU...Pattern entries near the top, and no
        /// getter falls back from one set to the other.
        /// </summary>
        public static string GeneralDisablementAAUString { get { return EBL128Texts.GeneralDisablementAAUString; } }
        public static string GeneralDisconnectionPattern { get { return EBL128Texts.GeneralDisconnectionPattern; } }
        public static string GeneralFaultAAUString { get { return EBL128Texts.GeneralFaultAAUString; } }
        public static string GeneralInputLoopUnitFaultPattern { get { return EBL128Texts.GeneralInputLoopUnitFaultPattern; } }
        public static string GeneralLoopUnitFaultPattern { get { return EBL128Texts.GeneralLoopUnitFaultPattern; } }
        public static string GermanConventionString { get { return EBL128Texts.GermanConventionString; } }
        public static string GermanLanguageString { get { return EBL128Texts.GermanLanguageString; } }
        public static string HighCurrentConsumptionFaultPattern { get { return EBL128Texts.HighCurrentConsumptionFaultPattern; } }
        public static string HighHeatAlarmEventPattern { get { return EBL128Texts.HighHeatAlarmEventPattern; } }
        public static string HollandConventionString { get { return EBL128Texts.HollandConventionString; } }
        public static string HollandLanguageString { get { return EBL128Texts.HollandLanguageString; } }
        public static string HungarianConventionString { get { return EBL128Texts.HungarianConventionString; } }
        public static string HungarianLanguageString { get { return EBL128Texts.HungarianLanguageString; } }
        /// <summary>
        /// The interlocking information texts come as Input, Output, InputAndOutput and a plain
        /// String. The caller picks the variant that matches what it is about to show.
        /// </summary>
        public static string InterlockingBlockedEventString { get { return EBL128Texts.InterlockingBlockedEventString; } }
        public static string InterlockingCombinationActivatedString { get { return EBL128Texts.InterlockingCombinationActivatedString; } }
        public static string InterlockingFaultPattern { get { return EBL128Texts.InterlockingFaultPattern; } }
        public static string InterlockingInformationInputAndOutputPattern { get { return EBL128Texts.InterlockingInformationInputAndOutputPattern; } }
        public static string InterlockingInformationInputPattern { get { return EBL128Texts.InterlockingInformationInputPattern; } }
        public static string InterlockingInformationOutputPattern { get { return EBL128Texts.InterlockingInformationOutputPattern; } }
        public static string InterlockingInformationString { get { return EBL128Texts.InterlockingInformationString; } }
        public static string InterlockingInputActivateEventPattern { get { return EBL128Texts.InterlockingInputActivateEventPattern; } }
        public static string InterlockingInputDeActivateEventPattern { get { return EBL128Texts.InterlockingInputDeActivateEventPattern; } }
        public static string InterlockingMenuString { get { return EBL128Texts.InterlockingMenuString; } }
        public static string InterlockingOutputActivateEventPattern { get { return EBL128Texts.InterlockingOutputActivateEventPattern; } }
        public static string InterlockingOutputBlockedEventPattern { get { return EBL128Texts.InterlockingOutputBlockedEventPattern; } }
        public static string InterlockingOutputDeActivateEventPattern { get { return EBL128Texts.InterlockingOutputDeActivateEventPattern; } }
        public static string InterlockingOutputUnBlockedEventPattern { get { return EBL128Texts.InterlockingOutputUnBlockedEventPattern; } }
        public static string InterlockingUnBlockedEventString { get { return EBL128Texts.InterlockingUnBlockedEventString; } }
        public static string IrishConventionString { get { return EBL128Texts.IrishConventionString; } }
        public static string IrishLanguageString { get { return EBL128Texts.IrishLanguageString; } }
        public static string IsolateAllAlarmsCommandEventString { get { return EBL128Texts.IsolateAllAlarmsCommandEventString; } }
        public static string IsolatedFireAlarmEventPattern { get { return EBL128Texts.IsolatedFireAlarmEventPattern; } }
        public static string ItalianConventionString { get { return EBL128Texts.ItalianConventionString; } }
        public static string ItalianLanguageString { get { return EBL128Texts.ItalianLanguageString; } }
        /// <summary>
        /// KeyBlockString, ManualBlockString, OpenDoorBlockString and TimeChannelBlockString are
        /// separate entries spread through the class by name. The order in which they are declared
        /// has no bearing on which one is returned.
        /// </summary>
        public static string KeyBlockString { get { return EBL128Texts.KeyBlockString; } }
        public static string KeyCabinetAlarmEventPattern { get { return EBL128Texts.KeyCabinetAlarmEventPattern; } }
        public static string KeyCabinetAlarmTextString { get { return EBL128Texts.KeyCabinetAlarmTextString; } }
        public static string KeyCabinetSabotagePattern { get { return EBL128Texts.KeyCabinetSabotagePattern; } }
        public static string KeyCabinetShortZoneString { get { return EBL128Texts.KeyCabinetShortZoneString; } }
        public static string LampTestPattern { get { return EBL128Texts.LampTestPattern; } }
        public static string LampTestString { get { return EBL128Texts.LampTestString; } }
        public static string LCNMASTLoopFaultPattern { get { return EBL128Texts.LCNMASTLoopFaultPattern; } }
        public static string ListDisablementsString { get { return EBL128Texts.ListDisablementsString; } }
        /// <summary>
        /// The two LoggedOutActivatedTwoDependent entries differ only in Sensor versus Zone. Each
        /// is read on its own, with no shared formatting.
        /// </summary>
        public static string LoggedOutActivatedTwoDependentSensorPattern { get { return EBL128Texts.LoggedOutActivatedTwoDependentSensorPattern; } }
        public static string LoggedOutActivatedTwoDependentZonePattern { get { return EBL128Texts.LoggedOutActivatedTwoDependentZonePattern; } }
        /// <summary>
        /// The Login and Logout entries are four unrelated getters. Reading any of them has no side
        /// effect on login state; each only returns text.
        /// </summary>
        public static string LoginFailedString { get { return EBL128Texts.LoginFailedString; } }
        public static string LoginOperationPattern { get { return EBL128Texts.LoginOperationPattern; } }
        public static string LoginReplyEventPattern { get { return EBL128Texts.LoginReplyEventPattern; } }
        public static string LogoutReplyEventPattern { get { return EBL128Texts.LogoutReplyEventPattern; } }
        public static string LoopUnitOutputBlockedEventPattern { get { return EBL128Texts.LoopUnitOutputBlockedEventPattern; } }
        public static string LoopUnitOutputUnBlockedEventPattern { get { return EBL128Texts.LoopUnitOutputUnBlockedEventPattern; } }
        public static string LoopUnitWrongTypeFaultPattern { get { return EBL128Texts.LoopUnitWrongTypeFaultPattern; } }
        public static string LowBatteryCapacityFaultPattern { get { return EBL128Texts.LowBatteryCapacityFaultPattern; } }
        public static string LowMainPWSFaultPattern { get { return EBL128Texts.LowMainPWSFaultPattern; } }
        public static string LowSystemVoltageFaultPattern { get { return EBL128Texts.LowSystemVoltageFaultPattern; } }
        public static string LowVoltageLoopUnitFaultPattern { get { return EBL128Texts.LowVoltageLoopUnitFaultPattern; } }
        public static string MainDoorCloseEventPattern { get { return EBL128Texts.MainDoorCloseEventPattern; } }
        public static string MainDoorOpenEventPattern { get { return EBL128Texts.MainDoorOpenEventPattern; } }
        public static string MainsFaultPattern { get { return EBL128Texts.MainsFaultPattern; } }
        public static string MainsLoopUnitFaultPattern { get { return EBL128Texts.MainsLoopUnitFaultPattern; } }
        public static string MaintenanceString { get { return EBL128Texts.MaintenanceString; } }
        public static string ManualBlockString { get { return EBL128Texts.ManualBlockString; } }
        public static string MaxBlockedObjectsReachedString { get { return EBL128Texts.MaxBlockedObjectsReachedString; } }
        public static string MemoryFaultInProgramAreaString { get { return EBL128Texts.MemoryFaultInProgramAreaString; } }
        public static string MonitoredOutputFaultPattern { get { return EBL128Texts.MonitoredOutputFaultPattern; } }
        public static string MonitoredOutputLoopUnitFaultPattern { get { return EBL128Texts.MonitoredOutputLoopUnitFaultPattern; } }
        public static string MonthlyTestCompleteString { get { return EBL128Texts.MonthlyTestCompleteString; } }
        public static string MonthlyTestString { get { return EBL128Texts.MonthlyTestString; } }
        public static string MuchFireAlarmEventPattern { get { return EBL128Texts.MuchFireAlarmEventPattern; } }
        public static string MultipleNMASTLoopFaultPattern { get { return EBL128Texts.MultipleNMASTLoopFaultPattern; } }
        public static string NeutralBlockedEventString { get { return EBL128Texts.NeutralBlockedEventString; } }
        public static string NeutralUnBlockedEventString { get { return EBL128Texts.NeutralUnBlockedEventString; } }
        public static string NewZealandConventionString { get { return EBL128Texts.NewZealandConventionString; } }
        public static string NewZealandLanguageString { get { return EBL128Texts.NewZealandLanguageString; } }
        /// <summary>
        /// NMASTLoopBlockedEventPattern and NMASTLoopBlockedPattern differ only by the word Event.
        /// They are separate entries, and there is only one NMASTLoopUnBlocked form, the
        /// EventPattern.
        /// </summary>
        public static string NMASTLoopBlockedEventPattern { get { return EBL128Texts.NMASTLoopBlockedEventPattern; } }
        public static string NMASTLoopBlockedPattern { get { return EBL128Texts.NMASTLoopBlockedPattern; } }
        public static string NMASTLoopUnBlockedEventPattern { get { return EBL128Texts.NMASTLoopUnBlockedEventPattern; } }
        /// <summary>
        /// NoAutomaticReEnablePattern is a separate entry from AutomaticReEnablePattern and
        /// AutomaticReEnableTimePattern. No getter switches between them from a flag, so the caller
        /// decides which one applies.
        /// </summary>
        public static string NoAutomaticReEnablePattern { get { return EBL128Texts.NoAutomaticReEnablePattern; } }
        public static string NoInformationFoundString { get { return EBL128Texts.NoInformationFoundString; } }
        public static string NoMoreDisabledAddressByTimeChannelPattern { get { return EBL128Texts.NoMoreDisabledAddressByTimeChannelPattern; } }
        public static string NoReplyLoopUnitFaultPattern { get { return EBL128Texts.NoReplyLoopUnitFaultPattern; } }
        public static string NorwegianConventionString { get { return EBL128Texts.NorwegianConventionString; } }
        public static string NorwegianLanguageString { get { return EBL128Texts.NorwegianLanguageString; } }
        public static string NoSensorFoundString { get { return EBL128Texts.NoSensorFoundString; } }
        /// <summary>
        /// NoString is an ordinary entry like the rest. The getter adds no empty or null value of
        /// its own and returns whatever EBL128Texts.NoString yields.
        /// </summary>
        public static string NoString { get { return EBL128Texts.NoString; } }
        public static string OCNMASTLoopFaultPattern { get { return EBL128Texts.OCNMASTLoopFaultPattern; } }
        public static string OKIBOConventionString { get { return EBL128Texts.OKIBOConventionString; } }
        public static string OKIBOLanguageString { get { return EBL128Texts.OKIBOLanguageString; } }
        /// <summary>
        /// No count is passed into any getter. Choosing between OnlyOneDisablementString and
        /// SeveralDisablementsString, or between the single and the Several... fault and alarm
        /// texts, is left to the calling code.
        /// </summary>
        public static string OnlyOneDisablementString { get { return EBL128Texts.OnlyOneDisablementString; } }
        public static string OpenDoorBlockString { get { return EBL128Texts.OpenDoorBlockString; } }
        public static string OpenDoorUnBlockString { get { return EBL128Texts.OpenDoorUnBlockString; } }
        public static string OutputBufferFullEventPattern { get { return EBL128Texts.OutputBufferFullEventPattern; } }
        public static string PleaseWaitString { get { return EBL128Texts.PleaseWaitString; } }
        public static string PolishConventionString { get { return EBL128Texts.PolishConventionString; } }
        public static string PolishLanguageString { get { return EBL128Texts.PolishLanguageString; } }
        public static string PortugueseConventionString { get { return EBL128Texts.PortugueseConventionString; } }
        public static string PortugueseLanguageString { get { return EBL128Texts.PortugueseLanguageString; } }
        public static string PowerOutLoopUnitFaultPattern { get { return EBL128Texts.PowerOutLoopUnitFaultPattern; } }
        /// <summary>
        /// PreAlarms and QuietAlarms each have a plural Pattern and a Zone Pattern, and both also
        /// have a separate EventPattern. That gives three entries per stem.
        /// </summary>
        public static string PreAlarmsPattern { get { return EBL128Texts.PreAlarmsPattern; } }
        public static string PreAlarmZonePattern { get { return EBL128Texts.PreAlarmZonePattern; } }
        public static string PreFireAlarmEventPattern { get { return EBL128Texts.PreFireAlarmEventPattern; } }
        /// <summary>
        /// Four Prepare entries cover download and upload for DUSSD and for SSD. Elsewhere there
        /// are EndDUSSDData, EndDUSSDUpload and EndSSDData, but there is no EndSSDUpload, so the
        /// Prepare and End sets do not match one for one.
        /// </summary>
        public static string PrepareDUSSDDownloadEventPattern { get { return EBL128Texts.PrepareDUSSDDownloadEventPattern; } }
        public static string PrepareDUSSDUploadEventPattern { get { return EBL128Texts.PrepareDUSSDUploadEventPattern; } }
        public static string PrepareSSDDownloadEventPattern { get { return EBL128Texts.PrepareSSDDownloadEventPattern; } }
        public static string PrepareSSDUploadEventPattern { get { return EBL128Texts.PrepareSSDUploadEventPattern; } }
        /// <summary>
        /// The printer entries include a PrinterAlarm pattern with an address and one without, plus
        /// three PrinterHeader patterns. All five are looked up separately.
        /// </summary>
        public static string PrinterAlarmNoAddressPattern { get { return EBL128Texts.PrinterAlarmNoAddressPattern; } }
        public static string PrinterAlarmPattern { get { return EBL128Texts.PrinterAlarmPattern; } }
        public static string PrinterHeaderAlarmPattern { get { return EBL128Texts.PrinterHeaderAlarmPattern; } }
        public static string PrinterHeaderHighHeatPattern { get { return EBL128Texts.PrinterHeaderHighHeatPattern; } }
        public static string PrinterHeaderMuchSmokePattern { get { return EBL128Texts.PrinterHeaderMuchSmokePattern; } }
        public static string ProgrammingInstallationString { get { return EBL128Texts.ProgrammingInstallationString; } }
        public static string PutDUInAddressingModePattern { get { return EBL128Texts.PutDUInAddressingModePattern; } }
        public static string PutDUInAddressingModeString { get { return EBL128Texts.PutDUInAddressingModeString; } }
        public static string QuietAlarmEventPattern { get { return EBL128Texts.QuietAlarmEventPattern; } }
        public static string QuietAlarmsPattern { get { return EBL128Texts.QuietAlarmsPattern; } }
        public static string QuietAlarmZonePattern { get { return EBL128Texts.QuietAlarmZonePattern; } }
        /// <summary>
        /// ReadyForDownloadEventPattern sits alongside DUReadyForDownloadEventPattern,
        /// SoftwareReadyForSoftwareDownloadEventPattern and
        /// SSDReadyForSoftwareDownloadEventPattern. All four are independent despite sharing the
        /// ReadyFor stem.
        /// </summary>
        public static string ReadyForDownloadEventPattern { get { return EBL128Texts.ReadyForDownloadEventPattern; } }
        public static string RealTestModePattern { get { return EBL128Texts.RealTestModePattern; } }
        public static string RealTestModeString { get { return EBL128Texts.RealTestModeString; } }
        public static string ReconnectZoneLineInputCommandEventPattern { get { return EBL128Texts.ReconnectZoneLineInputCommandEventPattern; } }
        public static string ReconnectZoneLineInputPattern { get { return EBL128Texts.ReconnectZoneLineInputPattern; } }
        /// <summary>
        /// The ReEnable... entries mirror many Disable... entries, such as Address, DeviceType,
        /// ExpansionBoardOutput, InterlockingOutput, LoopUnitOutput, Output, ROutput, SOutput and
        /// Zone. The pairing exists only in the names; nothing in the code ties a pair together.
        /// </summary>
        public static string ReEnableAddressPattern { get { return EBL128Texts.ReEnableAddressPattern; } }
        public static string ReEnableAddressString { get { return EBL128Texts.ReEnableAddressString; } }
        public static string ReEnableDeviceTypePattern { get { return EBL128Texts.ReEnableDeviceTypePattern; } }
        public static string ReEnableDeviceTypeString { get { return EBL128Texts.ReEnableDeviceTypeString; } }
        public static string ReEnableExpansionBoardOutputPattern { get { return EBL128Texts.ReEnableExpansionBoardOutputPattern; } }
        public static string ReEnableInterlockingOutputPattern { get { return EBL128Texts.ReEnableInterlockingOutputPattern; } }
        public static string ReEnableInterlockingOutputString { get { return EBL128Texts.ReEnableInterlockingOutputString; } }
        public static string ReEnableLoopUnitOutputPattern { get { return EBL128Texts.ReEnableLoopUnitOutputPattern; } }
        public static string ReEnableOutputPattern { get { return EBL128Texts.ReEnableOutputPattern; } }
        public static string ReEnableOutputString { get { return EBL128Texts.ReEnableOutputString; } }
        public static string ReEnablePointXPattern { get { return EBL128Texts.ReEnablePointXPattern; } }
        public static string ReEnablePointXString { get { return EBL128Texts.ReEnablePointXString; } }
        public static string ReEnableROutputPattern { get { return EBL128Texts.ReEnableROutputPattern; } }
        public static string ReEnableSOutputPattern { get { return EBL128Texts.ReEnableSOutputPattern; } }
        public static string ReEnableZonePattern { get { return EBL128Texts.ReEnableZonePattern; } }
        public static string ReEnableZoneString { get { return EBL128Texts.ReEnableZoneString; } }
        public static string ReEnableZoneXPattern { get { return EBL128Texts.ReEnableZoneXPattern; } }
        public static string ReEnableZoneXString { get { return EBL128Texts.ReEnableZoneXString; } }
        /// <summary>
        /// Each Reset entry is a separate lookup. ResetInterlockingOutput has CommandEventPattern,
        /// Pattern and String forms, like the ActivateInterlockingOutput set above.
        /// </summary>
        public static string ResetAlarmCounterCommandEventPattern { get { return EBL128Texts.ResetAlarmCounterCommandEventPattern; } }
        public static string ResetAlarmPointEventPattern { get { return EBL128Texts.ResetAlarmPointEventPattern; } }
        public static string ResetAllAlarmsCommandEventString { get { return EBL128Texts.ResetAllAlarmsCommandEventString; } }
        public static string ResetFireFanControlSystemCommandEventString { get { return EBL128Texts.ResetFireFanControlSystemCommandEventString; } }
        public static string ResetInterlockingOutputCommandEventPattern { get { return EBL128Texts.ResetInterlockingOutputCommandEventPattern; } }
        public static string ResetInterlockingOutputPattern { get { return EBL128Texts.ResetInterlockingOutputPattern; } }
        public static string ResetInterlockingOutputString { get { return EBL128Texts.ResetInterlockingOutputString; } }
        public static string ResetSensorWeekAverageCommandEventPattern { get { return EBL128Texts.ResetSensorWeekAverageCommandEventPattern; } }
        /// <summary>
        /// ResetSensorWeekAverageFromWin512CommandEventPattern is distinct from
        /// ResetSensorWeekAverageCommandEventPattern. Both must be kept in step with EBL128Texts by
        /// name.
        /// </summary>
        public static string ResetSensorWeekAverageFromWin512CommandEventPattern { get { return EBL128Texts.ResetSensorWeekAverageFromWin512CommandEventPattern; } }
        public static string RestartCUCommandEventPattern { get { return EBL128Texts.RestartCUCommandEventPattern; } }
        public static string RestartFaultPattern { get { return EBL128Texts.RestartFaultPattern; } }
        public static string ROutputBlockedEventPattern { get { return EBL128Texts.ROutputBlockedEventPattern; } }
        public static string ROutputUnBlockedEventPattern { get { return EBL128Texts.ROutputUnBlockedEventPattern; } }
        public static string RussianConventionString { get { return EBL128Texts.RussianConventionString; } }
        public static string RussianLanguageString { get { return EBL128Texts.RussianLanguageString; } }
        public static string SCFaultPattern { get { return EBL128Texts.SCFaultPattern; } }
        public static string SCNMASTLoopFaultPattern { get { return EBL128Texts.SCNMASTLoopFaultPattern; } }
        /// <summary>
        /// SecondRowAlarmPointPattern and SecondRowAlarmZonePattern are standalone entries. No
        /// getter here combines them with a first-row text.
        /// </summary>
        public static string SecondRowAlarmPointPattern { get { return EBL128Texts.SecondRowAlarmPointPattern; } }
        public static string SecondRowAlarmZonePattern { get { return EBL128Texts.SecondRowAlarmZonePattern; } }
        /// <summary>
        /// SelectStartSensor ends in neither Pattern nor String. Its getter still works exactly
        /// like the others, forwarding to the member of the same name.
        /// </summary>
        public static string SelectStartSensor { get { return EBL128Texts.SelectStartSensor; } }
        public static string SensorActivatedServicePattern { get { return EBL128Texts.SensorActivatedServicePattern; } }
        public static string SensorValuesPattern { get { return EBL128Texts.SensorValuesPattern; } }
        public static string ServicedString { get { return EBL128Texts.ServicedString; } }
        public static string ServiceModeForCOMLoopPattern { get { return EBL128Texts.ServiceModeForCOMLoopPattern; } }
        public static string ServiceModeForCOMLoopString { get { return EBL128Texts.ServiceModeForCOMLoopString; } }
        public static string SetCalendarPattern { get { return EBL128Texts.SetCalendarPattern; } }
        public static string SetCalendarString { get { return EBL128Texts.SetCalendarString; } }
        public static string SetServiceLevelOffCommandEventPattern { get { return EBL128Texts.SetServiceLevelOffCommandEventPattern; } }
        public static string SetServiceLevelOnCommandEventPattern { get { return EBL128Texts.SetServiceLevelOnCommandEventPattern; } }
        public static string SetServiceLevelPattern { get { return EBL128Texts.SetServiceLevelPattern; } }
        public static string SetServiceLevelString { get { return EBL128Texts.SetServiceLevelString; } }
        /// <summary>
        /// SetTimeCommandEventPattern and SetTimeCommEventString use different stems, Command and
        /// Comm. Each matches its own EBL128Texts member exactly.
        /// </summary>
        public static string SetTimeCommandEventPattern { get { return EBL128Texts.SetTimeCommandEventPattern; } }
        public static string SetTimeCommEventString { get { return EBL128Texts.SetTimeCommEventString; } }
        /// <summary>
        /// Six Several... alarm patterns cover point and zone in plain, Acknowledged and Isolated
        /// forms. SeveralDisablementsString and SeveralFaultsString follow as String entries.
        /// </summary>
        public static string SeveralAcknowledgedPointAlarmPattern { get { return EBL128Texts.SeveralAcknowledgedPointAlarmPattern; } }
        public static string SeveralAcknowledgedZoneAlarmPattern { get { return EBL128Texts.SeveralAcknowledgedZoneAlarmPattern; } }
        public static string SeveralDisablementsString { get { return EBL128Texts.SeveralDisablementsString; } }
        public static string SeveralFaultsString { get { return EBL128Texts.SeveralFaultsString; } }
        public static string SeveralIsolatedPointAlarmPattern { get { return EBL128Texts.SeveralIsolatedPointAlarmPattern; } }
        public static string SeveralIsolatedZoneAlarmPattern { get { return EBL128Texts.SeveralIsolatedZoneAlarmPattern; } }
        public static string SeveralPointAlarmPattern { get { return EBL128Texts.SeveralPointAlarmPattern; } }
        public static string SeveralZoneAlarmPattern { get { return EBL128Texts.SeveralZoneAlarmPattern; } }
        /// <summary>
        /// The Show... patterns are six independent entries. None of them takes an argument, so any
        /// sensor or log value shown with them is supplied by the caller.
        /// </summary>
        public static string ShowConfigurationPattern { get { return EBL128Texts.ShowConfigurationPattern; } }
        public static string ShowCurrentAlgorithmPattern { get { return EBL128Texts.ShowCurrentAlgorithmPattern; } }
        public static string ShowEventLogPattern { get { return EBL128Texts.ShowEventLogPattern; } }
        public static string ShowMomentaryAndWeeklyAverageInPercentPattern { get { return EBL128Texts.ShowMomentaryAndWeeklyAverageInPercentPattern; } }
        public static string ShowPerformanceFactorAndMinMaxPattern { get { return EBL128Texts.ShowPerformanceFactorAndMinMaxPattern; } }
        public static string ShowTemperaturePattern { get { return EBL128Texts.ShowTemperaturePattern; } }
        public static string ShutDownCommandEventPattern { get { return EBL128Texts.ShutDownCommandEventPattern; } }
        public static string ShutdownConfirmPattern { get { return EBL128Texts.ShutdownConfirmPattern; } }
        public static string ShutdownMenuString { get { return EBL128Texts.ShutdownMenuString; } }
        public static string SilencedAlarmDevicesString { get { return EBL128Texts.SilencedAlarmDevicesString; } }
        public static string SlovakianConventionString { get { return EBL128Texts.SlovakianConventionString; } }
        public static string SlovakianLanguageString { get { return EBL128Texts.SlovakianLanguageString; } }
        /// <summary>
        /// SoftwareDownloadString and SSDDownloadString are separate, just as their
        /// Start...DownloadCommandEventPattern and ReadyFor entries are.
        /// </summary>
        public static string SoftwareDownloadString { get { return EBL128Texts.SoftwareDownloadString; } }
        public static string SoftwareReadyForSoftwareDownloadEventPattern { get { return EBL128Texts.SoftwareReadyForSoftwareDownloadEventPattern; } }
        public static string SoftwareStartDownloadCommandEventPattern { get { return EBL128Texts.SoftwareStartDownloadCommandEventPattern; } }
        public static string SomethingBlockedByTCPattern { get { return EBL128Texts.SomethingBlockedByTCPattern; } }
        public static string SOutputBlockedEventPattern { get { return EBL128Texts.SOutputBlockedEventPattern; } }
        public static string SOutputUnBlockedEventPattern { get { return EBL128Texts.SOutputUnBlockedEventPattern; } }
        public static string SpanishConventionString { get { return EBL128Texts.SpanishConventionString; } }
        public static string SpanishLanguageString { get { return EBL128Texts.SpanishLanguageString; } }
        public static string SSDDownloadString { get { return EBL128Texts.SSDDownloadString; } }
        public static string SSDRAMFaultPattern { get { return EBL128Texts.SSDRAMFaultPattern; } }
        public static string SSDReadyForSoftwareDownloadEventPattern { get { return EBL128Texts.SSDReadyForSoftwareDownloadEventPattern; } }
        public static string SSDROMFaultPattern { get { return EBL128Texts.SSDROMFaultPattern; } }
        public static string SSDStartDownloadCommandEventPattern { get { return EBL128Texts.SSDStartDownloadCommandEventPattern; } }
        public static string SupervisedInputFaultPattern { get { return EBL128Texts.SupervisedInputFaultPattern; } }
        public static string SwedishConventionString { get { return EBL128Texts.SwedishConventionString; } }
        public static string SwedishLanguageString { get { return EBL128Texts.SwedishLanguageString; } }
        /// <summary>
        /// SynchronizationStartEventPattern and SynchronizationEndEventPattern form a start/end
        /// pair. Two further command entries further down carry Start in their names:
        /// Web128StartSyncronization and Win128StartSyncronization.
        /// </summary>
        public static string SynchronizationEndEventPattern { get { return EBL128Texts.SynchronizationEndEventPattern; } }
        public static string SynchronizationStartEventPattern { get { return EBL128Texts.SynchronizationStartEventPattern; } }
        public static string SystemStatusString { get { return EBL128Texts.SystemStatusString; } }
        /// <summary>
        /// TestAlarmDevices has three forms: Pattern, ProgressPattern and String.
        /// TestOfRoutingEquipment has a Progress and a plain String form, and every one of these is
        /// read independently.
        /// </summary>
        public static string TestAlarmDevicesPattern { get { return EBL128Texts.TestAlarmDevicesPattern; } }
        public static string TestAlarmDevicesProgressPattern { get { return EBL128Texts.TestAlarmDevicesProgressPattern; } }
        public static string TestAlarmDevicesString { get { return EBL128Texts.TestAlarmDevicesString; } }
        public static string TestModeAlarmZoneActivatedEventPattern { get { return EBL128Texts.TestModeAlarmZoneActivatedEventPattern; } }
        public static string TestModeAlarmZoneDeActivatedEventPattern { get { return EBL128Texts.TestModeAlarmZoneDeActivatedEventPattern; } }
        public static string TestModeFireAlarmEventPattern { get { return EBL128Texts.TestModeFireAlarmEventPattern; } }
        public static string TestOfRoutingEquipmentProgressString { get { return EBL128Texts.TestOfRoutingEquipmentProgressString; } }
        public static string TestOfRoutingEquipmentString { get { return EBL128Texts.TestOfRoutingEquipmentString; } }
        public static string TestZoneString { get { return EBL128Texts.TestZoneString; } }
        public static string TimeChannelBlockString { get { return EBL128Texts.TimeChannelBlockString; } }
        public static string TransmissionFaultAAUString { get { return EBL128Texts.TransmissionFaultAAUString; } }
        public static string TurkeyConventionString { get { return EBL128Texts.TurkeyConventionString; } }
        public static string TurkeyLanguageString { get { return EBL128Texts.TurkeyLanguageString; } }
        public static string UAEConventionString { get { return EBL128Texts.UAEConventionString; } }
        public static string UkraineConventionString { get { return EBL128Texts.UkraineConventionString; } }
        public static string UkraineLanguageString { get { return EBL128Texts.UkraineLanguageString; } }
        /// <summary>
        /// These fifteen UnBlock...CommandEvent entries match the Block...CommandEvent entries near
        /// the top one for one. Adding a new Block command text without its UnBlock partner breaks
        /// that pairing.
        /// </summary>
        public static string UnBlockAlarmDevicesCommandEventString { get { return EBL128Texts.UnBlockAlarmDevicesCommandEventString; } }
        public static string UnBlockAlarmPointCommandEventPattern { get { return EBL128Texts.UnBlockAlarmPointCommandEventPattern; } }
        public static string UnBlockAlarmZoneCommandEventPattern { get { return EBL128Texts.UnBlockAlarmZoneCommandEventPattern; } }
        public static string UnBlockATRCommandEventString { get { return EBL128Texts.UnBlockATRCommandEventString; } }
        public static string UnBlockControlCommandEventString { get { return EBL128Texts.UnBlockControlCommandEventString; } }
        public static string UnBlockExpansionBoardOutputCommandEventPattern { get { return EBL128Texts.UnBlockExpansionBoardOutputCommandEventPattern; } }
        public static string UnBlockExtinguisherCommandEventString { get { return EBL128Texts.UnBlockExtinguisherCommandEventString; } }
        public static string UnBlockFTRCommandEventString { get { return EBL128Texts.UnBlockFTRCommandEventString; } }
        public static string UnBlockInterlockingCommandEventString { get { return EBL128Texts.UnBlockInterlockingCommandEventString; } }
        public static string UnBlockInterlockingOutputCommandEventPattern { get { return EBL128Texts.UnBlockInterlockingOutputCommandEventPattern; } }
        public static string UnBlockLoopUnitOutputCommandEventPattern { get { return EBL128Texts.UnBlockLoopUnitOutputCommandEventPattern; } }
        public static string UnBlockNMASTLoopCommandEventPattern { get { return EBL128Texts.UnBlockNMASTLoopCommandEventPattern; } }
        public static string UnBlockROutputCommandEventPattern { get { return EBL128Texts.UnBlockROutputCommandEventPattern; } }
        public static string UnBlockSOutputCommandEventPattern { get { return EBL128Texts.UnBlockSOutputCommandEventPattern; } }
        public static string UnBlockVentilationCommandEventString { get { return EBL128Texts.UnBlockVentilationCommandEventString; } }
        /// <summary>
        /// UnknownEventPattern is returned only when it is read directly. No other getter falls
        /// back to it when its own entry is absent.
        /// </summary>
        public static string UnknownEventPattern { get { return EBL128Texts.UnknownEventPattern; } }
        /// <summary>
        /// The four WaitFor... fire-alarm entries include two Investigation forms, one of them with
        /// Zone. Each one is picked by name.
        /// </summary>
        public static string WaitForAcknowledgeFireAlarmEventPattern { get { return EBL128Texts.WaitForAcknowledgeFireAlarmEventPattern; } }
        public static string WaitForDependencyFireAlarmEventPattern { get { return EBL128Texts.WaitForDependencyFireAlarmEventPattern; } }
        public static string WaitForInvestigationFireAlarmEventPattern { get { return EBL128Texts.WaitForInvestigationFireAlarmEventPattern; } }
        public static string WaitForInvestigationFireAlarmZoneEventPattern { get { return EBL128Texts.WaitForInvestigationFireAlarmZoneEventPattern; } }
        public static string WaitShutdownPattern { get { return EBL128Texts.WaitShutdownPattern; } }
        /// <summary>
        /// Web128StartSyncronizationCommandEventPattern and
        /// Win128StartSyncronizationCommandEventPattern are separate entries and must keep the
        /// spelling Syncronization on both sides. VentilationBlocked and VentilationUnBlocked sit
        /// between them, which has no effect because declaration order does not matter.
        /// </summary>
        public static string Web128StartSyncronizationCommandEventPattern { get { return EBL128Texts.Web128StartSyncronizationCommandEventPattern; } }
        public static string VentilationBlockedEventString { get { return EBL128Texts.VentilationBlockedEventString; } }
        public static string VentilationUnBlockedEventString { get { return EBL128Texts.VentilationUnBlockedEventString; } }
        public static string Win128StartSyncronizationCommandEventPattern { get { return EBL128Texts.Win128StartSyncronizationCommandEventPattern; } }
        /// <summary>
        /// ZoneInTestModePattern, ZoneToTestStartPattern and ZoneToTestEndPattern are three
        /// independent entries. No getter derives the end text from the start text.
        /// </summary>
        public static string ZoneInTestModePattern { get { return EBL128Texts.ZoneInTestModePattern; } }
        /// <summary>
        /// There is a ZoneLineInputDisconnected EventPattern and a plain Pattern, but only a
        /// ZoneLineInputReconnected EventPattern with no plain Pattern form. Code that expects both
        /// forms for reconnection finds only one.
        /// </summary>
        public static string ZoneLineInputDisconnectedEventPattern { get { return EBL128Texts.ZoneLineInputDisconnectedEventPattern; } }
        public static string ZoneLineInputDisconnectedPattern { get { return EBL128Texts.ZoneLineInputDisconnectedPattern; } }
        public static string ZoneLineInputReconnectedEventPattern { get { return EBL128Texts.ZoneLineInputReconnectedEventPattern; } }
        public static string ZoneToTestEndPattern { get { return EBL128Texts.ZoneToTestEndPattern; } }
        public static string ZoneToTestStartPattern { get { return EBL128Texts.ZoneToTestStartPattern; } }
    }
}
