/*
 * Provides read-only static text properties on the partial ResManager class. The text covers
 * loop-unit type names, form titles, menu entries, default names, input and output types, sound
 * and detector types, validation messages, identifier labels, file-menu entries, messages, report
 * text and origin labels. Each property has only a getter that returns the member of the same name
 * on Properties.Resources. No state is kept in this part of the class, and no property depends on
 * another, so properties can be read in any order.
 */
namespace BRARINIA.ZENRELIA.DotNetResources
{
	public partial class ResManager
	{
        /// <summary>
        /// The short loop-unit type names come first. Each property name matches its resource key
        /// exactly. To add a type, add both a resource entry and a getter of the same name here.
        /// The build fails if the getter refers to a Properties.Resources member that does not
        /// exist.
        /// </summary>
        public static string LoopUnitTypeNameShort2333
        {
            get
            {
                // The string is not stored in a field. Each read returns whatever
                // Properties.Resources yields at that moment, so two reads can differ if that
                // member's result changes between them.
                return Properties.Resources.LoopUnitTypeNameShort2333;
            }
        }
        /// <summary>
        /// The ZI suffix makes this a key separate from the plain 3361 entry below. The two strings
        /// are independent, so editing one leaves the other as it was.
        /// </summary>
        public static string LoopUnitTypeNameShort3361ZI
        {
            get
            {
                // A null from Properties.Resources is passed through unchanged. There is no
                // fallback, so a caller that concatenates or formats the result gets whatever that
                // member returned.
                return Properties.Resources.LoopUnitTypeNameShort3361ZI;
            }
        }
        /// <summary>
        /// The plain 3361 short name is separate from the ZI variant above and the FC variant
        /// further down. Each suffix is its own key, with no shared text between them.
        /// </summary>
        public static string LoopUnitTypeNameShort3361
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort3361;
            }
        }
        public static string LoopUnitTypeNameShort3364
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort3364;
            }
        }
        public static string LoopUnitTypeNameShort3366
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort3366;
            }
        }
        /// <summary>
        /// The 3377 and 3378 short names are separate keys. Each also has a matching FormTitle,
        /// MenuString and DefaultName entry further down, all kept as independent strings.
        /// </summary>
        public static string LoopUnitTypeNameShort3377
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort3377;
            }
        }
        public static string LoopUnitTypeNameShort3378
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort3378;
            }
        }
        /// <summary>
        /// The 4370 short name also has FormTitle4370 and DefaultName4370 further down. The three
        /// are looked up separately, and nothing here derives one from another.
        /// </summary>
        public static string LoopUnitTypeNameShort4370
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort4370;
            }
        }
        /// <summary>
        /// The 99xx run goes from 9901 to 9913, which is thirteen separate getters. No member takes
        /// a number and returns the matching name. A caller holding a number must pick the property
        /// itself; for example, 9907 maps to LoopUnitTypeNameShort9907 only through the caller's
        /// own code.
        /// </summary>
        public static string LoopUnitTypeNameShort9901
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9901;
            }
        }
        public static string LoopUnitTypeNameShort9902
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9902;
            }
        }
        public static string LoopUnitTypeNameShort9903
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9903;
            }
        }
        public static string LoopUnitTypeNameShort9904
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9904;
            }
        }
        public static string LoopUnitTypeNameShort9905
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9905;
            }
        }
        public static string LoopUnitTypeNameShort9906
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9906;
            }
        }
        public static string LoopUnitTypeNameShort9907
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9907;
            }
        }
        public static string LoopUnitTypeNameShort9908
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9908;
            }
        }
        public static string LoopUnitTypeNameShort9909
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9909;
            }
        }
        public static string LoopUnitTypeNameShort9910
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9910;
            }
        }
        public static string LoopUnitTypeNameShort9911
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9911;
            }
        }
        public static string LoopUnitTypeNameShort9912
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9912;
            }
        }
        public static string LoopUnitTypeNameShort9913
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort9913;
            }
        }
        /// <summary>
        /// The FC and AAFC suffixes follow the 99xx run. Position in the file has no effect,
        /// because every property is resolved by its name and not by its order.
        /// </summary>
        public static string LoopUnitTypeNameShort3361FC
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort3361FC;
            }
        }
        public static string LoopUnitTypeNameShortAAFC
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShortAAFC;
            }
        }
        /// <summary>
        /// Both 4610 and 4601 appear here. They differ only by digit order, so a caller picking the
        /// property by hand has to match the exact sequence of digits.
        /// </summary>
        public static string LoopUnitTypeNameShort4610
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort4610;
            }
        }
        public static string LoopUnitTypeNameShort4601
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort4601;
            }
        }
        public static string LoopUnitTypeNameShort4380
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort4380;
            }
        }
        public static string LoopUnitTypeNameShort4313
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort4313;
            }
        }
        /// <summary>
        /// This is the last short loop-unit name. For 4582 there is no DefaultName, FormTitle or
        /// MenuString getter in this part of the class.
        /// </summary>
        public static string LoopUnitTypeNameShort4582
        {
            get
            {
                return Properties.Resources.LoopUnitTypeNameShort4582;
            }
        }
        /// <summary>
        /// The 4380 entries sit together: form title, default name and menu string. They are three
        /// separate keys with no shared wording, so changing one leaves the others as they were.
        /// </summary>
        public static string FormTitle4380
        {
            get
            {
                return Properties.Resources.FormTitle4380;
            }
        }
        public static string DefaultName4380
        {
            get
            {
                return Properties.Resources.DefaultName4380;
            }
        }
        public static string MenuString4380
        {
            get
            {
                return Properties.Resources.MenuString4380;
            }
        }
        /// <summary>
        /// This form title has a text suffix instead of a number. It is unrelated to the numbered
        /// loop-unit titles around it.
        /// </summary>
        public static string FormTitleDownloadSSD
        {
            get
            {
                return Properties.Resources.FormTitleDownloadSSD;
            }
        }
        /// <summary>
        /// The output signal period labels number seven. Steady, Intermittent and Pulse each have a
        /// plain form and a DelayedActivation form. Each property keeps the uppercase prefix and
        /// underscore of its key unchanged, so the two names stay identical.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_Steady
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_Steady;
            }
        }
        public static string OUTPUTSIGNALPERIOD_Intermittent
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_Intermittent;
            }
        }
        public static string OUTPUTSIGNALPERIOD_Pulse
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_Pulse;
            }
        }
        /// <summary>
        /// The DelayedActivation variants are keys of their own. They are not built from the base
        /// label plus a suffix, so rewording OUTPUTSIGNALPERIOD_Steady does not change the steady
        /// delayed text.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_SteadyDelayedActivation
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_SteadyDelayedActivation;
            }
        }
        public static string OUTPUTSIGNALPERIOD_IntermittentDelayedActivation
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_IntermittentDelayedActivation;
            }
        }
        public static string OUTPUTSIGNALPERIOD_PulseDelayedActivation
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_PulseDelayedActivation;
            }
        }
        /// <summary>
        /// Only Steady has a delayed de-activation entry. There is none for Intermittent or Pulse,
        /// so code that walks the three base periods cannot expect a de-activation label for each
        /// one.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_SteadyDelayedDeActivation
        {
            get
            {
                return Properties.Resources.OUTPUTSIGNALPERIOD_SteadyDelayedDeActivation;
            }
        }
        /// <summary>
        /// The input type labels number seventeen, starting with NotUsed. They are plain strings,
        /// not enum values, and nothing in this class maps a numeric input type to one of them. Any
        /// such mapping belongs to the caller.
        /// </summary>
        public static string INPUTTYPE_NotUsed
        {
            get
            {
                return Properties.Resources.INPUTTYPE_NotUsed;
            }
        }
        /// <summary>
        /// The key cabinet wording appears under four separate keys: this one, GENERAL_KeyCabinet,
        /// RadioButtonLabelKeyCabinet and the G2 key cabinet input message. Editing one of them
        /// does not change the other three.
        /// </summary>
        public static string INPUTTYPE_KeyCabinet
        {
            get
            {
                return Properties.Resources.INPUTTYPE_KeyCabinet;
            }
        }
        /// <summary>
        /// The acknowledge and reset labels are separate keys. The alert annunciation time
        /// validation messages further down are also separate from these input type labels.
        /// </summary>
        public static string INPUTTYPE_AlertAnnunciationAcknowledge
        {
            get
            {
                return Properties.Resources.INPUTTYPE_AlertAnnunciationAcknowledge;
            }
        }
        public static string INPUTTYPE_AlertAnnunciationReset
        {
            get
            {
                return Properties.Resources.INPUTTYPE_AlertAnnunciationReset;
            }
        }
        public static string INPUTTYPE_FaultSignalExternalPowerSupply
        {
            get
            {
                return Properties.Resources.INPUTTYPE_FaultSignalExternalPowerSupply;
            }
        }
        public static string INPUTTYPE_FaultSignalExternalFuses
        {
            get
            {
                return Properties.Resources.INPUTTYPE_FaultSignalExternalFuses;
            }
        }
        public static string INPUTTYPE_ExternalTimeChannel
        {
            get
            {
                return Properties.Resources.INPUTTYPE_ExternalTimeChannel;
            }
        }
        public static string INPUTTYPE_GeneralFire
        {
            get
            {
                return Properties.Resources.INPUTTYPE_GeneralFire;
            }
        }
        public static string INPUTTYPE_ActivatedRoutingEquipment
        {
            get
            {
                return Properties.Resources.INPUTTYPE_ActivatedRoutingEquipment;
            }
        }
        public static string INPUTTYPE_ExternalFault
        {
            get
            {
                return Properties.Resources.INPUTTYPE_ExternalFault;
            }
        }
        public static string INPUTTYPE_Interlocking
        {
            get
            {
                return Properties.Resources.INPUTTYPE_Interlocking;
            }
        }
        /// <summary>
        /// The two loss-of-supply labels differ only in their middle part, MainPowerSource or
        /// BatteryCharger. The full names must be used exactly as written.
        /// </summary>
        public static string INPUTTYPE_LossOfMainPowerSourceToExternalPowerSupply
        {
            get
            {
                return Properties.Resources.INPUTTYPE_LossOfMainPowerSourceToExternalPowerSupply;
            }
        }
        public static string INPUTTYPE_LossOfBatteryChargerToExternalPowerSupply
        {
            get
            {
                return Properties.Resources.INPUTTYPE_LossOfBatteryChargerToExternalPowerSupply;
            }
        }
        public static string INPUTTYPE_DoorClosingTest
        {
            get
            {
                return Properties.Resources.INPUTTYPE_DoorClosingTest;
            }
        }
        public static string INPUTTYPE_Prewarning
        {
            get
            {
                return Properties.Resources.INPUTTYPE_Prewarning;
            }
        }
        public static string INPUTTYPE_ActivatedFaultRoutingEquipment
        {
            get
            {
                return Properties.Resources.INPUTTYPE_ActivatedFaultRoutingEquipment;
            }
        }
        /// <summary>
        /// ZoneLineInput is the last of the seventeen input types. The group's order in the file
        /// carries no meaning, because each getter is looked up by name.
        /// </summary>
        public static string INPUTTYPE_ZoneLineInput
        {
            get
            {
                return Properties.Resources.INPUTTYPE_ZoneLineInput;
            }
        }
        /// <summary>
        /// The name says this is a pattern, but the getter does no formatting. Any values the
        /// pattern expects must be filled in by the caller after reading it.
        /// </summary>
        public static string SU2OutputTabLabelPattern
        {
            get
            {
                return Properties.Resources.SU2OutputTabLabelPattern;
            }
        }
        /// <summary>
        /// The sound type text falls into two groups. SoundType, SoundTypeHighPriority and
        /// SoundTypeLowPriority are here. Steady, Intermittent and Alternating come after the 3377
        /// and 3378 titles. The split has no effect on lookup.
        /// </summary>
        public static string SoundTypeHighPriority
        {
            get
            {
                return Properties.Resources.SoundTypeHighPriority;
            }
        }
        /// <summary>
        /// The plain SoundType entry has no priority suffix. It is a key of its own, not a default
        /// taken from the high or low variant.
        /// </summary>
        public static string SoundType
        {
            get
            {
                return Properties.Resources.SoundType;
            }
        }
        public static string SoundTypeLowPriority
        {
            get
            {
                return Properties.Resources.SoundTypeLowPriority;
            }
        }
        public static string FormTitle3377
        {
            get
            {
                return Properties.Resources.FormTitle3377;
            }
        }
        public static string FormTitle3378
        {
            get
            {
                return Properties.Resources.FormTitle3378;
            }
        }
        /// <summary>
        /// These three describe sound behaviour rather than priority. Like the priority group, each
        /// is a separate key with its own text.
        /// </summary>
        public static string SoundTypeSteady
        {
            get
            {
                return Properties.Resources.SoundTypeSteady;
            }
        }
        public static string SoundTypeIntermittent
        {
            get
            {
                return Properties.Resources.SoundTypeIntermittent;
            }
        }
        public static string SoundTypeAlternating
        {
            get
            {
                return Properties.Resources.SoundTypeAlternating;
            }
        }
        /// <summary>
        /// Functionality is the heading entry. The three variants after it are OneAddressOr,
        /// OneAddressDecision and TwoAdresses.
        /// </summary>
        public static string Functionality
        {
            get
            {
                return Properties.Resources.Functionality;
            }
        }
        public static string FunctionalityOneAddressOr
        {
            get
            {
                return Properties.Resources.FunctionalityOneAddressOr;
            }
        }
        public static string FunctionalityOneAddressDecision
        {
            get
            {
                return Properties.Resources.FunctionalityOneAddressDecision;
            }
        }
        /// <summary>
        /// The property and key are both spelled TwoAdresses, and FormTitle4300TwoAdresses uses the
        /// same spelling. Any reference must match that spelling or it will not compile.
        /// </summary>
        public static string FunctionalityTwoAdresses
        {
            get
            {
                return Properties.Resources.FunctionalityTwoAdresses;
            }
        }
        /// <summary>
        /// There are two detector type labels, Smoke and Heat. No other detector type has a getter
        /// in this class.
        /// </summary>
        public static string DetectorTypeSmoke
        {
            get
            {
                return Properties.Resources.DetectorTypeSmoke;
            }
        }
        public static string DetectorTypeHeat
        {
            get
            {
                return Properties.Resources.DetectorTypeHeat;
            }
        }
        /// <summary>
        /// The three 4300 form titles carry the same suffixes as the three Functionality variants.
        /// The link exists only in the names; nothing here picks a title from a chosen
        /// functionality.
        /// </summary>
        public static string FormTitle4300TwoAdresses
        {
            get
            {
                return Properties.Resources.FormTitle4300TwoAdresses;
            }
        }
        public static string FormTitle4300OneAddressDecision
        {
            get
            {
                return Properties.Resources.FormTitle4300OneAddressDecision;
            }
        }
        public static string FormTitle4300OneAddressOr
        {
            get
            {
                return Properties.Resources.FormTitle4300OneAddressOr;
            }
        }
        public static string FormTitle3361
        {
            get
            {
                return Properties.Resources.FormTitle3361;
            }
        }
        /// <summary>
        /// Warning text is split into rows. The first 3361 warning has three rows and the second
        /// has two. There is no collection or count, so a caller that joins the rows must know how
        /// many each warning has.
        /// </summary>
        public static string Warning13361Row1
        {
            get
            {
                return Properties.Resources.Warning13361Row1;
            }
        }
        public static string Warning13361Row2
        {
            get
            {
                return Properties.Resources.Warning13361Row2;
            }
        }
        public static string Warning13361Row3
        {
            get
            {
                return Properties.Resources.Warning13361Row3;
            }
        }
        public static string Warning23361Row1
        {
            get
            {
                return Properties.Resources.Warning23361Row1;
            }
        }
        public static string Warning23361Row2
        {
            get
            {
                return Properties.Resources.Warning23361Row2;
            }
        }
        /// <summary>
        /// The FormTitle entries for 3308, 3333, 2333 and 2821 each have a matching MenuString and
        /// DefaultName further down. All twelve are independent keys.
        /// </summary>
        public static string FormTitle3308
        {
            get
            {
                return Properties.Resources.FormTitle3308;
            }
        }
        public static string FormTitle3333
        {
            get
            {
                return Properties.Resources.FormTitle3333;
            }
        }
        public static string FormTitle2333
        {
            get
            {
                return Properties.Resources.FormTitle2333;
            }
        }
        public static string FormTitle2821
        {
            get
            {
                return Properties.Resources.FormTitle2821;
            }
        }
        /// <summary>
        /// SequenceNumber and LabelFireDoorClosing fall between form titles without their own
        /// prefix group. Each is still a direct lookup of its own key.
        /// </summary>
        public static string SequenceNumber
        {
            get
            {
                return Properties.Resources.SequenceNumber;
            }
        }
        public static string FormTitle4370
        {
            get
            {
                return Properties.Resources.FormTitle4370;
            }
        }
        public static string LabelFireDoorClosing
        {
            get
            {
                return Properties.Resources.LabelFireDoorClosing;
            }
        }
        public static string FormTitle3364
        {
            get
            {
                return Properties.Resources.FormTitle3364;
            }
        }
        /// <summary>
        /// Menu strings for 4300 and 4301 open this run. DefaultName4300 and DefaultName4301 exist
        /// further down, but this part of the class has no FormTitle4301.
        /// </summary>
        public static string MenuString4300
        {
            get
            {
                return Properties.Resources.MenuString4300;
            }
        }
        public static string MenuString4301
        {
            get
            {
                return Properties.Resources.MenuString4301;
            }
        }
        public static string MenuString3308
        {
            get
            {
                return Properties.Resources.MenuString3308;
            }
        }
        public static string MenuString3333
        {
            get
            {
                return Properties.Resources.MenuString3333;
            }
        }
        public static string MenuString2333
        {
            get
            {
                return Properties.Resources.MenuString2333;
            }
        }
        public static string MenuString3361
        {
            get
            {
                return Properties.Resources.MenuString3361;
            }
        }
        public static string MenuString3377
        {
            get
            {
                return Properties.Resources.MenuString3377;
            }
        }
        public static string MenuString3378
        {
            get
            {
                return Properties.Resources.MenuString3378;
            }
        }
        public static string MenuString2821
        {
            get
            {
                return Properties.Resources.MenuString2821;
            }
        }
        public static string MenuString3366
        {
            get
            {
                return Properties.Resources.MenuString3366;
            }
        }
        public static string MenuString3364
        {
            get
            {
                return Properties.Resources.MenuString3364;
            }
        }
        /// <summary>
        /// MenuStringAddLoopUnit is the only menu entry in this run without a number, so it is not
        /// tied to any one loop-unit type.
        /// </summary>
        public static string MenuStringAddLoopUnit
        {
            get
            {
                return Properties.Resources.MenuStringAddLoopUnit;
            }
        }
        /// <summary>
        /// Default algorithm names come as a long and a short set. A1, A2S, BS and Decision have
        /// both forms. ClassA1SShort has only a short form and no long DefaultNameAlgorithmClassA1S
        /// here.
        /// </summary>
        public static string DefaultNameAlgorithmClassA1
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassA1;
            }
        }
        public static string DefaultNameAlgorithmClassA2S
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassA2S;
            }
        }
        public static string DefaultNameAlgorithmClassBS
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassBS;
            }
        }
        public static string DefaultNameAlgorithmDecision
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmDecision;
            }
        }
        public static string DefaultNameAlgorithmDecisionShort
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmDecisionShort;
            }
        }
        public static string DefaultNameAlgorithmClassA1Short
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassA1Short;
            }
        }
        public static string DefaultNameAlgorithmClassA2SShort
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassA2SShort;
            }
        }
        public static string DefaultNameAlgorithmClassBSShort
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassBSShort;
            }
        }
        /// <summary>
        /// A1SShort differs from A1Short by one letter. The two are separate keys with separate
        /// text, so the right one has to be chosen by exact name.
        /// </summary>
        public static string DefaultNameAlgorithmClassA1SShort
        {
            get
            {
                return Properties.Resources.DefaultNameAlgorithmClassA1SShort;
            }
        }
        /// <summary>
        /// AlwaysOff, AlwaysOn and TimeChannelX sit together. The X in TimeChannelX is not replaced
        /// by this getter; any channel number the text expects is supplied by the caller.
        /// </summary>
        public static string GENERAL_AlwaysOff
        {
            get
            {
                return Properties.Resources.GENERAL_AlwaysOff;
            }
        }
        public static string GENERAL_AlwaysOn
        {
            get
            {
                return Properties.Resources.GENERAL_AlwaysOn;
            }
        }
        public static string GENERAL_TimeChannelX
        {
            get
            {
                return Properties.Resources.GENERAL_TimeChannelX;
            }
        }
        /// <summary>
        /// DefaultNameUntitled is a general fallback name. It has no number and is separate from
        /// the numbered DefaultName entries.
        /// </summary>
        public static string DefaultNameUntitled
        {
            get
            {
                return Properties.Resources.DefaultNameUntitled;
            }
        }
        /// <summary>
        /// This message name takes SCINumber as it stands. The getter only returns the text and
        /// does no check for duplicate numbers.
        /// </summary>
        public static string SCINumberExistAlready
        {
            get
            {
                return Properties.Resources.SCINumberExistAlready;
            }
        }
        /// <summary>
        /// The high- and low-priority output labels are separate from the SoundType priority
        /// labels. Changing one pair does not affect the other.
        /// </summary>
        public static string OUTPUT_HighPriorityOutput
        {
            get
            {
                return Properties.Resources.OUTPUT_HighPriorityOutput;
            }
        }
        public static string OUTPUT_LowPriorityOutput
        {
            get
            {
                return Properties.Resources.OUTPUT_LowPriorityOutput;
            }
        }
        /// <summary>
        /// There are three VO entries, numbered 0 to 2. Nothing here takes an index, so a caller
        /// choosing by number must map 0, 1 or 2 to the property itself.
        /// </summary>
        public static string GENERAL_VO0
        {
            get
            {
                return Properties.Resources.GENERAL_VO0;
            }
        }
        public static string GENERAL_VO1
        {
            get
            {
                return Properties.Resources.GENERAL_VO1;
            }
        }
        public static string GENERAL_VO2
        {
            get
            {
                return Properties.Resources.GENERAL_VO2;
            }
        }
        public static string DefaultName4300
        {
            get
            {
                return Properties.Resources.DefaultName4300;
            }
        }
        public static string DefaultName4301
        {
            get
            {
                return Properties.Resources.DefaultName4301;
            }
        }
        /// <summary>
        /// GENERAL_Steady is a key of its own, apart from OUTPUTSIGNALPERIOD_Steady and
        /// SoundTypeSteady. The three can hold different text. Intermittent0808 is used as its name
        /// stands.
        /// </summary>
        public static string GENERAL_Steady
        {
            get
            {
                return Properties.Resources.GENERAL_Steady;
            }
        }
        public static string GENERAL_Intermittent0808
        {
            get
            {
                return Properties.Resources.GENERAL_Intermittent0808;
            }
        }
        /// <summary>
        /// The name contains an X, but the property returns the stored text unchanged. Substituting
        /// a limit, if the text expects one, happens in the caller.
        /// </summary>
        public static string MaxXInterlockingPerControlUnit
        {
            get
            {
                return Properties.Resources.MaxXInterlockingPerControlUnit;
            }
        }
        /// <summary>
        /// DefaultName4581 comes before 4580 in the file. Order does not matter because each is a
        /// separate named lookup.
        /// </summary>
        public static string DefaultName4581
        {
            get
            {
                return Properties.Resources.DefaultName4581;
            }
        }
        public static string DefaultName4580
        {
            get
            {
                return Properties.Resources.DefaultName4580;
            }
        }
        public static string DefaultNameInterlockingCombination
        {
            get
            {
                return Properties.Resources.DefaultNameInterlockingCombination;
            }
        }
        /// <summary>
        /// This run of numbered default names pairs with the FormTitle and MenuString entries for
        /// the same numbers. Each is still a separate key that can be reworded on its own.
        /// </summary>
        public static string DefaultName3308
        {
            get
            {
                return Properties.Resources.DefaultName3308;
            }
        }
        public static string DefaultName2821
        {
            get
            {
                return Properties.Resources.DefaultName2821;
            }
        }
        public static string DefaultName3333
        {
            get
            {
                return Properties.Resources.DefaultName3333;
            }
        }
        public static string DefaultName2333
        {
            get
            {
                return Properties.Resources.DefaultName2333;
            }
        }
        public static string DefaultName3361
        {
            get
            {
                return Properties.Resources.DefaultName3361;
            }
        }
        public static string DefaultName3364
        {
            get
            {
                return Properties.Resources.DefaultName3364;
            }
        }
        public static string DefaultName3366
        {
            get
            {
                return Properties.Resources.DefaultName3366;
            }
        }
        public static string DefaultName3377
        {
            get
            {
                return Properties.Resources.DefaultName3377;
            }
        }
        public static string DefaultName3378
        {
            get
            {
                return Properties.Resources.DefaultName3378;
            }
        }
        public static string DefaultName4370
        {
            get
            {
                return Properties.Resources.DefaultName4370;
            }
        }
        /// <summary>
        /// This is another pattern string returned unformatted. The caller fills in any parts that
        /// vary, such as an output number, after reading the text.
        /// </summary>
        public static string DefaultNamePatternSupervisedVoltageOutput
        {
            get
            {
                return Properties.Resources.DefaultNamePatternSupervisedVoltageOutput;
            }
        }
        public static string FormTitle3366
        {
            get
            {
                return Properties.Resources.FormTitle3366;
            }
        }
        /// <summary>
        /// These are the texts for the validation result view: a success message, four column
        /// headers, a tip and the form caption.
        /// </summary>
        public static string ValidateCompletedSuccessfully
        {
            get
            {
                return Properties.Resources.ValidateCompletedSuccessfully;
            }
        }
        /// <summary>
        /// Three of the four headers carry HeaderText in their names. FaultDescription uses
        /// ValidateHeaderFaultDescription, without Text, and that exact name must be used.
        /// </summary>
        public static string ValidateHeaderTextOffender
        {
            get
            {
                return Properties.Resources.ValidateHeaderTextOffender;
            }
        }
        public static string ValidateHeaderTextCategory
        {
            get
            {
                return Properties.Resources.ValidateHeaderTextCategory;
            }
        }
        public static string ValidateHeaderTextMessage
        {
            get
            {
                return Properties.Resources.ValidateHeaderTextMessage;
            }
        }
        public static string ValidateHeaderFaultDescription
        {
            get
            {
                return Properties.Resources.ValidateHeaderFaultDescription;
            }
        }
        public static string ValidateTip
        {
            get
            {
                return Properties.Resources.ValidateTip;
            }
        }
        public static string ValidateFormCaption
        {
            get
            {
                return Properties.Resources.ValidateFormCaption;
            }
        }
        /// <summary>
        /// There are eleven identifier labels, from System down to ZoneAddress. Expansionboard
        /// keeps its lowercase b, and IOMatrixBoard keeps its capitals, in both the property and
        /// the key.
        /// </summary>
        public static string IdNameSystem
        {
            get
            {
                return Properties.Resources.IdNameSystem;
            }
        }
        public static string IdNameControlUnit
        {
            get
            {
                return Properties.Resources.IdNameControlUnit;
            }
        }
        public static string IdNameLoop
        {
            get
            {
                return Properties.Resources.IdNameLoop;
            }
        }
        public static string IdNameLoopUnit
        {
            get
            {
                return Properties.Resources.IdNameLoopUnit;
            }
        }
        public static string IdNameInput
        {
            get
            {
                return Properties.Resources.IdNameInput;
            }
        }
        public static string IdNameOutput
        {
            get
            {
                return Properties.Resources.IdNameOutput;
            }
        }
        public static string IdNameExpansionboard
        {
            get
            {
                return Properties.Resources.IdNameExpansionboard;
            }
        }
        public static string IdNameDisplayUnit
        {
            get
            {
                return Properties.Resources.IdNameDisplayUnit;
            }
        }
        public static string IdNameIOMatrixBoard
        {
            get
            {
                return Properties.Resources.IdNameIOMatrixBoard;
            }
        }
        public static string IdNameZone
        {
            get
            {
                return Properties.Resources.IdNameZone;
            }
        }
        public static string IdNameZoneAddress
        {
            get
            {
                return Properties.Resources.IdNameZoneAddress;
            }
        }
        /// <summary>
        /// The validation messages start here. Each property returns one message text and performs
        /// no validation itself; the checks named in the keys are not carried out by these getters.
        /// </summary>
        public static string ValidateOnlyOneLoopUnitIsTwoUnitDependent
        {
            get
            {
                return Properties.Resources.ValidateOnlyOneLoopUnitIsTwoUnitDependent;
            }
        }
        public static string ValidateDependentZoneDoesNotExist
        {
            get
            {
                return Properties.Resources.ValidateDependentZoneDoesNotExist;
            }
        }
        /// <summary>
        /// The 30 appears only in the key name. This getter compares no delay time against 30; it
        /// just returns the message text.
        /// </summary>
        public static string ValidateMainPowerLossDelayTimeMoreThan30
        {
            get
            {
                return Properties.Resources.ValidateMainPowerLossDelayTimeMoreThan30;
            }
        }
        public static string ValidateSilenceBuzzerByOpenDoor
        {
            get
            {
                return Properties.Resources.ValidateSilenceBuzzerByOpenDoor;
            }
        }
        public static string ValidateSpecialMenuDuringFireAlarm
        {
            get
            {
                return Properties.Resources.ValidateSpecialMenuDuringFireAlarm;
            }
        }
        /// <summary>
        /// The 337X in this name is literal key text and is not replaced by any number here.
        /// </summary>
        public static string ValidateTooMany337XLoopUnits
        {
            get
            {
                return Properties.Resources.ValidateTooMany337XLoopUnits;
            }
        }
        public static string ValidateTooMany3361And3364LoopUnits
        {
            get
            {
                return Properties.Resources.ValidateTooMany3361And3364LoopUnits;
            }
        }
        public static string ValidateAlarmPointAlwaysDisabled
        {
            get
            {
                return Properties.Resources.ValidateAlarmPointAlwaysDisabled;
            }
        }
        public static string ValidateMoreThanOneInputTypeActivatedAlarmTransmitterInput
        {
            get
            {
                return Properties.Resources.ValidateMoreThanOneInputTypeActivatedAlarmTransmitterInput;
            }
        }
        public static string ValidateHeatDetectorUsesAlertAnnunciation
        {
            get
            {
                return Properties.Resources.ValidateHeatDetectorUsesAlertAnnunciation;
            }
        }
        public static string ValidateNationalHolidayWillBeDownloaded
        {
            get
            {
                return Properties.Resources.ValidateNationalHolidayWillBeDownloaded;
            }
        }
        /// <summary>
        /// Recurring sits among the validation messages without the Validate prefix, so a search on
        /// that prefix will not find it.
        /// </summary>
        public static string Recurring
        {
            get
            {
                return Properties.Resources.Recurring;
            }
        }
        /// <summary>
        /// There are four does-not-exist messages: alarm point, alarm zone, interlocking area and
        /// interlocking area point. Each is a separate key with its own text.
        /// </summary>
        public static string ValidateAlarmPointParameterDoesNotExist
        {
            get
            {
                return Properties.Resources.ValidateAlarmPointParameterDoesNotExist;
            }
        }
        public static string ValidateSyntaxError
        {
            get
            {
                return Properties.Resources.ValidateSyntaxError;
            }
        }
        public static string ValidateAlarmZoneParameterDoesNotExist
        {
            get
            {
                return Properties.Resources.ValidateAlarmZoneParameterDoesNotExist;
            }
        }
        public static string ValidateInterlockingAreaParameterDoesNotExist
        {
            get
            {
                return Properties.Resources.ValidateInterlockingAreaParameterDoesNotExist;
            }
        }
        public static string ValidateInterlockingAreaPointParameterDoesNotExist
        {
            get
            {
                return Properties.Resources.ValidateInterlockingAreaPointParameterDoesNotExist;
            }
        }
        /// <summary>
        /// The name speaks of an expression that is too long, but no length limit is defined or
        /// checked in this class.
        /// </summary>
        public static string ValidateControlExpressionTooLong
        {
            get
            {
                return Properties.Resources.ValidateControlExpressionTooLong;
            }
        }
        public static string ValidateInterlockingInputNotUsed
        {
            get
            {
                return Properties.Resources.ValidateInterlockingInputNotUsed;
            }
        }
        public static string ValidateInterlockingOutputNotUsed
        {
            get
            {
                return Properties.Resources.ValidateInterlockingOutputNotUsed;
            }
        }
        /// <summary>
        /// Duplicate zone addresses and non-unique alarm zones each have a message of their own, so
        /// wording can differ between the two cases.
        /// </summary>
        public static string ValidateDuplicateZoneAddress
        {
            get
            {
                return Properties.Resources.ValidateDuplicateZoneAddress;
            }
        }
        public static string ValidateMissingInputAndOutputInInterlockingCombination
        {
            get
            {
                return Properties.Resources.ValidateMissingInputAndOutputInInterlockingCombination;
            }
        }
        public static string ValidateNumberFaultInConsecutiveControlExpression
        {
            get
            {
                return Properties.Resources.ValidateNumberFaultInConsecutiveControlExpression;
            }
        }
        public static string ValidatePrewarningAlarmpointNotDefined
        {
            get
            {
                return Properties.Resources.ValidatePrewarningAlarmpointNotDefined;
            }
        }
        public static string ValidateTooManyAlarmPointsOnCU
        {
            get
            {
                return Properties.Resources.ValidateTooManyAlarmPointsOnCU;
            }
        }
        public static string ValidateAlarmZoneNotUnique
        {
            get
            {
                return Properties.Resources.ValidateAlarmZoneNotUnique;
            }
        }
        public static string ValidateSCINotConsecutive
        {
            get
            {
                return Properties.Resources.ValidateSCINotConsecutive;
            }
        }
        public static string ValidateMoreThanOneInputTypeActivatedFaultTransmitterInput
        {
            get
            {
                return Properties.Resources.ValidateMoreThanOneInputTypeActivatedFaultTransmitterInput;
            }
        }
        /// <summary>
        /// Underscores in this name are part of the key and must stay as written in any reference.
        /// </summary>
        public static string ValidateFireBrigadeTX_LED_Indication
        {
            get
            {
                return Properties.Resources.ValidateFireBrigadeTX_LED_Indication;
            }
        }
        /// <summary>
        /// There are four result category labels: Warning, SystemError, ConventionViolation and
        /// Information. They are separate from ValidateHeaderTextCategory, which is only the column
        /// heading.
        /// </summary>
        public static string ValidateResultWarning
        {
            get
            {
                return Properties.Resources.ValidateResultWarning;
            }
        }
        public static string ValidateResultSystemError
        {
            get
            {
                return Properties.Resources.ValidateResultSystemError;
            }
        }
        public static string ValidateResultConventionViolation
        {
            get
            {
                return Properties.Resources.ValidateResultConventionViolation;
            }
        }
        public static string ValidateResultInformation
        {
            get
            {
                return Properties.Resources.ValidateResultInformation;
            }
        }
        public static string ValidateAlertAnnunciationAcknowledgeTime
        {
            get
            {
                return Properties.Resources.ValidateAlertAnnunciationAcknowledgeTime;
            }
        }
        /// <summary>
        /// The acknowledge-time message and the investigation-plus-acknowledge message are separate
        /// keys. No times are added or compared here.
        /// </summary>
        public static string ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime
        {
            get
            {
                return Properties.Resources.ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime;
            }
        }
        public static string EventLog_ThisEventLogWasGenerated
        {
            get
            {
                return Properties.Resources.EventLog_ThisEventLogWasGenerated;
            }
        }
        /// <summary>
        /// There are twelve File menu entries, the top-level MenuStringFile coming last. The four
        /// MenuStringFileReport variants are separate keys from MenuStringFileReport itself.
        /// </summary>
        public static string MenuStringFileOpen
        {
            get
            {
                return Properties.Resources.MenuStringFileOpen;
            }
        }
        public static string MenuStringFileNew
        {
            get
            {
                return Properties.Resources.MenuStringFileNew;
            }
        }
        public static string MenuStringFileSave
        {
            get
            {
                return Properties.Resources.MenuStringFileSave;
            }
        }
        public static string MenuStringFileSaveAs
        {
            get
            {
                return Properties.Resources.MenuStringFileSaveAs;
            }
        }
        public static string MenuStringFileReport
        {
            get
            {
                return Properties.Resources.MenuStringFileReport;
            }
        }
        public static string MenuStringFilePrintLabels
        {
            get
            {
                return Properties.Resources.MenuStringFilePrintLabels;
            }
        }
        public static string MenuStringFileReportInstallationDocument
        {
            get
            {
                return Properties.Resources.MenuStringFileReportInstallationDocument;
            }
        }
        public static string MenuStringFileReportAlarmPoints
        {
            get
            {
                return Properties.Resources.MenuStringFileReportAlarmPoints;
            }
        }
        public static string MenuStringFileReportZoneAddressOutput
        {
            get
            {
                return Properties.Resources.MenuStringFileReportZoneAddressOutput;
            }
        }
        public static string MenuStringFileReportTimeChannelZoneAddress
        {
            get
            {
                return Properties.Resources.MenuStringFileReportTimeChannelZoneAddress;
            }
        }
        public static string MenuStringFileExit
        {
            get
            {
                return Properties.Resources.MenuStringFileExit;
            }
        }
        public static string MenuStringFile
        {
            get
            {
                return Properties.Resources.MenuStringFile;
            }
        }
        /// <summary>
        /// The X here names a placeholder position in the key only. The getter returns the text
        /// without filling it.
        /// </summary>
        public static string ValidateIllegalOutputSignalPeriodOnX
        {
            get
            {
                return Properties.Resources.ValidateIllegalOutputSignalPeriodOnX;
            }
        }
        public static string ValidateTooManyFireSilenceAlarmInputs
        {
            get
            {
                return Properties.Resources.ValidateTooManyFireSilenceAlarmInputs;
            }
        }
        /// <summary>
        /// Although the name reads like a limit, the property type is string. No numeric value is
        /// parsed or returned here.
        /// </summary>
        public static string GENERAL_MaxNumberOfExternalFaults
        {
            get
            {
                return Properties.Resources.GENERAL_MaxNumberOfExternalFaults;
            }
        }
        public static string FormTitleDisplayUnit
        {
            get
            {
                return Properties.Resources.FormTitleDisplayUnit;
            }
        }
        public static string GENERAL_KeyCabinet
        {
            get
            {
                return Properties.Resources.GENERAL_KeyCabinet;
            }
        }
        public static string RadioButtonLabelKeyCabinet
        {
            get
            {
                return Properties.Resources.RadioButtonLabelKeyCabinet;
            }
        }
        /// <summary>
        /// The nine G2 input point messages share one long prefix. Each names a different input
        /// kind and resolves to its own key.
        /// </summary>
        public static string MESSAGE_G2_ControlUnitInputPoint_ActivatedAlarmTransmitterInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_ActivatedAlarmTransmitterInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_ActivatedExtinguisherInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_ActivatedExtinguisherInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_ActivatedVentilationInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_ActivatedVentilationInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_MainsFaultInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_MainsFaultInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_EvacuateInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_EvacuateInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_ActivatedFaultTransmitterInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_ActivatedFaultTransmitterInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_FaultWarningRoutingEquipmentFaultInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_FaultWarningRoutingEquipmentFaultInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_ExtinguishingSystemFaultInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_ExtinguishingSystemFaultInput;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPoint_KeyCabinetInput
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPoint_KeyCabinetInput;
            }
        }
        /// <summary>
        /// There are four G2 patterns: activated and de-activated, each with a plain and a numbered
        /// form. They are returned unformatted, so the caller supplies any values they expect.
        /// </summary>
        public static string MESSAGE_G2_ControlUnitInputPointActivatedPattern
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPointActivatedPattern;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPointDeActivatedPattern
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPointDeActivatedPattern;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPointNumberedActivatedPattern
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPointNumberedActivatedPattern;
            }
        }
        public static string MESSAGE_G2_ControlUnitInputPointNumberedDeActivatedPattern
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_ControlUnitInputPointNumberedDeActivatedPattern;
            }
        }
        public static string MESSAGE_G2_CloseFireDoorsRequest
        {
            get
            {
                return Properties.Resources.MESSAGE_G2_CloseFireDoorsRequest;
            }
        }
        /// <summary>
        /// The two checkbox labels, FaultLatching and QuietAlarm, are stand-alone keys with no link
        /// to any setting in this class.
        /// </summary>
        public static string CheckBoxLabelFaultLatching
        {
            get
            {
                return Properties.Resources.CheckBoxLabelFaultLatching;
            }
        }
        public static string CheckBoxLabelQuietAlarm
        {
            get
            {
                return Properties.Resources.CheckBoxLabelQuietAlarm;
            }
        }
        /// <summary>
        /// The REPORT_ entries are Timechannel, Underline and the control-expression note. They are
        /// returned as stored, with no report formatting applied.
        /// </summary>
        public static string REPORT_MayActivateOutputBecauseOfControlExpression
        {
            get
            {
                return Properties.Resources.REPORT_MayActivateOutputBecauseOfControlExpression;
            }
        }
        public static string REPORT_Timechannel
        {
            get
            {
                return Properties.Resources.REPORT_Timechannel;
            }
        }
        public static string REPORT_Underline
        {
            get
            {
                return Properties.Resources.REPORT_Underline;
            }
        }
        /// <summary>
        /// There are twelve Origin entries, formed by crossing the EBL, WIN and WEB prefixes with
        /// the 8000, 128, 512 and G3 suffixes. Each is its own key with no shared text.
        /// </summary>
        public static string OriginEBL8000
        {
            get
            {
                return Properties.Resources.OriginEBL8000;
            }
        }
        public static string OriginWIN8000
        {
            get
            {
                return Properties.Resources.OriginWIN8000;
            }
        }
        public static string OriginWEB8000
        {
            get
            {
                return Properties.Resources.OriginWEB8000;
            }
        }
        public static string OriginEBL128
        {
            get
            {
                return Properties.Resources.OriginEBL128;
            }
        }
        public static string OriginWIN128
        {
            get
            {
                return Properties.Resources.OriginWIN128;
            }
        }
        public static string OriginWEB128
        {
            get
            {
                return Properties.Resources.OriginWEB128;
            }
        }
        public static string OriginEBL512
        {
            get
            {
                return Properties.Resources.OriginEBL512;
            }
        }
        public static string OriginWIN512
        {
            get
            {
                return Properties.Resources.OriginWIN512;
            }
        }
        public static string OriginWEB512
        {
            get
            {
                return Properties.Resources.OriginWEB512;
            }
        }
        public static string OriginEBLG3
        {
            get
            {
                return Properties.Resources.OriginEBLG3;
            }
        }
        public static string OriginWING3
        {
            get
            {
                return Properties.Resources.OriginWING3;
            }
        }
        public static string OriginWEBG3
        {
            get
            {
                return Properties.Resources.OriginWEBG3;
            }
        }
        /// <summary>
        /// The last four entries use X and Y in their names, and the final one uses an ERROR_
        /// prefix instead of Validate. None of them substitutes anything; the caller fills in any
        /// values the text needs.
        /// </summary>
        public static string ValidateMissingXForY
        {
            get
            {
                return Properties.Resources.ValidateMissingXForY;
            }
        }
        public static string ValidateWirelessSmokeDetectorsNotInConsecutiveOrder
        {
            get
            {
                return Properties.Resources.ValidateWirelessSmokeDetectorsNotInConsecutiveOrder;
            }
        }
        public static string ValidateTooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX
        {
            get
            {
                return Properties.Resources.ValidateTooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX;
            }
        }
        public static string ERROR_TheNumberOfXIsLimitedToY
        {
            get
            {
                return Properties.Resources.ERROR_TheNumberOfXIsLimitedToY;
            }
        }
    }

}
