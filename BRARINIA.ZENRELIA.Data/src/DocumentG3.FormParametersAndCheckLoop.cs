/*
 * Builds the lookup lists that editing forms need: algorithms by loop unit type, fan controls, and
 * the inputs and outputs available for interlocking. It also answers usage and existence queries,
 * and rebuilds a loop's units from check-loop or auto-address scan records. Expansion boards are
 * added and removed here together with their alarm points, inputs and outputs. The rebuild methods
 * set IsSerializing to true before their Remove and Add calls and set it back to false when they
 * finish. CreateLoopAfterCheckLoop depends on a fixed order of local steps that share one snapshot
 * list of the loop's units.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        /// Replaces the five algorithm lists on P with new ArrayLists. It then makes one pass over
        /// Algorithms per category, copying each algorithm whose AlgorithmType matches that
        /// category and whose LoopUnitType equals lutype. Within each list the order follows
        /// Algorithms, and an algorithm whose type is none of the five categories is copied
        /// nowhere. Example: a smoke algorithm with LoopUnitType 3 lands in P.Algorithms only when
        /// lutype is 3.
        /// </summary>
        private void PrepareAlgorithmParameters(FormParameters P, uint lutype)
        {
            P.Algorithms = new ArrayList();
            P.HeatAlgorithms = new ArrayList();
            P.SmokeAndHeatAlgorithms = new ArrayList();
            P.ClassicAlgorithms = new ArrayList();
            P.AreaAlgorithms = new ArrayList();

            foreach (Algorithm A in Algorithms)
            {
                if (A.AlgorithmType == Algorithm.SmokeAlgorithmType && A.LoopUnitType == lutype)
                {
                    P.Algorithms.Add(A);
                }
            }

            foreach (Algorithm A in Algorithms)
            {
                if (A.AlgorithmType == Algorithm.HeatAlgorithmType && A.LoopUnitType == lutype)
                {
                    P.HeatAlgorithms.Add(A);
                }
            }

            foreach (Algorithm A in Algorithms)
            {
                if (A.AlgorithmType == Algorithm.SmokeAndHeatAlgorithmType && A.LoopUnitType == lutype)
                {
                    P.SmokeAndHeatAlgorithms.Add(A);
                }
            }

            foreach (Algorithm A in Algorithms)
            {
                if (A.AlgorithmType == Algorithm.ClassicAlgorithmType && A.LoopUnitType == lutype)
                {
                    P.ClassicAlgorithms.Add(A);
                }
            }

            foreach (Algorithm A in Algorithms)
            {
                if (A.AlgorithmType == Algorithm.AreaAlgorithmType && A.LoopUnitType == lutype)
                {
                    P.AreaAlgorithms.Add(A);
                }
            }
        }

        /// <summary>
        /// P.FanControls gets every entry of FanControls.Items for which IsUsedOnFanController
        /// returns false. P.FanPhaseFaults gets only the fan phase fault objects whose
        /// ParentControlUnit equals cu. Both lists are created anew, so anything P held before is
        /// dropped.
        /// </summary>
        private void PrepareFanControlParameters(FormParameters P, uint lutype, ControlUnit cu)
        {
            P.FanControls = new ArrayList();
            P.FanPhaseFaults = new EBLObjectCollection<EBLObject>();
            foreach (FanControl FC in FanControls.Items)
            {
                if (!IsUsedOnFanController(FC))
                {
                    P.FanControls.Add(FC);
                }
            }

            foreach (EBLObject o in FanPhaseFaults)
            {
                if (o.ParentControlUnit == cu)
                {
                    P.FanPhaseFaults.Add(o);
                }
            }
        }

        /// <summary>
        /// Returns true on the first input in _Inputs that is not excluded, is a fan phase fault
        /// input, and has a Trigger whose Tag is FC. Inputs with no Trigger are passed over by the
        /// null check before Tag is read. With excluded set to null, no input is passed over on
        /// that ground.
        /// </summary>
        private bool IsUsedOnInput(FanControl FC, Input excluded)
        {
            foreach (Input I in _Inputs)
            {
                if ((I != excluded) && (I.Type.Id == Input.TypeFanPhaseFault) && (I.Trigger != null) && (I.Trigger.Tag == FC))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the collection of written input types.
        /// </summary>
        public InputType[] GetInputTypes()
        {
            // Chooses the EBLOne list from Convention when the document type is EBLOne, and the
            // general list for every other document type.
            if (DocumentType ==  eDocumentType.EBLOne)
            {
                return Convention.GetInputTypesEBLOne();
            }
            return Convention.GetInputTypes();
        }

        /// <summary>
        /// Gets the collection of written input types used on loop unit lines.
        /// </summary>
        public InputType[] GetZoneLineInputTypes()
        {
            // Uses the same document type split as GetInputTypes, here for the input types of zone
            // lines.
            if (DocumentType ==  eDocumentType.EBLOne)
            {
                return Convention.GetZoneLineInputTypesEBLOne();
            }
            return Convention.GetZoneLineInputTypes();
        }

        /// <summary>
        /// Gets all the fan controls of type IO8/QU10 that are unused at the moment on a Phase Fault input line.
        /// </summary>
        public List<FanControl> GetFanControlsForPhaseFault(Input excluded)
        {
            // The capacity of 1024 only sizes the list at the start; it grows if more fan controls
            // qualify. The walk goes control unit, then loop, then IO matrix board, and only
            // fan-control boards are opened. A fan control is kept unless a fan phase fault input
            // other than excluded already points at it. Passing the input being edited as excluded
            // keeps its own fan control selectable.
            List<FanControl> retvalue = new List<FanControl>(1024);
            foreach (ControlUnit CU in _ControlUnits)
            {
                foreach (Loop A in CU.Loops)
                {
                    foreach (IOMatrixBoard IM in A.IOMatrixBoards.Items)
                    {
                        if (IM.BoardType == IOMatrixBoard.eBoardType.FanControl)
                        {
                            // The board type check is followed by a hard cast, so a fan-control
                            // board must carry an IOMatrixBoardFanControl device or an
                            // InvalidCastException is thrown.
                            foreach (FanControl FC in ((IOMatrixBoardFanControl)IM.Device).FanControls.Items)
                            {
                                if (!IsUsedOnInput(FC, excluded))
                                {
                                    retvalue.Add(FC);
                                }
                            }
                        }
                    }
                }
            }
            return retvalue;
        }

        /// <summary>
        /// Appends the outputs whose InterlockingIndex equals G3.Constants.NoInterlockingIndex and
        /// skips the others. A null array adds nothing, and existing entries in _List are kept.
        /// </summary>
        private void AddOutputsToParameterList(List<Output> _List, Output[] output)
        {
            if (output != null)
            {
                foreach (Output O in output)
                {
                    if (O.InterlockingIndex == G3.Constants.NoInterlockingIndex)
                    {
                        _List.Add(O);
                    }
                }
            }
        }

        /// <summary>
        /// Works like AddOutputsToParameterList, with one further filter: only inputs whose type id
        /// is 10 are appended. A null array adds nothing.
        /// </summary>
        private void AddInputsToParameterList(List<Input> _List, Input[] input)
        {
            if (input != null)
            {
                foreach (Input I in input)
                {
                    if (I.Type.Id == 10)
                    {
                        if (I.InterlockingIndex == G3.Constants.NoInterlockingIndex)
                        {
                            _List.Add(I);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds P.Inputs and P.Outputs from scratch in a fixed order. First come the control
        /// unit's own inputs, relay outputs and voltage outputs. Next, for each loop, its loop
        /// units and then its generic IO matrix boards. Last come the expansion boards. Both
        /// helpers keep only points whose InterlockingIndex equals NoInterlockingIndex, and inputs
        /// are further limited to type id 10.
        /// </summary>
        public void PrepareInterlockingParameters(FormParameters P, ControlUnit CU, bool fAllOutputs)
        {
            P.Outputs = new List<Output>();
            P.Inputs = new List<Input>();

            //
            // Run through the Module inputs 
            //
            AddInputsToParameterList(P.Inputs, CU.Inputs);
            AddOutputsToParameterList(P.Outputs, CU.RelayOutputs);
            AddOutputsToParameterList(P.Outputs, CU.VoltageOutputs);

            foreach (Loop loop in CU.Loops)
            {
                //
                // Run through the loop inputs and outputs
                //
                foreach (LoopUnit LU in loop.AllLoopUnits)
                {
                    //
                    // Run through the loop inputs and outputs
                    //
                    // For Beacons:
                    // a) alarm is interlockable
                    // b) trouble and activation must not be shown.
                    //

                    if (LU.IsInterlockingLoopUnit)
                    {
                        // Loop unit inputs are collected only from interlocking loop units,
                        // whatever the value of fAllOutputs.
                        AddInputsToParameterList(P.Inputs, LU.GetInputs());
                    }

                    // With fAllOutputs false, as PrepareFormParameters passes it, outputs of
                    // non-interlocking loop units are left out. With fAllOutputs true, every loop
                    // unit's outputs are offered.
                    if (fAllOutputs || LU.IsInterlockingLoopUnit)
                    {
                        AddOutputsToParameterList(P.Outputs, LU.GetOutputs());
                    }
                }

                //
                // Run through the I/O matrix inputs and outputs
                //
                foreach (IOMatrixBoard IOB in loop.IOMatrixBoards)
                {
                    // Only generic boards contribute points here; fan-control and other board
                    // types are skipped.
                    if (IOB.BoardType == IOMatrixBoard.eBoardType.Generic)
                    {
                        AddInputsToParameterList(P.Inputs, IOB.IOMatrixBoardGeneric.Inputs.ToArray());
                        AddOutputsToParameterList(P.Outputs, IOB.IOMatrixBoardGeneric.Outputs.ToArray());
                    }
                }
            }

            //
            // Run through the expansion board inputs and outputs
            //
            foreach (ExpansionBoard expb in CU.ExpansionBoards)
            {
                AddInputsToParameterList(P.Inputs, expb.GetInputs());
                AddOutputsToParameterList(P.Outputs, expb.GetOutputs());
            }
        }

        /// <summary>
        /// Setup the form parameters for the input or output according to the
        /// parent control unit.
        /// For Control units the parent is the null reference
        /// </summary>
        /// <param name="P">The form parameters object</param>
        /// <param name="ob">The <seealso cref="EBLObject"/> object</param>
        public void PrepareFormParameters(FormParameters P, EBLObject ob)
        {
            // General parameters are always prepared from the object's parent control unit. Loop
            // units then get their type-specific parameters, and interlocking combinations get the
            // interlocking lists without the outputs of non-interlocking loop units. Any other
            // object gets only the general parameters.
            PrepareGeneralParameters(P, ob.ParentControlUnit);
            if (ob is LoopUnit loopUnit)
            {
                PrepareLoopUnitParameters(P, loopUnit.Type, ob.ParentControlUnit);
            }
            else if (ob is InterlockingCombination)
            {
                PrepareInterlockingParameters(P, ob.ParentControlUnit, false);
            }
        }

        /// <summary>
        /// Returns true as soon as any interlocking combination on any control unit has both Area
        /// equal to A and Point equal to P. Returns false when no combination matches or there are
        /// no control units.
        /// </summary>
        protected bool AreaPointExist(int A, int P)
        {
            foreach (ControlUnit CU in _ControlUnits)
            {
                foreach (InterlockingCombination C in CU.InterlockingCombinations)
                {
                    if (C.Area == A && C.Point == P)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check whether zone exist
        /// </summary>
        public bool ZoneExist(uint Zone)
        {
            return Zones.Exist(Zone);
        }

        public List<DETLine> GetAlarmFromCUInputs()
        {
            // Scans the expansion boards of every control unit. Boards that are not DET4580 give
            // null from the as-cast and are skipped, and of the DET lines only those of type Alarm
            // are collected. The result is an empty list when nothing matches.
            List<DETLine> theAlarmInputs = new List<DETLine>();
            foreach (ControlUnit CU in _ControlUnits)
            {
                foreach (ExpansionBoard EXB in CU.ExpansionBoards)
                {
                    DET4580 DETExpBoard = EXB as DET4580;
                    if (DETExpBoard != null)
                    {
                        foreach (DETLine line in DETExpBoard.DETLines)
                        {
                            if (line.LineType == eDETLineType.Alarm)
                            {
                                theAlarmInputs.Add(line);
                            }
                        }
                    }
                }
            }
            return theAlarmInputs;
        }


        /// <summary>
        /// Identify an output point as used if the output point.
        /// Also identify all output points of an Interlocking combination if  
        /// one output is used.
        /// </summary>
        /// <param name="O">An output object</param>
        /// <returns>True is used, False otherwise</returns>
        public bool IsOutputUsed(Output O)
        {
            // The output's own IsUsed flag is checked first. Otherwise the output counts as used
            // when the interlocking lookup returns a combination that holds it.
            if (O.IsUsed)
            {
                return true;
            }
            return FindInterlockingCombinationWithOutput(O) != null;
        }

        /// <summary>
        /// Returns True in case is used
        /// </summary>
        public bool IsInputUsed(Input I)
        {
            // Any input whose type id is not 0 counts as used without a lookup. Only inputs of
            // type id 0 fall back to the search for an interlocking combination.
            if (I.Type.Id != 0)
            {
                return true;
            }
            return FindInterlockingCombinationWithInput(I) != null;
        }

        /// <summary>
        /// Returns the Id of the first isolator record whose Address equals theAddress, cast to
        /// uint. It returns 255 when no record matches or the list is empty.
        /// </summary>
        private uint FindSequenceNumberForIsolator(uint theAddress, List<CheckLoopIsolatorRecord>isolators)
        {
            foreach (CheckLoopIsolatorRecord isol in isolators)
            {
                if (isol.Address == theAddress)
                {
                    return (uint)isol.Id;
                }
            }
            return 255;
        }
        
        /// <summary>
        /// Empties the loop of every loop unit and IO matrix board. It then creates units from the
        /// records in order, giving each the record's one-based position as its Id. The position
        /// counts every record, including those with no LoopUnitOnLoop, so a null record leaves a
        /// gap. Example: records [A, null, B] give A the Id 1 and B the Id 3.
        /// </summary>
        public void CreateLoopFromCheckLoopRecords(Loop loop, List<CheckLoopUnitsRecord> records, 
                                                   List<CheckLoopIsolatorRecord> isolators)
        {
            IsSerializing = true;

            // Removing index 0 until the count reaches zero avoids changing the collection while
            // it is being enumerated. It relies on Remove taking the unit out of loop.LoopUnits;
            // if it did not, the loop would never end.
            while (loop.LoopUnits.Count > 0)
            {
                Remove(this, loop.LoopUnits[0]);
            }

            while (loop.IOMatrixBoards.Count > 0)
            {
                Remove(this, loop.IOMatrixBoards[0]); 
            }

            uint seqPosition = 0;

            foreach (CheckLoopUnitsRecord record in records)
            {

                // If seqPosition is read from the field deviceSequenceNumber, then seq. number
                // starts from ZERO for the Control Unit.
                // So, seqPosition is incremented here in order to start from ONE.

                seqPosition++;

                if (record.LoopUnitOnLoop != null)
                {
                    // LoopUnitOnLoop must be a LoopUnit. Any other object makes the as-cast yield
                    // null, and the next line then throws.
                    LoopUnit lu = record.LoopUnitOnLoop as LoopUnit;

                    lu.Parent = loop;

                    FormParameters P = new FormParameters() { Parent = loop };

                    PrepareGeneralParameters(P, loop.ParentControlUnit);
                    PrepareLoopUnitParameters(P, lu.Type, null);

                    SuggestInitialValues(lu, P);

                    // The Id is assigned after SuggestInitialValues, so the position number is the
                    // value that stays even if the suggestions touch Id.
                    lu.Id = seqPosition;

                    if (lu is IShortCircuitIsolator Isolator)
                    {
                        // The isolator's sequence number is matched by its new position Id against
                        // the records' Address, and it becomes 255 when no isolator record has
                        // that address.
                        Isolator.SequenceNumber = FindSequenceNumberForIsolator(lu.Id, isolators);
                    }

                    Add(this, lu);
                }
            }

            IsSerializing = false;
        }

        /// <summary>
        /// Reconciles a loop with the results of a hardware scan while keeping existing objects
        /// wherever possible. The local functions share loop, the three record lists and templist,
        /// and they must run in the order given at the bottom. Missing units are removed, and
        /// expansion and IO boards are matched by address and type. The loop units are then copied
        /// into templist and the loop is emptied. Repeaters and then the other units are put back,
        /// reusing each copied object whose address and type still fit.
        /// </summary>
        public void CreateLoopAfterCheckLoop(Loop loop, List<AutoAddressLoopUnitNode> records,
                                                               List<AutoAddressLoopUnitNode> exprecords,
                                                               List<AutoAddressLoopUnitNode> missrecords)
        {
            // Recurses into each Repeater4585's sub-loop first and clears that repeater's
            // Consumption. It then takes every unit out of the collection by calling coll.Remove
            // directly rather than the document's Remove(this, …). The units are only detached,
            // and templist still holds them for reuse.
            void ClearLoop(LoopUnitCollection coll)
            {
                foreach (LoopUnit L in coll)
                {
                    if (L is Repeater4585 R)
                    {
                        ClearLoop(R.LoopUnits);
                        R.Consumption.Clear();
                    }
                }

                while (coll.Count > 0)
                {
                    coll.Remove(coll[0]);
                }
            }

            // Recognises the two statuses that mean an address was read successfully.
            // HandleLoopUnitRecords creates a new unit only for records in neither of these
            // states.
            bool IsFinishedOKRecord(AutoAddressLoopUnitNode R)
            {
                return R.Status == eAutoAddressLoopUnitState.F_LOOP_ADDRESS_READ_OK ||
                            R.Status == eAutoAddressLoopUnitState.F_EXP_BOARD_ADDRESS_READ_OK;
            }

            IsSerializing = true;

            // Holds references to every loop unit, sub-loop units included, taken before ClearLoop
            // empties the loop. Units are looked up in it by Id afterwards.
            List<LoopUnit> templist = new List<LoopUnit>();

            void RemoveMissingLoopUnits()
            {
                // remove the loopunits on coming from the HW which are NOT in the DB
                if (missrecords != null)
                {
                    foreach (AutoAddressLoopUnitNode record in missrecords)
                    {
                        if (record.LoopUnit != null)
                        {
                            // An expansion board is looked up on the control unit, not on the
                            // loop. The tests form one chain, so an expansion board record is not
                            // also searched by loop unit id.
                            if (record.LoopUnit is ExpansionBoard)
                            {
                                ExpansionBoard EB = loop.ParentControlUnit.ExpansionBoards.Find((uint)record.Techno.Address);
                                if (EB != null)
                                {
                                    Remove(this, EB);
                                    EB = null;
                                }
                            }

                            else if (record.LoopUnit is IOMatrixBoard)
                            {
                                IOMatrixBoard Iom = loop.IOMatrixBoards.Find((uint)record.Techno.Address);
                                if (Iom != null)
                                {
                                    Remove(this, Iom);
                                    Iom = null;
                                }
                            }
                            else
                            {
                                // Plain loop units are looked up on the loop by the record's
                                // address, and nothing happens when none is found.
                                LoopUnit Lu = loop.FindLoopUnitWithId((uint)record.Techno.Address);
                                if (Lu != null)
                                {
                                    Remove(this, Lu);
                                }
                            }
                        }
                    }
                }
            }

            // Looks at each record whose LoopUnit is an ExpansionBoard. A board at the same
            // address on the control unit is kept when its runtime type equals the record's;
            // otherwise it is removed and replaced. When no board is there, the record's board is
            // added.
            void HandleExpansionBoardRecords()
            {
                // remove the exp boards on the loop which are wrong type
                if (exprecords != null)
                {
                    foreach (AutoAddressLoopUnitNode record in exprecords)
                    {
                        if (record.LoopUnit is ExpansionBoard)
                        {
                            ExpansionBoard EB = loop.ParentControlUnit.ExpansionBoards.Find((uint)record.Techno.Address);
                            if (EB != null)
                            {
                                // the types mismatch , reset it
                                if (record.LoopUnit.GetType() != EB.GetType())
                                {
                                    Remove(this, EB);
                                    EB = null;
                                }
                            }

                            // add new Expansion board
                            if (EB == null)
                            {
                                // Parent is set before PrepareFormParameters, which reads the
                                // object's ParentControlUnit.
                                record.LoopUnit.Parent = loop.ParentControlUnit.ExpansionBoards;
                                FormParameters P = new FormParameters();
                                PrepareFormParameters(P, record.LoopUnit);
                                P.Parent = record.LoopUnit.Parent;
                                SuggestInitialValues(record.LoopUnit, P);
                                // The hardware address is set as Id after the suggestions, so the
                                // suggestions cannot override it.
                                record.LoopUnit.Id = (uint)record.Techno.Address;
                                Add(this, record.LoopUnit);
                            }
                        }
                    }
                }
            }

            // Matches the IO matrix boards among records against the loop's boards by address. A
            // board whose runtime type matches is kept; one that differs is removed and re-created
            // from the record, and a missing one is added.
            void HandlIOMatrixBoardRecords()
            {
                // Iteration #2 process all IO boards
                foreach (AutoAddressLoopUnitNode record in records)
                {
                    // Only for Io Matrix boards
                    if (record.LoopUnit is IOMatrixBoard iom)
                    {
                        IOMatrixBoard iomd = loop.IOMatrixBoards.Find((uint)record.Techno.Address);
                        if (iomd != null)
                        {
                            // the types mismatch , reset it
                            if (iom.GetType() != iomd.GetType())
                            {
                                Remove(this, iomd);
                                iomd = null;
                            }
                        }

                        // add new IO Matrix Boards
                        if (iomd == null)
                        {
                            AddNewIOMatrixBoard(iom, record.Techno.Address);
                        }
                    }
                }
            }

            // Must run after the board steps and before ClearLoop. Running it after ClearLoop
            // would leave templist empty, and every unit would then be created anew.
            void CreateTempListOfLoopUnits()
            {
                // To proceed the conversion to Repeater types (sublooped).
                foreach (LoopUnit L in loop.AllLoopUnits)
                {
                    templist.Add(L);
                }
            }

            // Resolves the parent through GetParentLoop and prepares parameters with a null
            // control unit before applying the suggestions. Assign then overwrites parent, Id,
            // serial number and isolator or exit light settings with the hardware values, and only
            // after that is the unit added.
            void AddNewLoopUnit(AutoAddressLoopUnitNode record)
            {
                LoopUnit lu = (LoopUnit)record.LoopUnit;
                EBLObject parent = (EBLObject)GetParentLoop(record.Parent);
                lu.Parent = parent;
                FormParameters P = new FormParameters() { Parent = parent };
                PrepareGeneralParameters(P, parent.ParentControlUnit);
                PrepareLoopUnitParameters(P, lu.Type, null);
                SuggestInitialValues(lu, P);
                Assign(lu, record);
                Add(this, lu);
            }

            // DefaultIOMatrixBoardType is set from the scanned board's own type before
            // SuggestInitialValues runs. The address becomes the Id afterwards, and then the board
            // is added.
            void AddNewIOMatrixBoard(IOMatrixBoard iom, byte address)
            {
                iom.Parent = loop;
                FormParameters P = new FormParameters();
                PrepareFormParameters(P, iom);
                P.Parent = iom.Parent;
                P.DefaultIOMatrixBoardType = iom.BoardType;
                SuggestInitialValues(iom, P);
                iom.Id = (uint)address;
                Add(this, iom);
            }

            // Returns the first unit in the snapshot whose Id equals address, or null when none
            // does. The byte address is widened before the comparison.
            LoopUnit FindInTempList(byte address)
            {
                foreach (LoopUnit L in templist)
                {
                    if (L.Id == address)
                    {
                        return L;
                    }
                }
                return null;
            }

            // Runs before HandleLoopUnitRecords so that repeaters are back on the loop when
            // GetParentLoop looks up parents for sub-loop units. There are three cases. An
            // existing repeater at the address is put back with the scanned serial number and an
            // empty sub-loop. An empty address gets a new repeater. A unit of another type at the
            // address is removed and replaced.
            void HandleSubLoopRecords()
            {
                // Iteration #3 process all repeaters
                foreach (AutoAddressLoopUnitNode record in records)
                {
                    // Only for repeaters
                    if (record.LoopUnit is Repeater4585)
                    {
                        LoopUnit Lu = FindInTempList(record.Techno.Address);
                        Repeater4585 R = Lu as Repeater4585;
                        if (R != null)
                        {
                            loop.AddLoopUnit(R);
                            R.SerialNumber = record.SerialNumber;
                        }
                        else if (Lu == null)
                        {
                            AddNewLoopUnit(record);
                        }
                        else
                        {
                            Remove(this, Lu);
                            AddNewLoopUnit(record);
                        }
                    }
                }
            }

            // Overwrites the unit's parent, Id and serial number from the record. An isolator also
            // takes the record's SeqNo as its sequence number. An exit light takes its light type
            // from TypeCode, and a code other than the three handled leaves LightType unchanged.
            void Assign(LoopUnit lu, AutoAddressLoopUnitNode R)
            {
                lu.Parent = (EBLObject)GetParentLoop(R.Parent);
                lu.Id = (uint)R.Techno.Address;
                lu.SerialNumber = R.SerialNumber;
                if (lu is IShortCircuitIsolator Isolator)
                {
                    Isolator.SequenceNumber = (uint)R.SeqNo;
                }
                
                if (lu is ExitLight EL)
                {
                    if (R.TypeCode == 0x43) // 'C'
                    {
                        EL.LightType = ExitLightType.CENTER;
                    }
                    else
                    {
                        if (R.TypeCode == 0x44) // 'D'
                        {
                            EL.LightType = ExitLightType.LEFT;
                        }
                        else
                        {
                            if (R.TypeCode == 0x42) // 'B'
                            {
                                EL.LightType = ExitLightType.RIGHT;
                            }
                        }
                    }
                }
            }

            // The address is truncated to a byte before each lookup. If the unit at that address
            // is a repeater, it is the parent. If that unit sits inside a repeater's sub-loop,
            // that repeater is the parent. Otherwise, including when no unit is found, the loop
            // itself is the parent. Example: with Parent 5 and unit 5 a repeater, the repeater is
            // the parent.
            ILoop GetParentLoop(int address)
            {
                Repeater4585 coreRep = loop.FindLoopUnitWithId((byte)address) as Repeater4585;
                if (coreRep != null)
                {
                    return coreRep;
                }

                Repeater4585 subRep = loop.FindLoopUnitWithId((byte)address)?.ParentLoop as Repeater4585;
                if (subRep != null)
                {
                    return subRep;
                }

                // parent is not a sub repeater, default to this loop
                return loop;
            }

            // Iteration #4: perform the loop
            void HandleLoopUnitRecords()
            {
                // For each non-repeater record, the copied unit at the same address is kept when
                // IsCheckLoopCompatible accepts it; otherwise it is removed. A record with no
                // surviving unit gets a new unit unless its status is one of the finished-OK
                // states. Units in the snapshot with no matching record are never put back, so
                // ClearLoop has already dropped them from the loop.
                foreach (AutoAddressLoopUnitNode record in records)
                {
                    // Only for loop units other than repeaters
                    if (!(record.LoopUnit is Repeater4585))
                    {
                        if (record.LoopUnit is LoopUnit LU)
                        {
                            LoopUnit Lu = FindInTempList(record.Techno.Address);
                            if (Lu != null)
                            {
                                if (Lu.IsCheckLoopCompatible(LU))
                                {
                                    // Compatible types, just update the
                                    // ZONE, and sequence number of the 
                                    // Isolator only
                                    Assign(Lu, record);
                                    // Assign has just reset the parent, so the unit is re-added
                                    // through its ParentLoop. This is how a unit goes back into a
                                    // repeater's sub-loop rather than always into the main loop.
                                    Lu.ParentLoop.AddLoopUnit(Lu);
                                }
                                else
                                {
                                    Remove(this, Lu);
                                    Lu = null;
                                }
                            }

                            if (Lu == null && (!IsFinishedOKRecord(record)))
                            {
                                AddNewLoopUnit(record);
                            }
                        }
                    }
                }
            }

            // The order matters. The board steps and removals run before the snapshot, the
            // snapshot before the clear, and repeaters before the other units.
            RemoveMissingLoopUnits();
            HandleExpansionBoardRecords();
            HandlIOMatrixBoardRecords();
            CreateTempListOfLoopUnits();
            ClearLoop(loop.LoopUnits);
            loop.Consumption.Clear();
            HandleSubLoopRecords();
            HandleLoopUnitRecords();

            IsSerializing = false;

            // The document is marked modified and the grid refreshed on every call, whether or not
            // anything changed. OnLoopRebuilt then receives the rebuilt loop.
            Modified = true;
            FireOnRefreshLoopUnitDataGridView();
            OnLoopRebuilt?.Invoke(this, loop);
        }

        public void AssignSequenceNumbersFromAutoAddressLoopUnitNodes(Loop loop, List<AutoAddressLoopUnitNode> records)
        {
            // Changes only the sequence numbers of isolators found on the loop by the record's
            // address, and adds or removes nothing. If any isolator was touched, even with an
            // unchanged value, the control unit is flagged for download, the grid is refreshed and
            // the loop is reported as updated.
            bool modified = false;

            foreach (AutoAddressLoopUnitNode record in records)
            {
                if (loop.GetLoopUnitWithAddress((uint)record.Techno.Address) is IShortCircuitIsolator Isolator)
                {
                    Isolator.SequenceNumber = (uint)record.SeqNo;
                    modified = true;
                }
            }

            if (modified)
            {
                loop.ParentControlUnit.DownloadRequired = true;
                FireOnRefreshLoopUnitDataGridView();

                FireOnUpdated(this, loop, true);
            }
        }
        
        public void CreateLoopFromAutoAddressLoopUnitNodes(Loop loop, List<AutoAddressLoopUnitNode> records, bool Extend = false)
        {
            // With Extend false, every loop unit and IO matrix board is removed first. With Extend
            // true, existing units stay and existing isolators only get new sequence numbers. In
            // both modes, a new unit is created for each record that is not in a finished-OK state
            // and whose address is not already on the loop.
            IsSerializing = true;

            if (!Extend)
            {
                while (loop.LoopUnits.Count > 0)
                {
                    Remove(this, loop.LoopUnits[0]);
                }
                while (loop.IOMatrixBoards.Count > 0)
                {
                    Remove(this, loop.IOMatrixBoards[0]);
                }
            }

            foreach (AutoAddressLoopUnitNode record in records)
            {
                if (record.LoopUnit != null)
                {
                    if (Extend)
                    {
                        LoopUnit Lu = loop.FindLoopUnitWithId((uint)record.Techno.Address);
                        if (Lu is IShortCircuitIsolator Iso)
                        {
                            // update the isolator sequence number
                            Iso.SequenceNumber = (uint)record.SeqNo;
                            Lu.UpdateDGVRecords();
                        }
                    }

                    if (record.Status != eAutoAddressLoopUnitState.F_LOOP_ADDRESS_READ_OK && 
                        !loop.LoopUnitIdExist((uint)record.Techno.Address) && 
                        record.Status != eAutoAddressLoopUnitState.F_EXP_BOARD_ADDRESS_READ_OK)
                    {
                        LoopUnit lu = record.LoopUnit as LoopUnit;

                        // A Parent of 0 places the unit on the loop itself. Any other value is
                        // looked up on the loop as it stands when the record is reached, and it
                        // becomes the parent only if the unit there is a Repeater4585; otherwise
                        // the loop is used.
                        if (record.Parent == 0)
                        {
                            lu.Parent = loop;
                        }
                        else
                        {
                            // the parent of a sub loop unit is a Repeater 4585
                            LoopUnit parent = loop.GetLoopUnitWithAddress((uint)record.Parent);
                            if (parent is Repeater4585)
                            {
                                lu.Parent = parent;
                            }
                            else
                            {
                                lu.Parent = loop;
                            }
                        }

                        // P.Parent is the loop even when the unit itself is placed under a
                        // repeater.
                        FormParameters P = new FormParameters() { Parent = loop };

                        PrepareGeneralParameters(P, loop.ParentControlUnit);
                        PrepareLoopUnitParameters(P, lu.Type, null);

                        SuggestInitialValues(lu, P);

                        lu.Id = (uint)record.Techno.Address;
                        lu.SerialNumber = record.SerialNumber;

                        if (lu is IShortCircuitIsolator Isolator)
                        {
                            // set sequence number
                            Isolator.SequenceNumber = (uint)record.SeqNo;
                        }

                        Add(this, lu);
                    }
                }
            }

            IsSerializing = false;
        }

        /// <summary>
        /// Private method to add an expansion board to the collection or serializing 
        /// synthesis of the expansion board.
        /// </summary>
        /// <param name="B">an expansion board</param>
        /// <param name="fSerializing">True when the command is run from serilizing synthesis</param>
        protected void AddExpansionBoard(object Source, ExpansionBoard B, bool fSerializing)
        {
            // Validation runs only outside serialization. The board is added to its control unit's
            // collection, and then its alarm points, inputs and outputs are registered, each
            // through AddSerializing or Add as fSerializing says. Modified is set only when not
            // serializing.
            if (!fSerializing)
            {
                ValidateExpansionBoardForAdd(B);
            }

            B.ParentControlUnit.ExpansionBoards.Add(B);
            Input[] inputs = B.GetInputs();
            Output[] outputs = B.GetOutputs();
            AlarmPoint[] alarmpoints = B.GetAlarmPoints();

            // Alarm points are registered only when the board reports no inputs. A board that
            // returns both gets only its inputs and outputs registered here.
            if ((alarmpoints != null) && inputs == null)
            {
                foreach (AlarmPoint A in alarmpoints)
                {
                    if (fSerializing)
                    {
                        AddSerializing(Source, A);
                    }
                    else
                    {
                        Add(Source, A);
                    }
                }
            }

            if (inputs != null)
            {
                foreach (Input I in inputs)
                {
                    if (fSerializing)
                    {
                        AddSerializing(Source, I);
                    }
                    else
                    {
                        Add(Source, I);
                    }
                }
            }

            if (outputs != null)
            {
                foreach (Output O in outputs)
                {
                    if (fSerializing)
                    {
                        AddSerializing(Source, O);
                    }
                    else
                    {
                        Add(Source, O);
                    }
                }
            }

            if (!fSerializing)
            {
                Modified = true;
            }
        }

        /// <summary>
        /// Private method to remove an expansion board to the collection
        /// </summary>
        /// <param name="B">an expansion board</param>
        protected void RemoveExpansionBoard(object Source, ExpansionBoard B)
        {
            // Takes the board off its control unit and then removes its alarm points, outputs and
            // inputs. Unlike the add path, alarm points are removed even when inputs exist.
            // Modified is set on every call.
            B.ParentControlUnit.ExpansionBoards.Remove(B);
            AlarmPoint[] alarmpoints = B.GetAlarmPoints();
            Output[] outputs = B.GetOutputs();
            Input[] inputs = B.GetInputs();

            if (alarmpoints != null)
            {
                foreach (AlarmPoint A in alarmpoints)
                {
                    Remove(Source, A);
                }
            }

            if (outputs != null)
            {
                foreach (Output O in outputs)
                {
                    Remove(Source, O);
                }
            }

            if (inputs != null)
            {
                foreach (Input I in inputs)
                {
                    Remove(Source, I);
                }
            }
            Modified = true;
        }
    }
}
