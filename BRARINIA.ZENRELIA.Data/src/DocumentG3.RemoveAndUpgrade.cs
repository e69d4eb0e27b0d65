/*
 * Removes objects from the document model and upgrades older documents in place. Remove picks a
 * path by the object's runtime type. A control unit is taken apart through recursive Remove calls
 * for its inputs, outputs, loop contents, boards, interlocking combinations and webserver before
 * it leaves _ControlUnits. Any other object leaves _AllObjects and then goes through the first
 * matching type branch, which detaches it, usually fires OnRemoved and marks control units for
 * download. UpgradeFromWin128 adds internal time channels, rebuilds the two-zone dependency list
 * and switches the document type. The AddAlgorithms methods append fixed algorithm entries to
 * _Algorithms.
 */
#region Using

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;

#endregion

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        ///     Removes an object from the EBLObject collection, i.e.
        ///     the document.
        ///     Removing the object may also trigger a removal of other objects.
        /// </summary>
        /// <param name="Source">The source that is passed with OnRemoved event.</param>
        /// <param name="Ob">The object to remove, mustn't be null.</param>
        /// <exception cref="ArgumentNullException" />
        public void Remove(object Source, EBLObject Ob)
        {
            #region Check, if arguments are valid

            // Ob is checked first, so the Parent test below never dereferences null; a null Ob
            // throws ArgumentNullException naming "Ob".
            if (Ob == null)
            {
                throw new ArgumentNullException("Ob");
            }

            // Only an EBLSystem may arrive without a parent; any other parentless object is
            // rejected and reported as a null "Ob.Parent" argument.
            if (Ob.Parent == null && !(Ob is EBLSystem))
            {
                throw new ArgumentNullException("Ob.Parent");
            }

            #endregion

            // A control unit never reaches the per-type branches below; it is taken apart child by
            // child through recursive Remove calls, each of which takes the non-control-unit path.
            if (Ob is ControlUnit)
            {
                #region Remove control unit

                // Every nested removal and the alarm summary cleanup run between this call and
                // ResumeEvents; the control unit's own OnRemoved is fired only after ResumeEvents.
                SuspendEvents(this);

                ControlUnit ControlUnit = Ob as ControlUnit;

                //Remove all input (which also removes the outputs the inputs in turn are linked to, if any)
                foreach (Input Input in ControlUnit.Inputs)
                {
                    Remove(Source, Input);
                }

                //Remove all relay outputs (which also removes the inputs the outputs in turn are linked to via status only, if any)
                foreach (Output RelayOutput in ControlUnit.RelayOutputs)
                {
                    Remove(Source, RelayOutput);
                }

                //Remove all voltage outputs (which also removes the inputs and outputs the outputs in turn are linked to, if any)
                foreach (Output VoltageOutput in ControlUnit.VoltageOutputs)
                {
                    Remove(Source, VoltageOutput);
                }

                //Remove all loops
                foreach (Loop Loop in ControlUnit.Loops)
                {
                    // Always takes index 0 and re-reads Count, so each recursive Remove must take
                    // the item out of the list it came from, or the loop never ends; the same
                    // holds for every while loop below.
                    while (Loop.LoopUnits.Count > 0)
                    {
                        Remove(Source, Loop.LoopUnits[0]);
                    }
                    while (Loop.IOMatrixBoards.Count > 0)
                    {
                        Remove(Source, Loop.IOMatrixBoards[0]);
                    }
                }

                while (ControlUnit.ExpansionBoards.Count > 0)
                {
                    Remove(Source, ControlUnit.ExpansionBoards[0]);
                }

                //Remove all interlocking combinations
                while (ControlUnit.InterlockingCombinations.Count > 0)
                {
                    Remove(Source, ControlUnit.InterlockingCombinations[0]);
                }

                //Remove all IOMatrix boards
                while (ControlUnit.IOMatrixBoards.Count > 0)
                {
                    Remove(Source, ControlUnit.IOMatrixBoards[0]);
                }

                //Remove webserver
                if (ControlUnit.WebserverUnit != null)
                {
                    // Goes through the WebserverUnit branch, which also sets
                    // ControlUnit.WebserverUnit to null.
                    Remove(Source, ControlUnit.WebserverUnit);
                }

                //Remove control unit
                _ControlUnits.Remove(ControlUnit);

                //Remove alarm summaries from other control units
                foreach (ControlUnit OtherControlUnit in _ControlUnits)
                {
                    // Runs after the unit has left _ControlUnits, so only the remaining units are
                    // searched for a selective alarm presentation entry that points at it; a match
                    // is removed and reported with this document, not the caller's Source, as the
                    // event source.
                    AlarmPresentationSelectedControlUnit AlarmSummaryToRemove = OtherControlUnit.SelectiveAlarmPresentationControlUnits.FindContainer(ControlUnit);

                    if (AlarmSummaryToRemove != null)
                    {
                        OtherControlUnit.SelectiveAlarmPresentationControlUnits.Remove(AlarmSummaryToRemove);

                        FireOnRemoved(this, AlarmSummaryToRemove);
                    }
                }

                ResumeEvents(this);

                // Fired after ResumeEvents and with the caller's Source; then every control unit,
                // not only the removed one, is marked as needing a download.
                FireOnRemoved(Source, Ob);

                UpdateDownloadRequiredAllControlUnits(true);

                #endregion
            }
            else
            {
                #region Remove other objects

                // Read before any removal step, so each branch can still pass the owning control
                // unit to UpdateDownloadRequired after the object has been detached.
                ControlUnit ParentControlUnit = Ob.ParentControlUnit;

                // Happens for every non-control-unit object, even one that matches no branch
                // below; such an object is only dropped from _AllObjects, with no event and no
                // download update.
                _AllObjects.Remove(Ob);

                //Board
                IOMatrixBoard IOMatrixBoard = Ob as IOMatrixBoard;

                // Each branch below detaches the object, fires OnRemoved with the caller's Source,
                // marks the parent control unit for download and returns. The first matching type
                // wins, so the order of the checks decides which branch a subclass takes.
                if (IOMatrixBoard != null)
                {
                    RemoveIOMatrixBoard(Source, IOMatrixBoard);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                    //Loop
                LoopUnit LoopUnit = Ob as LoopUnit;

                if (LoopUnit != null)
                {
                    RemoveLoopUnit(Source, LoopUnit);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                //Interlocking combination
                InterlockingCombination InterlockingCombination = Ob as InterlockingCombination;

                if (InterlockingCombination != null)
                {
                    // The combination leaves the parent control unit's list here and, after the
                    // index resets, the document's own InterlockingCombinations list as well.
                    ParentControlUnit.InterlockingCombinations.Remove(InterlockingCombination);
                    
                    // All inputs / outputs that belonged to this common inputs/outputs need to have the input number reset
                    if (InterlockingCombination.SelectedInput != null)
                    {
                        // Either selection may be null and is then skipped; the input and the
                        // output both get the same value, 1023.
                        InterlockingCombination.SelectedInput.InterlockingIndex = 1023;
                    }
                    if (InterlockingCombination.SelectedOutput != null)
                    {
                        InterlockingCombination.SelectedOutput.InterlockingIndex = 1023;
                    }
                    InterlockingCombinations.Remove(InterlockingCombination);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }
                

                //Display Units
                DisplayUnit displayUnit = Ob as DisplayUnit;

                if (displayUnit != null)
                {
                    ParentControlUnit.RemoveDisplayUnit(displayUnit);

                    //remove its sub panels
                    if (displayUnit as DisplayUnit5054GeneralControlPanel != null)
                    {
                        DisplayUnit5054GeneralControlPanel generalControlPanelDU = (DisplayUnit5054GeneralControlPanel)displayUnit;

                        // Each sub panel goes through Remove, which lands in the DU5054SubPanel
                        // branch and takes it out of SubPanels, so this list shrinks until it is
                        // empty.
                        while (generalControlPanelDU.SubPanels.Count > 0)
                        {
                            Remove(Source, generalControlPanelDU.SubPanels[0]);
                        }
                    }

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove PreAlarmPoint
                PreAlarmPoint preAlarmPoint = Ob as PreAlarmPoint;

                if (preAlarmPoint != null)
                {
                    _PreAlarmPoints.Remove(preAlarmPoint);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove ZoneLineAlarmPoint
                ZoneLineAlarmPoint zoneLineAlarmPoint = Ob as ZoneLineAlarmPoint;
                // ZoneLineAlarmPoint is tested before AlarmPoint because it is the more specific
                // type (UpgradeFromWin128 casts an AlarmPoint to it); with the order reversed, the
                // AlarmPoint branch would return first and this branch would never run.
                if (zoneLineAlarmPoint != null)
                {
                    RemoveAlarmPoint(zoneLineAlarmPoint);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove AlarmPoint
                AlarmPoint alarmPoint = Ob as AlarmPoint;

                if (alarmPoint != null)
                {
                    RemoveAlarmPoint(alarmPoint);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove TriggerActivateOutput
                TriggerActivateOutput triggerActivateOutput = Ob as TriggerActivateOutput;

                if (triggerActivateOutput != null)
                {
                    _ActivateOutputTriggers.Remove(triggerActivateOutput);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove ExternalTimeChannel
                ExternalTimeChannel externalTimeChannel = Ob as ExternalTimeChannel;

                // External time channels, external faults and technical warnings sit in
                // document-level lists, and their branches mark every control unit for download
                // instead of just ParentControlUnit.
                if (externalTimeChannel != null)
                {
                    _ExternalTimeChannels.Remove(externalTimeChannel);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequiredAllControlUnits(true);

                    return;
                }

                // Remove External Faults
                ExternalFault externalFault = Ob as ExternalFault;

                if (externalFault != null)
                {
                    _ExternalFaults.Remove(externalFault);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequiredAllControlUnits(true);
                    return;
                }

                // Remove Technical Warnings
                TechnicalWarning technicalWarning = Ob as TechnicalWarning;

                if (technicalWarning != null)
                {
                    _TechnicalWarnings.Remove(technicalWarning);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequiredAllControlUnits(true);
                    
                    return;
                }

                // Remove Input
                Input input = Ob as Input;

                // No OnRemoved is fired in this branch itself; for outputs the event comes from
                // inside RemoveOutput.
                if (input != null)
                {
                    RemoveInput(Source, input);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove Output
                Output output = Ob as Output;

                if (output != null)
                {
                    RemoveOutput(Source, output);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove DET4580
                DET4580 det4580 = Ob as DET4580;

                if (det4580 != null)
                {
                    // DET4580, RE4581 and GFBP4583 share RemoveExpansionBoard and differ only in
                    // the type test.
                    RemoveExpansionBoard(Source, det4580);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove RE4581
                RE4581 re4581 = Ob as RE4581;

                if (re4581 != null)
                {
                    RemoveExpansionBoard(Source, re4581);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove GFBP4583
                GFBP4583 gfbp4583 = Ob as GFBP4583;

                if (gfbp4583 != null)
                {
                    RemoveExpansionBoard(Source, gfbp4583);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove FanControl
                FanControl fanControl = Ob as FanControl;

                if (fanControl != null)
                {
                    RemoveFanControl(fanControl);

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove WebserverUnit
                WebserverUnit webserverUnit = Ob as WebserverUnit;

                if (webserverUnit != null)
                {
                    // The parent's reference is cleared before the unit's own RemoveWebserverUnit
                    // runs.
                    ParentControlUnit.WebserverUnit = null;

                    webserverUnit.RemoveWebserverUnit();

                    FireOnRemoved(Source, Ob);

                    UpdateDownloadRequired(ParentControlUnit, true);

                    return;
                }

                // Remove SubPanels of DisplayUnit5054GeneralControlPanel
                DU5054SubPanel du5054SubPanel = Ob as DU5054SubPanel;

                if (du5054SubPanel != null)
                {
                    // A sub panel's parent must be a DisplayUnit5054GeneralControlPanel; any other
                    // parent makes this cast throw InvalidCastException.
                    DisplayUnit5054GeneralControlPanel du5054generalPanel = (DisplayUnit5054GeneralControlPanel)du5054SubPanel.Parent;

                    du5054generalPanel.SubPanels.Remove(du5054SubPanel);

                    // The counter rises once per removed sub panel: removing a general panel that
                    // holds three sub panels increases it three times.
                    du5054generalPanel.IncreaseChangeCounter();
                    
                    // Except for output-group sub panels, the object the sub panel wraps is
                    // removed as well, recursively and with this document as the source.
                    if (du5054SubPanel.Type != eSubPanel.OutputGroup)
                    {
                        Remove(this, du5054SubPanel.SubPanelObject);
                    }

                    // Unlike the other branches, this one marks no control unit for download; it
                    // is the last test, so it ends without a return.
                    FireOnRemoved(Source, Ob);
                }

                #endregion
            }
        }

        /// <summary>
        /// Removes an output from _Outputs, clears any replacement link to it and detaches it from
        /// a generic IO matrix board; this is where OnRemoved for an output is fired, both for a
        /// direct removal and for the relay and voltage output loops of a control unit removal.
        /// </summary>
        private void RemoveOutput(object Source, Output O)
        {
            _Outputs.Remove(O);

            // Deregister this output as a replacement, if some other output refers to this output as a replacement:
            UpdateReplacedOutput(O, null);

            // Remove output from generic IO matrix board:
            IOMatrixBoard IOMatrixBoardNonDefault = O.Parent as IOMatrixBoard;

            // Only outputs whose parent is an IOMatrixBoard of Generic type are also taken out of
            // the board device's Outputs list; the Device cast throws if such a board holds a
            // device of another type.
            if (!(IOMatrixBoardNonDefault == null))
            {
                if (IOMatrixBoardNonDefault.BoardType == IOMatrixBoard.eBoardType.Generic)
                {
                    ((IOMatrixBoardGeneric)IOMatrixBoardNonDefault.Device).Outputs.Remove(O);
                }
            }

            FireOnRemoved(Source, O);
        }

        #region Upgradable

        /// <summary>
        /// Converts a document read from the older format. It adds internal time channels from 5
        /// upward and stops with a UserErrorException listing every name that was already taken. It
        /// then rebuilds TwoZoneDependencies from DET4580 zone-line points, pads that list to 10
        /// entries, clears FilePath and switches the type to SystemG3.
        /// </summary>
        public void UpgradeFromWin128()
        {
            // Add internal time channels with ID 5.. for DET4580s
            if (Constants != null)
            {
                List<string> names_already_used = new List<string>();

                // Ids run from 5 up to MaxInternalTimeChannelId inclusive; with a maximum of 8
                // that is four channels, 5, 6, 7 and 8. A channel is added for every id, whether
                // or not its name is already taken.
                for (uint i = 5; i <= Constants.MaxInternalTimeChannelId; i++)
                {
                    string new_name = string.Format(Resources.GENERAL_TimeChannelX, i);
                    // A name counts as taken when FindTimeChannel already returns a channel for
                    // it; taken names are collected instead of thrown at once, so one message can
                    // list all of them.
                    if (FindTimeChannel(new_name) != null)
                    {
                        names_already_used.Add(new_name);
                    }
                    _InternalTimeChannels.Add(new InternalTimeChannel(
                        string.Format(Resources.GENERAL_TimeChannelX, i),
                        i,
                        FireAlarmSystem
                    ));
                }
                if (names_already_used.Count > 0)
                {
                    // The message is the resource header, a newline, then a newline before each
                    // name; two taken names give the header, an empty line, then the two names on
                    // their own lines.
                    string names = Resources.OpeningWin128TimeChannelNameConflicts + Environment.NewLine;
                    foreach (string name in names_already_used)
                    {
                        names += Environment.NewLine + name;
                    }

                    throw new UserErrorException(
                        names
                    );
                }
            }
            // Assign internal time channel to DET4580 alarmpoints
            FireAlarmSystem.TwoZoneDependencies.Clear();
            // The dependency list was cleared just before, so it is rebuilt only from dependent
            // zone-line points on DET4580 boards.
            foreach (AlarmPoint ap in _AlarmPoints)
            {
                // Alarm points on a DET4580 get the AlwaysOff channel and must be
                // ZoneLineAlarmPoints, since the cast below throws InvalidCastException otherwise.
                if (ap.Parent is DET4580)
                {
                    ap.TwoUnitDependentTimeChannel = AlwaysOff;
                    ZoneLineAlarmPoint zap = (ZoneLineAlarmPoint)ap;

                    if (zap.Dependent)
                    {
                        string new_dependency;

                        // The smaller zone is written first, so both directions give the same
                        // string: Zone 7 with DependentZone 3 and Zone 3 with DependentZone 7 both
                        // yield "3, 7", and the Contains check keeps one copy. Equal zones take
                        // the else branch, e.g. "5, 5".
                        if (zap.Zone < zap.DependentZone)
                        {
                            new_dependency = string.Format("{0}, {1}",
                                zap.Zone, zap.DependentZone
                            );
                        }
                        else
                        {
                            new_dependency = string.Format("{0}, {1}",
                                zap.DependentZone, zap.Zone
                            );
                        }

                        if (!FireAlarmSystem.TwoZoneDependencies.Contains(new_dependency))
                        {
                            FireAlarmSystem.TwoZoneDependencies.Add(new_dependency);
                        }
                    }
                }
                else
                {
                    // @AdHoc: On RL they are dependent on always on time channel to lastupdate PC.
                    ap.TwoUnitDependentTimeChannel = (ap.Dependent ? AlwaysOn : AlwaysOff);
                }
            }

            // Need to always have 10 dependencies. The file footer will tell where the empty ones start
            while (FireAlarmSystem.TwoZoneDependencies.Count < 10)
            {
                // Only pads: 3 collected pairs get 7 empty strings appended, while more than 10
                // distinct pairs are kept as they are, with nothing trimmed.
                FireAlarmSystem.TwoZoneDependencies.Add(string.Empty);
            }

            // The upgraded document keeps no file path, and from here on it is typed as SystemG3.
            FilePath = "";

            _DocumentType = eDocumentType.SystemG3;
        }

        /// <summary>
        /// Appends three area algorithms with third arguments 37, 38 and 39, all built with 112 and
        /// 4. No existing entries are checked, so each call adds three more. Across these methods
        /// the third arguments run without gaps from 19 to 39.
        /// </summary>
        public void AddAlgorithms2_6_0()
        {
            // Add new areaalgorithms for accidental acid/base releases
            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmNormal,
                String.Empty,
                37,
                FireAlarmSystem,
                112, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmClean,
                String.Empty,
                38,
                FireAlarmSystem,
                112, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmSmokeSteam,
                String.Empty,
                39,
                FireAlarmSystem,
                112, 4));
        }

        /// <summary>
        /// Appends eight entries with third arguments 29 to 36: five area Algorithm entries built
        /// with 96 and 4, then one DiffFixedAlgorithm and two FixedAlgorithm entries whose
        /// thresholds come from Constants.
        /// </summary>
        private void AddAlgorithms2_4()
        {
            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmNormal,
                String.Empty,
                29,
                FireAlarmSystem,
                96, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmClean,
                String.Empty,
                30,
                FireAlarmSystem,
                96, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmSmokeSteam,
                String.Empty,
                31,
                FireAlarmSystem,
                96, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmCookingWelding,
                String.Empty,
                32,
                FireAlarmSystem,
                96, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmHeater,
                String.Empty,
                33,
                FireAlarmSystem,
                96, 4));

            // --- Part of firmware 2.4 ---
            // Classes of inputs (always plus-only-input)
            _Algorithms.Add(new DiffFixedAlgorithm(
                Resources.DefaultNameAlgorithmClassA1,
                Resources.DefaultNameAlgorithmClassA1Short,
                34,
                FireAlarmSystem,
                96,
                Constants.DefaultAlgorithmValue_ClassA1_4300_PreWarning,
                Constants.DefaultAlgorithmValue_ClassA1_4300_Alarm,
                Constants.DefaultAlgorithmValue_ClassA1_4300_HeavyAlarm,
                0,
                Constants.DefaultAlgorithmValue_ClassA1_4300_DeltaValueForStepDown,
                Constants.DefaultAlgorithmValue_ClassA1_4300_StepDown
            ));

            _Algorithms.Add(new FixedAlgorithm(
                Resources.DefaultNameAlgorithmClassA2S,
                Resources.DefaultNameAlgorithmClassA2SShort,
                35,
                FireAlarmSystem,
                96,
                Constants.DefaultAlgorithmValue_ClassA2_4300_PreWarning,
                Constants.DefaultAlgorithmValue_ClassA2_4300_Alarm,
                Constants.DefaultAlgorithmValue_ClassA2_4300_HeavyAlarm));

            _Algorithms.Add(new FixedAlgorithm(
                Resources.DefaultNameAlgorithmClassBS,
                Resources.DefaultNameAlgorithmClassBSShort,
                36,
                FireAlarmSystem,
                96,
                Constants.DefaultAlgorithmValue_ClassB_4300_PreWarning,
                Constants.DefaultAlgorithmValue_ClassB_4300_Alarm,
                Constants.DefaultAlgorithmValue_ClassB_4300_HeavyAlarm));
        }

        /// <summary>
        /// Adds nothing; calling it leaves _Algorithms unchanged.
        /// </summary>
        private void AddAlgorithms2_1()
        {
        }

        /// <summary>
        /// Appends eight area Algorithm entries with third arguments 21 to 28. Entries 21 to 25 are
        /// built with 78 and 4, and entries 26 to 28 reuse the Normal, Clean and SmokeSteam names
        /// but are built with 79.
        /// </summary>
        private void AddAlgorithms2_0()
        {
            // New area algorithms:
            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmNormal,
                String.Empty,
                21,
                FireAlarmSystem,
                78, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmClean,
                String.Empty,
                22,
                FireAlarmSystem,
                78, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmSmokeSteam,
                String.Empty,
                23,
                FireAlarmSystem,
                78, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmCookingWelding,
                String.Empty,
                24,
                FireAlarmSystem,
                78, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmHeater,
                String.Empty,
                25,
                FireAlarmSystem,
                78, 4));

            // Classes of inputs (always plus-only-input)
            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmNormal,
                String.Empty,
                26,
                FireAlarmSystem,
                79, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmClean,
                String.Empty,
                27,
                FireAlarmSystem,
                79, 4));

            _Algorithms.Add(new Algorithm(
                Resources.DefaultNameAreaAlgorithmSmokeSteam,
                String.Empty,
                28,
                FireAlarmSystem,
                79, 4));
        }

        /// <summary>
        /// Appends two ClassicAlgorithm entries, 19 and 20, built with 75 and 76. They take their
        /// prewarning, alarm, heavy alarm and sample interval values from the ION_2300 and OPT_2304
        /// constant sets respectively.
        /// </summary>
        private void AddAlgorithms1_1()
        {
            _Algorithms.Add(new ClassicAlgorithm(
                Resources.DefaultNameAlgorithmClassic,
                Resources.DefaultNameAlgorithmClassicShort,
                19,
                FireAlarmSystem,
                75,
                Constants.DefaultAlgorithmValue_ION_2300_Prewarning,
                Constants.DefaultAlgorithmValue_ION_2300_Alarm,
                Constants.DefaultAlgorithmValue_ION_2300_HeavyAlarm,
                Constants.DefaultAlgorithmValue_ION_2300_SampleInterval));

            _Algorithms.Add(new ClassicAlgorithm(
                Resources.DefaultNameAlgorithmClassic,
                Resources.DefaultNameAlgorithmClassicShort,
                20,
                FireAlarmSystem,
                76,
                Constants.DefaultAlgorithmValue_OPT_2304_Prewarning,
                Constants.DefaultAlgorithmValue_OPT_2304_Alarm,
                Constants.DefaultAlgorithmValue_OPT_2304_HeavyAlarm,
                Constants.DefaultAlgorithmValue_OPT_2304_SampleInterval));
        }

        #endregion
    }
}
