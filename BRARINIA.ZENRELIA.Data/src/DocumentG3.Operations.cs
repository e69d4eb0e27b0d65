/*
 * Builds, resets and fills the in-memory fire alarm configuration document. Instantiate creates
 * the empty collections and wires the zone events. Initialize fills the built-in time channels,
 * algorithms and output signal periods. Clear empties everything, and New runs Clear then
 * Initialize for a chosen document type. Merge copies objects from another IDocument into this
 * one, assigning new ids to some kinds and repointing references to time channels, algorithms and
 * signal periods at this document's own instances. The remaining members create control units per
 * document type, apply replacements on update, and look up where output groups and fan controls
 * are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;
using static BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3
    {
        /// <summary>
        /// Clear also empties the internal time channels and algorithms, which Initialize rebuilds,
        /// so the AlwaysOff and AlwaysOn indexers have nothing to return until Initialize has run
        /// again. The document is left unmodified.
        /// </summary>
        public void Clear()
        {
            FilePath = string.Empty;
            Version = @"G3 3.7.0";
            // SetDefault reads Convention, so Convention has to be set before Clear runs; the
            // three-argument New does this before calling New(doctype).
            FireAlarmSystem.SetDefault(Convention);
            Modified = false;
            _AllObjects.Clear();
            History.Clear();
            _Algorithms.Clear();
            _InternalTimeChannels.Clear();
            _ExternalFaults.Clear();
            InterlockingCombinations.Clear();
            _TechnicalWarnings.Clear();
            _ExternalTimeChannels.Clear();
            _OutputSignalPeriods.Clear();
            _ActivateOutputTriggers.Clear();
            _Inputs.Clear();
            _Outputs.Clear();
            _PreAlarmPoints.Clear();
            _AlarmPoints.Clear();
            _NationalHolidays.Clear();
            _ControlUnits.Clear();
            // Texts is only cleared when it exists, so Clear does not depend on Instantiate having
            // created the text database.
            if (Texts != null)
                Texts.Records.Clear();
            FanPhaseFaults.Clear();
            FanControls.Clear();
            Zones.Clear();
            OutputGroups.Clear();
        }

        /// <summary>
        /// Sets the type first, because the parser switch at the end reads it and
        /// AutoAddFirstControlUnit uses the document type to choose the control unit class.
        /// </summary>
        public void New(eDocumentType doctype)
        {
            DocumentType = doctype;

            // The control unit collection is rebuilt with ids limited to
            // 0..MaxNumberOfControlUnits-1 and duplicate ids rejected. This dereferences
            // Constants, so unlike Instantiate this method needs Constants to be non-null.
            _ControlUnits = new EBLObjectCollection<ControlUnit>("Control units", 0, null, 0, Constants.MaxNumberOfControlUnits - 1, true, "A control unit with id {0} exist already.", "Control unit id must be between {0} and {1}.");
            Clear();
            // Initialize must follow Clear, because Clear removed the built-in lists that
            // Initialize recreates; it also assigns a fresh site identifier.
            Initialize(this);

            // The identifier set is switched through a static Parser call. EBLOne gets its own
            // set, and every other document type uses the EBL512 G3 set.
            if (doctype == eDocumentType.EBLOne)
            {
                BRARINIA.ZENRELIA.Compiling.Parser.SwitchToEBLOneIdentifiers();
            }
            else
            {
                BRARINIA.ZENRELIA.Compiling.Parser.SwitchToEBL512G3Identifiers();
            }
        }

        /// <summary>
        /// The convention is cast to Convention, so passing another EBLObject type throws
        /// InvalidCastException before any state beyond the convention id is touched.
        /// </summary>
        public void New(int theConventionId, EBLObject theConvention, eDocumentType doctype)
        {
            _ConventionId = theConventionId;
            Convention = (Convention) theConvention;
            New(doctype);
        }

        /// <summary>
        /// After sorting, the whole system is passed as the updated object, so listeners refresh
        /// everything under it rather than a single unit.
        /// </summary>
        public void SortControlUnits()
        {
            _ControlUnits.Sort();
            Modified = true;
            FireOnUpdated(this, FireAlarmSystem);
        }

        /// <summary>
        /// Merge works in two phases. Alarm points, pre-alarm points and interlocking combinations
        /// are first only validated, so a conflict there throws before anything is added. After
        /// that, objects are added kind by kind. If a later step throws, only external faults,
        /// external time channels and technical warnings are removed again before the exception is
        /// rethrown.
        /// </summary>
        public void Merge(IDocument doc)
        {
            try
            {
                foreach (var myAlarmPoint in doc.AlarmPoints)
                {
                    ValidateAlarmPointForAdd(myAlarmPoint);
                }

                foreach (var myPreAlarmPoint in doc.PreAlarmPoints)
                {
                    ValidatePreAlarmPointForAdd(myPreAlarmPoint);
                }

                foreach (var myComb in doc.InterlockingCombinations)
                {
                    // The cast on null selects which CheckInterlockingExist overload is called;
                    // each incoming combination is checked against this document.
                    CheckInterlockingExist((InterlockingCombination) null, myComb);
                }

                foreach (ExternalFault myExternalFault in doc.ExternalFaults)
                {
                    // The incoming object itself receives the suggested id, so the instance still
                    // held by doc is changed as well. Validation then runs with the new id.
                    myExternalFault.Id = _ExternalFaults.SuggestId();
                    ValidateExternalFaultForAdd(myExternalFault);
                    _ExternalFaults.Add(myExternalFault);
                }

                foreach (ExternalTimeChannel mytimechannel in doc.ExternalTimeChannels)
                {
                    mytimechannel.Id = _ExternalTimeChannels.SuggestId();
                    ValidateTimeChannelForAdd(mytimechannel);
                    _ExternalTimeChannels.Add(mytimechannel);
                }

                foreach (TechnicalWarning myTechnicalWarning in doc.TechnicalWarnings)
                {
                    myTechnicalWarning.Id = _TechnicalWarnings.SuggestId();
                    ValidateTechnicalWarningForAdd(myTechnicalWarning);
                    _TechnicalWarnings.Add(myTechnicalWarning);
                }

                // Interlocking combinations were checked in the first phase and are added here
                // without further validation.
                foreach (InterlockingCombination myIC in doc.InterlockingCombinations)
                {
                    InterlockingCombinations.Add(myIC);
                }

                // Text records are added as they come, with no id reassignment or validation here.
                foreach (TextRecord record in doc.Texts.Records)
                {
                    Texts.Records.Add(record);
                }


                // Internal time channels are created separately for each document, so a merged
                // point's references are replaced by this document's channel with the same id. For
                // example, a DisableTimeChannel with id 1 becomes this document's AlwaysOn.
                // External time channels are left untouched.
                foreach (AlarmPoint myAlarmPoint in doc.AlarmPoints)
                {
                    _AlarmPoints.Add(myAlarmPoint);

                    if (myAlarmPoint.AlertAnnunciationTimeChannel is InternalTimeChannel)
                    {
                        myAlarmPoint.AlertAnnunciationTimeChannel = FindTimeChannel(myAlarmPoint.AlertAnnunciationTimeChannel.Id);
                    }
                    if (myAlarmPoint.DisableTimeChannel is InternalTimeChannel)
                    {
                        myAlarmPoint.DisableTimeChannel = FindTimeChannel(myAlarmPoint.DisableTimeChannel.Id);
                    }
                    if (myAlarmPoint.TwoUnitDependentTimeChannel is InternalTimeChannel)
                    {
                        myAlarmPoint.TwoUnitDependentTimeChannel = FindTimeChannel(myAlarmPoint.TwoUnitDependentTimeChannel.Id);
                    }
                }

                // Pre-alarm points are added without the time channel rebinding done for alarm
                // points.
                foreach (AlarmPoint myAlarmPoint in doc.PreAlarmPoints)
                {
                    _PreAlarmPoints.Add(myAlarmPoint);
                }

                // Inputs and outputs are added as a whole. Outputs are then rebound to this
                // document's signal period by id, so every merged output needs a non-null
                // SignalPeriod.
                _Inputs.AddRange(doc.Inputs);
                _Outputs.AddRange(doc.Outputs);

                foreach (Output myOutput in doc.Outputs)
                {
                    myOutput.SignalPeriod = FindOutputSignalPeriod(myOutput.SignalPeriod.Id);
                }

                // Each unit is reparented to this system before it is added. The collection is
                // sorted after every add, so ids stay in order while units are merged.
                foreach (ControlUnit unit in doc.ControlUnits)
                {
                    unit.Parent = FireAlarmSystem;
                    _ControlUnits.Add(unit);
                    _ControlUnits.Sort();

                    //Fetch time channel and algorithms ------------

                    foreach (Loop l in unit.Loops)
                    {
                        foreach (LoopUnit u in l.LoopUnits)
                        {
                            // A null result means the loop unit carries no algorithm data and is
                            // skipped.
                            AlgorithmData[] myalgos = u.GetAlgorithmData();
                            if (myalgos != null)
                            {
                                foreach (AlgorithmData algo in myalgos)
                                {
                                    // Both algorithms are rebound by id to this document's list,
                                    // which CreateAlgorithms fills. Neither may be null, because
                                    // its Id is read.
                                    algo.RegularAlgorithm = FindAlgorithm(algo.RegularAlgorithm.Id);
                                    algo.AlternativeAlgorithm = FindAlgorithm(algo.AlternativeAlgorithm.Id);

                                    // As with alarm points, only internal channels are rebound;
                                    // external channels remain the merged instances.
                                    if (algo.AlternativeAlgorithmTimeChannel is InternalTimeChannel)
                                    {
                                        algo.AlternativeAlgorithmTimeChannel = FindTimeChannel(algo.AlternativeAlgorithmTimeChannel.Id);
                                    }
                                }
                            }
                        }
                    }
                }

                // One update event for the whole system is raised only after every kind has been
                // merged.
                FireOnUpdated(this, FireAlarmSystem, true);
            }
            catch (Exception)
            {
                foreach (ExternalFault myExternalFault in doc.ExternalFaults)
                    _ExternalFaults.Remove(myExternalFault);

                foreach (ExternalTimeChannel mytimechannel in doc.ExternalTimeChannels)
                    _ExternalTimeChannels.Remove(mytimechannel);

                foreach (TechnicalWarning myTechnicalWarning in doc.TechnicalWarnings)
                    _TechnicalWarnings.Remove(myTechnicalWarning);
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// The order of the first two adds matters: AlwaysOff reads index 0 and AlwaysOn reads
        /// index 1. Channel 0 is read-only, and channel 1 is switched always on. Ids 2 up to
        /// MaxInternalTimeChannelId inclusive follow with numbered names; with a maximum of 15 the
        /// list holds 16 channels. Without Constants only channels 0 and 1 exist.
        /// </summary>
        protected void CreateTimeChannels()
        {
            _InternalTimeChannels.Clear();

            InternalTimeChannel inttimechannel = new InternalTimeChannel(GENERAL_AlwaysOff,0, FireAlarmSystem)
                { ReadOnly = true };
            _InternalTimeChannels.Add(inttimechannel);

            inttimechannel = new InternalTimeChannel(GENERAL_AlwaysOn,1, FireAlarmSystem);
            inttimechannel.SetAlwaysOn();

            _InternalTimeChannels.Add(inttimechannel);

            if (Constants != null)
                for (uint i = 2; i <= Constants.MaxInternalTimeChannelId; i++)
                {
                    _InternalTimeChannels.Add(new InternalTimeChannel(string.Format(GENERAL_TimeChannelX, i), i, FireAlarmSystem));
                }
        }

        /// <summary>
        /// The list is cleared first, so calling this again does not duplicate entries. Ids are
        /// given explicitly in each group, so list order differs from id order; the 3.5.0 group
        /// adds 51–53 before 48–50. Lookups such as FindAlgorithm in Merge go by id.
        /// </summary>
        public void CreateAlgorithms()
        {
            _Algorithms.Clear();
            AddAlgorithms1_0();
            AddAlgorithms1_1();
            AddAlgorithms2_0();
            AddAlgorithms2_1();
            AddAlgorithms2_4();
            AddAlgorithms2_6_0();
            AddAlgorithms3_4_0();
            AddAlgorithms3_5_0();
        }


        /// <summary>
        /// This group adds ids 40 to 47, all with the same two trailing arguments.
        /// </summary>
        private void AddAlgorithms3_4_0()
        {

            // Added in 3.4.0 for EBL5040 and MB5040
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmNormal, "", 40, FireAlarmSystem, 117u, 4u));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmClean, "",  41, FireAlarmSystem, 117u, 4u));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmSmokeSteam, "", 42, FireAlarmSystem, 117u, 4u));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmCookingWelding, "",  43, FireAlarmSystem, 117u, 4u));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmHeater, "",  44, FireAlarmSystem, 117u, 4u));


            // Added in 3.4.0 for EBL511 and MB5041

            Algorithms.Add(new Algorithm("A1R","",  45, FireAlarmSystem, 117u, 4u));
            Algorithms.Add(new Algorithm(DefaultNameAlgorithmClassA2S, "",  46, FireAlarmSystem, 117u, 4u));
            Algorithms.Add(new Algorithm(DefaultNameAlgorithmClassBS, "",  47, FireAlarmSystem, 117u, 4u));
        }

        /// <summary>
        /// Names from the 3.4.0 group are reused here with other ids and trailing values, so names
        /// are not unique in the list and only the id tells these entries apart.
        /// </summary>
        private void AddAlgorithms3_5_0()
        {

            // Added in 3.5.0 for MB5040 and EBL5040
            Algorithms.Add(new Algorithm("A1R", "", 51, FireAlarmSystem, 119, 4));
            Algorithms.Add(new Algorithm(DefaultNameAlgorithmClassA2S, "", 52, FireAlarmSystem, 119, 4));
            Algorithms.Add(new Algorithm(DefaultNameAlgorithmClassBS, "", 53, FireAlarmSystem, 119, 4));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmNormal, "", 48, FireAlarmSystem, 121, 4));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmClean, "", 49, FireAlarmSystem, 121, 4));
            Algorithms.Add(new Algorithm(DefaultNameAreaAlgorithmSmokeSteam, "", 50, FireAlarmSystem, 121, 4));
        }

        /// <summary>
        /// Ten periods are built. Id 0 is steady with type 0, and id 1 is intermittent with type 1
        /// and pulse length and pause both 1. Ids 2 to 9 are user patterns numbered i-1, so id 2 is
        /// pattern 1 and id 9 is pattern 8. Merge rebinds outputs to these by id.
        /// </summary>
        protected void CreateOutputSignalPeriods()
        {
            _OutputSignalPeriods.Clear();

            // Constant
            OutputSignalPeriod myperiod = new OutputSignalPeriod(GENERAL_Steady, 0, FireAlarmSystem) { Type = 0 };
            _OutputSignalPeriods.Add(myperiod);

            myperiod = new OutputSignalPeriod(GENERAL_Intermittent0808, 1, FireAlarmSystem) { Type = 1, PulseLength = 1, PulseOff = 1 };
            _OutputSignalPeriods.Add(myperiod);

            for (uint i = 2; i < 10; i++)
            {
                myperiod = new OutputSignalPeriod(string.Format(UserdefinedPattern, i - 1), i, FireAlarmSystem) { Type = 0 };
                _OutputSignalPeriods.Add(myperiod);
            }
        }
        #region ------------------------- object management
        /// <summary>
        /// If Constants is null the method returns before creating anything, and all collections
        /// and FireAlarmSystem keep their previous values. Each call otherwise makes new
        /// collections and a new ZoneCollection, and the zone handlers are attached to that new
        /// instance.
        /// </summary>
        protected void Instantiate()
        {
            if (Constants == null) return;

            FireAlarmSystem = new EBLSystem(this, DefaultNameSystem);

            History = new HistoryList(this);

            //Allobjects
            _AllObjects = new EBLObjectCollection<EBLObject>("All objects", 0, null, false, string.Empty);

            // The same bounds and messages are used when New rebuilds this collection.
            _ControlUnits = new EBLObjectCollection<ControlUnit>("Control units", 0, null, 0, Constants.MaxNumberOfControlUnits - 1, true, "A control unit with id {0} exist already.", "Control unit id must be between {0} and {1}.");

            _InternalTimeChannels = new EBLObjectCollection<InternalTimeChannel>("Internal time channels", 0, null, false, string.Empty);

            _ActivateOutputTriggers = new EBLObjectCollection<TriggerActivateOutput>("Activate output triggers", 0, null);

            _ExternalTimeChannels = new EBLObjectCollection<ExternalTimeChannel>("External time channels", 0, null);
            _Algorithms = new EBLObjectCollection<Algorithm>("Algorithms", 0, null);

            _OutputSignalPeriods = new EBLObjectCollection<OutputSignalPeriod>("Output Signal Periods", 0, null, false, string.Empty);

            _AlarmPoints = new EBLObjectCollection<AlarmPoint>("AlarmPoints", 0, null);
            _PreAlarmPoints = new EBLObjectCollection<AlarmPoint>("PreAlarmPoints", 0, null);

            _Inputs = new EBLObjectCollection<Input>("Inputs");
            _Outputs = new EBLObjectCollection<Output>("Outputs");

            _ExternalFaults = new EBLObjectCollection<ExternalFault>("External Faults", 0, null, false, string.Empty);

            // Interlocking combinations are kept in a plain BindingList rather than an
            // EBLObjectCollection, so no id rules apply to them here.
            InterlockingCombinations = new System.ComponentModel.BindingList<InterlockingCombination>();

            _TechnicalWarnings = new EBLObjectCollection<TechnicalWarning>("Technical alarms");
            _NationalHolidays = new EBLObjectCollection<NationalHoliday>("National Holidays");

            Texts = new TextDataBase(this);

            FanPhaseFaults = new EBLObjectCollection<EBLObject>("Fan Phase Fault Inputs", 0, null, false, string.Empty);
            FanControls = new EBLObjectCollection<FanControl>("Fan Controls", 0, null, false, string.Empty);

            Zones = new ZoneCollection();
            Zones.ZoneAdded += OnZoneAdded;
            Zones.ZoneRemoved += OnZoneRemoved;
            Zones.ZoneChanged += OnZoneChanged;
        }

        /// <summary>
        /// Each zone handler forwards the zone carried in ZoneEventArgs to the matching document
        /// event, keeping the original sender. Any other EventArgs type is ignored, and with no
        /// subscribers nothing is invoked.
        /// </summary>
        private void OnZoneChanged(object sender, EventArgs e)
        {
            if (e is ZoneEventArgs eventArgs)
            {
                OnUpdated?.Invoke(sender, eventArgs.Zone);
            }
        }

        private void OnZoneRemoved(object sender, EventArgs e)
        {
            if (e is ZoneEventArgs eventArgs)
            {
                OnRemoved?.Invoke(sender, eventArgs.Zone);
            }
        }

        private void OnZoneAdded(object sender, EventArgs e)
        {
            if (e is ZoneEventArgs eventArgs)
            {
                OnAdded?.Invoke(sender, eventArgs.Zone);
            }
        }

        /// <summary>
        /// Needs FireAlarmSystem from Instantiate, because SetDefault is called on it. Each call
        /// generates a new site identifier and rebuilds all three built-in lists. Source is passed
        /// on to the initialized event.
        /// </summary>
        public void Initialize(object Source)
        {
            IsSerializing = false;

            //SetupInternalTimeChannels
            _SiteIdentifier = Guid.NewGuid();

            FireAlarmSystem.SetDefault(Convention);

            CreateTimeChannels();
            CreateAlgorithms();
            CreateOutputSignalPeriods();

            // The last used alarm point is forgotten, so it cannot point into the contents from
            // before the reset.
            _LastUsedAlarmPoint = null;
            FireOnInitialized(Source);
        }

        /// <summary>
        /// Adds a unit only when none exists: SystemG3 gets a G3 unit, EBLOne gets an EBLOne unit
        /// plus an extra update event, and every other type gets the MB5012 variant. Modified is
        /// reset afterwards in all cases, so the automatic unit does not count as a user change.
        /// </summary>
        public void AutoAddFirstControlUnit()
        {
            if (_ControlUnits.Count == 0)
            {
                if (_DocumentType == eDocumentType.SystemG3)
                {
                    Add(this, CreateControlUnit(0));
                }
                else if (_DocumentType == eDocumentType.EBLOne)
                {
                    Add(this, CreateControlUnitEBLOne(0));
                    FireOnUpdated(this, ControlUnits[0]);
                }
                else
                {
                    Add(this, CreateControlUnit5012(0));
                }
            }

            Modified = false;
        }

        public virtual ControlUnit CreateControlUnit(uint Id)
        {
            return CreateControlUnit(string.Format(DefaultNamePatternControlUnitG3, Id), Id);
        }

        /// <summary>
        /// SystemG3 documents get 256 programmed loop units. A unit reporting MB5040 is then set to
        /// 128, which wins because it is assigned last. In other cases the value from
        /// SuggestControlUnitInitialValues stays.
        /// </summary>
        public virtual ControlUnit CreateControlUnit(string Name, uint Id)
        {
            ControlUnit result = new G3ControlUnit(Name, Id, FireAlarmSystem);

            SuggestControlUnitInitialValues(result, FireAlarmSystem);

            if (_DocumentType == eDocumentType.SystemG3)
            {
                result.NumberOfProgrammedLoopUnits = 256;
            }

            if (result.GetControlUnitType() == eControlUnitType.MB5040)
            {
                result.NumberOfProgrammedLoopUnits = 128;
            }

            return result;
        }

        /// <summary>
        /// EBLOne units always get 256 programmed loop units, whatever type they report.
        /// </summary>
        public virtual ControlUnit CreateControlUnitEBLOne(uint Id)
        {
            ControlUnit result = new EBLOneControlUnit(string.Format(DefaultNamePatternControlUnitG3, Id), Id, FireAlarmSystem);

            SuggestControlUnitInitialValues(result, FireAlarmSystem);

            result.NumberOfProgrammedLoopUnits = 256;
            return result;
        }

        public virtual ControlUnit CreateControlUnit5012(uint Id)
        {
            return CreateControlUnit5012(string.Format(DefaultNamePatternControlUnitG3, Id), Id);
        }
        /// <summary>
        /// Follows the same loop unit count rules as CreateControlUnit, but builds the MB5012
        /// variant.
        /// </summary>
        public virtual ControlUnit CreateControlUnit5012(string Name, uint Id)
        {
            ControlUnit result = new G3ControlUnitWithMB5012(Name, Id, FireAlarmSystem);

            SuggestControlUnitInitialValues(result, FireAlarmSystem);

            if (_DocumentType == eDocumentType.SystemG3)
            {
                result.NumberOfProgrammedLoopUnits = 256;
            }

            if (result.GetControlUnitType() == eControlUnitType.MB5040)
            {
                result.NumberOfProgrammedLoopUnits = 128;
            }

            return result;
        }

        /// <summary>
        /// Scans every loop unit of every loop in every control unit and returns true at the first
        /// fan controller whose FanControl equals FC by ==.
        /// </summary>
        private bool IsUsedOnFanController(FanControl FC)
        {
            foreach (ControlUnit U in ControlUnits)
                foreach (Loop item in U.Loops)
                {
                    foreach (LoopUnit F in item.AllLoopUnits)
                        if (F is IFanController fanController && FC == fanController.FanControl)
                            return true;
                }
            return false;
        }

        /// <summary>
        /// These indexers are valid only after CreateTimeChannels has run, because they depend on
        /// the add order there rather than on the ids.
        /// </summary>
        public InternalTimeChannel AlwaysOff
        {
            get
            {
                return _InternalTimeChannels[0];
            }
        }

        public InternalTimeChannel AlwaysOn
        {
            get
            {
                return _InternalTimeChannels[1];
            }
        }

        /// <summary>
        /// Only raises the update event; modification marking follows fModified, and the result is
        /// always true.
        /// </summary>
        public bool Update(object Source, EBLObject O, bool fModified = true)
        {
            FireOnUpdated(Source, O, fModified);
            return true;
        }

        /// <summary>
        /// Old must have a parent, and New takes that parent so it can stand in its place. Control
        /// units are replaced as a whole. A 5054 general control panel copies New's fields into
        /// Old, so Old stays the instance held by the document. For any other type nothing is
        /// copied and only an update for Old is raised.
        /// </summary>
        public bool Update(object Source, EBLObject Old, EBLObject New)
        {
            BRARINIA.ZENRELIA.Debug.WriteLine($"Update {Old} ----> {New}", "Document", "Update");

            if (Old == null)
            {
                throw new ArgumentNullException(nameof(Old));
            }

            if (New == null)
            {
                throw new ArgumentNullException(nameof(New));
            }

            if (Old.Parent == null)
            {
                throw new ArgumentException(nameof(Old));
            }

            ControlUnit myOldControlUnit = Old.ParentControlUnit;
            New.Parent = Old.Parent; // make sure it has a place for replace (not necessary to store it in database).

            if (myOldControlUnit != null)
            {
                // The owning control unit is marked as needing a download before any replacement
                // is applied.
                UpdateDownloadRequired(myOldControlUnit, true);
            }

            if (Old is ControlUnit myOldFCP && New is ControlUnit myNewFCP)
            {
                ReplaceControlUnit(Source, myOldFCP, myNewFCP);
                return true;
            }

            if (Old is DisplayUnit5054GeneralControlPanel G && New is DisplayUnit5054GeneralControlPanel G1)
            {
                bool modified = false;
                myOldControlUnit.ValidateDisplayUnitForReplace(G, G1);

                // The change counter moves only when the id or some subpanel type differs. A
                // change of name, header or texts alone leaves modified false.
                if (G.Id != G1.Id)
                {
                    modified = true;
                }

                G.Id = G1.Id;
                G.Name = G1.Name;
                G.Header = G1.Header;
                G.ExternalPowerSupply = G1.ExternalPowerSupply;

                // The loop runs over Old's subpanel count and reads New at the same positions, so
                // New needs at least as many subpanels.
                for (int i = 0; i < G.SubPanels.Count; i++)
                {
                    if (G.SubPanels[i].Type != G1.SubPanels[i].Type)
                    {
                        modified = true;
                    }

                    G.SubPanels[i].Type = G1.SubPanels[i].Type;
                    G.SubPanels[i].SubPanelObject = G1.SubPanels[i].SubPanelObject;
                    G.SubPanels[i].Header = G1.SubPanels[i].Header;
                    G.SubPanels[i].CustomText = G1.SubPanels[i].CustomText;
                    G.SubPanels[i].Name = G1.SubPanels[i].Name;
                    G.SubPanels[i].InvestigationTime = G1.SubPanels[i].InvestigationTime;
                    G.SubPanels[i].AcknowledgeTime = G1.SubPanels[i].AcknowledgeTime;
                }

                if (modified)
                {
                    G.IncreaseChangeCounter();
                }

                FireOnUpdated(Source, Old);
                return true;
            }

            FireOnUpdated(Source, Old);
            return true;
        }

        /// <summary>
        /// OutputGroup.None never counts as used. Both display unit collections of every control
        /// unit are searched, and excludefromcheck is passed on to each search.
        /// </summary>
        private bool IsOutputGroupUsedOnGeneralControlPanels(OutputGroup g, OutputGroup excludefromcheck = null)
        {
            if (g != Units.OutputGroup.None)
            {
                foreach (var cu in ControlUnits)
                {
                    if (IsOutputGroupUsedInDisplayUnitCollection(g, cu.DisplayUnits, excludefromcheck) ||
                        IsOutputGroupUsedInDisplayUnitCollection(g, cu.DisplayUnits2, excludefromcheck))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Outputs belonging to cu are checked first, and only if none uses the group are cu's two
        /// display unit collections searched.
        /// </summary>
        public bool IsOutputGroupUsed(OutputGroup g, ControlUnit cu)
        {
            if (Outputs.Any(o => o.Group == g && o.ParentControlUnit == cu))
            {
                return true;
            }
            return IsOutputGroupUsedInDisplayUnitCollection(g, cu.DisplayUnits) || IsOutputGroupUsedInDisplayUnitCollection(g, cu.DisplayUnits2);
        }
        #endregion
    }
}
