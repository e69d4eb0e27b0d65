/*
 * Provides localized display strings as static read-only properties, together with a way to switch
 * the language they come in. SetLanguage stores a CultureInfo in Resources.Culture, the only state
 * this class shares with its getters. Each getter then returns the member of Resources with the
 * same name, except PropertiesText, which reads Resources.Properties. The getters do not format,
 * cache or check anything, so placeholders, null results and the choice of translation are left to
 * Resources and to the calling code. The only required order is that SetLanguage runs before any
 * string it should affect is read.
 */
namespace BRARINIA.ZENRELIA.DotNetResources
{
    public partial class ResManager
    {
        /// <summary>
        /// Switches the display language for every later lookup through this class.
        /// Resources.Culture is static, so the change is process-wide and applies to all threads
        /// and open forms at once, not just the caller's. Text that was already read and placed on
        /// controls, in titles or in generated reports keeps the old language until it is read
        /// again.
        /// </summary>
        public static void SetLanguage(string Language)
        {
            // The CultureInfo constructor throws on a null name and on a culture name the
            // framework does not recognise, and that exception reaches the caller with the
            // previous culture left in place. A recognised culture with no matching resource file
            // is accepted here; lookups then fall back through the parent cultures to the neutral
            // resources.
            Resources.Culture = new System.Globalization.CultureInfo(Language);
        }

        /// <summary>
        /// Each getter below reads Resources at call time and caches nothing, so its value follows
        /// the current Resources.Culture. Read these properties again after SetLanguage rather than
        /// keeping the returned strings in static fields.
        /// </summary>
        public static string ValidateEvacuateInputAndEvacuateSoftKeyIsNotAllowed
        {
            // The Validate* properties return only the message text. The check that decides when a
            // message appears is not part of this class, so rewording a message changes what is
            // shown and nothing else, as long as no caller compares against the text.
            get { return Resources.ValidateEvacuateInputAndEvacuateSoftKeyIsNotAllowed; }
        }

        /// <summary>
        /// The INPUTTYPE_ labels are read one call at a time. A list built from them therefore
        /// reflects the culture at the moment each label was read. If another thread calls
        /// SetLanguage partway through building the list, the list can end up in two languages.
        /// </summary>
        public static string INPUTTYPE_ExtinguishingStart
        {
            // Each getter names its key as a member of Resources. If that member is removed or
            // renamed there, the build fails at the line that uses it rather than returning null
            // at run time.
            get { return Resources.INPUTTYPE_ExtinguishingStart; }
        }

        public static string INPUTTYPE_ExtinguishingStop
        {
            get { return Resources.INPUTTYPE_ExtinguishingStop; }
        }

        public static string INPUTTYPE_ActivatedVentilationInput
        {
            get { return Resources.INPUTTYPE_ActivatedVentilationInput; }
        }

        /// <summary>
        /// The ValidateMoreThanOneInputType* keys differ only in the input type they name, and each
        /// one is its own key. A new input type that needs this message needs its own key and
        /// property here; there is no shared pattern with a placeholder.
        /// </summary>
        public static string ValidateMoreThanOneInputTypeExternalPowerFaultInput
        {
            get { return Resources.ValidateMoreThanOneInputTypeExternalPowerFaultInput; }
        }

        public static string ValidateMoreThanOneInputTypeLossOfMainPowerSourceToExternalPowerSupplyInput
        {
            get { return Resources.ValidateMoreThanOneInputTypeLossOfMainPowerSourceToExternalPowerSupplyInput; }
        }

        public static string ValidateMoreThanOneInputTypeEvacuateInput
        {
            get { return Resources.ValidateMoreThanOneInputTypeEvacuateInput; }
        }

        public static string ValidateZoneAddressInControlExpressionOnSameControlUnit
        {
            get { return Resources.ValidateZoneAddressInControlExpressionOnSameControlUnit; }
        }

        public static string ValidateAlertAnnunciationUsesInternalTimeChannel
        {
            get { return Resources.ValidateAlertAnnunciationUsesInternalTimeChannel; }
        }

        public static string ValidateMoreThanOneInputTypeExternalFusesFaultInput
        {
            get { return Resources.ValidateMoreThanOneInputTypeExternalFusesFaultInput; }
        }

        public static string ValidateMoreThanOneInputTypeLossOfBatteryChargerToExternalPowerSupplyInput
        {
            get { return Resources.ValidateMoreThanOneInputTypeLossOfBatteryChargerToExternalPowerSupplyInput; }
        }

        public static string ValidateActivationOutputDoesNotExist
        {
            get { return Resources.ValidateActivationOutputDoesNotExist; }
        }

        /// <summary>
        /// Nothing here takes a parameter, so any size figure shown with this message has to be
        /// added by the caller.
        /// </summary>
        public static string ValidateBackupDataTooLarge
        {
            get { return Resources.ValidateBackupDataTooLarge; }
        }

        public static string NoteThatChangingSelectionHereWillResetAlgorithmComboBoxesToDefaultValues
        {
            // This property only supplies the note text. It resets nothing itself, so the
            // combo-box reset has to be changed where the note is shown.
            get { return Resources.NoteThatChangingSelectionHereWillResetAlgorithmComboBoxesToDefaultValues; }
        }

        public static string FormTitleSelectDefaultConvention
        {
            // Window title keys use three prefixes in this class: FormTitle, FormTitle_ and
            // FormCaption_. A search for one prefix alone misses some titles.
            get { return Resources.FormTitleSelectDefaultConvention; }
        }

        /// <summary>
        /// The convention display names are separate keys from the convention identifiers. Renaming
        /// or translating a value changes only what the user sees, and these strings should not be
        /// compared against stored configuration.
        /// </summary>
        public static string ConventionNameIrish
        {
            get { return Resources.ConventionNameIrish; }
        }

        public static string ConventionNameDutch
        {
            // Each convention name is a separate key. The order in which conventions are listed to
            // the user is set wherever these properties are read, not by the order of the
            // properties here.
            get { return Resources.ConventionNameDutch; }
        }

        public static string ConventionNameItalian
        {
            get { return Resources.ConventionNameItalian; }
        }

        public static string ConventionNameRussian
        {
            get { return Resources.ConventionNameRussian; }
        }

        public static string ConventionNameTurkey
        {
            // This group mixes adjective forms with country names, as with Turkey here and Ukraine
            // below. The property names are keys and must keep their exact form whatever the
            // displayed text says.
            get { return Resources.ConventionNameTurkey; }
        }

        public static string ConventionNameAustralian
        {
            get { return Resources.ConventionNameAustralian; }
        }

        public static string ConventionNameBelgian
        {
            get { return Resources.ConventionNameBelgian; }
        }

        /// <summary>
        /// The misspellings in this name and the next are part of the resource key. Correcting the
        /// property name alone breaks callers, and correcting the key alone breaks the lookup, so
        /// both must change together with every resource file.
        /// </summary>
        public static string ConventionNameBrittish
        {
            get { return Resources.ConventionNameBrittish; }
        }

        public static string ConventionNameBrittishMarineApplicaion
        {
            get { return Resources.ConventionNameBrittishMarineApplicaion; }
        }

        public static string ConventionNameBulgarian
        {
            get { return Resources.ConventionNameBulgarian; }
        }

        public static string ConventionNameChinese
        {
            get { return Resources.ConventionNameChinese; }
        }

        public static string ConventionNameCzech
        {
            get { return Resources.ConventionNameCzech; }
        }

        public static string ConventionNameDanish
        {
            get { return Resources.ConventionNameDanish; }
        }

        public static string ConventionNameEgyptian
        {
            get { return Resources.ConventionNameEgyptian; }
        }

        public static string ConventionNameEmirian
        {
            get { return Resources.ConventionNameEmirian; }
        }

        public static string ConventionNameFinnish
        {
            get { return Resources.ConventionNameFinnish; }
        }

        public static string ConventionNameGerman
        {
            get { return Resources.ConventionNameGerman; }
        }

        public static string ConventionNameHungarian
        {
            get { return Resources.ConventionNameHungarian; }
        }

        public static string ConventionNameNorwegian
        {
            get { return Resources.ConventionNameNorwegian; }
        }

        public static string ConventionNamePolish
        {
            get { return Resources.ConventionNamePolish; }
        }

        public static string ConventionNamePortuguese
        {
            get { return Resources.ConventionNamePortuguese; }
        }

        public static string ConventionNameSlovakian
        {
            get { return Resources.ConventionNameSlovakian; }
        }

        public static string ConventionNameSpanish
        {
            get { return Resources.ConventionNameSpanish; }
        }

        public static string ConventionNameSwedish
        {
            get { return Resources.ConventionNameSwedish; }
        }

        public static string ConventionNameUkraine
        {
            get { return Resources.ConventionNameUkraine; }
        }

        public static string FormTitleEventLog
        {
            get { return Resources.FormTitleEventLog; }
        }

        public static string GENERAL_SelectCOMPort
        {
            // Each GENERAL_ key has exactly one property and no per-screen copy in this class. A
            // change to its text shows up everywhere that property is read.
            get { return Resources.GENERAL_SelectCOMPort; }
        }

        public static string GENERAL_Ok
        {
            // The text is returned exactly as stored, including any spacing or punctuation.
            // Whether a label fits a fixed-size button depends on the length of each translation.
            get { return Resources.GENERAL_Ok; }
        }

        public static string GENERAL_LogonControlUnit
        {
            get { return Resources.GENERAL_LogonControlUnit; }
        }

        public static string GENERAL_PleaseWaitWhileLoggingOn
        {
            // The logon strings for waiting, failure, success and timeout are separate keys, and
            // the caller picks one. Each is read at the moment it is shown, so a language switch
            // during a logon attempt changes only the messages shown after it.
            get { return Resources.GENERAL_PleaseWaitWhileLoggingOn; }
        }

        public static string GENERAL_LogonFailedTryAgainOrCancel
        {
            get { return Resources.GENERAL_LogonFailedTryAgainOrCancel; }
        }

        public static string GENERAL_LogonSuccessfulCloseToContinue
        {
            get { return Resources.GENERAL_LogonSuccessfulCloseToContinue; }
        }

        public static string GENERAL_LogonTimeoutTryAgainOrCancel
        {
            get { return Resources.GENERAL_LogonTimeoutTryAgainOrCancel; }
        }

        /// <summary>
        /// File-dialog filter strings must keep the dialog's "description|pattern" pairing in every
        /// translation. A translation that drops or adds a '|' makes the filter invalid when it is
        /// assigned.
        /// </summary>
        public static string GENERAL_BrowseFilterText
        {
            get { return Resources.GENERAL_BrowseFilterText; }
        }

        public static string GENERAL_BrowseFilterBinary
        {
            // This binary filter and the text filter above are separate keys. Every resource file
            // must therefore carry a valid filter for each of them.
            get { return Resources.GENERAL_BrowseFilterBinary; }
        }

        public static string GENERAL_InvalidFormatOfProgramFile
        {
            get { return Resources.GENERAL_InvalidFormatOfProgramFile; }
        }

        /// <summary>
        /// The value is returned without substitution. Any placeholder in it is filled by the
        /// caller, so every translation must keep the same placeholders in a form the caller's
        /// formatting accepts.
        /// </summary>
        public static string GENERAL_FileNotFoundX
        {
            get { return Resources.GENERAL_FileNotFoundX; }
        }

        public static string GENERAL_ButtonLabelClose
        {
            // The GENERAL_ButtonLabel* keys are separate from GENERAL_Ok and from ButtonStart and
            // ButtonStop further down. A consistent rewording of button text has to touch all of
            // these keys.
            get { return Resources.GENERAL_ButtonLabelClose; }
        }

        public static string GENERAL_ButtonLabelSelect
        {
            get { return Resources.GENERAL_ButtonLabelSelect; }
        }

        public static string GENERAL_ButtonLabelRemove
        {
            get { return Resources.GENERAL_ButtonLabelRemove; }
        }

        public static string FormTitleLogoff
        {
            get { return Resources.FormTitleLogoff; }
        }

        public static string FormTitle_DownloadSoftware
        {
            get { return Resources.FormTitle_DownloadSoftware; }
        }

        public static string FormTitle_DownloadDUSoftware
        {
            get { return Resources.FormTitle_DownloadDUSoftware; }
        }

        public static string GENERAL_TimeChannel
        {
            get { return Resources.GENERAL_TimeChannel; }
        }

        public static string FormTitleInternalTimeChannels
        {
            get { return Resources.FormTitleInternalTimeChannels; }
        }

        public static string GENERAL_Edit
        {
            get { return Resources.GENERAL_Edit; }
        }

        public static string GENERAL_From
        {
            get { return Resources.GENERAL_From; }
        }

        public static string GENERAL_To
        {
            // GENERAL_From and GENERAL_To are single words read separately. The order in which
            // they appear around a range is set where they are joined, so a language that needs
            // another word order cannot get it through these keys alone.
            get { return Resources.GENERAL_To; }
        }

        public static string FormCaption_TimeChannelInterval
        {
            get { return Resources.FormCaption_TimeChannelInterval; }
        }

        public static string GENERAL_CurrentDay
        {
            get { return Resources.GENERAL_CurrentDay; }
        }

        public static string GENERAL_CursorTime
        {
            get { return Resources.GENERAL_CursorTime; }
        }

        public static string BACKUP_ControlUnitXFailedWarning
        {
            // This string is returned raw like the Pattern keys, and the control unit is filled in
            // by the caller. A malformed translation therefore never makes this getter throw; only
            // the later formatting can.
            get { return Resources.BACKUP_ControlUnitXFailedWarning; }
        }

        public static string HTMLDocAlgorithmDataHeader
        {
            // The text is returned without any HTML escaping. The code that writes the document
            // decides how characters such as '<' or '&' in a translation are handled.
            get { return Resources.HTMLDocAlgorithmDataHeader; }
        }

        /// <summary>
        /// Like the other keys ending in Pattern, this string is returned raw. Placeholder count
        /// and numbering must match across all resource files, or formatting at the call site can
        /// throw for one language only.
        /// </summary>
        public static string CONTROLEXPRESSION_CurrentSizePattern
        {
            get { return Resources.CONTROLEXPRESSION_CurrentSizePattern; }
        }

        public static string GENERAL_LoopString
        {
            // The loop, loop unit, technical address and result words come back one per call.
            // Joining them, including any spacing between them, is left to the caller.
            get { return Resources.GENERAL_LoopString; }
        }

        public static string GENERAL_LoopUnitString
        {
            get { return Resources.GENERAL_LoopUnitString; }
        }

        public static string GENERAL_TechnicalAddressString
        {
            get { return Resources.GENERAL_TechnicalAddressString; }
        }

        public static string GENERAL_ResultString
        {
            get { return Resources.GENERAL_ResultString; }
        }

        public static string GENERAL_OnlyFaults
        {
            get { return Resources.GENERAL_OnlyFaults; }
        }

        public static string GENERAL_ApplicationTitle
        {
            // The application title is looked up through the same culture as every other string.
            // It changes language after SetLanguage only where it is read again.
            get { return Resources.GENERAL_ApplicationTitle; }
        }

        /// <summary>
        /// The numbered default names and the matching MenuString entries below come in pairs with
        /// the same numeric suffixes. Adding a suffix means adding both keys to every resource
        /// file, or the lookup for the missing key returns null.
        /// </summary>
        public static string DefaultName9901
        {
            get { return Resources.DefaultName9901; }
        }

        public static string DefaultName9902
        {
            // A DefaultName key and the MenuString key with the same suffix are looked up
            // independently. Nothing ties them together at run time, so a mismatch between the two
            // texts only shows up as inconsistent wording.
            get { return Resources.DefaultName9902; }
        }

        public static string DefaultName9903
        {
            get { return Resources.DefaultName9903; }
        }

        public static string DefaultName9904
        {
            get { return Resources.DefaultName9904; }
        }

        public static string DefaultName9905
        {
            get { return Resources.DefaultName9905; }
        }

        public static string DefaultName9906
        {
            get { return Resources.DefaultName9906; }
        }

        public static string DefaultName9907
        {
            get { return Resources.DefaultName9907; }
        }

        public static string DefaultName9908
        {
            get { return Resources.DefaultName9908; }
        }

        public static string DefaultName9909
        {
            get { return Resources.DefaultName9909; }
        }

        public static string DefaultName9910
        {
            get { return Resources.DefaultName9910; }
        }

        public static string DefaultName9911
        {
            get { return Resources.DefaultName9911; }
        }

        public static string DefaultName9912
        {
            get { return Resources.DefaultName9912; }
        }

        public static string DefaultName9913
        {
            get { return Resources.DefaultName9913; }
        }

        public static string DefaultName9915
        {
            // Both the DefaultName list and the MenuString list use the suffixes 9901 through 9913
            // and 9915. A new entry should use the same suffix in both property names.
            get { return Resources.DefaultName9915; }
        }

        public static string MenuString9901
        {
            get { return Resources.MenuString9901; }
        }

        public static string MenuString9902
        {
            get { return Resources.MenuString9902; }
        }

        public static string MenuString9903
        {
            get { return Resources.MenuString9903; }
        }

        public static string MenuString9904
        {
            get { return Resources.MenuString9904; }
        }

        public static string MenuString9905
        {
            get { return Resources.MenuString9905; }
        }

        public static string MenuString9906
        {
            get { return Resources.MenuString9906; }
        }

        public static string MenuString9907
        {
            get { return Resources.MenuString9907; }
        }

        public static string MenuString9908
        {
            get { return Resources.MenuString9908; }
        }

        public static string MenuString9909
        {
            get { return Resources.MenuString9909; }
        }

        public static string MenuString9910
        {
            get { return Resources.MenuString9910; }
        }

        public static string MenuString9911
        {
            get { return Resources.MenuString9911; }
        }

        public static string MenuString9912
        {
            get { return Resources.MenuString9912; }
        }

        public static string MenuString9913
        {
            get { return Resources.MenuString9913; }
        }

        public static string MenuString9915
        {
            get { return Resources.MenuString9915; }
        }

        public static string DefaultNameAlgorithmClassA1S
        {
            // The long and short forms are separate keys, and neither is derived from the other in
            // code. A translation can shorten one without touching the other.
            get { return Resources.DefaultNameAlgorithmClassA1S; }
        }

        public static string DefaultNameShortAlgorithmClassA1S
        {
            get { return Resources.DefaultNameShortAlgorithmClassA1S; }
        }

        public static string DefaultNameAlgorithmL15
        {
            // The six algorithm names form a grid of three letters (L, N, H) by two numbers (15,
            // 35), and each combination is its own key. Adding a third number, for example, means
            // adding three properties and three keys.
            get { return Resources.DefaultNameAlgorithmL15; }
        }

        public static string DefaultNameAlgorithmL35
        {
            get { return Resources.DefaultNameAlgorithmL35; }
        }

        public static string DefaultNameAlgorithmN15
        {
            get { return Resources.DefaultNameAlgorithmN15; }
        }

        public static string DefaultNameAlgorithmN35
        {
            get { return Resources.DefaultNameAlgorithmN35; }
        }

        public static string DefaultNameAlgorithmH15
        {
            get { return Resources.DefaultNameAlgorithmH15; }
        }

        public static string DefaultNameAlgorithmH35
        {
            get { return Resources.DefaultNameAlgorithmH35; }
        }

        public static string TabPageInputNamesString
        {
            get { return Resources.TabPageInputNamesString; }
        }

        /// <summary>
        /// Returned unformatted. The caller supplies the loop unit in any placeholder, so
        /// translations must keep that placeholder.
        /// </summary>
        public static string CannotAdd9908BecauseOfLoopUnitPattern
        {
            get { return Resources.CannotAdd9908BecauseOfLoopUnitPattern; }
        }

        public static string VoltageOutputXPattern
        {
            // The voltage, relay, input and output patterns are four keys, each returned raw. The
            // caller passes the number itself, and nothing here can confirm that a translation
            // still accepts it.
            get { return Resources.VoltageOutputXPattern; }
        }

        public static string RelayOutputXPattern
        {
            get { return Resources.RelayOutputXPattern; }
        }

        public static string IdExist9908
        {
            // This key shares the 9908 suffix with DefaultName9908, MenuString9908 and
            // CannotAdd9908BecauseOfLoopUnitPattern. Changing the suffix scheme means renaming all
            // four properties and their keys together.
            get { return Resources.IdExist9908; }
        }

        public static string InputXPattern
        {
            get { return Resources.InputXPattern; }
        }

        public static string OutputXPattern
        {
            get { return Resources.OutputXPattern; }
        }

        /// <summary>
        /// The SSDVerify strings are combined into one verification report. Column headers and the
        /// row string must keep the same column order and placeholder set in every language so the
        /// rows line up under their headers.
        /// </summary>
        public static string SSDVerifyHeader
        {
            get { return Resources.SSDVerifyHeader; }
        }

        public static string SSDVerifyRow
        {
            get { return Resources.SSDVerifyRow; }
        }

        public static string TimeoutInParentheses
        {
            get { return Resources.TimeoutInParentheses; }
        }

        public static string GENERAL_ControlUnit
        {
            get { return Resources.GENERAL_ControlUnit; }
        }

        public static string SSDVerifyComputedChecksumHeader
        {
            get { return Resources.SSDVerifyComputedChecksumHeader; }
        }

        public static string SSDVerifyReceivedChecksumHeader
        {
            get { return Resources.SSDVerifyReceivedChecksumHeader; }
        }

        public static string SSDVerifyNoteHeader
        {
            get { return Resources.SSDVerifyNoteHeader; }
        }

        public static string SSDVerifyControlUnitPattern
        {
            get { return Resources.SSDVerifyControlUnitPattern; }
        }

        /// <summary>
        /// This pattern and the other SSDVerify patterns are returned unfilled. The caller must
        /// supply as many values as each translation expects, or the formatting fails for that
        /// language only.
        /// </summary>
        public static string SSDVerifyControlUnitNotProgrammedPattern
        {
            get { return Resources.SSDVerifyControlUnitNotProgrammedPattern; }
        }

        public static string SSDVerifyChecksumPattern
        {
            get { return Resources.SSDVerifyChecksumPattern; }
        }

        public static string SSDVerifyDifferNote
        {
            get { return Resources.SSDVerifyDifferNote; }
        }

        /// <summary>
        /// The differ and timeout notes are plain strings with no parameter here. Where each note
        /// is placed in the report row is decided by the caller.
        /// </summary>
        public static string SSDVerifyTimeoutNote
        {
            get { return Resources.SSDVerifyTimeoutNote; }
        }

        /// <summary>
        /// Used as a file extension rather than prose. A translation that changes it makes saved
        /// documents differ by language.
        /// </summary>
        public static string DocumentFileExtension
        {
            get { return Resources.DocumentFileExtension; }
        }

        /// <summary>
        /// This and the next filter are shown in file dialogs and must keep the
        /// "description|pattern" pairing, as for the browse filters.
        /// </summary>
        public static string DocumentFilter
        {
            get { return Resources.DocumentFilter; }
        }

        public static string DocumentFilterG3
        {
            // DocumentFilterG3 is kept apart from DocumentFilter, so the two can list different
            // file types. Each must be a complete filter in every resource file.
            get { return Resources.DocumentFilterG3; }
        }

        /// <summary>
        /// The misspelling in the name is part of the key; see the convention names above.
        /// </summary>
        public static string DefaultNamePatternRelayOuputOn9901
        {
            get { return Resources.DefaultNamePatternRelayOuputOn9901; }
        }

        public static string EnabledString
        {
            get { return Resources.EnabledString; }
        }

        public static string ZoneIsUsed
        {
            get { return Resources.ZoneIsUsed; }
        }

        public static string ZonePattern
        {
            get { return Resources.ZonePattern; }
        }

        public static string DefaultNamePatternRelayOutput
        {
            // There are two relay-output name patterns: this one without a suffix, and
            // DefaultNamePatternRelayOuputOn9901 with a different key spelling. When tracing where
            // relay default names come from, search for both spellings.
            get { return Resources.DefaultNamePatternRelayOutput; }
        }

        public static string DefaultNameSystem
        {
            get { return Resources.DefaultNameSystem; }
        }

        public static string AddControlUnit
        {
            get { return Resources.AddControlUnit; }
        }

        public static string PropertiesText
        {
            // This is the only getter whose name differs from its key: it reads
            // Resources.Properties. Renaming that key means editing this line, and searching the
            // resource files for PropertiesText finds nothing.
            get { return Resources.Properties; }
        }

        public static string PrinterIsMounted
        {
            get { return Resources.PrinterIsMounted; }
        }

        public static string MMIBoardIsMounted
        {
            get { return Resources.MMIBoardIsMounted; }
        }

        public static string DataConverterIsActivated
        {
            get { return Resources.DataConverterIsActivated; }
        }

        public static string AControlUnitWithIdAlreadyExist
        {
            // The message comes back with no id inserted. Naming the conflicting id, if it should
            // be shown, is up to the caller.
            get { return Resources.AControlUnitWithIdAlreadyExist; }
        }

        public static string TEXT_Delayed
        {
            get { return Resources.TEXT_Delayed; }
        }

        /// <summary>
        /// The parity names are display text only. Code that maps a selection back to a parity
        /// setting has to work from the item index or a separate value, because the text changes
        /// with the language.
        /// </summary>
        public static string PARITY_Even
        {
            get { return Resources.PARITY_Even; }
        }

        public static string PARITY_None
        {
            // PARITY_None is separate from the general None key and from INSTDOC_None. The three
            // can be translated differently, and a change to one leaves the others as they are.
            get { return Resources.PARITY_None; }
        }

        public static string PARITY_Odd
        {
            get { return Resources.PARITY_Odd; }
        }

        public static string PARITY_Mark
        {
            get { return Resources.PARITY_Mark; }
        }

        public static string PARITY_Space
        {
            get { return Resources.PARITY_Space; }
        }

        public static string GENERAL_ExpansionBoard
        {
            get { return Resources.GENERAL_ExpansionBoard; }
        }

        public static string MenuStringSystemAlarmpoints
        {
            // Alarm point wording is capitalised differently across property names, as in
            // Alarmpoints here and AlarmPoints just below. Each name must match its resource key
            // exactly, whatever the displayed text is.
            get { return Resources.MenuStringSystemAlarmpoints; }
        }

        public static string TreeControlLabelZonesAndAlarmPointsToolTip
        {
            get { return Resources.TreeControlLabelZonesAndAlarmPointsToolTip; }
        }

        public static string ValidateAlarmsNotPresented
        {
            get { return Resources.ValidateAlarmsNotPresented; }
        }

        public static string ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON
        {
            get { return Resources.ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON; }
        }

        public static string ValidateControlUnitsWithoutMMIAndNotRedundantTLON
        {
            get { return Resources.ValidateControlUnitsWithoutMMIAndNotRedundantTLON; }
        }

        public static string ValidateAAFZoneAddressNotOnSameControlUnitAsAAFC
        {
            get { return Resources.ValidateAAFZoneAddressNotOnSameControlUnitAsAAFC; }
        }

        public static string ValidateAAFZoneUsedButNotDefined
        {
            get { return Resources.ValidateAAFZoneUsedButNotDefined; }
        }

        public static string MenuStringObsoleteLoopUnits
        {
            get { return Resources.MenuStringObsoleteLoopUnits; }
        }

        public static string GENERAL_ALoopMustBeSelectedWhenAddingLoopUnitsByKeyboardShortcut
        {
            get { return Resources.GENERAL_ALoopMustBeSelectedWhenAddingLoopUnitsByKeyboardShortcut; }
        }

        public static string MenuStringToolsLogSensorValuesToFile
        {
            get { return Resources.MenuStringToolsLogSensorValuesToFile; }
        }

        /// <summary>
        /// The value is returned unformatted. The caller inserts the limit, so the placeholder must
        /// survive translation.
        /// </summary>
        public static string SENSORLOG_AtMostXCanBeLogged
        {
            get { return Resources.SENSORLOG_AtMostXCanBeLogged; }
        }

        public static string GENERAL_Confirm
        {
            get { return Resources.GENERAL_Confirm; }
        }

        public static string SENSORLOG_StopLog
        {
            get { return Resources.SENSORLOG_StopLog; }
        }

        public static string SENSORLOG_NumberOfValuesLogged
        {
            get { return Resources.SENSORLOG_NumberOfValuesLogged; }
        }

        public static string ButtonStop
        {
            // Start and stop are separate keys. A button that toggles between them has to read the
            // one that matches its state each time that state changes.
            get { return Resources.ButtonStop; }
        }

        public static string ButtonStart
        {
            get { return Resources.ButtonStart; }
        }

        public static string FormTitleLogSensorValuesToFile
        {
            get { return Resources.FormTitleLogSensorValuesToFile; }
        }

        public static string ValidateTooManyNZSilenceSwitches
        {
            get { return Resources.ValidateTooManyNZSilenceSwitches; }
        }

        public static string ValidateNZSilenceSwitcheIsUsed
        {
            get { return Resources.ValidateNZSilenceSwitcheIsUsed; }
        }

        /// <summary>
        /// The odd spelling in this name is part of the key and must match the resource files
        /// exactly.
        /// </summary>
        public static string ValidateLoopObsoleteAndIdGtt127
        {
            get { return Resources.ValidateLoopObsoleteAndIdGtt127; }
        }

        public static string INSTDOC_EnhancedFanControl
        {
            get { return Resources.INSTDOC_EnhancedFanControl; }
        }

        public static string INSTDOC_FaultDetectionTimeSeconds
        {
            // INSTDOC_FaultDetectionTimeSeconds and GENERAL_FaultDetectionTimeSeconds are separate
            // keys. A change of unit or wording in one has to be copied into the other by hand.
            get { return Resources.INSTDOC_FaultDetectionTimeSeconds; }
        }

        public static string GENERAL_FaultDetectionTimeSeconds
        {
            get { return Resources.GENERAL_FaultDetectionTimeSeconds; }
        }

        public static string FANCONTROL_CheckBoxEnhancedFanControl
        {
            get { return Resources.FANCONTROL_CheckBoxEnhancedFanControl; }
        }

        public static string FANCONTROL_TabPageRe0
        {
            // The Re0 and Re1 tab names and output names are paired by suffix. Adding a third
            // means adding both a tab-page key and an output-name key.
            get { return Resources.FANCONTROL_TabPageRe0; }
        }

        public static string FANCONTROL_TabPageRe1
        {
            get { return Resources.FANCONTROL_TabPageRe1; }
        }

        public static string FANCONTROL_OutputNameRe0
        {
            get { return Resources.FANCONTROL_OutputNameRe0; }
        }

        public static string FANCONTROL_OutputNameRe1
        {
            get { return Resources.FANCONTROL_OutputNameRe1; }
        }

        public static string REPORT_AlarmPoints_Title
        {
            get { return Resources.REPORT_AlarmPoints_Title; }
        }

        public static string INSTDOC_FooterRow1
        {
            get { return Resources.INSTDOC_FooterRow1; }
        }

        public static string REPORT_FooterRow1
        {
            // The footer keys for the installation document, the report and the event log are
            // separate, so each printed output can carry its own footer text.
            get { return Resources.REPORT_FooterRow1; }
        }

        public static string EVENTLOG_Title
        {
            get { return Resources.EVENTLOG_Title; }
        }

        public static string EVENTLOG_AlarmEvents
        {
            get { return Resources.EVENTLOG_AlarmEvents; }
        }

        public static string EVENTLOG_InterlockingEvents
        {
            get { return Resources.EVENTLOG_InterlockingEvents; }
        }

        public static string EVENTLOG_GeneralEvents
        {
            get { return Resources.EVENTLOG_GeneralEvents; }
        }

        public static string EVENTLOG_No
        {
            // The number, time and event column titles are separate keys. The column order is
            // fixed where they are placed, not by the translations.
            get { return Resources.EVENTLOG_No; }
        }

        public static string EVENTLOG_Time
        {
            get { return Resources.EVENTLOG_Time; }
        }

        public static string EVENTLOG_Event
        {
            get { return Resources.EVENTLOG_Event; }
        }

        /// <summary>
        /// Used to build a file name. Translations must avoid characters that are invalid in file
        /// names.
        /// </summary>
        public static string EVENTLOG_DefaultFileName
        {
            get { return Resources.EVENTLOG_DefaultFileName; }
        }

        public static string EVENTLOG_FooterRow1
        {
            get { return Resources.EVENTLOG_FooterRow1; }
        }

        public static string ValidateAlarmPointUseDelayedAlarm
        {
            get { return Resources.ValidateAlarmPointUseDelayedAlarm; }
        }

        public static string GENERAL_ButtonLabelBrowse
        {
            get { return Resources.GENERAL_ButtonLabelBrowse; }
        }

        public static string GENERAL_COMPort
        {
            get { return Resources.GENERAL_COMPort; }
        }

        public static string BSL_SoftwareColon
        {
            // The four BSL_ labels for software, text, font and sound are read one by one. How
            // they line up on a form depends on the length of each translation.
            get { return Resources.BSL_SoftwareColon; }
        }

        public static string BSL_TextColon
        {
            get { return Resources.BSL_TextColon; }
        }

        public static string BSL_FontColon
        {
            get { return Resources.BSL_FontColon; }
        }

        public static string BSL_SoundColon
        {
            get { return Resources.BSL_SoundColon; }
        }

        public static string BSL_CancelDownloadQuestion
        {
            // This property supplies only the question. The answer, and any cancelling of the
            // download, are handled by the caller.
            get { return Resources.BSL_CancelDownloadQuestion; }
        }

        public static string BSL_InvalidFormatOfSoftwareFile
        {
            get { return Resources.BSL_InvalidFormatOfSoftwareFile; }
        }

        public static string ValidateDisplayUnitAddressesNotConsecutive
        {
            get { return Resources.ValidateDisplayUnitAddressesNotConsecutive; }
        }

        public static string ValidateIOMatrixFanControlDoesNotExistForMIOForFanControl
        {
            get { return Resources.ValidateIOMatrixFanControlDoesNotExistForMIOForFanControl; }
        }

        public static string AcknowledgePeriod
        {
            // AcknowledgePeriod and InvestigationPeriod have close counterparts in AcknowledgeTime
            // and InvestigationTime further down, and in INSTDOC_AAFAckTime and
            // INSTDOC_AAFInvTime. All six are separate keys, so their wording stays consistent
            // only if they are edited together.
            get { return Resources.AcknowledgePeriod; }
        }

        public static string InvestigationPeriod
        {
            get { return Resources.InvestigationPeriod; }
        }

        public static string TwoZoneDependencyGroupHasOnlyOneZone
        {
            get { return Resources.TwoZoneDependencyGroupHasOnlyOneZone; }
        }

        public static string ValidateTwoZoneDependentZoneDoesNotExist
        {
            get { return Resources.ValidateTwoZoneDependentZoneDoesNotExist; }
        }

        public static string ValidateDependentZoneIsTwoUnitDependent
        {
            get { return Resources.ValidateDependentZoneIsTwoUnitDependent; }
        }

        public static string BadFormatPattern
        {
            // This pattern is returned raw, like the others, so the text that was badly formatted
            // has to be inserted by the caller.
            get { return Resources.BadFormatPattern; }
        }

        public static string ToolTipTwoZoneDependencies
        {
            get { return Resources.ToolTipTwoZoneDependencies; }
        }

        public static string ConfirmClearLoop
        {
            // This property supplies only the confirmation text; it clears nothing.
            get { return Resources.ConfirmClearLoop; }
        }

        /// <summary>
        /// The value takes two inserted values. Translations may reorder them only by placeholder
        /// index, never by position.
        /// </summary>
        public static string XIsDefinedMoreThanOnceOnY
        {
            get { return Resources.XIsDefinedMoreThanOnceOnY; }
        }

        /// <summary>
        /// Returned unformatted. The caller supplies the zone and control unit details.
        /// </summary>
        public static string ZoneExistOnOtherControlUnitDistributedZonesAreNotAllowedPattern
        {
            get { return Resources.ZoneExistOnOtherControlUnitDistributedZonesAreNotAllowedPattern; }
        }

        public static string FormTitleControlUnitInput
        {
            // The control unit and IO matrix titles for inputs and outputs are four separate keys.
            // Changing how inputs or outputs are named means editing each of them.
            get { return Resources.FormTitleControlUnitInput; }
        }

        public static string FormTitleControlUnitOutput
        {
            get { return Resources.FormTitleControlUnitOutput; }
        }

        public static string FormTitleIOMatrixInput
        {
            get { return Resources.FormTitleIOMatrixInput; }
        }

        public static string FormTitleIOMatrixOutput
        {
            get { return Resources.FormTitleIOMatrixOutput; }
        }

        public static string FormTitleFanControl
        {
            get { return Resources.FormTitleFanControl; }
        }

        public static string ClearAll
        {
            get { return Resources.ClearAll; }
        }

        public static string ImportFromMSOutlook
        {
            get { return Resources.ImportFromMSOutlook; }
        }

        public static string FormTitleNationalHolidays
        {
            get { return Resources.FormTitleNationalHolidays; }
        }

        public static string DownloadDisplayUnits
        {
            get { return Resources.DownloadDisplayUnits; }
        }

        public static string ModifiedDisplayUnitsOnly
        {
            get { return Resources.ModifiedDisplayUnitsOnly; }
        }

        public static string Printer
        {
            // Printer and MMIBoard are plain labels, separate from PrinterIsMounted and
            // MMIBoardIsMounted above.
            get { return Resources.Printer; }
        }

        public static string MMIBoard
        {
            get { return Resources.MMIBoard; }
        }

        public static string Misc
        {
            get { return Resources.Misc; }
        }

        public static string ConfiguredNumberOfAlarmPoints
        {
            get { return Resources.ConfiguredNumberOfAlarmPoints; }
        }

        public static string SuppressBuzzerDuringFault
        {
            get { return Resources.SuppressBuzzerDuringFault; }
        }

        public static string SoundTypeMediumPriority
        {
            get { return Resources.SoundTypeMediumPriority; }
        }

        public static string TwoUnitDependentTimeChannel
        {
            get { return Resources.TwoUnitDependentTimeChannel; }
        }

        public static string FormTitleAddressableBeacon4380
        {
            get { return Resources.FormTitleAddressableBeacon4380; }
        }

        public static string ZoneControl
        {
            get { return Resources.ZoneControl; }
        }

        public static string DisableRoutingEquipmentByDoorSwitch
        {
            get { return Resources.DisableRoutingEquipmentByDoorSwitch; }
        }

        public static string AnyDoor
        {
            get { return Resources.AnyDoor; }
        }

        public static string AnyControlUnitDoor
        {
            get { return Resources.AnyControlUnitDoor; }
        }

        public static string None
        {
            get { return Resources.None; }
        }

        public static string ALGORITHM_SmokeAlgorithms
        {
            // The smoke, heat and combined headings do not depend on the DefaultNameAlgorithm*
            // names above. Which algorithm goes under which heading is decided by the caller.
            get { return Resources.ALGORITHM_SmokeAlgorithms; }
        }

        public static string ALGORITHM_HeatAlgorithms
        {
            get { return Resources.ALGORITHM_HeatAlgorithms; }
        }

        public static string ALGORITHM_CombinedAlgorithms
        {
            get { return Resources.ALGORITHM_CombinedAlgorithms; }
        }

        /// <summary>
        /// The misspelling in this name is part of the key and must match the resource files
        /// exactly.
        /// </summary>
        public static string AlertAnnuncition
        {
            get { return Resources.AlertAnnuncition; }
        }

        public static string MultipleAlarmsAllowedWithinSameZone
        {
            get { return Resources.MultipleAlarmsAllowedWithinSameZone; }
        }

        public static string NumberOfZones
        {
            get { return Resources.NumberOfZones; }
        }

        public static string AlarmResetMethod
        {
            get { return Resources.AlarmResetMethod; }
        }

        public static string SingleWithAutomaticDisablement
        {
            get { return Resources.SingleWithAutomaticDisablement; }
        }

        public static string Single
        {
            // Single and All are short, general keys. Rewording them for the reset method also
            // changes the text for any other reader of these properties.
            get { return Resources.Single; }
        }

        public static string All
        {
            get { return Resources.All; }
        }

        public static string AcknowledgeTime
        {
            get { return Resources.AcknowledgeTime; }
        }

        public static string InvestigationTime
        {
            get { return Resources.InvestigationTime; }
        }

        public static string AlarmAcknowledgeFacility
        {
            get { return Resources.AlarmAcknowledgeFacility; }
        }

        /// <summary>
        /// The INSTDOC entries are the report versions of similarly named UI strings, such as None,
        /// AnyDoor and AlarmResetMethod. They are separate keys, so a wording change on one side is
        /// not carried over to the other.
        /// </summary>
        public static string INSTDOC_UserDefinableText
        {
            get { return Resources.INSTDOC_UserDefinableText; }
        }

        public static string INSTDOC_NumberOfZones
        {
            get { return Resources.INSTDOC_NumberOfZones; }
        }

        public static string INSTDOC_AAFInvTime
        {
            get { return Resources.INSTDOC_AAFInvTime; }
        }

        public static string INSTDOC_AAFAckTime
        {
            get { return Resources.INSTDOC_AAFAckTime; }
        }

        public static string INSTDOC_None
        {
            get { return Resources.INSTDOC_None; }
        }

        public static string INSTDOC_AnyControlUnitDoor
        {
            get { return Resources.INSTDOC_AnyControlUnitDoor; }
        }

        public static string INSTDOC_AnyDoor
        {
            get { return Resources.INSTDOC_AnyDoor; }
        }

        public static string INSTDOC_AlarmResetMethod
        {
            get { return Resources.INSTDOC_AlarmResetMethod; }
        }

        public static string INSTDOC_AlarmResetMethodAll
        {
            // Where the All choice is shown on screen, the report reads
            // INSTDOC_AlarmResetMethodAll instead, and the same holds for Single below. The caller
            // makes this pairing; nothing here links the two keys.
            get { return Resources.INSTDOC_AlarmResetMethodAll; }
        }

        public static string INSTDOC_AlarmResetMethodSingle
        {
            get { return Resources.INSTDOC_AlarmResetMethodSingle; }
        }
    }
}
