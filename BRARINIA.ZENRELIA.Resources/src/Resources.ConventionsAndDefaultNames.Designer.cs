namespace BRARINIA.ZENRELIA {
    /// <summary>
    ///   En klasse med sterkt typede ressurser for oppslag etter lokaliserte strenger med mer.
    /// </summary>
    // Denne klassen ble automatisk generert av StronglyTypedResourceBuilder
    // klasse via et verktøy som Visual Studio bruker for å konstruere en ResGen-klasse.
    // For å legge til eller fjerne et medlem, må du redigere .ResX-filen og deretter kjøre ResGen pa nytt ved bruk av -
    // eller kompilere Visual Studio-prosjektet pa nytt.
    public partial class Resources {

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on fire alarm and smoke.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralFireAlarmSmoke
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralFireAlarmSmoke", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on heavy smoke alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralHeavySmokeAlarm
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralHeavySmokeAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on interlocking-input activated.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralInterlockingInputActivated
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralInterlockingInputActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on mains fault.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralMainsFault
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralMainsFault", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on pre-warning.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralPreWarning
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralPreWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on service signal.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralServiceSignal
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralServiceSignal", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on technical warning.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralTechnicalWarning
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralTechnicalWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on zone/address disabled.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_GeneralZoneAddressDisabled
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_GeneralZoneAddressDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner zone %s in heavy smoke alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_HeavySmokeAlarmZone
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_HeavySmokeAlarmZone", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner address %s in zone %s in heavy smoke alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneAddress
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner group %s in zone %s in heavy smoke alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneGroup
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on activated: fault transmission.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_IndicationFaultTxActivated
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_IndicationFaultTxActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on activated: fire brigade transmission.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_IndicationFireBrigadeTxActivated
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_IndicationFireBrigadeTxActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on fault: key cabinet.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_IndicationKeyCabinetFault
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_IndicationKeyCabinetFault", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on interlocking input area %s activated.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_InterlockingInputAreaActivated
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_InterlockingInputAreaActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on interlocking input area %s point %s activated.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_InterlockingInputAreaPointActivated
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_InterlockingInputAreaPointActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on key cabinet open.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_KeyCabinetOpen
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_KeyCabinetOpen", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on key cabinet released.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_KeyCabinetReleased
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_KeyCabinetReleased", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on key cabinet release signal.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_KeyCabinetReleaseSignal
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_KeyCabinetReleaseSignal", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on multiple detector alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_MultipleDetectorAlarm
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_MultipleDetectorAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on one detector alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_OneDetectorAlarm
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_OneDetectorAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on pre-warning zone %s.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_PreWarningZone
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_PreWarningZone", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on pre-warning address %s and zone %s.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_PreWarningZoneAddress
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_PreWarningZoneAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on pre-warning group %s and zone %s.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_PreWarningZoneGroup
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_PreWarningZoneGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on reset pulse zone/address %s.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_ResetPulseZoneAddress
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_ResetPulseZoneAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on technical warning are activated.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_TechnicalWarning
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_TechnicalWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on time channel %s activated.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_TimeChannelActivated
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_TimeChannelActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on address dependent fire alarm zone 1: %s and zon 2: %s.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_TwoAddressDependentFireAlarm
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_TwoAddressDependentFireAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner on zone dependent fire alarm zone 1: %s and zon 2: %s.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_TwoZoneDependentFireAlarm
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_TwoZoneDependentFireAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Zone/address %s disabled.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_ZoneAddressDisabled
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_ZoneAddressDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Zone %s disabled.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_ZoneDisabled
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_ZoneDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Zone %s fault.
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_ZoneFault
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_LONG_ZoneFault", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Alarm.
        /// </summary>
        public static string CONTROLEXPRESSION_MENU_TYPE_Alarm
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_MENU_TYPE_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Disablement.
        /// </summary>
        public static string CONTROLEXPRESSION_MENU_TYPE_Disablement
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_MENU_TYPE_Disablement", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Interlocking System.
        /// </summary>
        public static string CONTROLEXPRESSION_MENU_TYPE_Interlocking
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_MENU_TYPE_Interlocking", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Other.
        /// </summary>
        public static string CONTROLEXPRESSION_MENU_TYPE_Other
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_MENU_TYPE_Other", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner not.
        /// </summary>
        public static string CONTROLEXPRESSION_NOT
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_NOT", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner or.
        /// </summary>
        public static string CONTROLEXPRESSION_OR
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_OR", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Number of OR (%s) must be equal to the number of identifiers..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_MismatchBetweenOperatorsAndIdentifiers
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_MismatchBetweenOperatorsAndIdentifiers", resourceCulture);
            }
        }

        public static string CONTROLEXPRESSION_SYNTAX_MissingComma
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_MissingComma", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Missing left parenthesis after %s..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_MissingLeftParenthesis
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_MissingLeftParenthesis", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Missing or bad argument of %s..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_MissingOrBadArgument
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_MissingOrBadArgument", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Missing right parenthesis after %s..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_MissingRightParenthesis
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_MissingRightParenthesis", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Unbalanced parenthesis..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_UnbalancedParenthesis
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_UnbalancedParenthesis", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Unexpected end of control expression..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_UnexpectedEndOfControlExpression
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_UnexpectedEndOfControlExpression", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Unrecognised identifier %s..
        /// </summary>
        public static string CONTROLEXPRESSION_SYNTAX_UnrecognisedIdentifier
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SYNTAX_UnrecognisedIdentifier", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Syntax is good..
        /// </summary>
        public static string CONTROLEXPRESSION_SyntaxGood
        {
            get {
                return ResourceManager.GetString("CONTROLEXPRESSION_SyntaxGood", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Control expression is empty and output %s is controlled by input..
        /// </summary>
        public static string ControlExpressionIsEmptyAndOutputIsControlledByInput
        {
            get {
                return ResourceManager.GetString("ControlExpressionIsEmptyAndOutputIsControlledByInput", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp et lokalisert bilete lik (Ikon).
        /// </summary>
        public static System.Drawing.Bitmap ControlUnit {
            get {
                object obj = ResourceManager.GetObject("ControlUnit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Download count:.
        /// </summary>
        public static string ControlUnitDownloadCount
        {
            get {
                return ResourceManager.GetString("ControlUnitDownloadCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Control unit has been converted to ElmoG3
        ///Control unit type must also be corrected in ElmoConfig, panel config settings..
        /// </summary>
        public static string ControlUnitHasBeenConverted
        {
            get {
                return ResourceManager.GetString("ControlUnitHasBeenConverted", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Control unit information.
        /// </summary>
        public static string ControlUnitInformation
        {
            get {
                return ResourceManager.GetString("ControlUnitInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Initialisation…
        ///Please don&apos;t push any changes, until initialisation is finished.
        ///
        ///After the initialisation is completed, you have to reload a new ElmoConfiguration file..
        /// </summary>
        public static string ControlUnitInitialization
        {
            get {
                return ResourceManager.GetString("ControlUnitInitialization", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Control unit language:.
        /// </summary>
        public static string ControlUnitLanguage
        {
            get {
                return ResourceManager.GetString("ControlUnitLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Control Unit %s is a G3 unit.
        ///EBL512G3 pattern is used with a 512 LoopCard..
        /// </summary>
        public static string ControlUnitPatternG3
        {
            get {
                return ResourceManager.GetString("ControlUnitPatternG3", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner No serial number; no connection between PC and control unit..
        /// </summary>
        public static string ControlUnits
        {
            get {
                return ResourceManager.GetString("ControlUnits", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Control Unit USB Device.
        /// </summary>
        public static string ControlUnitUSBDevice
        {
            get {
                return ResourceManager.GetString("ControlUnitUSBDevice", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Australian (AS7240).
        /// </summary>
        public static string ConventionNameAustralian {
            get {
                return ResourceManager.GetString("ConventionNameAustralian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Austrian.
        /// </summary>
        public static string ConventionNameAustria {
            get {
                return ResourceManager.GetString("ConventionNameAustria", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Belgian.
        /// </summary>
        public static string ConventionNameBelgian {
            get {
                return ResourceManager.GetString("ConventionNameBelgian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner British.
        /// </summary>
        public static string ConventionNameBrittish {
            get {
                return ResourceManager.GetString("ConventionNameBrittish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner British marine application, Health &amp; safety (MCA).
        /// </summary>
        public static string ConventionNameBrittishMarineApplicaion {
            get {
                return ResourceManager.GetString("ConventionNameBrittishMarineApplicaion", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Bulgarian.
        /// </summary>
        public static string ConventionNameBulgarian {
            get {
                return ResourceManager.GetString("ConventionNameBulgarian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Chinese.
        /// </summary>
        public static string ConventionNameChinese {
            get {
                return ResourceManager.GetString("ConventionNameChinese", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Czech (CSN EN54).
        /// </summary>
        public static string ConventionNameCzech {
            get {
                return ResourceManager.GetString("ConventionNameCzech", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Danish.
        /// </summary>
        public static string ConventionNameDanish {
            get {
                return ResourceManager.GetString("ConventionNameDanish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Dutch.
        /// </summary>
        public static string ConventionNameDutch {
            get {
                return ResourceManager.GetString("ConventionNameDutch", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Egyptian.
        /// </summary>
        public static string ConventionNameEgyptian {
            get {
                return ResourceManager.GetString("ConventionNameEgyptian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Emirian.
        /// </summary>
        public static string ConventionNameEmirian {
            get {
                return ResourceManager.GetString("ConventionNameEmirian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Finnish.
        /// </summary>
        public static string ConventionNameFinnish {
            get {
                return ResourceManager.GetString("ConventionNameFinnish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner German.
        /// </summary>
        public static string ConventionNameGerman {
            get {
                return ResourceManager.GetString("ConventionNameGerman", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Hungarian.
        /// </summary>
        public static string ConventionNameHungarian {
            get {
                return ResourceManager.GetString("ConventionNameHungarian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Irish.
        /// </summary>
        public static string ConventionNameIrish {
            get {
                return ResourceManager.GetString("ConventionNameIrish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Italian.
        /// </summary>
        public static string ConventionNameItalian {
            get {
                return ResourceManager.GetString("ConventionNameItalian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner New Zealand.
        /// </summary>
        public static string ConventionNameNewZealand {
            get {
                return ResourceManager.GetString("ConventionNameNewZealand", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Norwegian.
        /// </summary>
        public static string ConventionNameNorwegian {
            get {
                return ResourceManager.GetString("ConventionNameNorwegian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Polish.
        /// </summary>
        public static string ConventionNamePolish {
            get {
                return ResourceManager.GetString("ConventionNamePolish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Portuguese.
        /// </summary>
        public static string ConventionNamePortuguese {
            get {
                return ResourceManager.GetString("ConventionNamePortuguese", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Russian.
        /// </summary>
        public static string ConventionNameRussian {
            get {
                return ResourceManager.GetString("ConventionNameRussian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Slovakian.
        /// </summary>
        public static string ConventionNameSlovakian {
            get {
                return ResourceManager.GetString("ConventionNameSlovakian", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Spanish.
        /// </summary>
        public static string ConventionNameSpanish {
            get {
                return ResourceManager.GetString("ConventionNameSpanish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Swedish.
        /// </summary>
        public static string ConventionNameSwedish {
            get {
                return ResourceManager.GetString("ConventionNameSwedish", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Swiss.
        /// </summary>
        public static string ConventionNameSwitzerland {
            get {
                return ResourceManager.GetString("ConventionNameSwitzerland", resourceCulture);
            }
        }

        public static string ConventionNameTELNETRA {
            get {
                return ResourceManager.GetString("ConventionNameTELNETRA", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Turkey.
        /// </summary>
        public static string ConventionNameTurkey {
            get {
                return ResourceManager.GetString("ConventionNameTurkey", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Ukrainian.
        /// </summary>
        public static string ConventionNameUkraine {
            get {
                return ResourceManager.GetString("ConventionNameUkraine", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner The addressable Display Unit 5054 will be temporarily converted to address 2..
        /// </summary>
        public static string ConvertToDisplayUnit5054_V2_11 {
            get {
                return ResourceManager.GetString("ConvertToDisplayUnit5054_V2_11", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Copper.
        /// </summary>
        public static string Copper {
            get {
                return ResourceManager.GetString("Copper", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp et lokalisert bilete lik (Ikon).
        /// </summary>
        public static System.Drawing.Bitmap copyToolStripButton {
            get {
                object obj = ResourceManager.GetObject("copyToolStripButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Create a new EBL512G3 system.
        /// </summary>
        public static string CreateANewEBL512G3System {
            get {
                return ResourceManager.GetString("CreateANewEBL512G3System", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Create a new EBL512 One system.
        /// </summary>
        public static string CreateANewEBLOneSystem {
            get {
                return ResourceManager.GetString("CreateANewEBLOneSystem", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Create a new Obvavex 4100 system.
        /// </summary>
        public static string CreateANewObvavex4100System {
            get {
                return ResourceManager.GetString("CreateANewObvavex4100System", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Create a new project.
        /// </summary>
        public static string CreateANewProject {
            get {
                return ResourceManager.GetString("CreateANewProject", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption = %s mA.
        /// </summary>
        public static string CurrentConsumption {
            get {
                return ResourceManager.GetString("CurrentConsumption", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption for output %s is empty. Select a module to the output.
        ///.
        /// </summary>
        public static string CurrentConsumptionIsEmptyforOutputInUse {
            get {
                return ResourceManager.GetString("CurrentConsumptionIsEmptyforOutputInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption is too high for one or more powered devices: % s/%s mA.
        /// </summary>
        public static string CurrentConsumptionIsTooHigh {
            get {
                return ResourceManager.GetString("CurrentConsumptionIsTooHigh", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption is too high for power supply unit 2016, F19, F18, F8, Q10, Q10LP, Q20manned and Q20 ineterface ZIU: %s mA.
        /// </summary>
        public static string CurrentConsumptionIsTooHigh_F19_F18_F8 {
            get {
                return ResourceManager.GetString("CurrentConsumptionIsTooHigh_F19_F18_F8", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption is too high for power supply unit 2015, F9 or F10: %s mA.
        /// </summary>
        public static string CurrentConsumptionIsTooHigh_F9_F10 {
            get {
                return ResourceManager.GetString("CurrentConsumptionIsTooHigh_F9_F10", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption is too high for the display unit.
        ///The display unit supports max 200mA per built in power supply..
        /// </summary>
        public static string CurrentConsumptionIsTooHighDisplayUnitPowerSupply {
            get {
                return ResourceManager.GetString("CurrentConsumptionIsTooHighDisplayUnitPowerSupply", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Remember not to exceed max consumption:
        ///For the ElmoG3 power levels, see manual EBL512G3.
        ///For the Hi-Fire 4100 power levels, see Hi-Fire 4100 installation manual P/N:ML-6127-0004.
        ///For the Elmo One power levels, see Elmo One Configuration manual – Power supply, loads and power consumption and remember to reduce the max Pth available to 155mA. H4110 without supervision to 186mA..
        /// </summary>
        public static string CurrentConsumptionReportNote {
            get {
                return ResourceManager.GetString("CurrentConsumptionReportNote", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp et lokalisert bilete lik (Ikon).
        /// </summary>
        public static System.Drawing.Bitmap cutToolStripButton {
            get {
                object obj = ResourceManager.GetObject("cutToolStripButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner CUX.
        /// </summary>
        public static string CUX {
            get {
                return ResourceManager.GetString("CUX", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner DC is activated. Assign the identifiers to the outputs..
        /// </summary>
        public static string DataConverterIsActivated {
            get {
                return ResourceManager.GetString("DataConverterIsActivated", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner %s: Date format does not match ddmmyyyy..
        /// </summary>
        public static string DateFormat {
            get {
                return ResourceManager.GetString("DateFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner DeActivated.
        /// </summary>
        public static string DeActivated {
            get {
                return ResourceManager.GetString("DeActivated", resourceCulture);
            }
        }

        public static byte[] DEFAULT {
            get {
                object obj = ResourceManager.GetObject("DEFAULT", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner The Documents folder for sales documents..
        /// </summary>
        public static string DefaultDocumentPath {
            get {
                return ResourceManager.GetString("DefaultDocumentPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner DU image is to large..
        /// </summary>
        public static string DefaultDUImageTooLarge {
            get {
                return ResourceManager.GetString("DefaultDUImageTooLarge", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Alarm points, outputs and LAO&apos;s.
        /// </summary>
        public static string DefaultFileNameAlarmPointsOutputsReport {
            get {
                return ResourceManager.GetString("DefaultFileNameAlarmPointsOutputsReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Alarm points.
        /// </summary>
        public static string DefaultFileNameAlarmPointsReport {
            get {
                return ResourceManager.GetString("DefaultFileNameAlarmPointsReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Alarm text export.
        /// </summary>
        public static string DefaultFileNameAlarmTextExport {
            get {
                return ResourceManager.GetString("DefaultFileNameAlarmTextExport", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Current consumption.
        /// </summary>
        public static string DefaultFileNameConsumptionReport {
            get {
                return ResourceManager.GetString("DefaultFileNameConsumptionReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner SSD verify result.
        /// </summary>
        public static string DefaultFileNameSSDVerifyResult {
            get {
                return ResourceManager.GetString("DefaultFileNameSSDVerifyResult", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Timechannelt alarm points..
        /// </summary>
        public static string DefaultFileNameTimechannelAlarmPointsReport {
            get {
                return ResourceManager.GetString("DefaultFileNameTimechannelAlarmPointsReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 2300..
        /// </summary>
        public static string DefaultName2300 {
            get {
                return ResourceManager.GetString("DefaultName2300", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 2304..
        /// </summary>
        public static string DefaultName2304 {
            get {
                return ResourceManager.GetString("DefaultName2304", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 2330..
        /// </summary>
        public static string DefaultName2330 {
            get {
                return ResourceManager.GetString("DefaultName2330", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 2333..
        /// </summary>
        public static string DefaultName2333 {
            get {
                return ResourceManager.GetString("DefaultName2333", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 2340/2341..
        /// </summary>
        public static string DefaultName2340_2341 {
            get {
                return ResourceManager.GetString("DefaultName2340_2341", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 2821..
        /// </summary>
        public static string DefaultName2821 {
            get {
                return ResourceManager.GetString("DefaultName2821", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3308..
        /// </summary>
        public static string DefaultName3308 {
            get {
                return ResourceManager.GetString("DefaultName3308", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3333..
        /// </summary>
        public static string DefaultName3333 {
            get {
                return ResourceManager.GetString("DefaultName3333", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3361..
        /// </summary>
        public static string DefaultName3361 {
            get {
                return ResourceManager.GetString("DefaultName3361", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3361-FC..
        /// </summary>
        public static string DefaultName3361FC {
            get {
                return ResourceManager.GetString("DefaultName3361FC", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3364..
        /// </summary>
        public static string DefaultName3364 {
            get {
                return ResourceManager.GetString("DefaultName3364", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3366..
        /// </summary>
        public static string DefaultName3366 {
            get {
                return ResourceManager.GetString("DefaultName3366", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3377..
        /// </summary>
        public static string DefaultName3377 {
            get {
                return ResourceManager.GetString("DefaultName3377", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3378..
        /// </summary>
        public static string DefaultName3378 {
            get {
                return ResourceManager.GetString("DefaultName3378", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 3379..
        /// </summary>
        public static string DefaultName3379 {
            get {
                return ResourceManager.GetString("DefaultName3379", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4300..
        /// </summary>
        public static string DefaultName4300 {
            get {
                return ResourceManager.GetString("DefaultName4300", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4301..
        /// </summary>
        public static string DefaultName4301 {
            get {
                return ResourceManager.GetString("DefaultName4301", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4364..
        /// </summary>
        public static string DefaultName4364 {
            get {
                return ResourceManager.GetString("DefaultName4364", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4370..
        /// </summary>
        public static string DefaultName4370 {
            get {
                return ResourceManager.GetString("DefaultName4370", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4380..
        /// </summary>
        public static string DefaultName4380 {
            get {
                return ResourceManager.GetString("DefaultName4380", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4381..
        /// </summary>
        public static string DefaultName4381 {
            get {
                return ResourceManager.GetString("DefaultName4381", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4383..
        /// </summary>
        public static string DefaultName4383 {
            get {
                return ResourceManager.GetString("DefaultName4383", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4400..
        /// </summary>
        public static string DefaultName4400 {
            get {
                return ResourceManager.GetString("DefaultName4400", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4400i..
        /// </summary>
        public static string DefaultName4400i {
            get {
                return ResourceManager.GetString("DefaultName4400i", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4401..
        /// </summary>
        public static string DefaultName4401 {
            get {
                return ResourceManager.GetString("DefaultName4401", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4401i..
        /// </summary>
        public static string DefaultName4401i {
            get {
                return ResourceManager.GetString("DefaultName4401i", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4402..
        /// </summary>
        public static string DefaultName4402 {
            get {
                return ResourceManager.GetString("DefaultName4402", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4415..
        /// </summary>
        public static string DefaultName4415 {
            get {
                return ResourceManager.GetString("DefaultName4415", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4418..
        /// </summary>
        public static string DefaultName4418 {
            get {
                return ResourceManager.GetString("DefaultName4418", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4433..
        /// </summary>
        public static string DefaultName4433 {
            get {
                return ResourceManager.GetString("DefaultName4433", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4460..
        /// </summary>
        public static string DefaultName4460 {
            get {
                return ResourceManager.GetString("DefaultName4460", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4461..
        /// </summary>
        public static string DefaultName4461 {
            get {
                return ResourceManager.GetString("DefaultName4461", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4461-FC..
        /// </summary>
        public static string DefaultName4461FC {
            get {
                return ResourceManager.GetString("DefaultName4461FC", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4462..
        /// </summary>
        public static string DefaultName4462 {
            get {
                return ResourceManager.GetString("DefaultName4462", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4464..
        /// </summary>
        public static string DefaultName4464 {
            get {
                return ResourceManager.GetString("DefaultName4464", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4466..
        /// </summary>
        public static string DefaultName4466 {
            get {
                return ResourceManager.GetString("DefaultName4466", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4471..
        /// </summary>
        public static string DefaultName4471 {
            get {
                return ResourceManager.GetString("DefaultName4471", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4477..
        /// </summary>
        public static string DefaultName4477 {
            get {
                return ResourceManager.GetString("DefaultName4477", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4479..
        /// </summary>
        public static string DefaultName4479 {
            get {
                return ResourceManager.GetString("DefaultName4479", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4480..
        /// </summary>
        public static string DefaultName4480 {
            get {
                return ResourceManager.GetString("DefaultName4480", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4482..
        /// </summary>
        public static string DefaultName4482 {
            get {
                return ResourceManager.GetString("DefaultName4482", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4483..
        /// </summary>
        public static string DefaultName4483 {
            get {
                return ResourceManager.GetString("DefaultName4483", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4487..
        /// </summary>
        public static string DefaultName4487 {
            get {
                return ResourceManager.GetString("DefaultName4487", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4580..
        /// </summary>
        public static string DefaultName4580 {
            get {
                return ResourceManager.GetString("DefaultName4580", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4581..
        /// </summary>
        public static string DefaultName4581 {
            get {
                return ResourceManager.GetString("DefaultName4581", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4583..
        /// </summary>
        public static string DefaultName4583 {
            get {
                return ResourceManager.GetString("DefaultName4583", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4585..
        /// </summary>
        public static string DefaultName4585 {
            get {
                return ResourceManager.GetString("DefaultName4585", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4621..
        /// </summary>
        public static string DefaultName4621 {
            get {
                return ResourceManager.GetString("DefaultName4621", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 4630..
        /// </summary>
        public static string DefaultName4630 {
            get {
                return ResourceManager.GetString("DefaultName4630", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 5400i..
        /// </summary>
        public static string DefaultName5400i {
            get {
                return ResourceManager.GetString("DefaultName5400i", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 5401i..
        /// </summary>
        public static string DefaultName5401i {
            get {
                return ResourceManager.GetString("DefaultName5401i", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9901-hifir 4100..
        /// </summary>
        public static string DefaultName9901 {
            get {
                return ResourceManager.GetString("DefaultName9901", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9902-power supply unit..
        /// </summary>
        public static string DefaultName9902 {
            get {
                return ResourceManager.GetString("DefaultName9902", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9903..
        /// </summary>
        public static string DefaultName9903 {
            get {
                return ResourceManager.GetString("DefaultName9903", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9904..
        /// </summary>
        public static string DefaultName9904 {
            get {
                return ResourceManager.GetString("DefaultName9904", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9905..
        /// </summary>
        public static string DefaultName9905 {
            get {
                return ResourceManager.GetString("DefaultName9905", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9906-ElmoG3/ EBL 512G3…
        /// </summary>
        public static string DefaultName9906 {
            get {
                return ResourceManager.GetString("DefaultName9906", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9907-ElmoG3/ EBL 512G3 LPP…
        /// </summary>
        public static string DefaultName9907 {
            get {
                return ResourceManager.GetString("DefaultName9907", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9908…
        /// </summary>
        public static string DefaultName9908 {
            get {
                return ResourceManager.GetString("DefaultName9908", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9909..
        /// </summary>
        public static string DefaultName9909 {
            get {
                return ResourceManager.GetString("DefaultName9909", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9910..
        /// </summary>
        public static string DefaultName9910 {
            get {
                return ResourceManager.GetString("DefaultName9910", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9911..
        /// </summary>
        public static string DefaultName9911 {
            get {
                return ResourceManager.GetString("DefaultName9911", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9912..
        /// </summary>
        public static string DefaultName9912 {
            get {
                return ResourceManager.GetString("DefaultName9912", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9913..
        /// </summary>
        public static string DefaultName9913 {
            get {
                return ResourceManager.GetString("DefaultName9913", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default 9915..
        /// </summary>
        public static string DefaultName9915 {
            get {
                return ResourceManager.GetString("DefaultName9915", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default AAFC..
        /// </summary>
        public static string DefaultNameAAFC {
            get {
                return ResourceManager.GetString("DefaultNameAAFC", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default AAU..
        /// </summary>
        public static string DefaultNameAAU {
            get {
                return ResourceManager.GetString("DefaultNameAAU", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Default AAU 5054..
        /// </summary>
        public static string DefaultNameAAU5054 {
            get {
                return ResourceManager.GetString("DefaultNameAAU5054", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Algorithm Class A1..
        /// </summary>
        public static string DefaultNameAlgorithmClassA1 {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassA1", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Algorithm Class A1S..
        /// </summary>
        public static string DefaultNameAlgorithmClassA1S {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassA1S", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Class A1..
        /// </summary>
        public static string DefaultNameAlgorithmClassA1Short {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassA1Short", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Class A1S..
        /// </summary>
        public static string DefaultNameAlgorithmClassA1SShort {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassA1SShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Algorithm Class A2S..
        /// </summary>
        public static string DefaultNameAlgorithmClassA2S {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassA2S", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Class A2S..
        /// </summary>
        public static string DefaultNameAlgorithmClassA2SShort {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassA2SShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Algorithm Class BS..
        /// </summary>
        public static string DefaultNameAlgorithmClassBS {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassBS", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Class BS..
        /// </summary>
        public static string DefaultNameAlgorithmClassBSShort {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassBSShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Algorithm Classic.
        /// </summary>
        public static string DefaultNameAlgorithmClassic {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassic", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Classic.
        /// </summary>
        public static string DefaultNameAlgorithmClassicShort {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmClassicShort", resourceCulture);
            }
        }

        /// <summary>
        ///   Slår opp en lokalisert streng som likner Algorithm Decision.
        /// </summary>
        public static string DefaultNameAlgorithmDecision {
            get {
                return ResourceManager.GetString("DefaultNameAlgorithmDecision", resourceCulture);
            }
        }
    }
}
