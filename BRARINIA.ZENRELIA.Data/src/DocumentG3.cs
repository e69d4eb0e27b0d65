/*
 * Registers objects in the document's model, keeps its typed collections in step, and adds
 * diagnostic and fan-control helpers. Add is the single entry point: it records every object in
 * the master list, picks a handler by runtime type that validates, stores and often re-sorts, and
 * then raises the added event. Adding a control unit cascades, because AddControlUnit feeds each
 * child and child collection back through Add, and AddInputNoValidate brings an input's trigger in
 * the same way. Fan controls are tracked both in their IO matrix board's own list and in the
 * document-wide FanControls list, and the remove, replace and repopulate helpers keep the two
 * lists and any loop-unit references consistent. The Analyze and Trace methods walk the model and
 * write reports to the trace output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        /// Master list of every object passed to Add, including loops and collection wrappers that
        /// get no typed handling; the typed collections below hold subsets of it.
        /// </summary>
        protected EBLObjectCollection<EBLObject> _AllObjects;

        /// <summary>
        /// Typed views over the model, each filled by its own branch in Add or by the helper that
        /// branch calls.
        /// </summary>
        protected EBLObjectCollection<ControlUnit> _ControlUnits;

        protected EBLObjectCollection<InternalTimeChannel> _InternalTimeChannels;

        protected EBLObjectCollection<TriggerActivateOutput> _ActivateOutputTriggers;

        protected EBLObjectCollection<ExternalTimeChannel> _ExternalTimeChannels;

        protected EBLObjectCollection<OutputSignalPeriod> _OutputSignalPeriods;

        protected EBLObjectCollection<AlarmPoint> _AlarmPoints;

        /// <summary>
        /// Declared with AlarmPoint as its element type, but Add fills it with PreAlarmPoint
        /// objects, keeps them apart from _AlarmPoints and re-sorts after each insert.
        /// </summary>
        protected EBLObjectCollection<AlarmPoint> _PreAlarmPoints;

        protected EBLObjectCollection<Input> _Inputs;

        protected EBLObjectCollection<Output> _Outputs;

        protected EBLObjectCollection<ExternalFault> _ExternalFaults;

        protected EBLObjectCollection<TechnicalWarning> _TechnicalWarnings;

        protected EBLObjectCollection<NationalHoliday> _NationalHolidays;

        /// <summary>
        /// Set by AddAlarmPoint to the alarm point added most recently.
        /// </summary>
        private AlarmPoint _LastUsedAlarmPoint;

        protected eDocumentType _DocumentType;

        private int _ConventionId;

        protected Guid _SiteIdentifier;

        private bool _EventsSuspended;

        /// <summary>
        /// Stores an alarm point in both _AlarmPoints and Zones and remembers it as the last used
        /// one. With fSort false the list is left unsorted, so a caller that passes false has to
        /// sort it before relying on its order.
        /// </summary>
        private void AddAlarmPoint(AlarmPoint ap, bool fSort = true)
        {
            _AlarmPoints.Add(ap);
            _LastUsedAlarmPoint = ap;
            if (fSort)
            {
                _AlarmPoints.Sort();
            }
            Zones.Add(ap);
        }

        /// <summary>
        /// Mirror of AddAlarmPoint: removes the point from both _AlarmPoints and Zones so the two
        /// stay in step.
        /// </summary>
        private void RemoveAlarmPoint(AlarmPoint ap)
        {
            _AlarmPoints.Remove(ap);
            Zones.Remove(ap);
        }

        /// <summary>
        /// Ob must be non-null and must have a parent unless it is the EBLSystem root; either
        /// failure throws ArgumentNullException before anything is stored. The object then goes
        /// into _AllObjects, a type-specific branch validates and files it, and OnAdded fires last.
        /// </summary>
        public void Add(object Source, EBLObject Ob)
        {
            if (Ob == null)
            {
                throw new ArgumentNullException("Ob");
            }
            if (Ob.Parent == null && !(Ob is EBLSystem))
            {
                throw new ArgumentNullException("Ob.Parent");
            }
            _AllObjects.Add(Ob);
            // Read once up front because the webserver and display unit branches need the owning
            // control unit.
            ControlUnit parentControlUnit = Ob.ParentControlUnit;
            // Loops and the listed collection wrappers are only recorded in _AllObjects and
            // announced. Their members arrive through their own Add calls, as AddControlUnit does
            // with each loop's contents.
            if (!(Ob is Loop) && !(Ob is InterlockingCombinationCollection) && !(Ob is IOMatrixBoardCollection) && !(Ob is ExpansionBoardCollection) && !(Ob is DisplayUnitCollection) && !(Ob is SelectiveAlarmPresentationControlUnitCollection))
            {
                if (Ob is ControlUnit)
                {
                    // Returns early because AddControlUnit raises OnAdded itself before adding the
                    // children. Listeners therefore see the control unit ahead of its contents,
                    // and the event is not raised a second time at the end of this method.
                    AddControlUnit(Source, (ControlUnit)Ob);
                    return;
                }
                else if (Ob is WebserverUnit)
                {
                    AddWebserver(parentControlUnit, (WebserverUnit)Ob);
                }
                else if (Ob is IOMatrixBoard)
                {
                    AddIOMatrixBoard((IOMatrixBoard)Ob);
                }
                else if (Ob is FanControl)
                {
                    AddFanControl((FanControl)Ob);
                }
                else if (Ob is LoopUnit)
                {
                    AddLoopUnit(Source, (LoopUnit)Ob);
                }
                else if (Ob is InterlockingCombination)
                {
                    AddInterlockingCombination((InterlockingCombination)Ob);
                }
                else if (Ob is DisplayUnit)
                {
                    // Validation runs first, so a display unit that fails it is never attached to
                    // the control unit.
                    parentControlUnit.ValidateDisplayUnitForAdd((DisplayUnit)Ob);
                    parentControlUnit.AddDisplayUnit((DisplayUnit)Ob);
                }
                else if (Ob is PreAlarmPoint)
                {
                    // This branch and the zone-line branch sit ahead of the general AlarmPoint
                    // branch. That way these kinds get their own validation, and pre-alarm points
                    // go to _PreAlarmPoints instead of _AlarmPoints.
                    ValidatePreAlarmPointForAdd((PreAlarmPoint)Ob);
                    _PreAlarmPoints.Add((AlarmPoint)Ob);
                    _PreAlarmPoints.Sort();
                }
                else if (Ob is ZoneLineAlarmPoint)
                {
                    ValidateZoneLineAlarmPointForAdd((ZoneLineAlarmPoint)Ob);
                    AddAlarmPoint((ZoneLineAlarmPoint)Ob, fSort: true);
                }
                else if (Ob is AlarmPoint)
                {
                    ValidateAlarmPointForAdd((AlarmPoint)Ob);
                    AddAlarmPoint((AlarmPoint)Ob);
                }
                else if (Ob is ExternalTimeChannel)
                {
                    // External time channels are stored without validation or id assignment; the
                    // list is re-sorted after each insert.
                    _ExternalTimeChannels.Add((ExternalTimeChannel)Ob);
                    _ExternalTimeChannels.Sort();
                }
                else if (Ob is ExternalFault)
                {
                    ExternalFault externalFault = (ExternalFault)Ob;
                    // Any id the caller set is overwritten with the one the collection suggests,
                    // so ids are assigned by _ExternalFaults itself; the list is then re-sorted.
                    externalFault.Id = _ExternalFaults.SuggestId();
                    _ExternalFaults.Add(externalFault);
                    _ExternalFaults.Sort();
                }
                else if (Ob is TechnicalWarning)
                {
                    TechnicalWarning technicalWarning = (TechnicalWarning)Ob;
                    // Same scheme as external faults: the collection assigns the id before the
                    // warning is stored.
                    technicalWarning.Id = _TechnicalWarnings.SuggestId();
                    _TechnicalWarnings.Add(technicalWarning);
                    _TechnicalWarnings.Sort();
                }
                else if (Ob is TriggerActivateOutput)
                {
                    // Trigger outputs are appended in arrival order, without sorting.
                    _ActivateOutputTriggers.Add((TriggerActivateOutput)Ob);
                }
                else if (Ob is Input)
                {
                    AddInput(Source, (Input)Ob);
                }
                else if (Ob is Output)
                {
                    AddOutput(Source, (Output)Ob);
                }
                else if (Ob is ExpansionBoard)
                {
                    AddExpansionBoard(Source, (ExpansionBoard)Ob, false);
                }
                else if (Ob is DU5054SubPanel)
                {
                    DU5054SubPanel dU5054SubPanel = (DU5054SubPanel)Ob;
                    // The cast assumes the sub-panel's parent is a
                    // DisplayUnit5054GeneralControlPanel; any other parent throws
                    // InvalidCastException here.
                    DisplayUnit5054GeneralControlPanel displayUnit5054GeneralControlPanel = (DisplayUnit5054GeneralControlPanel)dU5054SubPanel.Parent;
                    // A sub-panel that is not an output group carries an object of its own, which
                    // is registered through a recursive Add before the sub-panel is attached. An
                    // output group is refused with UserErrorException when the same group is
                    // already used on a general control panel, and then nothing is attached.
                    if (dU5054SubPanel.Type != eSubPanel.OutputGroup)
                    {
                        Add(this, dU5054SubPanel.SubPanelObject);
                    }
                    else if (IsOutputGroupUsedOnGeneralControlPanels(dU5054SubPanel.SubPanelOutputGroup))
                    {
                        throw new UserErrorException(global::BRARINIA.ZENRELIA.Resources.AnOutputControllerWithTheSameGroupControlExistAlreadyOnTheGeneralControlPanel);
                    }
                    // Attaching the sub-panel and bumping the change counter happen for every
                    // sub-panel type that got past the checks above.
                    displayUnit5054GeneralControlPanel.SubPanels.Add(dU5054SubPanel);
                    displayUnit5054GeneralControlPanel.IncreaseChangeCounter();
                }
            }
            // Reached by every object except control units, which returned earlier.
            FireOnAdded(Source, Ob);
        }

        /// <summary>
        /// Stores an input without validating it, registers it with a generic IO matrix board when
        /// that board is its parent, and brings its trigger into the document. Inputs of type id 34
        /// or 36 return before the general trigger step.
        /// </summary>
        private void AddInputNoValidate(object Source, Input I)
        {
            // Re-sorted after every insert so _Inputs stays ordered.
            _Inputs.Add(I);
            _Inputs.Sort();
            if (I.Parent is IOMatrixBoard && ((IOMatrixBoard)I.Parent).BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric iOMatrixBoardGeneric = (IOMatrixBoardGeneric)((IOMatrixBoard)I.Parent).Device;
                // The IndexOf guard keeps the board's list free of duplicates when the board
                // already holds this input.
                if (iOMatrixBoardGeneric.Inputs.IndexOf(I) < 0)
                {
                    iOMatrixBoardGeneric.Inputs.Add(I);
                }
            }
            // For type id 34 the trigger goes to AddFanPhaseFaultInput rather than Add, and that
            // call is skipped while IsSerializing is true. The method returns either way, so the
            // trigger is never registered through the general path below.
            if (I.Type.Id == 34)
            {
                if (!IsSerializing)
                {
                    AddFanPhaseFaultInput(I.Trigger);
                }
                return;
            }
            // Inputs of type id 36 register no trigger at all.
            if (I.Type.Id == 36)
            {
                return;
            }
            if (I.Trigger != null)
            {
                // External faults, technical warnings and external time channels are shared by
                // name. Each is added only when no object of its kind with that name exists yet.
                // Example: inputs A and B both carry an external fault named "EF1"; A's call
                // stores it, and B's lookup finds it and skips the add.
                if (I.Trigger is ExternalFault && FindExternalFault(I.Trigger.Name) == null)
                {
                    Add(Source, I.Trigger);
                }
                if (I.Trigger is TechnicalWarning && FindTechnicalWarning(I.Trigger.Name) == null)
                {
                    Add(Source, I.Trigger);
                }
                if (I.Trigger is ExternalTimeChannel && FindExternalTimeChannel(I.Trigger.Name) == null)
                {
                    Add(Source, I.Trigger);
                }
                // Every other kind of trigger is added unconditionally, once for each input that
                // carries it.
                if (!(I.Trigger is ExternalFault) && !(I.Trigger is ExternalTimeChannel) && !(I.Trigger is TechnicalWarning))
                {
                    Add(Source, I.Trigger);
                }
            }
        }

        /// <summary>
        /// Allows at most one webserver unit per control unit, which is the 1 passed into the
        /// message, and requires a webserver id not already in use. Either failure throws
        /// UserErrorException before the unit is attached.
        /// </summary>
        private void AddWebserver(ControlUnit ParentCU, WebserverUnit WU)
        {
            if (ParentCU.WebserverUnit != null)
            {
                throw new UserErrorException(string.Format(global::BRARINIA.ZENRELIA.Resources.EBLWeb_MaxNumberOfWebserverUnitReached, 1));
            }
            if (WebserverIdExist(WU.Id))
            {
                throw new UserErrorException(string.Format(global::BRARINIA.ZENRELIA.Resources.EBLWeb_AWebserverUnitWithAddressExistAlready, WU.Id));
            }
            ParentCU.WebserverUnit = WU;
        }

        /// <summary>
        /// Stores the control unit, raises OnAdded for it, then feeds its parts back through Add in
        /// a fixed order: selective alarm presentation units, inputs, relay outputs, voltage
        /// outputs, loops, interlocking combinations, IO matrix boards, expansion boards and
        /// display units. Each of those calls raises its own event.
        /// UpdateAlarmPresentationCollections runs only after all the children have been added.
        /// </summary>
        private void AddControlUnit(object Source, ControlUnit C)
        {
            // Validation comes before storage, so a control unit that fails it never enters
            // _ControlUnits.
            _ControlUnits.ValidateForAdd(C);
            _ControlUnits.Add(C);
            FireOnAdded(Source, C);
            Add(Source, C.SelectiveAlarmPresentationControlUnits);
            foreach (Input input in C.Inputs)
            {
                Add(Source, input);
            }
            foreach (Output relayOutput in C.RelayOutputs)
            {
                Add(Source, relayOutput);
            }
            foreach (Output voltageOutput in C.VoltageOutputs)
            {
                Add(Source, voltageOutput);
            }
            foreach (Loop loop in C.Loops)
            {
                Add(Source, loop);
            }
            Add(Source, C.InterlockingCombinations);
            Add(Source, C.IOMatrixBoards);
            Add(Source, C.ExpansionBoards);
            // DisplayUnits may be null here, in which case it is skipped.
            if (C.DisplayUnits != null)
            {
                Add(Source, C.DisplayUnits);
            }
            // The second display unit collection is added only for G3ControlUnitWithMB5012 units
            // without display unit redundancy.
            if (C is G3ControlUnitWithMB5012 && !C.DisplayUnitRedundancy)
            {
                Add(Source, C.DisplayUnits2);
            }
            UpdateAlarmPresentationCollections(C);
        }

        /// <summary>
        /// Reports technical warning ids referenced by more than one input. warningIds and
        /// inputsWithWarning are parallel lists, so index i holds an id and the first input seen
        /// with it. Example: inputs A, B and C with warning ids 5, 7 and 5; A and B are recorded, C
        /// matches id 5 at index 0, and a line naming C and A is written. A third use of an id is
        /// again reported against the first input.
        /// </summary>
        public void AnalyzeTechnicalWarnings()
        {
            global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            global::System.Diagnostics.Trace.WriteLine("                                ANALYZING TECHNICAL WARNINGS");
            global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            try
            {
                List<Input> inputsWithWarning = new List<Input>();
                List<uint> warningIds = new List<uint>();
                foreach (Input input in this.Inputs)
                {
                    if (input.Trigger is TechnicalWarning)
                    {
                        TechnicalWarning technicalWarning = (TechnicalWarning)input.Trigger;
                        if (warningIds.Contains(technicalWarning.Id))
                        {
                            global::System.Diagnostics.Trace.WriteLine(string.Format("Technical Warning with id {0} found on input {1} and {2}.", technicalWarning.Id, input.HierarchicalIdName, inputsWithWarning[warningIds.IndexOf(technicalWarning.Id)].HierarchicalIdName));
                        }
                        else
                        {
                            inputsWithWarning.Add(input);
                            warningIds.Add(technicalWarning.Id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is traced and swallowed, so a failing analysis never
                // reaches the caller; the finally block still writes the closing rule line.
                global::System.Diagnostics.Trace.WriteLine("   " + ex.Message);
            }
            finally
            {
                global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            }
        }

        /// <summary>
        /// Runs ExternalFaultsAnalyzer over this document and prints two lists: faults whose UsedBy
        /// is null, and the inputs the analyzer placed in NotFound. The NOT USED heading always
        /// appears, while the NOT FOUND section is printed only when that list is non-empty.
        /// Exceptions are traced and swallowed, as in AnalyzeTechnicalWarnings.
        /// </summary>
        public void AnalyzeExternalFaults()
        {
            global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            global::System.Diagnostics.Trace.WriteLine("                                ANALYZING EXTERNAL FAULTS");
            global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            try
            {
                ExternalFaultsAnalyzer externalFaultsAnalyzer = new ExternalFaultsAnalyzer();
                externalFaultsAnalyzer.Analyze(this);
                global::System.Diagnostics.Trace.WriteLine("NOT USED:");
                foreach (ExternalFaultsAnalyzer.EFHolder faults in externalFaultsAnalyzer.Faults)
                {
                    if (faults.UsedBy == null)
                    {
                        global::System.Diagnostics.Trace.WriteLine(string.Format("   id {0}, text {1}", faults.Fault.Id, faults.Fault.Text));
                    }
                }
                if (externalFaultsAnalyzer.NotFound.Count > 0)
                {
                    global::System.Diagnostics.Trace.WriteLine("NOT FOUND:");
                    foreach (Input item in externalFaultsAnalyzer.NotFound)
                    {
                        // An input in NotFound may have no trigger, in which case only its name is
                        // printed.
                        if (item.Trigger != null)
                        {
                            global::System.Diagnostics.Trace.WriteLine(string.Format("   {0} efid {1}", item.HierarchicalIdName, item.Trigger.Id));
                        }
                        else
                        {
                            global::System.Diagnostics.Trace.WriteLine("   " + item.HierarchicalIdName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                global::System.Diagnostics.Trace.WriteLine("   " + ex.Message);
            }
            finally
            {
                global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            }
        }

        /// <summary>
        /// Builds the same report as AnalyzeExternalFaults, but for external time channels using
        /// ExternalTimeChannelAnalyzer. Unused channels are listed by id and name.
        /// </summary>
        public void AnalyzeExternalTimeChannels()
        {
            global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            global::System.Diagnostics.Trace.WriteLine("                                ANALYZING EXTERNAL TIME CHANNELS");
            global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            try
            {
                ExternalTimeChannelAnalyzer externalTimeChannelAnalyzer = new ExternalTimeChannelAnalyzer();
                externalTimeChannelAnalyzer.Analyze(this);
                global::System.Diagnostics.Trace.WriteLine("NOT USED:");
                foreach (ExternalTimeChannelAnalyzer.ETCHolder externalTimeChannel in externalTimeChannelAnalyzer.ExternalTimeChannels)
                {
                    if (externalTimeChannel.UsedBy == null)
                    {
                        global::System.Diagnostics.Trace.WriteLine(string.Format("   id {0}, text {1}", externalTimeChannel.TC.Id, externalTimeChannel.TC.Name));
                    }
                }
                if (externalTimeChannelAnalyzer.NotFound.Count > 0)
                {
                    global::System.Diagnostics.Trace.WriteLine("NOT FOUND:");
                    foreach (Input item in externalTimeChannelAnalyzer.NotFound)
                    {
                        if (item.Trigger != null)
                        {
                            // The "efid" label is reused from the external fault report to show
                            // the trigger id.
                            global::System.Diagnostics.Trace.WriteLine(string.Format("   {0} efid {1}", item.HierarchicalIdName, item.Trigger.Id));
                        }
                        else
                        {
                            global::System.Diagnostics.Trace.WriteLine("   " + item.HierarchicalIdName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                global::System.Diagnostics.Trace.WriteLine("   " + ex.Message);
            }
            finally
            {
                global::System.Diagnostics.Trace.WriteLine("==============================================================================================");
            }
        }

        /// <summary>
        /// Builds a large document. It resets to a new SystemG3 document, adds control units until
        /// there are 30, then fills every loop of each unit with OPT4301 units until the loop holds
        /// 255. SuspendEvents and ResumeEvents bracket the whole build.
        /// </summary>
        public void Maxa()
        {
            SuspendEvents(this);
            New(eDocumentType.SystemG3);
            while (_ControlUnits.Count < 30)
            {
                // CreateControlUnit receives the current count, so the arguments run from 0
                // through 29.
                Add(this, CreateControlUnit((uint)_ControlUnits.Count));
            }
            ZoneAddress zoneAddress = new ZoneAddress(1u, 1u);
            foreach (ControlUnit controlUnit in _ControlUnits)
            {
                // Each control unit starts at zone Id * 15 + 1 with address 1; for control unit 2
                // that is zone 31. The zone address is not reset between loops of the same control
                // unit, so a second loop continues from where the first stopped.
                zoneAddress.Zone = controlUnit.Id * 15 + 1;
                zoneAddress.Address = 1u;
                foreach (Loop loop in controlUnit.Loops)
                {
                    while (loop.LoopUnits.Count < 255)
                    {
                        // Each new unit gets the loop's current count + 1 as its number, the
                        // current zone and address, a random 40-character string, and the first
                        // algorithm for both algorithm arguments.
                        OPT4301 oPT = new OPT4301(global::BRARINIA.ZENRELIA.Resources.DefaultName4301, (uint)(loop.LoopUnits.Count + 1), loop, zoneAddress.Zone, zoneAddress.Address, AlwaysOff, AlwaysOff, false, AlwaysOff, Tools.RandomString(40), _Algorithms[0], _Algorithms[0], AlwaysOff);
                        // Advances the zone address. An address of 0 afterwards is moved to 1, so
                        // no unit gets address 0.
                        zoneAddress++;
                        if (zoneAddress.Address == 0)
                        {
                            zoneAddress.Address = 1u;
                        }
                        Add(this, oPT);
                    }
                }
            }
            ResumeEvents(this);
        }

        /// <summary>
        /// Dumps alarm points, inputs, outputs and control units to the trace output in that order,
        /// handing each item to its own Trace with an empty prefix.
        /// </summary>
        public void Trace()
        {
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            global::System.Diagnostics.Trace.WriteLine("BEGIN TRACE");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            global::System.Diagnostics.Trace.WriteLine("Alarm points");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            foreach (AlarmPoint alarmPoint in AlarmPoints)
            {
                alarmPoint.Trace("");
            }
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            global::System.Diagnostics.Trace.WriteLine("Inputs");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            foreach (Input input in _Inputs)
            {
                input.Trace("");
            }
            global::System.Diagnostics.Trace.WriteLine("");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            global::System.Diagnostics.Trace.WriteLine("Outputs");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            foreach (Output output in _Outputs)
            {
                output.Trace("");
            }
            global::System.Diagnostics.Trace.WriteLine("");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            global::System.Diagnostics.Trace.WriteLine("Control units");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            foreach (ControlUnit controlUnit in _ControlUnits)
            {
                controlUnit.Trace("");
            }
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
            global::System.Diagnostics.Trace.WriteLine("END TRACE");
            global::System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------------------------------------");
        }

        private void Debug(object o)
        {
        }

        /// <summary>
        /// Walks inputs, outputs and external faults. During the input pass it sets Tag on any
        /// external fault that triggers an input of type id 9. The external fault pass then reads
        /// that Tag to choose between "Used" and "NOT USED!".
        /// </summary>
        public void DebugDocument()
        {
            Debug("----------------------------------------------------------------------------------------------------");
            Debug("Inputs");
            foreach (Input input in this.Inputs)
            {
                Debug(input.HierarchicalIdName ?? "");
                if (input.Type.Id == 9)
                {
                    ExternalFault externalFault = input.Trigger as ExternalFault;
                    if (externalFault != null)
                    {
                        externalFault.Tag = new object();
                    }
                }
            }
            Debug("----------------------------------------------------------------------------------------------------");
            Debug("Outputs");
            foreach (Output output in this.Outputs)
            {
                Debug(output.HierarchicalIdName ?? "");
            }
            Debug("----------------------------------------------------------------------------------------------------");
            Debug("ExternalFaults");
            foreach (EBLObject externalFault2 in ExternalFaults)
            {
                Debug($"{externalFault2.Name}, {externalFault2.Id}");
                if (externalFault2.Tag != null)
                {
                    Debug("Used");
                }
                else
                {
                    Debug("NOT USED!");
                }
            }
        }

        /// <summary>
        /// Opens the saved file in Notepad and blocks the calling thread until Notepad exits; does
        /// nothing when the document has never been saved.
        /// </summary>
        public void ShowInNotepad()
        {
            if (IsSavedOnce)
            {
                Process.Start(new ProcessStartInfo("notepad.exe", FilePath)).WaitForExit();
            }
        }

        /// <summary>
        /// Document-wide list of fan controls. AddFanControl and ReplaceFanControls update it one
        /// entry at a time, and PopulateFanControlList rebuilds it from scratch.
        /// </summary>
        public EBLObjectCollection<FanControl> FanControls
        {
            get;
            set;
        }

        /// <summary>
        /// Gives the fan control two ids before storing it: one from its control unit's allocator
        /// and one system-wide id from AllocateSystemGlobalFanControlId. When its parent is an IO
        /// matrix board, the fan control is also validated against and added to that board's own
        /// list. A failed validation there throws after both ids were assigned but before
        /// FanControls is touched.
        /// </summary>
        protected void AddFanControl(FanControl F)
        {
            ControlUnit parentControlUnit = F.ParentControlUnit;
            F.GlobalFanControlId = parentControlUnit.AllocateGlobalFanControlId();
            F.SystemGlobalFanControlId = AllocateSystemGlobalFanControlId();
            if (F.Parent is IOMatrixBoard)
            {
                IOMatrixBoardFanControl iOMatrixBoardFanControl = ((IOMatrixBoard)F.Parent).Device as IOMatrixBoardFanControl;
                iOMatrixBoardFanControl.FanControls.ValidateForAdd(F);
                iOMatrixBoardFanControl.FanControls.Add(F);
            }
            FanControls.Add(F);
        }

        /// <summary>
        /// Undoes AddFanControl. It drops the fan control from its board's list when the parent is
        /// an IO matrix board, and clears the FanControl reference on every loop unit in every loop
        /// of every control unit that points to it. Finally it removes the fan control from
        /// FanControls. Loop units are matched by reference, so another object carrying the same
        /// ids is left alone.
        /// </summary>
        private void RemoveFanControl(FanControl FC)
        {
            if (FC.Parent is IOMatrixBoard)
            {
                (((IOMatrixBoard)FC.Parent).Device as IOMatrixBoardFanControl).FanControls.Remove(FC);
            }
            foreach (ControlUnit controlUnit in ControlUnits)
            {
                foreach (Loop loop in controlUnit.Loops)
                {
                    foreach (LoopUnit allLoopUnit in loop.AllLoopUnits)
                    {
                        if (allLoopUnit is IFanController && ((IFanController)allLoopUnit).FanControl == FC)
                        {
                            ((IFanController)allLoopUnit).FanControl = null;
                        }
                    }
                }
            }
            FanControls.Remove(FC);
        }

        /// <summary>
        /// Puts NewFC in place of OldFC. NewFC inherits both ids, replaces OldFC in the board list,
        /// in every loop unit that referenced it, and in FanControls. In both lists it is appended
        /// at the end rather than placed at the old position.
        /// </summary>
        private void ReplaceFanControls(FanControl OldFC, FanControl NewFC)
        {
            NewFC.GlobalFanControlId = OldFC.GlobalFanControlId;
            NewFC.SystemGlobalFanControlId = OldFC.SystemGlobalFanControlId;
            if (OldFC.Parent is IOMatrixBoard)
            {
                IOMatrixBoard iOMatrixBoard = (IOMatrixBoard)OldFC.Parent;
                // The duplicate-id check runs only when the id actually changes, so keeping the
                // old id never collides with OldFC itself. It also runs before any list is
                // modified, so a rejected replacement leaves everything as it was except NewFC's
                // two copied ids.
                if (NewFC.Id != OldFC.Id && FanControlIdExist(NewFC.Id, iOMatrixBoard))
                {
                    throw new UserErrorException(string.Format(global::BRARINIA.ZENRELIA.Resources.IdExistsFanControl, NewFC.Id));
                }
                IOMatrixBoardFanControl iOMatrixBoardFanControl = (IOMatrixBoardFanControl)iOMatrixBoard.Device;
                iOMatrixBoardFanControl.FanControls.Remove(OldFC);
                iOMatrixBoardFanControl.FanControls.Add(NewFC);
            }
            foreach (ControlUnit controlUnit in ControlUnits)
            {
                foreach (Loop loop in controlUnit.Loops)
                {
                    foreach (LoopUnit allLoopUnit in loop.AllLoopUnits)
                    {
                        if (allLoopUnit is IFanController && ((IFanController)allLoopUnit).FanControl == OldFC)
                        {
                            ((IFanController)allLoopUnit).FanControl = NewFC;
                        }
                    }
                }
            }
            FanControls.Remove(OldFC);
            FanControls.Add(NewFC);
        }

        /// <summary>
        /// True when a fan control carrying this system-wide id is found.
        /// </summary>
        private bool SystemGlobalFanControlIdExist(ushort Id)
        {
            return FindFanControlWithSystemGlobalId(Id) != null;
        }

        /// <summary>
        /// Linear scan for the lowest free system-wide id from 1 to 2880. Example: with 1, 2 and 4
        /// taken it returns 3. When every id in the range is taken it returns 9999 instead of
        /// throwing, and AddFanControl stores that value as it is.
        /// </summary>
        public ushort AllocateSystemGlobalFanControlId()
        {
            for (ushort num = 1; num <= 2880; num++)
            {
                if (!SystemGlobalFanControlIdExist(num))
                {
                    return num;
                }
            }
            return 9999;
        }

        /// <summary>
        /// Rebuilds FanControls from the model without reassigning any ids. For each control unit
        /// it first takes the fan controls of every fan-control IO matrix board on its loops. It
        /// then takes the sub-panel fan controls of DisplayUnit5054GeneralControlPanel units in
        /// DisplayUnits, then in DisplayUnits2. Display units of other types fail the as cast and
        /// are skipped. Nothing checks for duplicates, so an object reachable two ways is listed
        /// twice.
        /// </summary>
        public void PopulateFanControlList()
        {
            FanControls.Clear();
            foreach (ControlUnit controlUnit in ControlUnits)
            {
                foreach (Loop loop in controlUnit.Loops)
                {
                    foreach (IOMatrixBoard ioMatrixBoard in loop.IOMatrixBoards)
                    {
                        if (ioMatrixBoard.BoardType == IOMatrixBoard.eBoardType.FanControl)
                        {
                            foreach (FanControl fanControl in ioMatrixBoard.IOMatrixBoardFanControl.FanControls)
                            {
                                FanControls.Add(fanControl);
                            }
                        }
                    }
                }
                foreach (DisplayUnit displayUnit in controlUnit.DisplayUnits)
                {
                    DisplayUnit5054GeneralControlPanel displayUnit5054GeneralControlPanel = displayUnit as DisplayUnit5054GeneralControlPanel;
                    if (displayUnit5054GeneralControlPanel == null)
                    {
                        continue;
                    }
                    foreach (DU5054SubPanel subPanel in displayUnit5054GeneralControlPanel.SubPanels)
                    {
                        if (subPanel.SubPanelFanControl != null)
                        {
                            FanControls.Add(subPanel.SubPanelFanControl);
                        }
                    }
                }
                foreach (DisplayUnit item in controlUnit.DisplayUnits2)
                {
                    DisplayUnit5054GeneralControlPanel displayUnit5054GeneralControlPanel2 = item as DisplayUnit5054GeneralControlPanel;
                    if (displayUnit5054GeneralControlPanel2 == null)
                    {
                        continue;
                    }
                    foreach (DU5054SubPanel subPanel2 in displayUnit5054GeneralControlPanel2.SubPanels)
                    {
                        if (subPanel2.SubPanelFanControl != null)
                        {
                            FanControls.Add(subPanel2.SubPanelFanControl);
                        }
                    }
                }
            }
        }
    }
}
