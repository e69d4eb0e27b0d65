/*
 * Holds the registry of national conventions and the base defaults and validation rules that each
 * convention subclass can override. Create fills a static array with one instance per country, and
 * FindBySSDConstant or GetIndexFromConventionId search it. Instance members supply defaults such
 * as input type lists, loop unit combo box entries, alert annunciation limits, battery times and
 * sound types. Validate first calls InitValidate to reset the tracking fields shared by one
 * validation run. It then calls each validator in a fixed order, and each validator appends its
 * findings to one shared list of ValidateResult.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using System.Text.RegularExpressions;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class Convention : EBLObject
    {
        /// <summary>
        /// Stays null until Create or the setter assigns it. FindBySSDConstant and
        /// GetIndexFromConventionId read it without a null check, so calling them earlier throws a
        /// NullReferenceException.
        /// </summary>
        private static Convention[] _Conventions;
        /// <summary>
        /// Set only by the constructors. The parameterless constructor sets 0, which is also the
        /// value Swedish gets in Create.
        /// </summary>
        private readonly int _SSDConstant;
        /// <summary>
        /// One flag for each of 100 slots. InitValidate sets them all back to false at the start of
        /// each Validate run.
        /// </summary>
        private bool[] UsedAAFZones;
        /// <summary>
        /// Sized by TreeNodeIdOffsetSupervisedOutput. InitValidate fills every entry with -1 at the
        /// start of each run.
        /// </summary>
        private int[] UsedZonesInZoneGroups;
        /// <summary>
        /// InitValidate replaces this with a new empty dictionary for each run, so entries keyed by
        /// Output do not carry over between validations.
        /// </summary>
        protected Dictionary<Output, List<Identifier>> _OutputsWithCheckedSyntax;

        #region Conventions
        /// <summary>
        /// The setter lets callers replace the whole registry, bypassing Create.
        /// </summary>
        public static Convention[] Conventions
        {
            get { return _Conventions; }
            set { _Conventions = value; }
        }

        public static void Create()
        {
            // Each call builds new instances and discards the old array. Every entry gets the same
            // number as both Id and SSDConstant. Numbers 9 and 24 are skipped, so array index and
            // Id agree only up to index 8. For example, Slovakian has Id 10 but sits at index 9.
            _Conventions = new Convention[]{
                new SwedishConvention(Resources.ConventionNameSwedish, 0, 0),
                new GermanConvention(Resources.ConventionNameGerman, 1, 1),
                new BritishConvention(Resources.ConventionNameBrittish, 2, 2),                
                new BritishStandardMarineApplicationConvention(Resources.ConventionNameBrittishMarineApplicaion, 3, 3),                                
                new DanishConvention(Resources.ConventionNameDanish, 4, 4),
                new FinnishConvention(Resources.ConventionNameFinnish, 5, 5),
                new NorwegianConvention(Resources.ConventionNameNorwegian, 6, 6),
                new CzechConvention(Resources.ConventionNameCzech, 7, 7),
                new PolishConvention(Resources.ConventionNamePolish, 8, 8),
                new SlovakianConvention(Resources.ConventionNameSlovakian,10,10),
                new BelgianConvention(Resources.ConventionNameBelgian, 11, 11),
                new IrishConvention(Resources.ConventionNameIrish,12, 12), 
                new DutchConvention(Resources.ConventionNameDutch, 13, 13),
                new SpanishConvention(Resources.ConventionNameSpanish, 14, 14),
                new PortugueseConvention(Resources.ConventionNamePortuguese, 15, 15),
                new ItalianConvention(Resources.ConventionNameItalian, 16, 16),
                new HungarianConvention(Resources.ConventionNameHungarian, 17, 17),
                new UkrainianConvention(Resources.ConventionNameUkraine, 18, 18),
                new AustralianConvention(Resources.ConventionNameAustralian, 19, 19),
                new BulgarianConvention(Resources.ConventionNameBulgarian, 20, 20),
                new EmirianConvention(Resources.ConventionNameEmirian, 21, 21),
                new EgyptianConvention(Resources.ConventionNameEgyptian, 22, 22),
                new NewZealandConvention(Resources.ConventionNameNewZealand, 23, 23),
                new TurkeyConvention(Resources.ConventionNameTurkey, 25, 25),
                new AustriaConvention(Resources.ConventionNameAustria, 26, 26),
                new SwitzerlandConvention(Resources.ConventionNameSwitzerland, 27, 27),
            };
        }

        /// <summary>
        /// Linear scan that returns the first convention whose SSDConstant equals c, or null if
        /// none does. For example, 25 gives the Turkey instance and 9 gives null.
        /// </summary>
        public static Convention FindBySSDConstant(int c)
        {
            foreach (Convention c2 in Conventions)
                if (c2.SSDConstant == c)
                    return c2;
            return null;
        }

        /// <summary>
        /// Returns the array position of the first convention with a matching Id. An unknown Id
        /// also returns 0, so it cannot be told apart from the first entry. For example, Id 11
        /// (Belgian) gives 10, and Id 24 gives 0.
        /// </summary>
        public static int GetIndexFromConventionId(int Id)
        {
            int Index = 0;
            for (int i = 0; i < _Conventions.Length; i++)
                if (_Conventions[i].Id == Id)
                {
                    Index = i;
                    break;
                }
            return Index;
        }
        #endregion

        public int SSDConstant
        {
            get { return _SSDConstant; }
        }

        #region Constructor
        /// <summary>
        /// The base class is constructed with its parameterless constructor here, so Name and Id
        /// are left at whatever EBLObject sets by default.
        /// </summary>
        public Convention()
        {
            _SSDConstant = 0;
        }

        /// <summary>
        /// Name and Id go to EBLObject with null as its third argument. The SSD constant is kept
        /// only in this class.
        /// </summary>
        public Convention(string Name, uint Id, int theSSDConstant)
            : base(Name, Id, null)
        {
            _SSDConstant = theSSDConstant;
        }
        #endregion

        #region Gets

        /// <summary>
        /// The base versions return the application-wide lists from Application.Instance unchanged.
        /// A subclass overrides them to give a convention its own set.
        /// </summary>
        public virtual InputType[] GetInputTypes()
        {
            return Application.Instance.InputTypes;
        }

        public virtual InputType[] GetZoneLineInputTypes()
        {
            return Application.Instance.ZoneLineInputTypes;
        }

        /// <summary>
        /// EBLOne variants of the two lists above, also read from Application.Instance in the base.
        /// </summary>
        public virtual InputType[] GetInputTypesEBLOne()
        {
            return Application.Instance.InputTypesEBLOne;
        }

        public virtual InputType[] GetZoneLineInputTypesEBLOne()
        {
            return Application.Instance.ZoneLineInputTypesEBLOne;
        }

        /// <summary>
        /// Base supervision mode for S0S3. A convention overrides this to change it.
        /// </summary>
        public virtual eSupervisionMode S0S3SupervisionMode
        {
            get { return eSupervisionMode.NotPosAndMonitored; }
        }

        public virtual bool ShowOldExitLightTypes
        {
            get { return false; }
        }

        #endregion

        #region ComboBox NumberOfLoopUnits

        public virtual bool EnableRoutingEquipmentDoorBehaviour
        {
            get { return true; }
        }

        /// <summary>
        /// The item order must match the index mappings in the next two methods: 0 means 128, 1
        /// means 256, 2 means 512. cuType is ignored in the base and is available to overrides.
        /// </summary>
        public virtual object[] GetComboBoxConfiguredNumberOfLoopUnitsItems(eControlUnitType cuType)
        {
            return new object[]{
                "128",
                "256",
                "512",                
            };
        }

        /// <summary>
        /// Any value other than 128 or 256 maps to index 2. For example, N = 300 selects the "512"
        /// entry.
        /// </summary>
        public virtual int NumberOfProgrammedLoopUnitsToComboBoxIndex(eControlUnitType cuType, int N)
        {
            if (N == 128)
                return 0;

            if (N == 256)
                return 1;

            return 2;
        }

        /// <summary>
        /// Inverse of the mapping above. Any index other than 0 or 1, including -1, yields 512. A
        /// round trip of 256 gives index 1 and then 256 again.
        /// </summary>
        public virtual int ComboBoxIndexToNumberOfProgrammedLoopUnits(eControlUnitType cuType, int N)
        {
            if (N == 0)
                return 128;
            if (N == 1)
                return 256;
            return 512;
        }
        #endregion

        #region PerLoop

        #region DETLineType
        /// <summary>
        /// The base returns false. Conventions that use an EOL resistor on DET lines override this.
        /// </summary>
        public virtual bool UseDETLineTypeEOLResistor()
        {
            return false;
        }
        #endregion

        #region DETLineList
        /// <summary>
        /// The array is created as InputType[] and returned as object[] through array covariance.
        /// Storing a non-InputType element into it would throw ArrayTypeMismatchException. The
        /// second argument runs 0 to 2. The third is 0 only for Conventional and -1 for the other
        /// two.
        /// </summary>
        public virtual object[] GetComboBoxDETLineTypeItems()
        {
            object[] items = new InputType[]{
                new InputType(Resources.DETLINE_TYPE_NotUsed, 0, -1),
                new InputType(Resources.DETLINE_TYPE_Conventional, 1, 0),
                new InputType(Resources.DETLINE_TYPE_Ex, 2, -1)
            };
            return items;
        }

        #endregion
        #region BatteryDetail

        /// <summary>
        /// The base simply adds the two figures, for example 1.5 and 2.0 give 3.5. Overrides can
        /// apply a convention-specific formula.
        /// </summary>
        public virtual float CalcRequiredBatteryTotal(float quiscent, float active)
        {
            return quiscent + active;
        }
        #endregion

        /// <summary>
        /// 512 corresponds to combo box index 2 in the mappings above.
        /// </summary>
        public virtual int ConfiguredNumberOfLoopUnitsDefaultValue
        {
            get { return 512; }
        }

        #endregion

        #region LogicalInputValidation
        /// <summary>
        /// Together with the maximum below, this gives a base range of 1 to 120.
        /// </summary>
        public virtual uint MinAlertAnnunciationAcknowledgementTime
        {
            get { return 1; }
        }

        public virtual uint MaxAlertAnnunciationAcknowledgementTime
        {
            get { return 120; }
        }

        /// <summary>
        /// Together with the maximum below, this gives a base range of 1 to 9.
        /// </summary>
        public virtual uint MinAlertAnnunciationInvestigationTime
        {
            get { return 1; }
        }

        public virtual uint MaxAlertAnnunciationInvestigationTime
        {
            get { return 9; }
        }

        public virtual bool MultipleAlertAnnunciationAlarmsInSameZoneEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// A zone count of 1 to 4 in the base.
        /// </summary>
        public virtual uint MinZonesInAA
        {
            get { return 1; }
        }
        public virtual uint MaxZonesInAA
        {
            get { return 4; }
        }
        #endregion

        #region Fault Relay Latching As Default
        /// <summary>
        /// The base defaults the fault relay to latching.
        /// </summary>
        public virtual bool FaultLatchingDefaultValue
        {
            get { return true; }
        }
        #endregion

        public virtual bool ShowInput0OnControlUnit
        {
            get { return true; }
        }

        #region Standard and Defaults

        /// <summary>
        /// A .NET custom date format: four-digit year, two-digit month and two-digit day, separated
        /// by hyphens.
        /// </summary>
        public virtual string DatePattern
        {
            get { return "yyyy-MM-dd"; }
        }

        /// <summary>
        /// The base LCD bottom row is empty by default.
        /// </summary>
        public virtual string LCDBottomRowDefaultValue
        {
            get { return string.Empty; }
        }
        #endregion

        #region Battery time
        public virtual bool GetDefaultUsePrewarning()
        {
            return false;
        }

        /// <summary>
        /// Base defaults of 24 for normal and 30 for alarm. Prewarning is off by default.
        /// </summary>
        public virtual float GetDefaultBatteryTimeNormal()
        {
            return 24.0f;
        }

        public virtual float GetDefaultBatteryTimeAlarm()
        {
            return 30.0f;
        }
        #endregion


        #region International SSD created - Batch Change

        /// <summary>
        /// Every device number in this region gets the same three base defaults: Toner1 for high,
        /// FireAlarmTraditional for medium and NFPAtemporal3 for low priority. Each method is
        /// virtual so a convention can change a single device and priority.
        /// </summary>
        public virtual eSoundType GetDefaultSoundType3377HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType3377MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType3377LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }

        public virtual eSoundType GetDefaultSoundType3378HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType3378MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType3378LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }
        
        public virtual eSoundType GetDefaultSoundType3379HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType3379MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType3379LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }

        public virtual eSoundType GetDefaultSoundType4477HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType4477MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType4477LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }

        public virtual eSoundType GetDefaultSoundType4487HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType4487MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType4487LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }

        public virtual eSoundType GetDefaultSoundType4482HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType4482MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType4482LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }

        public virtual eSoundType GetDefaultSoundType4479HighPriority()
        {
            return eSoundType.Toner1;
        }

        public virtual eSoundType GetDefaultSoundType4479MediumPriority()
        {
            return eSoundType.FireAlarmTraditional;
        }

        public virtual eSoundType GetDefaultSoundType4479LowPriority()
        {
            return eSoundType.NFPAtemporal3;
        }

        #endregion

        #region Validation

        /// <summary>
        /// System-level checks that add SystemError or StandardViolation results to L. The ring
        /// order is checked only for ring networks with more than two control units.
        /// </summary>
        public virtual void ValidateSystemProperties(IDocument Doc, List<ValidateResult> L)
        {
            if (Doc.FireAlarmSystem.Network == NetworkType.Ring && Doc.ControlUnits.Length > 2)
            {
                // Any exception while parsing or comparing adds the same bad-format error as a
                // failed comparison. A malformed ring order therefore produces one result instead
                // of stopping validation.
                try
                {
                    // The parsed numbers are sorted ascending before being compared with
                    // Doc.GetControlUnitInts(). The order written in NetworkRingOrder therefore
                    // does not itself enter the comparison.
                    List<int> temp = Tools.GetIntsFromString(Doc.FireAlarmSystem.NetworkRingOrder);
                    temp.Sort();
                    
                    if (temp == null || temp.Count == 0)
                        L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateNetworkRingOrderHasBadFormat, Doc.FireAlarmSystem.NetworkRingOrder)));
                    else if (!Tools.Equals(temp, Doc.GetControlUnitInts()))
                        L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateNetworkRingOrderHasBadFormat, Doc.FireAlarmSystem.NetworkRingOrder)));
                }
                catch
                {
                    L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateNetworkRingOrderHasBadFormat, Doc.FireAlarmSystem.NetworkRingOrder)));
                }
            }

            // This and the next check are reported as EN54 standard violations rather than system
            // errors.
            if (!Doc.FireAlarmSystem.UseEnhancedDisablement)
                L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.EN54, ValidateResult.eResult.StandardViolation, Resources.ValidateEnhancedDisablementNotUsed));

            if (Doc.FireAlarmSystem.DisableZoneDoNotDisableMCP)
                L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.EN54, ValidateResult.eResult.StandardViolation, Resources.ValidateZoneDisablementDisablesMCP));

            // Applies only to System128 documents. Other document types skip this check.
            if (Doc.DocumentType == eDocumentType.System128 && !Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm)
                L.Add(new SpecialMenuDuringFireAlarm(Doc.FireAlarmSystem));

            // Validates the default display unit image. Each failure case adds one SystemError,
            // and results not listed in the switch add nothing.
            EBLSystem.DUImageData data = EBLSystem.ValidateAndGetDUImage(Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            switch (data.Result)
            {
                case EBLSystem.DUImageValidateResult.Exception:
                    L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, Resources.AnExceptionOccurredWhenValidatingDefaultDUImage));
                    break;
                case EBLSystem.DUImageValidateResult.ImageFileNotFound:
                    L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.GENERAL_FileNotFoundX, data.Path)));
                    break;
                case EBLSystem.DUImageValidateResult.ImageTooWideOrTooHigh:
                    L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, Resources.SelectedImageIsTooLargeInPixelSize));
                    break;
                case EBLSystem.DUImageValidateResult.ImageTooLarge:
                    // The message reports the image's byte length against the fixed 20000 limit.
                    L.Add(new ValidateResult(Doc.FireAlarmSystem, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.DefaultDUImageTooLarge, data.Image.ToByteArray().Length, 20000)));
                    break;
            }
        }

        /// <summary>
        /// Runs one full validation and returns every finding. fForDownload only controls whether
        /// national holidays are checked. The closing Information entry is always appended, even
        /// when errors were added, so callers must inspect each result's eResult value.
        /// </summary>
        public List<ValidateResult> Validate(IDocument Doc, bool fForDownload)
        {
            List<ValidateResult> L = new List<ValidateResult>();

            // Must run before the validators so that tracking state left over from an earlier run
            // is cleared.
            InitValidate();
            
            ValidateLoops(Doc, L);
            ValidateUserDefinableText(Doc, L);
            ValidateControlExpressionsParameters(Doc, L);
            ValidateSelectiveAlarmPresentation(Doc, L);
            ValidateDelayedAlarm(Doc, L);
            ValidateDisplayUnits(Doc, L);
            ValidateTexts(Doc, L);
            ValidateWireless(Doc, L);
            ValidateMIOForFanControl(Doc, L);
            ValidateFanControl(Doc, L);
            ValidateQuietAlarm(Doc, L);
            ValidateDuplicateZoneAddress(Doc, L);
            ValidatePrewarning(Doc, L);
            ValidateAlarmZones(Doc, L);
            ValidateNumberOfInterlockingInSystem(Doc, L);
            ValidateInterlockingInputsOutputs(Doc, L);
            ValidateInputTypes(Doc, L);
            ValidateNumberOfOutputsPerControlUnit(Doc, L);
            ValidateOutputSignalPeriodsLoopUnits(Doc, L);
            ValidateControlUnitOutputs(Doc, L);
            ValidateOutputSignalPeriodsExpansionBoards(Doc, L);
            ValidateOutputSignalPeriods(Doc, L);
            ValidateOutputSignalPeriodsInterlockingCombinations(Doc, L);
            ValidateOutputSignalPeriodsIOMatrixBoards(Doc, L);
            ValidateNumberOfAlarmPoints(Doc, L);
            ValidateControlExpressionSyntax(Doc, L);
            ValidateControlExpressionMemoryUsage(Doc, L);
            ValidateExpansionBoards(Doc, L);
            ValidateFireBrigadeTX_LED_Indication(Doc, L);
            ValidateInputTypePrewarning(Doc, L);
            ValidateLoopUnitAlwaysDisabled(Doc, L);
            ValidateMainPowerLossDelayTime(Doc, L);
            ValidateNumberOf_3377_3378_4477(Doc, L);
            ValidateNumberOf3364(Doc, L);
            ValidateNumberOf4380(Doc, L);
            ValidateNumberOfSCI(Doc, L);
            ValidateShortCircuitIsolatorsSequenceNumbers(Doc, L);
            ValidateDisplayUnitSelectors(Doc, L);
            ValidateTwoUnitDependency(Doc, L);
            ValidateTwoZoneDependency(Doc, L);
            ValidateFDC(Doc, L);
            ValidateAlarmAlgorithms(Doc, L);
            ValidateOneShortCircuitIsolatorsPer32Detectors(Doc, L);
            ValidateAlarmFromCU(Doc, L);
            ValidateBuzzerSilencedByDoorSwitch(Doc, L);
            ValidateAlertAnnunciationOnHeatAlarmPoints(Doc, L);
            ValidateLoopUnits(Doc, L);
            ValidateAAFZoneAdresses(Doc, L);
            ValidateAlertAnnunciationInvestigationTime(Doc, L);
            ValidateAlertAnnunciationAcknowledgeTime(Doc, L);
            ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime(Doc, L);
            ValidateInternalTimeChannels(Doc, L);
            // Backup data is checked once for each index from 0 to 29, which is 30 calls.
            for (uint i = 0; i < 30; i++)
                ValidateBackupData(Doc, i, L);
            ValidateLoopDisabledAtStartup(Doc, L);
            ValidateOutputForAlarmDeviceNotSupervised(Doc, L);
            ValidateDETLinesAndNumberOfWebservers(Doc, L);
            ValidateUserData(Doc, L);
            ValidateZoneGroups(Doc, L);
            ValidateZones(Doc, L);

            if (fForDownload)
                ValidateNationalHolidays(Doc, L);
            
            ValidateCurrentConsumptions(Doc, L);            
            Validate4466Adresses(Doc, L);
            ValidateHausAlarm(Doc, L);
            

            // Added last and unconditionally, so the list is never empty.
            L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.Information, Resources.ValidateCompletedSuccessfully));


            return L;
        }

        /// <summary>
        /// Empty in the base. A convention that needs this check overrides it.
        /// </summary>
        public virtual void ValidateHausAlarm(IDocument doc, List<ValidateResult> l)
        {
        }

        /// <summary>
        /// Adds one warning for each output group whose control expression is empty after trimming.
        /// For example, "   " counts as empty.
        /// </summary>
        public virtual void ValidateControlGroups(IDocument doc, List<ValidateResult> l)
        {
            foreach (OutputGroup og in doc.OutputGroups)
                if (string.IsNullOrEmpty(og.ControlExpression.Trim()))
                    l.Add(new ValidateResult(og, Standards.None, ValidateResult.eResult.Warning,
                        string.Format(Resources.ValidateControlGroupHasEmptyControlExpression, og.Name)));
        }

        /// <summary>
        /// A single pass over control units that counts webserver units and flags every DET line
        /// using an EOL or Ex EOL resistor. Boards whose GetDETLines returns null are skipped.
        /// </summary>
        public void ValidateDETLinesAndNumberOfWebservers(IDocument Doc, List<ValidateResult> L)
        {
            int NumberOfWebservers = 0;
            foreach (ControlUnit CU in Doc.ControlUnits)
            {
                if (CU.WebserverUnit != null)
                    NumberOfWebservers++;
                
                foreach (ExpansionBoard EB in CU.ExpansionBoards)
                {
                    DETLine[] DETLines = EB.GetDETLines();
                    if (DETLines != null)
                        foreach (DETLine DL in DETLines)
                            if (DL.LineType == eDETLineType.ExEOLResistor ||
                                DL.LineType == eDETLineType.EOLResistor)
                                L.Add(new ValidateResult(EB, Standards.EN54, ValidateResult.eResult.StandardViolation,
                                    string.Format(Resources.ValidateInputIsUsingEOLResistor, CU.Id, EB.Id, DL.Id)));
                }
            }

            // Only one warning is added, with no owning object, once there are six or more
            // webservers. Exactly five passes.
            if (NumberOfWebservers > 5)
                L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateMoreThanXWebserversIsNotRecommended, 5)));
        }

        /// <summary>
        /// Virtual so a convention can reset extra state of its own. Validate calls it before any
        /// validator.
        /// </summary>
        public virtual void InitValidate()
        {
            _OutputsWithCheckedSyntax = new Dictionary<Output, List<Identifier>>();
            
            UsedAAFZones = new bool[100];
            for (int i = 0; i < 100; i++)
                UsedAAFZones[i] = false;

            // Filled with -1 rather than left at 0, so 0 stays available as a real value.
            UsedZonesInZoneGroups = new int[TreeNodeIdOffsetSupervisedOutput];
            for (int i = 0; i < TreeNodeIdOffsetSupervisedOutput; i++)
                UsedZonesInZoneGroups[i] = -1;
        }

        public virtual void ValidateUserDefinableText(IDocument Doc, List<ValidateResult> L)
        {
            // Carriage returns are removed so that CRLF and LF text count rows the same way. The
            // check fails when there are more rows than the document allows or more than 40
            // characters remain, newlines included. For example, "AB\r\nCD" becomes "AB\nCD",
            // which is 2 rows and 5 characters.
            string Temp = Doc.FireAlarmSystem.UserDefinableText.Replace("\r", "");
            if (Temp.Split('\n').Length > Doc.Constants.MaxRowsUserDefinableText || Temp.Length > 40)            
                L.Add(new UserDefinableTextTooLong(Doc.FireAlarmSystem));
        }

        /// <summary>
        /// Users with a blank name are skipped by all three checks. One user can produce up to two
        /// errors.
        /// </summary>
        public virtual void ValidateUserData(IDocument Doc, List<ValidateResult> L)
        {
            #region Password
            foreach (UserData ud in Doc.FireAlarmSystem.UserDataList)
            {
                if (ud.UserName.Trim() != string.Empty && ud.AccessEBL)
                {
                    uint Number;
                    // For EBL access the password must be exactly 6 characters and parse as an
                    // unsigned integer. For example, "012345" passes and "12345a" fails.
                    if (ud.Password.Length != 6 || !uint.TryParse(ud.Password, out Number))
                        L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError, 
                            string.Format(Resources.PasswordHasIllegalFormatForUserX, ud.UserName)));
                }

                // Applies only to users with web access but not EBL access. The password must be 6
                // to 10 ASCII letters or digits.
                if (ud.UserName.Trim() != string.Empty && !ud.AccessEBL && ud.AccessWEB)
                {
                    if (!new Regex(@"^[a-zA-Z0-9]{6,10}$").Match(ud.Password).Success)
                        L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError,
                            string.Format(Resources.PasswordHasIllegalCharactersForWebAccess, ud.UserName)));
                }

                // Applies to every user with web access. The untrimmed name must be 1 to 20 ASCII
                // letters, digits or spaces.
                if (ud.UserName.Trim() != string.Empty && ud.AccessWEB)
                {
                    if (!new Regex(@"^[a-zA-Z0-9 ]{1,20}$").Match(ud.UserName).Success)
                        L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.SystemError,
                            string.Format(Resources.UsernameHasIllegalCharactersForWebAccess, ud.UserName)));
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds one LoopDisabledAtStartup result for each flagged loop across all control units.
        /// </summary>
        public virtual void ValidateLoopDisabledAtStartup(IDocument Doc, List<ValidateResult> L)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
                foreach (Loop loop in CU.Loops)
                    if (loop.DisableAtStartup)
                        L.Add(new LoopDisabledAtStartup(loop));
        }

        /// <summary>
        /// Only supervised voltage outputs are considered, and outputs whose parent is one of the
        /// listed device types are excluded. For SU23364 parents an output is reported only when
        /// Activation is also set. Any other parent is reported whenever the output is used, is of
        /// alarm device type and is not supervised.
        /// </summary>
        public virtual void ValidateOutputForAlarmDeviceNotSupervised(IDocument Doc, List<ValidateResult> L)
        {
            foreach (Output o in Doc.Outputs)
            {
                if (o is SupervisedVoltageOutput &&
                    !(o.Parent is SirenWithIsolator4487) &&
                    !(o.Parent is VisualAlarmDeviceWithSiren4482) &&
                    !(o.Parent is VisualAlarmDevice4480) &&
                    !(o.Parent is ASI3377) &&
                    !(o.Parent is ASI4477) &&
                    !(o.Parent is ASB3378) &&
                    !(o.Parent is ASB3379) &&
                    !(o.Parent is WirelessPhotoelectricSmokeDetector4601))
                {
                    if (o.Parent is SU23364)
                    {
                        if (o.IsUsed && o.Type == Output.TypeAlarmDevices && o.Activation && !o.IsSupervised())
                            L.Add(new OutputForAlarmDeviceNotSupervised(OutputOwner(o), o));
                    }
                    else
                    {
                        if (o.IsUsed && o.Type == Output.TypeAlarmDevices && !o.IsSupervised())
                            L.Add(new OutputForAlarmDeviceNotSupervised(OutputOwner(o), o));
                    }
                }
            }
        }

        /// <summary>
        /// Interlocking combinations are summed across all control units and compared against the
        /// per-system limit. A total equal to the limit passes.
        /// </summary>
        public virtual void ValidateNumberOfInterlockingInSystem(IDocument Doc, List<ValidateResult> L)
        {
            int TheNumber = 0;
            foreach (ControlUnit CU in Doc.ControlUnits)
                TheNumber += CU.InterlockingCombinations.Count;

            if (TheNumber > Doc.Constants.MaxNumberOfInterlockingCombinationsPerSystem)
                L.Add(new TooManyInterlockingInSystem(TheNumber, (int)Doc.Constants.MaxNumberOfInterlockingCombinationsPerSystem));
        }

        /// <summary>
        /// Each control unit can add up to three kinds of SystemError: the unit itself being a
        /// 5010, its webserver being a 1598, and one error for each old display unit.
        /// </summary>
        public virtual void ValidateObsoleteHardware(IDocument Doc, List<ValidateResult> L)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
            {
                if (CU.Is5010)
                    L.Add(new ValidateResult(CU, Standards.None, ValidateResult.eResult.SystemError, Resources.NotSupported5010));

                if (CU.WebserverUnit != null && CU.WebserverUnit.Type == WebserverUnit.UnitType.WebServer1598)
                    L.Add(new ValidateResult(CU.WebserverUnit, Standards.None, ValidateResult.eResult.SystemError, Resources.NotSupported1598));
                
                foreach (DisplayUnit DU in CU.DisplayUnits)
                    if (DU.IsOldLorvolin)
                        L.Add(new ValidateResult(DU, Standards.None, ValidateResult.eResult.SystemError, Resources.NotSupported1828));
            }
        }

        #endregion
    }
}
