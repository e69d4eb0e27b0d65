/*
 * Replaces, adds and removes the parts of a fire-alarm document model (expansion boards, loop
 * units, inputs, outputs, interlocking combinations, signal periods), and opens and saves the
 * document through version-specific serializers. Each structural edit changes the owning loop or
 * control unit first and then updates the document-wide lists (_Inputs, _Outputs, _AlarmPoints,
 * _PreAlarmPoints) through Add, Remove and Replace, so the flat lists and the tree stay in step.
 * Sequence numbers of short-circuit isolators are shifted on add and remove, but only while
 * IsSerializing is false. Opening clears the document, reads it with events suspended, then
 * rebuilds derived data; saving keeps a .bak copy of the previous file.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using System;
using System.IO;
using Debug = BRARINIA.ZENRELIA.Debug;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        #region Methods
        /// <summary>
        /// Old and new board elements are paired by position, so the input and output arrays of
        /// both boards are expected to line up slot for slot. Interlocking links are moved to the
        /// new inputs before any input is touched, so each combination still finds its old input.
        /// </summary>
        protected void ReplaceExpansionBoard(object Source, ExpansionBoard OldB, ExpansionBoard NewB)
        {
            ValidateExpansionBoardsForReplace(OldB, NewB);

            var OldInputs = OldB.GetInputs();
            var NewInputs = NewB.GetInputs();
            UpdateReplacedInterlockingInputs(OldInputs, NewInputs);
            if (OldInputs != null)
                for (int i = 0; i < OldInputs.Length; i++)
                    UpdateReplacedInput(OldInputs[i], NewInputs[i]);

            var OldOutputs = OldB.GetOutputs();
            var NewOutputs = NewB.GetOutputs();
            if (OldOutputs != null)
                for (int i = 0; i < OldOutputs.Length; i++)
                    UpdateReplacedOutput(OldOutputs[i], NewOutputs[i]);

            // The board is swapped in the control unit's list before the document lists are
            // updated, so the control unit holds NewB by the time its alarm points and outputs are
            // added.
            OldB.ParentControlUnit.ExpansionBoards.Remove(OldB);
            OldB.ParentControlUnit.ExpansionBoards.Add(NewB);

            // Alarm points owned by an Input are skipped here and again when NewB's points are
            // added; inputs are handled as a whole by ReplaceInputNoValidate at the end.
            var OldAPs = OldB.GetAlarmPoints();
            if (OldAPs != null)
                foreach (var A in OldAPs)
                    if (!(A.Parent is Input))
                        Remove(Source, A);
            OldAPs = NewB.GetAlarmPoints();
            if (OldAPs != null)
                foreach (var A in OldAPs)
                    if (!(A.Parent is Input))
                        Add(Source, A);

            var OldBOutputs = OldB.GetOutputs();
            if (OldBOutputs != null)
                foreach (var O in OldBOutputs)
                    Remove(Source, O);
            OldBOutputs = NewB.GetOutputs();
            if (OldBOutputs != null)
                foreach (var O in OldBOutputs)
                    Add(Source, O);

            // Both arrays must be non-null here, because each old input is replaced by the new
            // input at the same index.
            if (OldInputs != null && NewInputs != null)
                for (int i = 0; i < OldInputs.Length; i++)
                    ReplaceInputNoValidate(Source, OldInputs[i], NewInputs[i]);

            Modified = true;
        }

        /// <summary>
        /// Renumbering is off during serialization, so the numbers read from a file are kept
        /// exactly as stored. It applies only to short-circuit isolators and only when the user
        /// setting allows it.
        /// </summary>
        private bool ShouldAutoArrangeSequenceNumbers(LoopUnit L)
        {
            return !IsSerializing && L is IShortCircuitIsolator && Application.Instance.UsrSettings.AutoArrangeSequenceNumbers;
        }

        /// <summary>
        /// A Repeater4585 is emptied first: each child is removed through Remove, which takes it
        /// out of the repeater, so index 0 always holds the next remaining child until Count
        /// reaches 0. The repeater itself is then detached from the loop of its parent.
        /// </summary>
        protected void RemoveLoopUnit(object Source, LoopUnit L)
        {
            Repeater4585 repeater = L as Repeater4585;
            if (repeater != null)
            {
                while (repeater.LoopUnits.Count > 0)
                    Remove(Source, repeater.LoopUnits[0]);
                L.Parent.ParentLoop.RemoveLoopUnit(L);
            }
            else
                L.ParentLoop.RemoveLoopUnit(L);

            // Runs after the unit has left the loop, so the removed isolator's own number is not
            // lowered along with the others.
            if (ShouldAutoArrangeSequenceNumbers(L))
                DecreaseSequenceNumbers((IShortCircuitIsolator)L, L.ParentLoop);

            var OldAPs = L.GetAlarmPoints();
            if (OldAPs != null)
                foreach (var A in OldAPs)
                    Remove(Source, A);
            var OldBOutputs = L.GetOutputs();
            if (OldBOutputs != null)
                foreach (var O in OldBOutputs)
                    Remove(Source, O);
            var OldInputs = L.GetInputs();
            if (OldInputs != null)
                foreach (var o in OldInputs)
                    Remove(Source, o);
            Modified = true;
        }

        /// <summary>
        /// Makes room for snr before a new isolator joins the loop. It does nothing if no unit uses
        /// snr yet. Otherwise every isolator numbered snr or higher moves up by one: with isolators
        /// 1, 2, 3 and a new unit numbered 2, the old 2 and 3 become 3 and 4. The grid refresh
        /// fires only if a number changed.
        /// </summary>
        private void IncreaseSequenceNumbers(LoopUnit lu, uint snr)
        {
            if (lu.ParentLoop.SequenceNumberExist(snr))
            {
                bool refreshDGV = false;
                foreach (var unit in lu.ParentLoop.LoopUnits)
                {
                    if (unit is IShortCircuitIsolator)
                    {
                        IShortCircuitIsolator isolator = unit as IShortCircuitIsolator;
                        if (isolator.SequenceNumber >= snr)
                        {
                            isolator.SequenceNumber++;
                            refreshDGV = true;
                        }
                    }
                }
                if (refreshDGV)
                    FireOnRefreshLoopUnitDataGridView();
            }
        }

        /// <summary>
        /// Decreases the sequence numbers of all isolators in the loop that are greater than the sequence number of iShortCircuitIsolator.
        /// </summary>
        private void DecreaseSequenceNumbers(IShortCircuitIsolator iShortCircuitIsolator, ILoop loop)
        {
            // Example: if the isolator numbered 2 is removed from a loop holding 1, 2, 3, 4, then
            // 3 and 4 become 2 and 3 and the numbering stays without gaps.
            bool refreshDGV = false;
            foreach (var unit in loop.LoopUnits)
            {
                if (unit is IShortCircuitIsolator)
                {
                    IShortCircuitIsolator isolator = unit as IShortCircuitIsolator;
                    if (isolator.SequenceNumber > iShortCircuitIsolator.SequenceNumber)
                    {
                        isolator.SequenceNumber--;
                        refreshDGV = true;
                    }
                }
            }
            if (refreshDGV)
                FireOnRefreshLoopUnitDataGridView();
        }

        /// <summary>
        /// Runs validation and the unvalidated add, then re-sorts the alarm point lists, because
        /// AddNoValidate appends new points at the end.
        /// </summary>
        protected void AddLoopUnit(object Source, LoopUnit L)
        {
            ValidateLoopUnitForAdd(L);
            AddLoopUnitNoValidate(Source, L);
            _AlarmPoints.Sort();
            _PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Throws ArgumentException when the unit's Parent is not an ILoop, so a unit has to be
        /// given its loop before it is added.
        /// </summary>
        protected void AddLoopUnitNoValidate(object Source, LoopUnit L)
        {
            ILoop loop = L.Parent as ILoop;
            if (loop == null)
            {
                throw new ArgumentException("L.Parent is null or not a Loop.");
            }

            // Isolator numbers are shifted before the unit is added, so the new unit is not yet in
            // the loop and keeps its own number.
            if (ShouldAutoArrangeSequenceNumbers(L))
            {
                IncreaseSequenceNumbers(L, ((IShortCircuitIsolator)L).SequenceNumber);
                L.UpdateDGVRecords();
            }
            loop.AddLoopUnit(L);
            // When AddingAlarmPointsByInputs is set, the unit's alarm points are not added here;
            // the inputs added below take care of them.
            if (!L.AddingAlarmPointsByInputs)
            {
                var APs = L.GetAlarmPoints();
                if (APs != null)
                    foreach (var A in APs)
                        AddNoValidate(Source, A);
            }
            var Os = L.GetOutputs();
            if (Os != null)
                foreach (var O in Os)
                    AddNoValidate(Source, O);
            var Is = L.GetInputs();
            if (Is != null)
                foreach (var i in Is)
                    AddInputNoValidate(Source, i);
            Modified = true;
        }

        /// <summary>
        /// Files an object into the matching document list and raises OnAdded for it. The type
        /// tests run from the most specific down, so a pre-alarm point goes to _PreAlarmPoints
        /// before it could match a later test. An object that matches none of the four types is
        /// dropped without an event.
        /// </summary>
        private void AddNoValidate(object Source, EBLObject Ob)
        {
            PreAlarmPoint preAP = Ob as PreAlarmPoint;
            if (preAP != null)
            {
                _PreAlarmPoints.Add(preAP);
                FireOnAdded(Source, Ob);
                return;
            }
            ZoneLineAlarmPoint zoneLineAP = Ob as ZoneLineAlarmPoint;
            if (zoneLineAP != null)
            {
                AddAlarmPoint(zoneLineAP, false);
                FireOnAdded(Source, Ob);
                return;
            }
            AlarmPoint AP = Ob as AlarmPoint;
            if (AP != null)
            {
                AddAlarmPoint(AP, false);
                FireOnAdded(Source, Ob);
                return;
            }
            Output O = Ob as Output;
            if (O != null)
            {
                AddOutput(Source, O);
                FireOnAdded(Source, Ob);
                return;
            }
        }

        /// <summary>
        /// Swaps a loop unit in its loop and in the document lists. Either returns true or throws,
        /// from validation or when Old has no parent loop.
        /// </summary>
        protected bool ReplaceLoopUnit(object Source, LoopUnit Old, LoopUnit New)
        {

            ValidateLoopUnitForReplace(Old, New);

            ILoop p = ParentLoop(Old);
            if (p == null)
            {
                throw new ArgumentException("Old.Parent is null or not a Loop.");
            }


            var OldInputs = Old.GetInputs();
            var NewInputs = New.GetInputs();
            // This is a reference comparison, so the input steps are skipped only when both units
            // return the same array instance, or both return null.
            if (OldInputs != NewInputs)
            {
                UpdateReplacedInterlockingInputs(OldInputs, NewInputs);
                UpdateReplacedInputs(OldInputs, NewInputs);
            }

            // When both units are isolators, whichever unit already uses New's sequence number
            // takes Old's number, so no two units share one. Example: Old is 3, New is 5, and the
            // unit holding 5 becomes 3. The lookup runs before Old leaves the loop.
            IShortCircuitIsolator oldIShortCircuit = Old as IShortCircuitIsolator;
            if (oldIShortCircuit != null)
            {
                var newIShortCircuit = New as IShortCircuitIsolator;
                if (newIShortCircuit != null)
                {
                    var swIsolator = p.FindLoopUnitWithSequenceNumber(newIShortCircuit.SequenceNumber);
                    if (swIsolator != null)
                        swIsolator.SequenceNumber = oldIShortCircuit.SequenceNumber;
                }
            }
            p.RemoveLoopUnit(Old);
            p.AddLoopUnit(New);

            var aps = Old.GetAlarmPoints();
            if (aps != null)
                foreach (AlarmPoint ap in aps)
                    if (!(ap.Parent is Input))
                        Remove(Source, ap);
            aps = New.GetAlarmPoints();
            if (aps != null)
                foreach (AlarmPoint ap in aps)
                    if (!(ap.Parent is Input))
                        Add(Source, ap);

            var OldOutputs = Old.GetOutputs();
            var NewOutputs = New.GetOutputs();
            // Outputs are relinked to their interlocking combinations first and then swapped in
            // the document list: all old outputs are removed, then all new ones added.
            if (OldOutputs != NewOutputs)
            {
                UpdateReplacedOutputs(OldOutputs, NewOutputs);
                if (OldOutputs != null)
                    for (int i = 0; i < OldOutputs.Length; i++)
                        Remove(Source, OldOutputs[i]);
                if (NewOutputs != null)
                    foreach (Output O in NewOutputs)
                        Add(Source, O);
            }
            var OldInputs2 = Old.GetInputs();
            var NewInputs2 = New.GetInputs();
            if (OldInputs2 != NewInputs2)
            {
                if (OldInputs2 != null && NewInputs2 != null)
                    for (int i = 0; i < OldInputs.Length; i++)
                        ReplaceInputNoValidate(Source, OldInputs2[i], NewInputs2[i]);
            }
            Modified = true;
            return true;
        }

        /// <summary>
        /// Pairs the arrays by index; a null old array means there is nothing to update.
        /// </summary>
        private void UpdateReplacedInputs(Input[] OldI, Input[] NewI)
        {
            if (OldI != null)
                for (int i = 0; i < OldI.Length; i++)
                {
                    UpdateReplacedInput(OldI[i], NewI[i]);
                }
        }

        private void UpdateReplacedOutputs(Output[] OldO, Output[] NewO)
        {
            if (OldO != null)
                for (int i = 0; i < OldO.Length; i++)
                    UpdateReplacedOutput(OldO[i], NewO[i]);
        }

        /// <summary>
        /// A combination that selected an old output keeps the output in the same slot only if the
        /// new output is of interlocking type. Otherwise its selection is cleared to null.
        /// </summary>
        private void UpdateReplacedInterlockingOutputs(Output[] OldO, Output[] NewO)
        {
            if (OldO != null)
                for (int i = 0; i < OldO.Length; i++)
                {
                    InterlockingCombination ic = FindInterlockingCombinationWithOutput(OldO[i]);
                    if (ic != null)
                    {
                        if (NewO[i].Type == Output.TypeInterlocking)
                            ic.SelectedOutput = NewO[i];
                        else
                            ic.SelectedOutput = null;
                    }
                }
        }

        /// <summary>
        /// Like the output variant, but the new interlocking input also receives the combination's
        /// Id as its InterlockingIndex, which ties the two together.
        /// </summary>
        private void UpdateReplacedInterlockingInputs(Input[] Old, Input[] New)
        {

            if (Old != null)
                for (int i = 0; i < Old.Length; i++)
                {
                    InterlockingCombination ic = FindInterlockingCombinationWithInput(Old[i]);
                    if (ic != null)
                    {
                        if (New[i].Type.Id == Input.TypeInterlockingInput)
                        {
                            ic.SelectedInput = New[i];
                            New[i].InterlockingIndex = (int)ic.Id;
                        }
                        else
                            ic.SelectedInput = null;
                    }
                }
        }

        /// <summary>
        /// Finds Old in its control unit's list by Equals and returns false if it is not there. On
        /// a match, the old selected input and output are reset to index 1023, the new ones take
        /// New.InterlockingIndex, and the list is re-sorted with the area-point comparer. The
        /// document-wide InterlockingCombinations list is updated as well.
        /// </summary>
        protected bool ReplaceInterlockingCombination(InterlockingCombination Old, InterlockingCombination New)
        {
            ControlUnit cu = Old.ParentControlUnit;
            CheckInterlockingExist(Old, New);
            for (int i = 0; i < cu.InterlockingCombinations.Count; i++)
            {
                if (Old.Equals(cu.InterlockingCombinations[i]))
                {
                    if (Old.SelectedInput != null)
                        Old.SelectedInput.InterlockingIndex = 1023;
                    if (Old.SelectedOutput != null)
                        Old.SelectedOutput.InterlockingIndex = 1023;

                    cu.InterlockingCombinations.Items[i] = New;

                    if (New.SelectedInput != null)
                        New.SelectedInput.InterlockingIndex = (int)New.InterlockingIndex;
                    if (New.SelectedOutput != null)
                        New.SelectedOutput.InterlockingIndex = (int)New.InterlockingIndex;

                    Modified = true;
                    cu.InterlockingCombinations.Items.Sort(new InterlockingCombinationAreaPointComparer());
                    InterlockingCombinations.Remove(Old);
                    InterlockingCombinations.Add(New);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces Old in every place that can hold it: the document's _Outputs, interlocking
        /// selections, the device outputs of an IO matrix board parent, and the control unit's
        /// relay and voltage outputs. Returns true if any place matched.
        /// </summary>
        protected bool ReplaceOutput(Output Old, Output New)
        {
            ValidateOutputForReplace(Old, New);
            ControlUnit cu = Old.ParentControlUnit;
            bool replaced = false;
            for (int i = 0; i < _Outputs.Count; i++)
            {
                if (Old.Equals(_Outputs[i]))
                {
                    for (int j = 0; j < cu.InterlockingCombinations.Count; j++)
                    {
                        if (cu.InterlockingCombinations[j].SelectedOutput == Old)
                        {
                            cu.InterlockingCombinations[j].SelectedOutput = New;
                        }
                    }
                    _Outputs.Items[i] = New;
                    _Outputs.Sort();
                    replaced = true;
                    break;
                }
            }
            if (Old.Parent is IOMatrixBoard)
            {
                IOMatrixBoardGeneric iomg = (IOMatrixBoardGeneric)((IOMatrixBoard)Old.Parent).Device;
                for (int i = 0; i < iomg.Outputs.Items.Count; i++)
                {
                    if (Old.Equals(iomg.Outputs.Items[i]))
                    {
                        iomg.Outputs.Items[i] = New;
                        replaced = true;
                        break;
                    }
                }
            }

            for (int i = 0; i < cu.RelayOutputs.Length; i++)
            {
                if (Old.Equals(cu.RelayOutputs[i]))
                {
                    cu.RelayOutputs[i] = New;
                    replaced = true;
                    break;
                }
            }
            for (int i = 0; i < cu.VoltageOutputs.Length; i++)
            {
                if (Old.Equals(cu.VoltageOutputs[i]))
                {
                    // The slot takes New through an as cast, so it receives null when New is not a
                    // SupervisedVoltageOutput.
                    cu.VoltageOutputs[i] = New as SupervisedVoltageOutput;
                    replaced = true;
                    break;
                }
            }
            return replaced;
        }

        /// <summary>
        /// Turns quoted time-channel names into numeric ids for the expression compiler. Example: a
        /// channel whose ToString is TC1 with Id 5 changes 'TC1' into 5. Only quoted names match,
        /// and internal channels are replaced before external ones.
        /// </summary>
        public string ReplaceTimeChannelNameWithId(string S)
        {
            var replaceString = S;
            foreach (InternalTimeChannel iTC in _InternalTimeChannels)
                replaceString = replaceString.Replace("'" + iTC.ToString() + "'", ((uint)iTC.Id).ToString());
            foreach (ExternalTimeChannel eTC in _ExternalTimeChannels)
                replaceString = replaceString.Replace("'" + eTC.ToString() + "'", ((uint)eTC.Id).ToString());
            return replaceString;
        }

        public string ReplaceExternalFaultNameWithId(string S)
        {
            var replaceString = S;
            foreach (ExternalFault EF in ExternalFaults)
                replaceString = replaceString.Replace("'" + EF.ToString() + "'", ((uint)EF.Id).ToString());
            return replaceString;
        }

        public string ReplaceTechnicalWarningNameWithId(string S)
        {
            var replaceString = S;
            foreach (TechnicalWarning TW in TechnicalWarnings)
                replaceString = replaceString.Replace("'" + TW.ToString() + "'", ((uint)TW.Id).ToString());
            return replaceString;
        }

        /// <summary>
        /// Unlike the other replacers, this one writes Id plus one: a zone group with Id 0 becomes
        /// 1 in the expression.
        /// </summary>
        public string ReplaceZoneGroupWithId(string S)
        {
            var replaceString = S;
            foreach (var ZG in ZoneGroups)
                replaceString = replaceString.Replace("'" + ZG.ToString() + "'", ((uint)(ZG.Id + 1)).ToString());
            return replaceString;
        }

        /// <summary>
        /// Comments are stripped first, so names that appear only in comment lines are not
        /// replaced.
        /// </summary>
        public string PrepareControlExpressionForCompiling(string S)
        {
            S = RemoveCommentLines(S);
            S = ReplaceTimeChannelNameWithId(S);
            S = ReplaceExternalFaultNameWithId(S);
            S = ReplaceTechnicalWarningNameWithId(S);
            S = ReplaceZoneGroupWithId(S);
            return S;
        }

        /// <summary>
        /// Wherever the comment marker starts at position i, all characters up to the next '\r' are
        /// removed, and then the whole run of '\r' and '\n' after them. Example: "A
        /// &lt;marker&gt;note\r\nB" becomes "A B". The index is not advanced after a removal, so
        /// text directly after a removed comment is checked again at the same position.
        /// </summary>
        public string RemoveCommentLines(string s)
        {
            var result = s;

            for (int i = 0; i < result.Length;)
            {
                if (result.Substring(i).StartsWith(Resources.CommentString))
                {
                    for (; i < result.Length && result[i] != '\r'; result = result.Remove(i, 1));

                    for (; i < result.Length && (result[i] == '\r' || result[i] == '\n'); result = result.Remove(i, 1));
                }
                else
                {
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces every input in the array using .PC as key
        /// </summary>
        private void ReplaceInputs(object Source, Input[] OldI, Input[] NewI)
        {
            // Nothing is replaced when the lengths differ, because every element is paired by
            // index.
            if (OldI.Length == NewI.Length)
                for (int i = 0; i < OldI.Length; i++)
                    ReplaceInput(Source, OldI[i], NewI[i]);
        }

        protected bool ReplaceInput(object Source, Input Old, Input New)
        {
            ValidateInputForReplace(Old, New);
            return ReplaceInputNoValidate(Source, Old, New);
        }

        /// <summary>
        /// The swap happens in the document's _Inputs list (re-sorted afterwards), in the device
        /// inputs of an IO matrix board parent, and in the control unit's inputs. The return value
        /// is true if any of these places held Old.
        /// </summary>
        private bool ReplaceInputNoValidate(object Source, Input Old, Input New)
        {
            ControlUnit cu = Old.ParentControlUnit;
            var replaced = false;

            UpdateReplacedInput(Old, New);

            for (int i = 0; i < _Inputs.Count; i++)
            {
                if (Old.Equals(_Inputs[i]))
                {
                    _Inputs.Items[i] = New;
                    _Inputs.Sort();
                    replaced = true;
                    break;
                }
            }
            // Triggers are handled by input type. Two alert-annunciation-reset inputs with
            // triggers have the trigger replaced in place, and two fan-phase-fault inputs go
            // through the fan replace routine. Any other pairing removes the old trigger and adds
            // the new one, adding none when the new input is not programmed.
            if (Old.Trigger != null && New.Trigger != null
                && Old.Type.Id == Input.TypeAlertAnnunciationResetInput && New.Type.Id == Input.TypeAlertAnnunciationResetInput)
            {
                Replace(Source, Old.Trigger, New.Trigger);
            }
            else if (Old.Type.Id == Input.TypeFanPhaseFault_2_6 && New.Type.Id == Input.TypeFanPhaseFault_2_6)
            {
                ReplaceFanPhaseFaultInput(Old.Trigger, New.Trigger);
            }
            else
            {
                if (Old.Type.Id == Input.TypeFanPhaseFault_2_6)
                {
                    RemoveFanPhaseFaultInput(Old.Trigger);
                }
                else if (Old.Trigger != null)
                {
                    Remove(Source, Old.Trigger);
                }
                if (New.Type.Id == Input.TypeFanPhaseFault_2_6)
                {
                    AddFanPhaseFaultInput(New.Trigger);
                }
                else if (New.Type.Id != Input.TypeNotProgrammedInput)
                {
                    if (New.Trigger != null)
                    {
                        Add(Source, New.Trigger);
                    }
                }
            }


            if (Old.Parent is IOMatrixBoard)
            {
                IOMatrixBoardGeneric iomg = (IOMatrixBoardGeneric)((IOMatrixBoard)Old.Parent).Device;
                for (int i = 0; i < iomg.Inputs.Items.Count; i++)
                {
                    if (Old.Equals(iomg.Inputs.Items[i]))
                    {
                        iomg.Inputs.Items[i] = New;
                        replaced = true;
                        break;
                    }
                }
            }
            for (int i = 0; i < cu.Inputs.Length; i++)
            {
                if (Old.Equals(cu.Inputs[i]))
                {
                    cu.Inputs[i] = New;
                    replaced = true;
                    break;
                }
            }
            return replaced;
        }

        /// <summary>
        /// Points every output that used Old at New, so no output is left on a period that is gone.
        /// Returns false and changes nothing if Old is not in the list.
        /// </summary>
        protected bool ReplaceOutputSignalPeriod(object Source, OutputSignalPeriod Old, OutputSignalPeriod New)
        {
            for (int i = 0; i < this._OutputSignalPeriods.Count; i++)
            {
                if (Old.Equals(this._OutputSignalPeriods.Items[i]))
                {
                    _OutputSignalPeriods.Items[i] = New;
                    foreach (Output O in _Outputs)
                        if (O.SignalPeriod == Old)
                            O.SignalPeriod = New;
                    Modified = true;
                    return true;
                }
            }

            return false;
        }

        public void Print()
        {
        }

        public void Open(string theFileName, bool silent = false)
        {
            Open(theFileName, false, silent);
        }
        /// <summary>
        /// The document is cleared before reading, so nothing from the previous file is left
        /// behind. When fModifiedFlag is true, the Version read from the file is overwritten after
        /// the load, and the document starts out as modified.
        /// </summary>
        public void Open(string path, bool fModifiedFlag, bool silent = false)
        {
            Clear();
            FilePath = path;
            Modified = fModifiedFlag;
            using (FileStream S = new FileStream(path, FileMode.Open, FileAccess.Read))
                FromStream(S, true);
            if (fModifiedFlag)
                Version = "G3 3.7.0"; //Upgrade
            History.Opened();
            // With silent set, the load happens without raising OnOpened; the history entry and
            // the saved default path are still written.
            if (!silent)
                FireOnOpened(this, path);
            SaveDefaultDocumentPath(path);
        }

        /// <summary>
        /// Runs a normal open, then fills in missing time channels on AMD4300 units.
        /// </summary>
        public void OpenEBLWin(string path, bool fModifiedFlag, bool silent = false)
        {
            Open(path, fModifiedFlag, silent);
            Fix4300EmptyTimeChannels();
        }

        /// <summary>
        /// For each AMD4300 whose functionality is defined, every null time channel on its heat
        /// alarm point is set to AlwaysOff, and the document is marked modified only when something
        /// actually changes.
        /// </summary>
        private void Fix4300EmptyTimeChannels()
        {
            foreach (ControlUnit CU in ControlUnits)
            {
                foreach (Loop L in CU.Loops)
                {
                    foreach (LoopUnit LU in L.AllLoopUnits)
                    {
                        if (LU is AMD4300)
                        {
                            AMD4300 AMD = LU as AMD4300;
                            if (AMD.Functionality != (int)AMD4300FunctionalityType.NotDefined)
                            {
                                if (AMD.HeatAlarmPoint.AlertAnnunciationTimeChannel == null)
                                {
                                    AMD.HeatAlarmPoint.AlertAnnunciationTimeChannel = AlwaysOff;
                                    Modified = true;
                                }
                                if (AMD.HeatAlarmPoint.DisableTimeChannel == null)
                                {
                                    AMD.HeatAlarmPoint.DisableTimeChannel = AlwaysOff;
                                    Modified = true;
                                }
                                if (AMD.HeatAlarmPoint.TwoUnitDependentTimeChannel == null)
                                {
                                    AMD.HeatAlarmPoint.TwoUnitDependentTimeChannel = AlwaysOff;
                                    Modified = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any existing file is copied to .bak before FileMode.Create truncates and rewrites it.
        /// With silent set, Modified keeps its value and no OnSaved event is raised.
        /// </summary>
        public void Save(bool silent = false)
        {
            if (File.Exists(FilePath))
                SaveBackupFile();
            History.Saved();
            using (FileStream S = new FileStream(FilePath, FileMode.Create))
                ToStream(S);
            if (!silent)
            {
                Modified = false;
                FireOnSaved(this, FilePath);
            }
        }

        /// <summary>
        /// Writes in the 2.6.0 format to a file the user picks. The document counts as saved only
        /// when that file is its own FilePath, compared without regard to case; a save to any other
        /// file leaves Modified set.
        /// </summary>
        public void Save26()
        {
            System.Windows.Forms.SaveFileDialog SFD = new System.Windows.Forms.SaveFileDialog();
            if (SFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                using (FileStream S = new FileStream(SFD.FileName, FileMode.Create))
                    ToStream26(S);
                if (string.Equals(SFD.FileName, FilePath, StringComparison.OrdinalIgnoreCase))
                {
                    Modified = false;
                    FireOnSaved(this, FilePath);
                }
            }
        }

        // Copies the old file to a file with the extension .bak.
        private void SaveBackupFile()
        {
            // If a .bak already exists, it is copied to a temporary file first and that copy is
            // deleted once the new .bak is in place. tempPath stays empty when there was no
            // earlier backup, and File.Exists on an empty string is false.
            string tempPath = string.Empty;
            if (File.Exists(SaveCopyFileName(FilePath)))
            {
                tempPath = Path.GetTempFileName();
                File.Copy(SaveCopyFileName(FilePath), tempPath, true);
            }
            File.Copy(FilePath, SaveCopyFileName(FilePath), true);
            if (File.Exists(tempPath))
                File.Delete(tempPath);
        }

        // Changes the path to .bak extension
        private string SaveCopyFileName(string path)
        {
            // Only the last extension is swapped: a path dir/site.ext becomes dir/site.bak in the
            // same directory.
            string directory = Path.GetDirectoryName(path);
            string filename = Path.GetFileNameWithoutExtension(path) + ".bak";
            return Path.Combine(directory, filename);
        }

        #endregion Methods
        #region Serialization

        /// <summary>
        /// The stream's content decides which serializer is chosen. Events are suspended for the
        /// whole load, and IsSerializing is true while reading, which keeps sequence numbers from
        /// being rearranged. Derived data is rebuilt afterwards: algorithm defaults, output
        /// triggers, the fan list, sorted alarm points, and the document-wide interlocking list
        /// gathered from each control unit.
        /// </summary>
        public void FromStream(Stream S, bool fEBLWin = true)
        {
            IDocumentSerializer DS = SerializerFactory.Instance.CreateSerializer(S);
            SuspendEvents(this);
            DocumentType = DS.DocumentType;
            IsSerializing = true;
            DS.Read(this, S, fEBLWin);
            IsSerializing = false;

            SetDefaultValuesOnAlgorithms();

            //set activate output triggers selectedOutput to the selectedoutput from EBLAddress in old versions
            UpdateActivateOutputTriggers();

            PopulateFanControlList();
            _AlarmPoints.Sort();
            _PreAlarmPoints.Sort();
            InterlockingCombinations.Clear();
            foreach (ControlUnit cu in _ControlUnits)
                foreach (InterlockingCombination ic in cu.InterlockingCombinations)
                    InterlockingCombinations.Add(ic);
            this.Version = DS.DocumentVersionString;
            ResumeEvents(this);
        }
        /// <summary>
        /// Links each trigger to the output found at its stored EBL address. Triggers without an
        /// address keep their current selection.
        /// </summary>
        public void UpdateActivateOutputTriggers()
        {
            foreach (TriggerActivateOutput tao in _ActivateOutputTriggers)
            {
                if (tao.OutputEBLAddress != null)
                    tao.SelectedOutput = (Output)FindEBLObjectWithEBLAddress(tao.OutputEBLAddress);
            }
        }

        /// <summary>
        /// Writes with the latest serializer and then sets Version to that format, so the document
        /// reports the format it was last written in.
        /// </summary>
        public void ToStream(Stream S)
        {
            IDocumentSerializer DS = SerializerFactory.Instance.CreateSerializerLatestVersion();
            IsSerializing = true;
            DS.Write(this, S);
            IsSerializing = false;
            Version = DS.DocumentVersionString;
        }

        public void ToStream26(Stream S)
        {
            IDocumentSerializer DS = SerializerFactory.Instance.CreateSerializer("G3 2.6.0");
            IsSerializing = true;
            DS.Write(this, S);
            IsSerializing = false;
            Version = DS.DocumentVersionString;
        }
        public void ToStream(Stream S, ControlUnit CU)
        {
            IDocumentSerializer DS = SerializerFactory.Instance.CreateSerializerLatestVersion();
            IsSerializing = true;
            DS.Write(this, S, CU);
            IsSerializing = false;
            Version = DS.DocumentVersionString;
        }

        /// <summary>
        /// Unlike the other writers, this one leaves Version unchanged after writing in the
        /// requested format.
        /// </summary>
        public void ToStream(Stream S, ControlUnit CU, string version)
        {
            IDocumentSerializer DS = SerializerFactory.Instance.CreateSerializer(version);
            IsSerializing = true;
            DS.Write(this, S, CU);
            IsSerializing = false;
        }

        /// <summary>
        /// Saves non-silently under the new path, which becomes the document's FilePath from then
        /// on.
        /// </summary>
        public void Save(string theFileName)
        {
            FilePath = theFileName;
            Save(false);
        }
        #endregion Serialization
    }
}
