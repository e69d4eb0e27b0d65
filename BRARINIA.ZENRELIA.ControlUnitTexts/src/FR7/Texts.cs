/*
 * Publishes a fixed set of display strings as static read-only properties, each forwarding to the
 * FR7Texts member of the same name, plus SetLanguage, which replaces FR7Texts.Culture with a
 * CultureInfo built from a name. A caller may call SetLanguage first and then read properties;
 * every getter consults FR7Texts again on each access, so nothing here holds a copy that could go
 * stale. The only shared state is the single static FR7Texts.Culture. No getter formats, trims or
 * combines text; strings whose names end in Pattern come back exactly as FR7Texts gives them.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;
using System.Globalization;
using System;

namespace BRARINIA.ZENRELIA.ControlUnitTexts.FR7
{
    /// <summary>
    /// Holds no fields and no instance logic; every member is static, so a Texts object could be
    /// created but carries nothing of its own. Each property name matches its FR7Texts member
    /// exactly, so renaming a member on one side without the other stops the build rather than
    /// failing at run time. The declaration order is plain ordinal name order and has no effect on
    /// behaviour.
    /// </summary>
    public class Texts
    {
        /// <summary>
        /// Changes the language for the whole process, not per caller or per thread, because
        /// Culture is a static member of FR7Texts. If two threads call this at once, the later
        /// assignment wins. A null Language makes the CultureInfo constructor throw
        /// ArgumentNullException.
        /// </summary>
        public static void SetLanguage( string Language )
        {
            // The CultureInfo is fully built before the assignment runs, so a name that the
            // constructor rejects throws here and leaves the previous Culture in effect. For
            // example, after SetLanguage("fr-FR") a later call that throws keeps fr-FR. Only
            // FR7Texts.Culture changes; the thread's CurrentCulture and CurrentUICulture are
            // untouched, so number or date formatting done elsewhere with the default provider is
            // not switched by this call.
            FR7Texts.Culture = new CultureInfo( Language );
        }

        /// <summary>
        /// Sets the shape every getter below follows: one read of the same-named FR7Texts member
        /// per access, with no local cache and no fallback. Code that keeps the returned string
        /// will still hold the old text after a later SetLanguage call, so screens that must follow
        /// a language change have to read the property again.
        /// </summary>
        public static String ActivateAlarmDevicesLabel
        {
            get { return FR7Texts.ActivateAlarmDevicesLabel; }
        }
        /// <summary>
        /// Upper and lower header labels, a lower sub-menu label and ten numbered type labels make
        /// up the ActivateInterlocking set. These getters are all independent, so changing one text
        /// never affects another.
        /// </summary>
        public static String ActivateInterlockingLowerHeaderLabel
        {
            get { return FR7Texts.ActivateInterlockingLowerHeaderLabel; }
        }
        public static String ActivateInterlockingLowerSubMenuLabel
        {
            get { return FR7Texts.ActivateInterlockingLowerSubMenuLabel; }
        }
        /// <summary>
        /// Type labels run from 1 to 10. Ordinal sorting puts Type10 first, ahead of Type1. There
        /// is no indexed lookup: a caller holding the number 3 must name
        /// ActivateInterlockingType3Label itself.
        /// </summary>
        public static String ActivateInterlockingType10Label
        {
            get { return FR7Texts.ActivateInterlockingType10Label; }
        }
        /// <summary>
        /// Type1 follows Type10 only because of sorting. Moving declarations around changes nothing
        /// at run time.
        /// </summary>
        public static String ActivateInterlockingType1Label
        {
            get { return FR7Texts.ActivateInterlockingType1Label; }
        }
        public static String ActivateInterlockingType2Label
        {
            get { return FR7Texts.ActivateInterlockingType2Label; }
        }
        public static String ActivateInterlockingType3Label
        {
            get { return FR7Texts.ActivateInterlockingType3Label; }
        }
        public static String ActivateInterlockingType4Label
        {
            get { return FR7Texts.ActivateInterlockingType4Label; }
        }
        public static String ActivateInterlockingType5Label
        {
            get { return FR7Texts.ActivateInterlockingType5Label; }
        }
        public static String ActivateInterlockingType6Label
        {
            get { return FR7Texts.ActivateInterlockingType6Label; }
        }
        public static String ActivateInterlockingType7Label
        {
            get { return FR7Texts.ActivateInterlockingType7Label; }
        }
        public static String ActivateInterlockingType8Label
        {
            get { return FR7Texts.ActivateInterlockingType8Label; }
        }
        public static String ActivateInterlockingType9Label
        {
            get { return FR7Texts.ActivateInterlockingType9Label; }
        }
        public static String ActivateInterlockingUpperHeaderLabel
        {
            get { return FR7Texts.ActivateInterlockingUpperHeaderLabel; }
        }
        /// <summary>
        /// This label pairs with AlarmDeviceUnitSelectionPattern on the next property, with one
        /// getter for the heading and one for the pattern text.
        /// </summary>
        public static String AlarmDeviceUnitSelectionLabel
        {
            get { return FR7Texts.AlarmDeviceUnitSelectionLabel; }
        }
        /// <summary>
        /// Returned unformatted; any placeholders in the text are left for the caller to fill.
        /// </summary>
        public static String AlarmDeviceUnitSelectionPattern
        {
            get { return FR7Texts.AlarmDeviceUnitSelectionPattern; }
        }
        /// <summary>
        /// Another raw pattern string, passed through from FR7Texts unchanged.
        /// </summary>
        public static String AlarmPointInfoPattern
        {
            get { return FR7Texts.AlarmPointInfoPattern; }
        }
        /// <summary>
        /// First of seven AlarmState strings: AddressableMCP, AddressableMCPTest, Delayed,
        /// DualSignalDetector, Fire, FireTest and HeavySmokeTest. Test and non-test variants are
        /// separate getters, so a caller must pick the right one; neither is derived from the other
        /// here.
        /// </summary>
        public static String AlarmStateAddressableMCPString
        {
            get { return FR7Texts.AlarmStateAddressableMCPString; }
        }
        public static String AlarmStateAddressableMCPTestString
        {
            get { return FR7Texts.AlarmStateAddressableMCPTestString; }
        }
        public static String AlarmStateDelayedString
        {
            get { return FR7Texts.AlarmStateDelayedString; }
        }
        public static String AlarmStateDualSignalDetectorString
        {
            get { return FR7Texts.AlarmStateDualSignalDetectorString; }
        }
        public static String AlarmStateFireString
        {
            get { return FR7Texts.AlarmStateFireString; }
        }
        public static String AlarmStateFireTestString
        {
            get { return FR7Texts.AlarmStateFireTestString; }
        }
        public static String AlarmStateHeavySmokeTestString
        {
            get { return FR7Texts.AlarmStateHeavySmokeTestString; }
        }
        /// <summary>
        /// Four event log kinds, All, Caution, Fire and Test, each have their own Label and
        /// SubMenuLabel getter. Sorting scatters them through the class, so All sits here, Caution
        /// further on, Fire near the fire output texts and Test near the end.
        /// </summary>
        public static String AllEventLogLabel
        {
            get { return FR7Texts.AllEventLogLabel; }
        }
        public static String AllEventLogSubMenuLabel
        {
            get { return FR7Texts.AllEventLogSubMenuLabel; }
        }
        /// <summary>
        /// Info0 and Info1 are two separate lines of battery test text. BatteryTestLabel and
        /// BatteryTestSubMenuLabel follow, and the start and end battery test labels sit much later
        /// under Start and End.
        /// </summary>
        public static String BatteryTestInfo0Label
        {
            get { return FR7Texts.BatteryTestInfo0Label; }
        }
        public static String BatteryTestInfo1Label
        {
            get { return FR7Texts.BatteryTestInfo1Label; }
        }
        public static String BatteryTestLabel
        {
            get { return FR7Texts.BatteryTestLabel; }
        }
        public static String BatteryTestSubMenuLabel
        {
            get { return FR7Texts.BatteryTestSubMenuLabel; }
        }
        /// <summary>
        /// Two boot strings, indexed 0 and 1. The numbering is part of the name only; nothing here
        /// selects between them.
        /// </summary>
        public static String Boot0String
        {
            get { return FR7Texts.Boot0String; }
        }
        public static String Boot1String
        {
            get { return FR7Texts.Boot1String; }
        }
        /// <summary>
        /// The Caution member of the event log label pairs, with its sub-menu companion on the next
        /// property.
        /// </summary>
        public static String CautionEventLogLabel
        {
            get { return FR7Texts.CautionEventLogLabel; }
        }
        public static String CautionEventLogSubMenuLabel
        {
            get { return FR7Texts.CautionEventLogSubMenuLabel; }
        }
        /// <summary>
        /// The CautionForSwitchCause set has one menu label and sixteen numbered type labels.
        /// </summary>
        public static String CautionForSwitchCauseMenuLabel
        {
            get { return FR7Texts.CautionForSwitchCauseMenuLabel; }
        }
        /// <summary>
        /// Types 10 to 16 come first in ordinal order, then Type1 to Type9 from further down. That
        /// gives sixteen getters, numbered 1 to 16 with no gaps.
        /// </summary>
        public static String CautionForSwitchCauseType10Label
        {
            get { return FR7Texts.CautionForSwitchCauseType10Label; }
        }
        public static String CautionForSwitchCauseType11Label
        {
            get { return FR7Texts.CautionForSwitchCauseType11Label; }
        }
        public static String CautionForSwitchCauseType12Label
        {
            get { return FR7Texts.CautionForSwitchCauseType12Label; }
        }
        public static String CautionForSwitchCauseType13Label
        {
            get { return FR7Texts.CautionForSwitchCauseType13Label; }
        }
        public static String CautionForSwitchCauseType14Label
        {
            get { return FR7Texts.CautionForSwitchCauseType14Label; }
        }
        public static String CautionForSwitchCauseType15Label
        {
            get { return FR7Texts.CautionForSwitchCauseType15Label; }
        }
        public static String CautionForSwitchCauseType16Label
        {
            get { return FR7Texts.CautionForSwitchCauseType16Label; }
        }
        /// <summary>
        /// Type1 starts the run of single-digit type labels, which ends at Type9.
        /// </summary>
        public static String CautionForSwitchCauseType1Label
        {
            get { return FR7Texts.CautionForSwitchCauseType1Label; }
        }
        public static String CautionForSwitchCauseType2Label
        {
            get { return FR7Texts.CautionForSwitchCauseType2Label; }
        }
        public static String CautionForSwitchCauseType3Label
        {
            get { return FR7Texts.CautionForSwitchCauseType3Label; }
        }
        public static String CautionForSwitchCauseType4Label
        {
            get { return FR7Texts.CautionForSwitchCauseType4Label; }
        }
        public static String CautionForSwitchCauseType5Label
        {
            get { return FR7Texts.CautionForSwitchCauseType5Label; }
        }
        public static String CautionForSwitchCauseType6Label
        {
            get { return FR7Texts.CautionForSwitchCauseType6Label; }
        }
        public static String CautionForSwitchCauseType7Label
        {
            get { return FR7Texts.CautionForSwitchCauseType7Label; }
        }
        public static String CautionForSwitchCauseType8Label
        {
            get { return FR7Texts.CautionForSwitchCauseType8Label; }
        }
        public static String CautionForSwitchCauseType9Label
        {
            get { return FR7Texts.CautionForSwitchCauseType9Label; }
        }
        /// <summary>
        /// CautionMenuLabel and CautionMenuPattern are a label and raw pattern pair.
        /// CautionWhenNormalWindowLabel is a separate text.
        /// </summary>
        public static String CautionMenuLabel
        {
            get { return FR7Texts.CautionMenuLabel; }
        }
        public static String CautionMenuPattern
        {
            get { return FR7Texts.CautionMenuPattern; }
        }
        public static String CautionWhenNormalWindowLabel
        {
            get { return FR7Texts.CautionWhenNormalWindowLabel; }
        }
        /// <summary>
        /// Four Confirm strings: EventLogErase, No, SafeShutDown and Yes. ConfirmNoString and the
        /// later NoString read different FR7Texts members, so the two may differ and one must not
        /// be swapped for the other.
        /// </summary>
        public static String ConfirmEventLogEraseString
        {
            get { return FR7Texts.ConfirmEventLogEraseString; }
        }
        public static String ConfirmNoString
        {
            get { return FR7Texts.ConfirmNoString; }
        }
        public static String ConfirmSafeShutDownString
        {
            get { return FR7Texts.ConfirmSafeShutDownString; }
        }
        public static String ConfirmYesString
        {
            get { return FR7Texts.ConfirmYesString; }
        }
        /// <summary>
        /// The ControlUnitOutput set is a header label, a plain label, a lower sub-menu label and a
        /// sub-menu label.
        /// </summary>
        public static String ControlUnitOutputHeaderLabel
        {
            get { return FR7Texts.ControlUnitOutputHeaderLabel; }
        }
        public static String ControlUnitOutputLabel
        {
            get { return FR7Texts.ControlUnitOutputLabel; }
        }
        public static String ControlUnitOutputLowerSubMenuLabel
        {
            get { return FR7Texts.ControlUnitOutputLowerSubMenuLabel; }
        }
        public static String ControlUnitOutputSubMenuLabel
        {
            get { return FR7Texts.ControlUnitOutputSubMenuLabel; }
        }
        /// <summary>
        /// CUDiagnosis has nine getters: ChargerCurrent, CUCurrent, the plain label, MainVersion,
        /// MMIVersion, SSD, SSDTime, SSDversion and SubMenu. SSDversion keeps its lower-case v, and
        /// the getter name must match FR7Texts exactly.
        /// </summary>
        public static String CUDiagnosisChargerCurrentLabel
        {
            get { return FR7Texts.CUDiagnosisChargerCurrentLabel; }
        }
        public static String CUDiagnosisCUCurrentLabel
        {
            get { return FR7Texts.CUDiagnosisCUCurrentLabel; }
        }
        public static String CUDiagnosisLabel
        {
            get { return FR7Texts.CUDiagnosisLabel; }
        }
        public static String CUDiagnosisMainVersionLabel
        {
            get { return FR7Texts.CUDiagnosisMainVersionLabel; }
        }
        public static String CUDiagnosisMMIVersionLabel
        {
            get { return FR7Texts.CUDiagnosisMMIVersionLabel; }
        }
        public static String CUDiagnosisSSDLabel
        {
            get { return FR7Texts.CUDiagnosisSSDLabel; }
        }
        public static String CUDiagnosisSSDTimeLabel
        {
            get { return FR7Texts.CUDiagnosisSSDTimeLabel; }
        }
        public static String CUDiagnosisSSDversionLabel
        {
            get { return FR7Texts.CUDiagnosisSSDversionLabel; }
        }
        public static String CUDiagnosisSubMenuLabel
        {
            get { return FR7Texts.CUDiagnosisSubMenuLabel; }
        }
        /// <summary>
        /// A pattern and a sub-menu label for the daily test starting time. The pattern is returned
        /// raw; no time value is inserted here.
        /// </summary>
        public static String DailyTestStartingTimePattern
        {
            get { return FR7Texts.DailyTestStartingTimePattern; }
        }
        public static String DailyTestStartingTimeSubMenuLabel
        {
            get { return FR7Texts.DailyTestStartingTimeSubMenuLabel; }
        }
        /// <summary>
        /// Two reset labels, Fire and GasLeak, one getter each.
        /// </summary>
        public static String DelayedFireResetLabel
        {
            get { return FR7Texts.DelayedFireResetLabel; }
        }
        public static String DelayedGasLeakResetLabel
        {
            get { return FR7Texts.DelayedGasLeakResetLabel; }
        }
        /// <summary>
        /// DetectorContamination has a diagnosis label and pattern, printing labels (PrintAll,
        /// Printing, PrintingSubMenu), three numbered print levels and a stop label.
        /// </summary>
        public static String DetectorContaminationDiagnosisLabel
        {
            get { return FR7Texts.DetectorContaminationDiagnosisLabel; }
        }
        public static String DetectorContaminationDiagnosisPattern
        {
            get { return FR7Texts.DetectorContaminationDiagnosisPattern; }
        }
        public static String DetectorContaminationPrintAllLabel
        {
            get { return FR7Texts.DetectorContaminationPrintAllLabel; }
        }
        public static String DetectorContaminationPrintingLabel
        {
            get { return FR7Texts.DetectorContaminationPrintingLabel; }
        }
        public static String DetectorContaminationPrintingSubMenuLabel
        {
            get { return FR7Texts.DetectorContaminationPrintingSubMenuLabel; }
        }
        /// <summary>
        /// Print levels run 1 to 3, one getter per level, with no shared text between them.
        /// </summary>
        public static String DetectorContaminationPrintLevel1Label
        {
            get { return FR7Texts.DetectorContaminationPrintLevel1Label; }
        }
        public static String DetectorContaminationPrintLevel2Label
        {
            get { return FR7Texts.DetectorContaminationPrintLevel2Label; }
        }
        public static String DetectorContaminationPrintLevel3Label
        {
            get { return FR7Texts.DetectorContaminationPrintLevel3Label; }
        }
        public static String DetectorContaminationStopLabel
        {
            get { return FR7Texts.DetectorContaminationStopLabel; }
        }
        /// <summary>
        /// DisableReset has a label and a sub-menu label.
        /// </summary>
        public static String DisableResetLabel
        {
            get { return FR7Texts.DisableResetLabel; }
        }
        public static String DisableResetSubMenuLabel
        {
            get { return FR7Texts.DisableResetSubMenuLabel; }
        }
        /// <summary>
        /// DisableSetting1 starts with a header label, a plain label, a lower sub-menu label, a
        /// select-type label and a sub-menu label. DisableSetting1SelectTypeLabel is a different
        /// member from the general SelectTypeLabel further down.
        /// </summary>
        public static String DisableSetting1HeaderLabel
        {
            get { return FR7Texts.DisableSetting1HeaderLabel; }
        }
        public static String DisableSetting1Label
        {
            get { return FR7Texts.DisableSetting1Label; }
        }
        public static String DisableSetting1LowerSubMenuLabel
        {
            get { return FR7Texts.DisableSetting1LowerSubMenuLabel; }
        }
        public static String DisableSetting1SelectTypeLabel
        {
            get { return FR7Texts.DisableSetting1SelectTypeLabel; }
        }
        public static String DisableSetting1SubMenuLabel
        {
            get { return FR7Texts.DisableSetting1SubMenuLabel; }
        }
        /// <summary>
        /// The numbered DisableSetting1 types run 1 to 22, and each has both a Label and a Pattern,
        /// giving forty-four getters. Ordinal order gives 10 to 19, then 1, then 20 to 22, then 2
        /// to 9.
        /// </summary>
        public static String DisableSetting1Type10Label
        {
            get { return FR7Texts.DisableSetting1Type10Label; }
        }
        /// <summary>
        /// Each type's Pattern directly follows its Label. Adding a type means adding both getters,
        /// so the pairing stays complete.
        /// </summary>
        public static String DisableSetting1Type10Pattern
        {
            get { return FR7Texts.DisableSetting1Type10Pattern; }
        }
        public static String DisableSetting1Type11Label
        {
            get { return FR7Texts.DisableSetting1Type11Label; }
        }
        public static String DisableSetting1Type11Pattern
        {
            get { return FR7Texts.DisableSetting1Type11Pattern; }
        }
        public static String DisableSetting1Type12Label
        {
            get { return FR7Texts.DisableSetting1Type12Label; }
        }
        public static String DisableSetting1Type12Pattern
        {
            get { return FR7Texts.DisableSetting1Type12Pattern; }
        }
        public static String DisableSetting1Type13Label
        {
            get { return FR7Texts.DisableSetting1Type13Label; }
        }
        public static String DisableSetting1Type13Pattern
        {
            get { return FR7Texts.DisableSetting1Type13Pattern; }
        }
        public static String DisableSetting1Type14Label
        {
            get { return FR7Texts.DisableSetting1Type14Label; }
        }
        public static String DisableSetting1Type14Pattern
        {
            get { return FR7Texts.DisableSetting1Type14Pattern; }
        }
        public static String DisableSetting1Type15Label
        {
            get { return FR7Texts.DisableSetting1Type15Label; }
        }
        public static String DisableSetting1Type15Pattern
        {
            get { return FR7Texts.DisableSetting1Type15Pattern; }
        }
        public static String DisableSetting1Type16Label
        {
            get { return FR7Texts.DisableSetting1Type16Label; }
        }
        public static String DisableSetting1Type16Pattern
        {
            get { return FR7Texts.DisableSetting1Type16Pattern; }
        }
        public static String DisableSetting1Type17Label
        {
            get { return FR7Texts.DisableSetting1Type17Label; }
        }
        public static String DisableSetting1Type17Pattern
        {
            get { return FR7Texts.DisableSetting1Type17Pattern; }
        }
        public static String DisableSetting1Type18Label
        {
            get { return FR7Texts.DisableSetting1Type18Label; }
        }
        public static String DisableSetting1Type18Pattern
        {
            get { return FR7Texts.DisableSetting1Type18Pattern; }
        }
        public static String DisableSetting1Type19Label
        {
            get { return FR7Texts.DisableSetting1Type19Label; }
        }
        public static String DisableSetting1Type19Pattern
        {
            get { return FR7Texts.DisableSetting1Type19Pattern; }
        }
        /// <summary>
        /// Type1 sits between Type19 and Type20 because "1L" sorts before "20" by character.
        /// </summary>
        public static String DisableSetting1Type1Label
        {
            get { return FR7Texts.DisableSetting1Type1Label; }
        }
        public static String DisableSetting1Type1Pattern
        {
            get { return FR7Texts.DisableSetting1Type1Pattern; }
        }
        /// <summary>
        /// Types 20, 21 and 22 close the two-digit run before the single-digit types 2 to 9 resume.
        /// </summary>
        public static String DisableSetting1Type20Label
        {
            get { return FR7Texts.DisableSetting1Type20Label; }
        }
        public static String DisableSetting1Type20Pattern
        {
            get { return FR7Texts.DisableSetting1Type20Pattern; }
        }
        public static String DisableSetting1Type21Label
        {
            get { return FR7Texts.DisableSetting1Type21Label; }
        }
        public static String DisableSetting1Type21Pattern
        {
            get { return FR7Texts.DisableSetting1Type21Pattern; }
        }
        public static String DisableSetting1Type22Label
        {
            get { return FR7Texts.DisableSetting1Type22Label; }
        }
        public static String DisableSetting1Type22Pattern
        {
            get { return FR7Texts.DisableSetting1Type22Pattern; }
        }
        /// <summary>
        /// Type2 through Type9 follow, each again as a Label and Pattern pair.
        /// </summary>
        public static String DisableSetting1Type2Label
        {
            get { return FR7Texts.DisableSetting1Type2Label; }
        }
        public static String DisableSetting1Type2Pattern
        {
            get { return FR7Texts.DisableSetting1Type2Pattern; }
        }
        public static String DisableSetting1Type3Label
        {
            get { return FR7Texts.DisableSetting1Type3Label; }
        }
        public static String DisableSetting1Type3Pattern
        {
            get { return FR7Texts.DisableSetting1Type3Pattern; }
        }
        public static String DisableSetting1Type4Label
        {
            get { return FR7Texts.DisableSetting1Type4Label; }
        }
        public static String DisableSetting1Type4Pattern
        {
            get { return FR7Texts.DisableSetting1Type4Pattern; }
        }
        public static String DisableSetting1Type5Label
        {
            get { return FR7Texts.DisableSetting1Type5Label; }
        }
        public static String DisableSetting1Type5Pattern
        {
            get { return FR7Texts.DisableSetting1Type5Pattern; }
        }
        public static String DisableSetting1Type6Label
        {
            get { return FR7Texts.DisableSetting1Type6Label; }
        }
        public static String DisableSetting1Type6Pattern
        {
            get { return FR7Texts.DisableSetting1Type6Pattern; }
        }
        public static String DisableSetting1Type7Label
        {
            get { return FR7Texts.DisableSetting1Type7Label; }
        }
        public static String DisableSetting1Type7Pattern
        {
            get { return FR7Texts.DisableSetting1Type7Pattern; }
        }
        public static String DisableSetting1Type8Label
        {
            get { return FR7Texts.DisableSetting1Type8Label; }
        }
        public static String DisableSetting1Type8Pattern
        {
            get { return FR7Texts.DisableSetting1Type8Pattern; }
        }
        public static String DisableSetting1Type9Label
        {
            get { return FR7Texts.DisableSetting1Type9Label; }
        }
        public static String DisableSetting1Type9Pattern
        {
            get { return FR7Texts.DisableSetting1Type9Pattern; }
        }
        /// <summary>
        /// DisableSetting2 has a header, label, lower sub-menu and sub-menu label, and only two
        /// numbered types. Those types use SelectionLabel rather than Label, so names cannot be
        /// formed by analogy with DisableSetting1.
        /// </summary>
        public static String DisableSetting2HeaderLabel
        {
            get { return FR7Texts.DisableSetting2HeaderLabel; }
        }
        public static String DisableSetting2Label
        {
            get { return FR7Texts.DisableSetting2Label; }
        }
        public static String DisableSetting2LowerSubMenuLabel
        {
            get { return FR7Texts.DisableSetting2LowerSubMenuLabel; }
        }
        public static String DisableSetting2SubMenuLabel
        {
            get { return FR7Texts.DisableSetting2SubMenuLabel; }
        }
        /// <summary>
        /// For each DisableSetting2 type, the Pattern getter comes before its SelectionLabel in
        /// ordinal order.
        /// </summary>
        public static String DisableSetting2Type1Pattern
        {
            get { return FR7Texts.DisableSetting2Type1Pattern; }
        }
        public static String DisableSetting2Type1SelectionLabel
        {
            get { return FR7Texts.DisableSetting2Type1SelectionLabel; }
        }
        public static String DisableSetting2Type2Pattern
        {
            get { return FR7Texts.DisableSetting2Type2Pattern; }
        }
        public static String DisableSetting2Type2SelectionLabel
        {
            get { return FR7Texts.DisableSetting2Type2SelectionLabel; }
        }
        /// <summary>
        /// Four DUTransmission patterns cover plain and Excessive faults, each with a plain and an
        /// Info variant. All four come back unformatted.
        /// </summary>
        public static String DUTransmissionExcessiveFaultInfoPattern
        {
            get { return FR7Texts.DUTransmissionExcessiveFaultInfoPattern; }
        }
        public static String DUTransmissionExcessiveFaultPattern
        {
            get { return FR7Texts.DUTransmissionExcessiveFaultPattern; }
        }
        public static String DUTransmissionFaultInfoPattern
        {
            get { return FR7Texts.DUTransmissionFaultInfoPattern; }
        }
        public static String DUTransmissionFaultPattern
        {
            get { return FR7Texts.DUTransmissionFaultPattern; }
        }
        /// <summary>
        /// A pattern and a selection label; the pattern comes first in sort order.
        /// </summary>
        public static String EmergencyBroadcastRelayPattern
        {
            get { return FR7Texts.EmergencyBroadcastRelayPattern; }
        }
        public static String EmergencyBroadcastRelaySelectionLabel
        {
            get { return FR7Texts.EmergencyBroadcastRelaySelectionLabel; }
        }
        /// <summary>
        /// Its counterparts StartContinuousBatteryTestLabel and StartManualBatteryTestLabel sit far
        /// below under Start, since ordering is by name alone.
        /// </summary>
        public static String EndContinuousBatteryTestLabel
        {
            get { return FR7Texts.EndContinuousBatteryTestLabel; }
        }
        /// <summary>
        /// EventLogErase has a label, four numbered messages from 0 to 3 and a sub-menu label. The
        /// confirmation for erasing is ConfirmEventLogEraseString, higher up.
        /// </summary>
        public static String EventLogEraseLabel
        {
            get { return FR7Texts.EventLogEraseLabel; }
        }
        /// <summary>
        /// Messages are numbered from 0. Showing them in order is up to the caller, since nothing
        /// here joins them.
        /// </summary>
        public static String EventLogEraseMessage0
        {
            get { return FR7Texts.EventLogEraseMessage0; }
        }
        public static String EventLogEraseMessage1
        {
            get { return FR7Texts.EventLogEraseMessage1; }
        }
        public static String EventLogEraseMessage2
        {
            get { return FR7Texts.EventLogEraseMessage2; }
        }
        public static String EventLogEraseMessage3
        {
            get { return FR7Texts.EventLogEraseMessage3; }
        }
        public static String EventLogEraseSubMenuLabel
        {
            get { return FR7Texts.EventLogEraseSubMenuLabel; }
        }
        /// <summary>
        /// EventLog menu, print and sub-menu labels. These are distinct from the per-kind event log
        /// labels.
        /// </summary>
        public static String EventLogMenuLabel
        {
            get { return FR7Texts.EventLogMenuLabel; }
        }
        public static String EventLogPrintLabel
        {
            get { return FR7Texts.EventLogPrintLabel; }
        }
        public static String EventLogSubMenuLabel
        {
            get { return FR7Texts.EventLogSubMenuLabel; }
        }
        /// <summary>
        /// Two external input fault patterns, one for CU and one for LoopUnit, each a raw pattern
        /// string.
        /// </summary>
        public static String ExternalCUInputFaultPattern
        {
            get { return FR7Texts.ExternalCUInputFaultPattern; }
        }
        public static String ExternalLoopUnitInputFaultPattern
        {
            get { return FR7Texts.ExternalLoopUnitInputFaultPattern; }
        }
        /// <summary>
        /// FaultState strings are indexed 0 to 3, giving four getters. No mapping from a state
        /// value to a string exists in this class.
        /// </summary>
        public static String FaultState0String
        {
            get { return FR7Texts.FaultState0String; }
        }
        public static String FaultState1String
        {
            get { return FR7Texts.FaultState1String; }
        }
        public static String FaultState2String
        {
            get { return FR7Texts.FaultState2String; }
        }
        public static String FaultState3String
        {
            get { return FR7Texts.FaultState3String; }
        }
        /// <summary>
        /// FireAlarmOutput and FireHydrantOutput each provide a Pattern and a SelectionLabel, laid
        /// out the same way as EmergencyBroadcastRelay.
        /// </summary>
        public static String FireAlarmOutputPattern
        {
            get { return FR7Texts.FireAlarmOutputPattern; }
        }
        public static String FireAlarmOutputSelectionLabel
        {
            get { return FR7Texts.FireAlarmOutputSelectionLabel; }
        }
        /// <summary>
        /// The Fire member of the event log label pairs.
        /// </summary>
        public static String FireEventLogLabel
        {
            get { return FR7Texts.FireEventLogLabel; }
        }
        public static String FireEventLogSubMenuLabel
        {
            get { return FR7Texts.FireEventLogSubMenuLabel; }
        }
        public static String FireHydrantOutputPattern
        {
            get { return FR7Texts.FireHydrantOutputPattern; }
        }
        public static String FireHydrantOutputSelectionLabel
        {
            get { return FR7Texts.FireHydrantOutputSelectionLabel; }
        }
        /// <summary>
        /// FireLabel stands alone. FirePrintPattern and the FireTest set that follows are separate
        /// FR7Texts members.
        /// </summary>
        public static String FireLabel
        {
            get { return FR7Texts.FireLabel; }
        }
        public static String FirePrintPattern
        {
            get { return FR7Texts.FirePrintPattern; }
        }
        /// <summary>
        /// FireTest has a label, a pattern, a print pattern and a sub-menu label.
        /// FireTestPrintPattern and FirePrintPattern are distinct texts.
        /// </summary>
        public static String FireTestLabel
        {
            get { return FR7Texts.FireTestLabel; }
        }
        public static String FireTestPattern
        {
            get { return FR7Texts.FireTestPattern; }
        }
        public static String FireTestPrintPattern
        {
            get { return FR7Texts.FireTestPrintPattern; }
        }
        public static String FireTestSubMenuLabel
        {
            get { return FR7Texts.FireTestSubMenuLabel; }
        }
        /// <summary>
        /// Six floor labels: B, BM, Empty, M, P and S. Each letter code is part of the name only
        /// and is not read or checked here.
        /// </summary>
        public static String FloorBLabel
        {
            get { return FR7Texts.FloorBLabel; }
        }
        public static String FloorBMLabel
        {
            get { return FR7Texts.FloorBMLabel; }
        }
        public static String FloorEmptyLabel
        {
            get { return FR7Texts.FloorEmptyLabel; }
        }
        public static String FloorMLabel
        {
            get { return FR7Texts.FloorMLabel; }
        }
        public static String FloorPLabel
        {
            get { return FR7Texts.FloorPLabel; }
        }
        public static String FloorSLabel
        {
            get { return FR7Texts.FloorSLabel; }
        }
        /// <summary>
        /// GasLabel plus the GasLeakTest item label, label, pattern and sub-menu label.
        /// </summary>
        public static String GasLabel
        {
            get { return FR7Texts.GasLabel; }
        }
        public static String GasLeakTestItemLabel
        {
            get { return FR7Texts.GasLeakTestItemLabel; }
        }
        public static String GasLeakTestLabel
        {
            get { return FR7Texts.GasLeakTestLabel; }
        }
        public static String GasLeakTestPattern
        {
            get { return FR7Texts.GasLeakTestPattern; }
        }
        public static String GasLeakTestSubMenuLabel
        {
            get { return FR7Texts.GasLeakTestSubMenuLabel; }
        }
        /// <summary>
        /// Two generic info patterns, returned unformatted.
        /// </summary>
        public static String InfoPattern
        {
            get { return FR7Texts.InfoPattern; }
        }
        public static String InputInfoPattern
        {
            get { return FR7Texts.InputInfoPattern; }
        }
        /// <summary>
        /// InterfaceUnitOutput has a plain label, lower header, lower sub-menu, sub-menu and upper
        /// header, giving five getters.
        /// </summary>
        public static String InterfaceUnitOutputLabel
        {
            get { return FR7Texts.InterfaceUnitOutputLabel; }
        }
        public static String InterfaceUnitOutputLowerHeaderLabel
        {
            get { return FR7Texts.InterfaceUnitOutputLowerHeaderLabel; }
        }
        public static String InterfaceUnitOutputLowerSubMenuLabel
        {
            get { return FR7Texts.InterfaceUnitOutputLowerSubMenuLabel; }
        }
        public static String InterfaceUnitOutputSubMenuLabel
        {
            get { return FR7Texts.InterfaceUnitOutputSubMenuLabel; }
        }
        public static String InterfaceUnitOutputUpperHeaderLabel
        {
            get { return FR7Texts.InterfaceUnitOutputUpperHeaderLabel; }
        }
        /// <summary>
        /// Interlocking control and return-control labels, plus a sub-menu label. The Stop variant
        /// is listed under Stop.
        /// </summary>
        public static String InterlockingControlLabel
        {
            get { return FR7Texts.InterlockingControlLabel; }
        }
        public static String InterlockingControlSubMenuLabel
        {
            get { return FR7Texts.InterlockingControlSubMenuLabel; }
        }
        public static String InterlockingReturnControlLabel
        {
            get { return FR7Texts.InterlockingReturnControlLabel; }
        }
        /// <summary>
        /// A login failure string and a login operation pattern, each returned as is.
        /// </summary>
        public static String LoginFailedString
        {
            get { return FR7Texts.LoginFailedString; }
        }
        public static String LoginOperationPattern
        {
            get { return FR7Texts.LoginOperationPattern; }
        }
        /// <summary>
        /// Two loop address info patterns, the second with Line in its name.
        /// </summary>
        public static String LoopAddressInfoPattern
        {
            get { return FR7Texts.LoopAddressInfoPattern; }
        }
        public static String LoopAddressLineInfoPattern
        {
            get { return FR7Texts.LoopAddressLineInfoPattern; }
        }
        /// <summary>
        /// Four MCP print patterns: plain, ResponseInput1, ResponseInput2 and Test.
        /// </summary>
        public static String MCPPrintPattern
        {
            get { return FR7Texts.MCPPrintPattern; }
        }
        public static String MCPResponseInput1PrintPattern
        {
            get { return FR7Texts.MCPResponseInput1PrintPattern; }
        }
        public static String MCPResponseInput2PrintPattern
        {
            get { return FR7Texts.MCPResponseInput2PrintPattern; }
        }
        public static String MCPTestPrintPattern
        {
            get { return FR7Texts.MCPTestPrintPattern; }
        }
        /// <summary>
        /// MenuFireInfo has two numbered patterns, Fire and GasLeak labels, and a no-occurrence
        /// string.
        /// </summary>
        public static String MenuFireInfo1Pattern
        {
            get { return FR7Texts.MenuFireInfo1Pattern; }
        }
        public static String MenuFireInfo2Pattern
        {
            get { return FR7Texts.MenuFireInfo2Pattern; }
        }
        public static String MenuFireInfoFireLabel
        {
            get { return FR7Texts.MenuFireInfoFireLabel; }
        }
        public static String MenuFireInfoGasLeakLabel
        {
            get { return FR7Texts.MenuFireInfoGasLeakLabel; }
        }
        public static String MenuFireInfoNoOccurrenceString
        {
            get { return FR7Texts.MenuFireInfoNoOccurrenceString; }
        }
        /// <summary>
        /// The top-level menu label.
        /// </summary>
        public static String MenuLabel
        {
            get { return FR7Texts.MenuLabel; }
        }
        /// <summary>
        /// Three monitored-unit fault patterns follow, one for input and two for output.
        /// </summary>
        public static String MonitoredInputLoopUnitGasFaultPattern
        {
            get { return FR7Texts.MonitoredInputLoopUnitGasFaultPattern; }
        }
        /// <summary>
        /// "Curcuit" is spelled this way in the FR7Texts member name too, and the getter must match
        /// it character for character or the build fails.
        /// </summary>
        public static String MonitoredOutputLoopUnitShortCurcuitFaultPattern
        {
            get { return FR7Texts.MonitoredOutputLoopUnitShortCurcuitFaultPattern; }
        }
        public static String MonitoredOutputLoopUnitWireBreakageFaultPattern
        {
            get { return FR7Texts.MonitoredOutputLoopUnitWireBreakageFaultPattern; }
        }
        /// <summary>
        /// Multi and MultiTest print patterns, the same pairing as the MCP and Fire print patterns.
        /// </summary>
        public static String MultiPrintPattern
        {
            get { return FR7Texts.MultiPrintPattern; }
        }
        public static String MultiTestPrintPattern
        {
            get { return FR7Texts.MultiTestPrintPattern; }
        }
        /// <summary>
        /// NMASTDiagnosis 1 to 4 each have a HeaderLabel and a SelectionLabel. Sorting interleaves
        /// them as pairs: header 1, selection 1, header 2, and so on.
        /// </summary>
        public static String NMASTDiagnosis1HeaderLabel
        {
            get { return FR7Texts.NMASTDiagnosis1HeaderLabel; }
        }
        public static String NMASTDiagnosis1SelectionLabel
        {
            get { return FR7Texts.NMASTDiagnosis1SelectionLabel; }
        }
        public static String NMASTDiagnosis2HeaderLabel
        {
            get { return FR7Texts.NMASTDiagnosis2HeaderLabel; }
        }
        public static String NMASTDiagnosis2SelectionLabel
        {
            get { return FR7Texts.NMASTDiagnosis2SelectionLabel; }
        }
        public static String NMASTDiagnosis3HeaderLabel
        {
            get { return FR7Texts.NMASTDiagnosis3HeaderLabel; }
        }
        public static String NMASTDiagnosis3SelectionLabel
        {
            get { return FR7Texts.NMASTDiagnosis3SelectionLabel; }
        }
        public static String NMASTDiagnosis4HeaderLabel
        {
            get { return FR7Texts.NMASTDiagnosis4HeaderLabel; }
        }
        public static String NMASTDiagnosis4SelectionLabel
        {
            get { return FR7Texts.NMASTDiagnosis4SelectionLabel; }
        }
        /// <summary>
        /// The counter labels follow: BitError, BitLength, the plain label, LowerSubMenu, NoReply,
        /// Parity, Pollings and SubMenu. All are plain labels without placeholders supplied here.
        /// </summary>
        public static String NMASTDiagnosisBitErrorLabel
        {
            get { return FR7Texts.NMASTDiagnosisBitErrorLabel; }
        }
        public static String NMASTDiagnosisBitLengthLabel
        {
            get { return FR7Texts.NMASTDiagnosisBitLengthLabel; }
        }
        public static String NMASTDiagnosisLabel
        {
            get { return FR7Texts.NMASTDiagnosisLabel; }
        }
        public static String NMASTDiagnosisLowerSubMenuLabel
        {
            get { return FR7Texts.NMASTDiagnosisLowerSubMenuLabel; }
        }
        public static String NMASTDiagnosisNoReplyLabel
        {
            get { return FR7Texts.NMASTDiagnosisNoReplyLabel; }
        }
        public static String NMASTDiagnosisParityLabel
        {
            get { return FR7Texts.NMASTDiagnosisParityLabel; }
        }
        public static String NMASTDiagnosisPollingsLabel
        {
            get { return FR7Texts.NMASTDiagnosisPollingsLabel; }
        }
        public static String NMASTDiagnosisSubMenuLabel
        {
            get { return FR7Texts.NMASTDiagnosisSubMenuLabel; }
        }
        /// <summary>
        /// Four NMAST loop patterns: address info, loop info, short circuit, and short circuit on
        /// the secondary side.
        /// </summary>
        public static String NMASTLoopAddressInfoPattern
        {
            get { return FR7Texts.NMASTLoopAddressInfoPattern; }
        }
        public static String NMASTLoopInfoPattern
        {
            get { return FR7Texts.NMASTLoopInfoPattern; }
        }
        public static String NMASTLoopShortCurcuitFaultPattern
        {
            get { return FR7Texts.NMASTLoopShortCurcuitFaultPattern; }
        }
        public static String NMASTLoopShortCurcuitSecondarySideFaultPattern
        {
            get { return FR7Texts.NMASTLoopShortCurcuitSecondarySideFaultPattern; }
        }
        /// <summary>
        /// NMASTseperation 1 to 4, the plain label and the sub-menu label. The lower-case s in the
        /// name must match the FR7Texts member.
        /// </summary>
        public static String NMASTseperation1Label
        {
            get { return FR7Texts.NMASTseperation1Label; }
        }
        public static String NMASTseperation2Label
        {
            get { return FR7Texts.NMASTseperation2Label; }
        }
        public static String NMASTseperation3Label
        {
            get { return FR7Texts.NMASTseperation3Label; }
        }
        public static String NMASTseperation4Label
        {
            get { return FR7Texts.NMASTseperation4Label; }
        }
        public static String NMASTseperationLabel
        {
            get { return FR7Texts.NMASTseperationLabel; }
        }
        public static String NMASTseperationSubMenuLabel
        {
            get { return FR7Texts.NMASTseperationSubMenuLabel; }
        }
        /// <summary>
        /// Separate from ConfirmNoString; the two read different members.
        /// </summary>
        public static String NoString
        {
            get { return FR7Texts.NoString; }
        }
        /// <summary>
        /// Print labels indexed 0 and 1.
        /// </summary>
        public static String Print0Label
        {
            get { return FR7Texts.Print0Label; }
        }
        public static String Print1Label
        {
            get { return FR7Texts.Print1Label; }
        }
        /// <summary>
        /// PrintAllProblems and the four PrintNMAST problems labels, numbered 1 to 4 to match the
        /// four NMASTDiagnosis entries.
        /// </summary>
        public static String PrintAllProblemsLabel
        {
            get { return FR7Texts.PrintAllProblemsLabel; }
        }
        public static String PrintingInProgressString
        {
            get { return FR7Texts.PrintingInProgressString; }
        }
        public static String PrintNMAST1ProblemsLabel
        {
            get { return FR7Texts.PrintNMAST1ProblemsLabel; }
        }
        public static String PrintNMAST2ProblemsLabel
        {
            get { return FR7Texts.PrintNMAST2ProblemsLabel; }
        }
        public static String PrintNMAST3ProblemsLabel
        {
            get { return FR7Texts.PrintNMAST3ProblemsLabel; }
        }
        public static String PrintNMAST4ProblemsLabel
        {
            get { return FR7Texts.PrintNMAST4ProblemsLabel; }
        }
        /// <summary>
        /// The Problem menu label and pattern, a printing menu string without a Label suffix, and
        /// the normal-window label.
        /// </summary>
        public static String ProblemMenuLabel
        {
            get { return FR7Texts.ProblemMenuLabel; }
        }
        public static String ProblemMenuPattern
        {
            get { return FR7Texts.ProblemMenuPattern; }
        }
        public static String ProblemPrintingMenu
        {
            get { return FR7Texts.ProblemPrintingMenu; }
        }
        public static String ProblemsWhenNormalWindowLabel
        {
            get { return FR7Texts.ProblemsWhenNormalWindowLabel; }
        }
        /// <summary>
        /// Thirteen RealLoopUnit fault patterns follow. In each name the part before the underscore
        /// is the fault kind and the part after it is the unit.
        /// </summary>
        public static String RealLoopUnitContaminated_DetectorFaultPattern
        {
            get { return FR7Texts.RealLoopUnitContaminated_DetectorFaultPattern; }
        }
        public static String RealLoopUnitGeneralFault_BeamDetectorFaultPattern
        {
            get { return FR7Texts.RealLoopUnitGeneralFault_BeamDetectorFaultPattern; }
        }
        public static String RealLoopUnitGeneralFault_DetectorFaultPattern
        {
            get { return FR7Texts.RealLoopUnitGeneralFault_DetectorFaultPattern; }
        }
        public static String RealLoopUnitNoReply_DetectorFaultPattern
        {
            get { return FR7Texts.RealLoopUnitNoReply_DetectorFaultPattern; }
        }
        public static String RealLoopUnitNoReply_MCPFaultPattern
        {
            get { return FR7Texts.RealLoopUnitNoReply_MCPFaultPattern; }
        }
        public static String RealLoopUnitNoReply_OtherFaultPattern
        {
            get { return FR7Texts.RealLoopUnitNoReply_OtherFaultPattern; }
        }
        public static String RealLoopUnitNoReply_ZoneInterfaceUnitFaultPattern
        {
            get { return FR7Texts.RealLoopUnitNoReply_ZoneInterfaceUnitFaultPattern; }
        }
        public static String RealLoopUnitSecondaryWireBreak_ZoneInterfaceUnitFaultPattern
        {
            get { return FR7Texts.RealLoopUnitSecondaryWireBreak_ZoneInterfaceUnitFaultPattern; }
        }
        public static String RealLoopUnitTypeFault_DetectorFaultPattern
        {
            get { return FR7Texts.RealLoopUnitTypeFault_DetectorFaultPattern; }
        }
        public static String RealLoopUnitTypeFault_MCPFaultPattern
        {
            get { return FR7Texts.RealLoopUnitTypeFault_MCPFaultPattern; }
        }
        public static String RealLoopUnitTypeFault_SCIFaultPattern
        {
            get { return FR7Texts.RealLoopUnitTypeFault_SCIFaultPattern; }
        }
        public static String RealLoopUnitTypeFault_ZoneInterfaceUnitFaultPattern
        {
            get { return FR7Texts.RealLoopUnitTypeFault_ZoneInterfaceUnitFaultPattern; }
        }
        public static String RealLoopUnitWireFault_GasUnitFaultPattern
        {
            get { return FR7Texts.RealLoopUnitWireFault_GasUnitFaultPattern; }
        }
        /// <summary>
        /// The RealUnit set is mostly Patterns. MainBoard, TerminalUnit, TerminalUnitFuse and
        /// WebServer also each have an InfoString, so those four come as an InfoString and Pattern
        /// pair.
        /// </summary>
        public static String RealUnitBatteryNotConnectedFaultPattern
        {
            get { return FR7Texts.RealUnitBatteryNotConnectedFaultPattern; }
        }
        public static String RealUnitBatterySwitchingTestFaultPattern
        {
            get { return FR7Texts.RealUnitBatterySwitchingTestFaultPattern; }
        }
        public static String RealUnitBatteryTestFaultPattern
        {
            get { return FR7Texts.RealUnitBatteryTestFaultPattern; }
        }
        public static String RealUnitEmergencyBroadcastWireFaultPattern
        {
            get { return FR7Texts.RealUnitEmergencyBroadcastWireFaultPattern; }
        }
        /// <summary>
        /// InfoString and Pattern are separate members, and a caller showing both must read both.
        /// </summary>
        public static String RealUnitMainBoardFaultInfoString
        {
            get { return FR7Texts.RealUnitMainBoardFaultInfoString; }
        }
        public static String RealUnitMainBoardFaultPattern
        {
            get { return FR7Texts.RealUnitMainBoardFaultPattern; }
        }
        public static String RealUnitMainCircuitVoltageFaultPattern
        {
            get { return FR7Texts.RealUnitMainCircuitVoltageFaultPattern; }
        }
        public static String RealUnitMainPowerOffFaultPattern
        {
            get { return FR7Texts.RealUnitMainPowerOffFaultPattern; }
        }
        public static String RealUnitMemoryFaultPattern
        {
            get { return FR7Texts.RealUnitMemoryFaultPattern; }
        }
        public static String RealUnitPrinterFaultPattern
        {
            get { return FR7Texts.RealUnitPrinterFaultPattern; }
        }
        public static String RealUnitTerminalUnitFaultInfoString
        {
            get { return FR7Texts.RealUnitTerminalUnitFaultInfoString; }
        }
        public static String RealUnitTerminalUnitFaultPattern
        {
            get { return FR7Texts.RealUnitTerminalUnitFaultPattern; }
        }
        public static String RealUnitTerminalUnitFuseFaultInfoString
        {
            get { return FR7Texts.RealUnitTerminalUnitFuseFaultInfoString; }
        }
        public static String RealUnitTerminalUnitFuseFaultPattern
        {
            get { return FR7Texts.RealUnitTerminalUnitFuseFaultPattern; }
        }
        public static String RealUnitTransmissionFaultOtherThanSubDisplayFaultPattern
        {
            get { return FR7Texts.RealUnitTransmissionFaultOtherThanSubDisplayFaultPattern; }
        }
        public static String RealUnitWebServerFaultInfoString
        {
            get { return FR7Texts.RealUnitWebServerFaultInfoString; }
        }
        public static String RealUnitWebServerFaultPattern
        {
            get { return FR7Texts.RealUnitWebServerFaultPattern; }
        }
        /// <summary>
        /// Eight reboot messages, numbered 0 to 7, then RebootTimeLeftPattern. Combining messages
        /// with the time left is left to the caller.
        /// </summary>
        public static String RebootMessage0
        {
            get { return FR7Texts.RebootMessage0; }
        }
        public static String RebootMessage1
        {
            get { return FR7Texts.RebootMessage1; }
        }
        public static String RebootMessage2
        {
            get { return FR7Texts.RebootMessage2; }
        }
        public static String RebootMessage3
        {
            get { return FR7Texts.RebootMessage3; }
        }
        public static String RebootMessage4
        {
            get { return FR7Texts.RebootMessage4; }
        }
        public static String RebootMessage5
        {
            get { return FR7Texts.RebootMessage5; }
        }
        public static String RebootMessage6
        {
            get { return FR7Texts.RebootMessage6; }
        }
        public static String RebootMessage7
        {
            get { return FR7Texts.RebootMessage7; }
        }
        /// <summary>
        /// Returned raw; no remaining-time value is inserted here.
        /// </summary>
        public static String RebootTimeLeftPattern
        {
            get { return FR7Texts.RebootTimeLeftPattern; }
        }
        /// <summary>
        /// A selection label and pattern, laid out the same way as AlarmDeviceUnitSelection.
        /// </summary>
        public static String RelayOutputUnitSelectionLabel
        {
            get { return FR7Texts.RelayOutputUnitSelectionLabel; }
        }
        public static String RelayOutputUnitSelectionPattern
        {
            get { return FR7Texts.RelayOutputUnitSelectionPattern; }
        }
        /// <summary>
        /// ResetInterlocking has lower header, lower sub-menu, sub-menu and upper header labels.
        /// </summary>
        public static String ResetInterlockingLowerHeaderLabel
        {
            get { return FR7Texts.ResetInterlockingLowerHeaderLabel; }
        }
        public static String ResetInterlockingLowerSubMenuLabel
        {
            get { return FR7Texts.ResetInterlockingLowerSubMenuLabel; }
        }
        public static String ResetInterlockingSubMenuLabel
        {
            get { return FR7Texts.ResetInterlockingSubMenuLabel; }
        }
        public static String ResetInterlockingUpperHeaderLabel
        {
            get { return FR7Texts.ResetInterlockingUpperHeaderLabel; }
        }
        /// <summary>
        /// SafeShutDown has a label, five messages numbered 0 to 4 and a sub-menu label. Its
        /// confirmation text is ConfirmSafeShutDownString, higher up.
        /// </summary>
        public static String SafeShutDownLabel
        {
            get { return FR7Texts.SafeShutDownLabel; }
        }
        public static String SafeShutDownMessage0
        {
            get { return FR7Texts.SafeShutDownMessage0; }
        }
        public static String SafeShutDownMessage1
        {
            get { return FR7Texts.SafeShutDownMessage1; }
        }
        public static String SafeShutDownMessage2
        {
            get { return FR7Texts.SafeShutDownMessage2; }
        }
        public static String SafeShutDownMessage3
        {
            get { return FR7Texts.SafeShutDownMessage3; }
        }
        public static String SafeShutDownMessage4
        {
            get { return FR7Texts.SafeShutDownMessage4; }
        }
        public static String SafeShutDownSubMenuLabel
        {
            get { return FR7Texts.SafeShutDownSubMenuLabel; }
        }
        /// <summary>
        /// A single scroll arrow string, passed through as is.
        /// </summary>
        public static String ScrollArrowString
        {
            get { return FR7Texts.ScrollArrowString; }
        }
        /// <summary>
        /// A general select-type label, separate from the DisableSetting1 one.
        /// </summary>
        public static String SelectTypeLabel
        {
            get { return FR7Texts.SelectTypeLabel; }
        }
        /// <summary>
        /// A sequence number pattern, returned unformatted.
        /// </summary>
        public static String SequenceNumberPattern
        {
            get { return FR7Texts.SequenceNumberPattern; }
        }
        /// <summary>
        /// The clock sub-menu label and the SetTime label, pattern and sub-menu header.
        /// </summary>
        public static String SetClockSubMenuLabel
        {
            get { return FR7Texts.SetClockSubMenuLabel; }
        }
        public static String SetTimeLabel
        {
            get { return FR7Texts.SetTimeLabel; }
        }
        public static String SetTimePattern
        {
            get { return FR7Texts.SetTimePattern; }
        }
        public static String SetTimeSubMenuHeaderLabel
        {
            get { return FR7Texts.SetTimeSubMenuHeaderLabel; }
        }
        /// <summary>
        /// The short circuit isolator connection label and sub-menu label.
        /// </summary>
        public static String ShortCircuitIsolatorConnectionLabel
        {
            get { return FR7Texts.ShortCircuitIsolatorConnectionLabel; }
        }
        public static String ShortCircuitIsolatorConnectionSubMenuLabel
        {
            get { return FR7Texts.ShortCircuitIsolatorConnectionSubMenuLabel; }
        }
        /// <summary>
        /// Only the text is returned. Any date and time formatting happens in the caller, and
        /// SetLanguage does not change the culture such formatting uses by default.
        /// </summary>
        public static String ShortDateAndTimeTextPattern
        {
            get { return FR7Texts.ShortDateAndTimeTextPattern; }
        }
        /// <summary>
        /// SimultaneousTest has nine getters: five status labels (Battery, LEDLCD, Memory, Power,
        /// SpeakerPrinter), End, the plain label, Start and SubMenu.
        /// </summary>
        public static String SimultaneousTestBatteryStatusLabel
        {
            get { return FR7Texts.SimultaneousTestBatteryStatusLabel; }
        }
        public static String SimultaneousTestEndLabel
        {
            get { return FR7Texts.SimultaneousTestEndLabel; }
        }
        public static String SimultaneousTestLabel
        {
            get { return FR7Texts.SimultaneousTestLabel; }
        }
        public static String SimultaneousTestLEDLCDStatusLabel
        {
            get { return FR7Texts.SimultaneousTestLEDLCDStatusLabel; }
        }
        public static String SimultaneousTestMemoryStatusLabel
        {
            get { return FR7Texts.SimultaneousTestMemoryStatusLabel; }
        }
        public static String SimultaneousTestPowerStatusLabel
        {
            get { return FR7Texts.SimultaneousTestPowerStatusLabel; }
        }
        public static String SimultaneousTestSpeakerPrinterStatusLabel
        {
            get { return FR7Texts.SimultaneousTestSpeakerPrinterStatusLabel; }
        }
        public static String SimultaneousTestStartLabel
        {
            get { return FR7Texts.SimultaneousTestStartLabel; }
        }
        public static String SimultaneousTestSubMenuLabel
        {
            get { return FR7Texts.SimultaneousTestSubMenuLabel; }
        }
        /// <summary>
        /// Continuous and manual battery test start labels. The end label for the continuous test
        /// sits under End.
        /// </summary>
        public static String StartContinuousBatteryTestLabel
        {
            get { return FR7Texts.StartContinuousBatteryTestLabel; }
        }
        public static String StartManualBatteryTestLabel
        {
            get { return FR7Texts.StartManualBatteryTestLabel; }
        }
        /// <summary>
        /// Four status strings: InterlockingWhenFire, ProblemsWhenFire, Service and TestReset.
        /// StatusTestResetString is a different member from TestResetLabel.
        /// </summary>
        public static String StatusInterlockingWhenFireString
        {
            get { return FR7Texts.StatusInterlockingWhenFireString; }
        }
        public static String StatusProblemsWhenFireString
        {
            get { return FR7Texts.StatusProblemsWhenFireString; }
        }
        public static String StatusServiceString
        {
            get { return FR7Texts.StatusServiceString; }
        }
        public static String StatusTestResetString
        {
            get { return FR7Texts.StatusTestResetString; }
        }
        /// <summary>
        /// Seven Stop labels follow, one getter each: FireHydrantControl, InterlockingControl,
        /// Printer, PrintingProblems, RelayOutput, SerialOutput and SwitchMenu.
        /// </summary>
        public static String StopFireHydrantControlLabel
        {
            get { return FR7Texts.StopFireHydrantControlLabel; }
        }
        public static String StopInterlockingControlLabel
        {
            get { return FR7Texts.StopInterlockingControlLabel; }
        }
        public static String StopPrinterLabel
        {
            get { return FR7Texts.StopPrinterLabel; }
        }
        public static String StopPrintingProblemsLabel
        {
            get { return FR7Texts.StopPrintingProblemsLabel; }
        }
        public static String StopRelayOutputLabel
        {
            get { return FR7Texts.StopRelayOutputLabel; }
        }
        public static String StopSerialOutputLabel
        {
            get { return FR7Texts.StopSerialOutputLabel; }
        }
        public static String StopSwitchMenuLabel
        {
            get { return FR7Texts.StopSwitchMenuLabel; }
        }
        /// <summary>
        /// The system diagnosis menu label, a single getter.
        /// </summary>
        public static String SystemDiagnosisMenuLabel
        {
            get { return FR7Texts.SystemDiagnosisMenuLabel; }
        }
        /// <summary>
        /// TATCSetting has eight getters: a label, a status label and an off-status label, a
        /// sub-menu label, TA and TC headers, and text labels 0 and 1. The two header getters lack
        /// the Label suffix.
        /// </summary>
        public static String TATCSettingLabel
        {
            get { return FR7Texts.TATCSettingLabel; }
        }
        public static String TATCSettingStatusLabel
        {
            get { return FR7Texts.TATCSettingStatusLabel; }
        }
        public static String TATCSettingStatusOffLabel
        {
            get { return FR7Texts.TATCSettingStatusOffLabel; }
        }
        public static String TATCSettingSubMenuLabel
        {
            get { return FR7Texts.TATCSettingSubMenuLabel; }
        }
        public static String TATCSettingTAHeader
        {
            get { return FR7Texts.TATCSettingTAHeader; }
        }
        public static String TATCSettingTCHeader
        {
            get { return FR7Texts.TATCSettingTCHeader; }
        }
        public static String TATCSettingText0Label
        {
            get { return FR7Texts.TATCSettingText0Label; }
        }
        public static String TATCSettingText1Label
        {
            get { return FR7Texts.TATCSettingText1Label; }
        }
        /// <summary>
        /// The Test member of the event log label pairs, which completes the four kinds.
        /// </summary>
        public static String TestEventLogLabel
        {
            get { return FR7Texts.TestEventLogLabel; }
        }
        public static String TestEventLogSubMenuLabel
        {
            get { return FR7Texts.TestEventLogSubMenuLabel; }
        }
        /// <summary>
        /// Three test result labels: Failed, InProgress and OK. Choosing among them is left to the
        /// caller.
        /// </summary>
        public static String TestFailedLabel
        {
            get { return FR7Texts.TestFailedLabel; }
        }
        public static String TestInProgressLabel
        {
            get { return FR7Texts.TestInProgressLabel; }
        }
        public static String TestOKLabel
        {
            get { return FR7Texts.TestOKLabel; }
        }
        /// <summary>
        /// Separate from StatusTestResetString.
        /// </summary>
        public static String TestResetLabel
        {
            get { return FR7Texts.TestResetLabel; }
        }
        /// <summary>
        /// Passed through unformatted like every other pattern here.
        /// </summary>
        public static String UnknownFaultPattern
        {
            get { return FR7Texts.UnknownFaultPattern; }
        }
        /// <summary>
        /// Various has control menu and sub-menu labels, a setup menu label, and test menu and
        /// sub-menu labels. The setup entry has no sub-menu getter.
        /// </summary>
        public static String VariousControlMenuLabel
        {
            get { return FR7Texts.VariousControlMenuLabel; }
        }
        public static String VariousControlSubMenuLabel
        {
            get { return FR7Texts.VariousControlSubMenuLabel; }
        }
        public static String VariousSetupMenuLabel
        {
            get { return FR7Texts.VariousSetupMenuLabel; }
        }
        public static String VariousTestMenuLabel
        {
            get { return FR7Texts.VariousTestMenuLabel; }
        }
        /// <summary>
        /// The last getter, which follows the same single-read shape as the rest.
        /// </summary>
        public static String VariousTestSubMenuLabel
        {
            get { return FR7Texts.VariousTestSubMenuLabel; }
        }
    }
}
