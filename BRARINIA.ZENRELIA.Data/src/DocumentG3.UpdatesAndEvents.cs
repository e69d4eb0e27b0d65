/*
 * Keeps the document's object model consistent as objects are added, replaced and moved through
 * download and verify stages. AddSerializing walks a control unit recursively and files each
 * object into the document's per-kind lists. The Update methods point references from an old time
 * channel, algorithm or output at its replacement across alarm points, loop units, interlockings,
 * triggers and output control expressions. Download flags change through UpdateDownloadRequired,
 * which does nothing while IsSerializing is set. The Fire methods raise events only while
 * _EventsSuspended is false; the add, remove, replace, update and initialize ones set Modified
 * first, even when the event is suppressed.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using Constants = BRARINIA.ZENRELIA.Constants;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Collections;

using BRARINIA.ZENRELIA.Data.Units;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        // ******************   members  ******************
        #region Members

        #region 1630

        public event EventHandler FanPhaseInputAdded;
        public event EventHandler FanPhaseInputRemoved;
        public event EventHandler FanPhaseInputReplaced;

        #endregion 1630

        /// <summary>
        /// Points every reference to OldETC at NewETC: three time channel slots on each alarm
        /// point, the alternative algorithm time channel in each loop unit's algorithm data, and
        /// the smoke detector disable channel on AMD4400 and AMD4400i units. Quoted names in output
        /// control expressions are handled last. Each match marks the owning control unit as
        /// needing a download.
        /// </summary>
        private void UpdateReplacedTimeChannel(EBLObject OldETC, EBLObject NewETC)
        {
            // Some alarmpoints can use time channels
            foreach (AlarmPoint AP in _AlarmPoints)
            {
                // The three slot checks are independent, so an alarm point using OldETC in several
                // slots has each slot rewritten. Repeated UpdateDownloadRequired calls for the
                // same unit raise no further events, because that method acts only when the flag
                // changes.
                if (AP.DisableTimeChannel == OldETC)
                {
                    AP.DisableTimeChannel = NewETC;
                    UpdateDownloadRequired(AP.ParentControlUnit, true);
                }
                if (AP.AlertAnnunciationTimeChannel == OldETC)
                {
                    AP.AlertAnnunciationTimeChannel = NewETC;
                    UpdateDownloadRequired(AP.ParentControlUnit, true);
                }
                if (AP.TwoUnitDependentTimeChannel == OldETC)
                {
                    AP.TwoUnitDependentTimeChannel = NewETC;
                    UpdateDownloadRequired(AP.ParentControlUnit, true);
                }
            }

            // Some loop units can use time channels
            foreach (ControlUnit CU in _ControlUnits)
            {
                foreach (Loop L in CU.Loops)
                {
                    foreach (LoopUnit LU in L.AllLoopUnits)
                    {
                        // A loop unit can return null here, so it is checked before the loop over
                        // algorithm data.
                        AlgorithmData[] AD = LU.GetAlgorithmData();
                        if (AD != null)
                        {
                            foreach (AlgorithmData Data in AD)
                            {
                                if (Data.AlternativeAlgorithmTimeChannel == OldETC)
                                {
                                    Data.AlternativeAlgorithmTimeChannel = NewETC;
                                    UpdateDownloadRequired(CU, true);
                                }
                            }
                        }
                        #region fix FSTBUG-1405 -  ZENRELIA: After changing a time channel, sometimes the new time channel does not appear in other location, used or not used.
                        // The type test and the channel comparison form one condition. The
                        // AMD4400i branch is tried only when that whole condition fails, for
                        // example when the unit is an AMD4400 whose channel differs.
                        if (LU is AMD4400 AMD4400u && AMD4400u.SmokeDetectorDisableTimeChannel == OldETC)
                        {
                            AMD4400u.SmokeDetectorDisableTimeChannel = NewETC;
                            UpdateDownloadRequired(CU, true);
                        }
                        else if (LU is AMD4400i AMD4400i && AMD4400i.SmokeDetectorDisableTimeChannel == OldETC)
                        {
                            AMD4400i.SmokeDetectorDisableTimeChannel = NewETC;
                            UpdateDownloadRequired(CU, true);
                        }
                        #endregion fix FSTBUG-1405
                    }
                }
            }

            // Output control expression can use time channels
            UpdateControlExpressions(OldETC, NewETC);
        }

        /// <summary>
        /// Uses ToString() as each object's name. The Contains test looks for the bare name, and
        /// Replace swaps only the quoted form. Example: old name TC1 and new name TC2 turn the
        /// expression 'TC1' AND 'X' into 'TC2' AND 'X'. Every output whose expression contains the
        /// bare name has its control unit marked for download.
        /// </summary>
        public void UpdateControlExpressions(EBLObject oldOb, EBLObject newOb)
        {
            foreach (Output O in Outputs)
            {
                if (O.ControlExpression.Contains(oldOb.ToString()))
                {
                    O.ControlExpression = O.ControlExpression.Replace("'" + oldOb.ToString() + "'", "'" + newOb.ToString() + "'");
                    UpdateDownloadRequired(O.ParentControlUnit, true);
                }
            }
        }

        /// <summary>
        /// Points each algorithm data slot that held OldAlg, whether as regular or alternative
        /// algorithm, at NewAlg. Unlike the time channel update, no control unit is marked for
        /// download here.
        /// </summary>
        private void UpdateReferencesToReplacedAlgorithm(Algorithm OldAlg, Algorithm NewAlg)
        {
            foreach (ControlUnit cu in _ControlUnits)
            {
                foreach (Loop lup in cu.Loops)
                {
                    foreach (LoopUnit lu in lup.AllLoopUnits)
                    {
                        AlgorithmData[] ads = lu.GetAlgorithmData();
                        if (ads != null)
                        {
                            foreach (AlgorithmData ad in ads)
                            {
                                if (ad.RegularAlgorithm == OldAlg)
                                {
                                    ad.RegularAlgorithm = NewAlg;
                                }
                                if (ad.AlternativeAlgorithm == OldAlg)
                                {
                                    ad.AlternativeAlgorithm = NewAlg;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If ValidateInputForAdd throws, nothing is added. AddSerializing calls AddInputNoValidate
        /// directly and so skips this check.
        /// </summary>
        protected void AddInput(object Source, Input I)
        {
            ValidateInputForAdd(I);
            AddInputNoValidate(Source, I);
        }

        /// <summary>
        /// Sums the loop's own count for LUType over every loop of every control unit. Each
        /// Repeater4585 found on a loop then adds the count it reports for that type. Example: a
        /// loop reporting 3 plus one repeater reporting 2 adds 5. The result is 0 when there are no
        /// control units.
        /// </summary>
        public uint GetLoopUnitCount(uint LUType)
        {
            uint count = 0;
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                foreach (Loop loop in ControlUnit.Loops)
                {
                    count += loop.GetNumberOfLoopUnits(LUType);

                    foreach (LoopUnit LU in loop)
                    {
                        if (LU is Repeater4585 repeater)
                        {
                            count += repeater.GetNumberOfLoopUnits(LUType);
                        }
                    }
                }
            }
            return count;
        }
        #endregion Members

        #region EventDelegates

        /// <summary>
        /// These events are raised through the Fire methods in this file, which skip them while
        /// _EventsSuspended is true.
        /// </summary>
        public event AddRemoveUpdateDelegate OnAdded;
        public event AddRemoveUpdateDelegate OnRemoved;
        public event AddRemoveUpdateDelegate OnUpdated;
        public event ReplacedOrConvertedDelegate OnReplaced;
        public event ReplacedOrConvertedDelegate OnConverted;
        public event InitializedDelegate OnInitialized;
        public event EventsSuspendedDelegate OnEventsSuspended;
        public event EventsResumedDelegate OnEventsResumed;
        public event FileOperationDelegate OnOpened;
        public event FileOperationDelegate OnSaved;
        public event AddRemoveUpdateDelegate OnLoopRebuilt;

        #endregion EventDelegates

        #region serializing

        /// <summary>
        /// Registers an object in _AllObjects and then in the list for its kind. A control unit is
        /// recursed into: its inputs, relay and voltage outputs, loops, interlocking combination
        /// collection and IO matrix board collection each come back through this method. A kind
        /// that no branch matches throws ApplicationException, after the object is already in
        /// _AllObjects.
        /// </summary>
        public void AddSerializing(object Source, EBLObject Ob)
        {
            if (Ob == null)
            {
                throw new ArgumentNullException("Ob");
            }
            // The EBLSystem exists in limbo. Don't really want to add it to _AllObjects

            // but this method gets called from Add_SetParent during creation of the system, so compromise.
            if (!(Ob is EBLSystem) && Ob.Parent == null)
            {
                // Every object except the system must already have a parent. The branches below
                // reach the owning control unit or loop through it.
                throw new ArgumentNullException("Ob.Parent");
            }

            _AllObjects.Add(Ob);

            // These containers are recorded only in _AllObjects. A loop returns here, so this
            // method does not walk its loop units.
            if (Ob is EBLSystem || Ob is Loop || Ob is InterlockingCombinationCollection || Ob is IOMatrixBoardCollection)
            {
                return;
            }

            // The control unit joins _ControlUnits before any of its children are passed back
            // through this method.
            if (Ob is ControlUnit CU)
            {
                _ControlUnits.Add(CU);

                foreach (Input I in CU.Inputs)
                {
                    AddSerializing(Source, I);
                }
                foreach (Output O in CU.RelayOutputs)
                {
                    AddSerializing(Source, O);
                }
                foreach (Output O in CU.VoltageOutputs)
                {
                    AddSerializing(Source, O);
                }
                foreach (Loop L in CU.Loops)
                {
                    AddSerializing(Source, L);
                }
                AddSerializing(Source, CU.InterlockingCombinations);
                AddSerializing(Source, CU.IOMatrixBoards);
                return;
            }

            // Read once before the type chain; only the DisplayUnit branch uses it.
            ControlUnit ParentCU = Ob.ParentControlUnit;
            if (Ob is IOMatrixBoard IOMatrixBoard)
            {
                AddIOMatrixBoard(IOMatrixBoard);
            }
            else if (Ob is FanControl FanControl)
            {
                AddFanControl(FanControl);
            }
            else if (Ob is LoopUnit LoopUnit)
            {
                AddLoopUnitNoValidate(Source, LoopUnit);
            }
            else if (Ob is InterlockingCombination InterlockingCombination)
            {
                AddInterlockingCombination(InterlockingCombination);
            }
            else if (Ob is DisplayUnit DisplayUnit)
            {
                ParentCU.AddDisplayUnit(DisplayUnit);
            }
            else if (Ob is AlarmPoint AlarmPoint)
            {
                // Pre-alarm points have their own list. Each list is re-sorted after every insert,
                // so it stays ordered by its element comparison.
                if (AlarmPoint is PreAlarmPoint preAlarmPoint)
                {
                    _PreAlarmPoints.Add(preAlarmPoint);
                    _PreAlarmPoints.Sort();
                }
                else
                {
                    _AlarmPoints.Add(AlarmPoint);
                    _AlarmPoints.Sort();
                }
            }
            else if (Ob is ZoneLineAlarmPoint ZoneLineAlarmPoint)
            {
                // Zone line alarm points share _AlarmPoints with ordinary alarm points and are
                // sorted with them.
                _AlarmPoints.Add(ZoneLineAlarmPoint);
                _AlarmPoints.Sort();
            }
            else if (Ob is ExternalTimeChannel ExternalTimeChannel)
            {
                // IndexOf keeps the same external time channel from being listed twice. The
                // external fault and technical warning branches use the same guard.
                if (_ExternalTimeChannels.IndexOf(ExternalTimeChannel) < 0) //O16
                {
                    _ExternalTimeChannels.Add(ExternalTimeChannel);
                }
            }
            else if (Ob is ExternalFault ExternalFault)
            {
                if (_ExternalFaults.IndexOf(ExternalFault) < 0)             //O16
                {
                    _ExternalFaults.Add(ExternalFault);
                }
            }
            else if (Ob is TechnicalWarning TechnicalWarning)
            {
                if (_TechnicalWarnings.IndexOf(TechnicalWarning) < 0)       //O16
                {
                    _TechnicalWarnings.Add(TechnicalWarning);
                }
            }
            else if (Ob is TriggerActivateOutput TriggerActivateOutput)
            {
                _ActivateOutputTriggers.Add(TriggerActivateOutput);
            }
            else if (Ob is Input Input)
            {
                // For an input with type id 21 whose trigger is an alarm point, that alarm point's
                // AlarmSource is set to Flared before the input is added.
                if (Input.Type.Id == 21u)
                {
                    if (Input.Trigger is AlarmPoint TriggerAlarmPoint)
                    { TriggerAlarmPoint.AlarmSource = eAlarmSource.Flared; }
                }

                // Unlike AddInput, no validation runs on this path.
                AddInputNoValidate(Source, Input);
            }
            else if (Ob is Output Output)
            {
                AddOutput(Source, Output);
            }
            else if (Ob is ExpansionBoard ExpansionBoard)
            {
                AddExpansionBoard(Source, ExpansionBoard, true);
            }
            else if (Ob is Algorithm Algorithm)
            {
                _Algorithms.Add(Algorithm);
            }
            else if (Ob is OutputSignalPeriod OutputSignalPeriod)
            {
                _OutputSignalPeriods.Add(OutputSignalPeriod);
            }
            //O16
            else if (Ob is InternalTimeChannel InternalTimeChannel)
            {
                _InternalTimeChannels.Add(InternalTimeChannel);
            }
            else if (Ob is NationalHoliday NationalHoliday)
            {
                _NationalHolidays.Add(NationalHoliday);
            }
            else
            {
                // The message gives the object's text and its runtime type.
                throw new ApplicationException("Object not added: " + Ob.ToString() + "(Type " + Ob.GetType() + ")");
            }
        }

        /// <summary>
        /// Does nothing while IsSerializing is true, so loading raises no events and changes no
        /// flags. Otherwise it acts only when the flag actually changes. It then sets the flag,
        /// raises OnUpdated for the unit, and raises OnUpdated for each selective alarm
        /// presentation entry, in any control unit, that FindContainer matches to cu. FireOnUpdated
        /// also sets Modified.
        /// </summary>
        public void UpdateDownloadRequired(ControlUnit cu, bool fDownloadRequired)
        {
            if (!IsSerializing)
            {
                if (cu.DownloadRequired != fDownloadRequired)
                {
                    cu.DownloadRequired = fDownloadRequired;
                    FireOnUpdated(this, cu);

                    // If the CU is included within an AP's selective alarm presentation collection,
                    // then set the AP's DownloadRequired flag and fire OnUpdated event for the AP.
                    // This is done so that if the user unselects a CU from within the AP's
                    // selective alarm presentation collection, then ZENRELIA will prompt the user to
                    // download ZENRELIA to the FACP.
                    foreach (ControlUnit ControlUnit in _ControlUnits)
                    {
                        // A null result means this unit's collection has no entry for cu.
                        AlarmPresentationSelectedControlUnit SelectiveAlarmPresentationCU =
                        ControlUnit.SelectiveAlarmPresentationControlUnits.FindContainer(cu);

                        if (SelectiveAlarmPresentationCU != null)
                        {
                            FireOnUpdated(this, SelectiveAlarmPresentationCU);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each unit goes through UpdateDownloadRequired, so only units whose flag changes raise
        /// events.
        /// </summary>
        public void UpdateDownloadRequiredAllControlUnits(bool fDownloadRequired)
        {
            foreach (ControlUnit cu in _ControlUnits)
            {
                UpdateDownloadRequired(cu, fDownloadRequired);
            }
        }

        /// <summary>
        /// Ids come back in _ControlUnits order, cast to int.
        /// </summary>
        public List<int> GetControlUnitInts()
        {
            List<int> ControlUnits = new List<int>();
            foreach (ControlUnit cu in _ControlUnits)
            {
                ControlUnits.Add((int)cu.Id);
            }

            return ControlUnits;
        }

        /// <summary>
        /// The unit prepares itself first. On a ring network, NetworkRingOrder is rebuilt from the
        /// ids of the first one or two units; ids 4 and 7 give "4, 7". With zero or more than two
        /// units it is left as it was. OnUpdated then goes to the unit and to every selective alarm
        /// presentation entry for it.
        /// </summary>
        public void PrepareForDownload(ControlUnit cu)
        {
            cu.PrepareForDownload();

            if (FireAlarmSystem.Network == NetworkType.Ring) // FSTBUG-698
            {
                // Only support two IDNET/RS-485 (Ring) control units
                if (_ControlUnits.Count == 1)
                {
                    FireAlarmSystem.NetworkRingOrder = string.Format("{0}", _ControlUnits[0].Id);
                }
                else if (_ControlUnits.Count == 2)
                {
                    FireAlarmSystem.NetworkRingOrder = string.Format("{0}, {1}", _ControlUnits[0].Id, ControlUnits[1].Id);
                }
            }

            FireOnUpdated(this, cu);

            // If the CU is included within an AP's selective alarm presentation collection,
            // then set the AP's DownloadRequired flag and fire OnUpdated event for the AP.
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                AlarmPresentationSelectedControlUnit SelectiveAlarmPresentationCU =
                ControlUnit.SelectiveAlarmPresentationControlUnits.FindContainer(cu);

                if (SelectiveAlarmPresentationCU != null)
                {
                    FireOnUpdated(this, SelectiveAlarmPresentationCU);
                }
            }
        }

        /// <summary>
        /// As with PrepareForDownload and the two SSD verify methods, these notifications do not
        /// depend on a flag change and are not skipped while IsSerializing is set. Only
        /// _EventsSuspended stops them.
        /// </summary>
        public void DownloadFailed(ControlUnit cu)
        {
            cu.DownloadFailed();
            FireOnUpdated(this, cu);

            // If the CU is included within an AP's selective alarm presentation collection,
            // then set the AP's DownloadRequired flag and fire OnUpdated event for the AP.
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                AlarmPresentationSelectedControlUnit SelectiveAlarmPresentationCU =
                ControlUnit.SelectiveAlarmPresentationControlUnits.FindContainer(cu);

                if (SelectiveAlarmPresentationCU != null)
                {
                    FireOnUpdated(this, SelectiveAlarmPresentationCU);
                }
            }
        }

        /// <summary>
        /// The unit updates its own state, then OnUpdated goes to it and to each entry that refers
        /// to it.
        /// </summary>
        public void PrepareForSSDVerify(ControlUnit cu)
        {
            cu.PrepareForSSDVerify();
            FireOnUpdated(this, cu);

            // If the CU is included within an AP's selective alarm presentation collection,
            // then set the AP's DownloadRequired flag and fire OnUpdated event for the AP.
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                AlarmPresentationSelectedControlUnit SelectiveAlarmPresentationCU =
                ControlUnit.SelectiveAlarmPresentationControlUnits.FindContainer(cu);

                if (SelectiveAlarmPresentationCU != null)
                {
                    FireOnUpdated(this, SelectiveAlarmPresentationCU);
                }
            }
        }

        /// <summary>
        /// Same order as PrepareForSSDVerify: the unit's own call first, then the notifications.
        /// </summary>
        public void SSDVerifyComplete(ControlUnit cu)
        {
            cu.SSDVerifyComplete();
            FireOnUpdated(this, cu);

            // If the CU is included within an AP's selective alarm presentation collection,
            // then set the AP's DownloadRequired flag and fire OnUpdated event for the AP.
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                AlarmPresentationSelectedControlUnit SelectiveAlarmPresentationCU =
                ControlUnit.SelectiveAlarmPresentationControlUnits.FindContainer(cu);

                if (SelectiveAlarmPresentationCU != null)
                {
                    FireOnUpdated(this, SelectiveAlarmPresentationCU);
                }
            }
        }

        /// <summary>
        /// Counts control units that have a WebserverUnit set; the result is 0 when none have one.
        /// </summary>
        public uint GetNumberOfWebservers()
        {
            uint Count = 0;

            foreach (ControlUnit CU in ControlUnits)
            {
                if (CU.WebserverUnit != null)
                {
                    Count++;
                }
            }

            return Count;
        }

        #endregion serializing

        /// <summary>
        /// The event is invoked directly, so _EventsSuspended does not stop it and Modified is not
        /// set.
        /// </summary>
        public void AddFanPhaseFaultInput(EBLObject f)
        {
            FanPhaseFaults.Add(f);
            FanPhaseInputAdded?.Invoke(this, new FanPhaseInputEventArgs() { Added = f });

        }

        /// <summary>
        /// The result of Remove is not checked, so the event is raised even when f was not in the
        /// list.
        /// </summary>
        public void RemoveFanPhaseFaultInput(EBLObject f)
        {
            FanPhaseFaults.Remove(f);
            FanPhaseInputRemoved?.Invoke(this, new FanPhaseInputEventArgs() { Removed = f });
        }
        /// <summary>
        /// The args carry both objects so a listener can swap one for the other.
        /// </summary>
        private void ReplaceFanPhaseFaultInput(EBLObject old, EBLObject @new)
        {
            FanPhaseFaults.Replace(old, @new);
            FanPhaseInputReplaced?.Invoke(this, new FanPhaseInputEventArgs() { Removed = old, Added = @new });
        }

        /// <summary>
        /// Links control unit C into the selective alarm presentation collections both ways. Every
        /// unit in _ControlUnits, including C if it is already listed, gets an entry wrapping C,
        /// and C gets an entry for every other unit. Each entry gets its Parent before it is added
        /// and announced through FireOnAdded.
        /// </summary>
        private void UpdateAlarmPresentationCollections(ControlUnit C)
        {
            // Populate the selective alarm presentation collections for all existing control units.
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                AlarmPresentationSelectedControlUnit NewSelectiveAlarmPresentationCU = new AlarmPresentationSelectedControlUnit(C);
                NewSelectiveAlarmPresentationCU.Parent = ControlUnit.SelectiveAlarmPresentationControlUnits;
                ControlUnit.SelectiveAlarmPresentationControlUnits.Add(NewSelectiveAlarmPresentationCU);
                // Existing collections are re-sorted after each insert. C's collection is sorted
                // once at the end, after all its entries are in.
                ControlUnit.SelectiveAlarmPresentationControlUnits.Sort();
                // When a listener is attached and events are not suspended, FireOnAdded also marks
                // the entry's ParentControlUnit for download.
                FireOnAdded(this, NewSelectiveAlarmPresentationCU);
            }

            // Populate a selective alarm presentation collection for the new control unit.
            foreach (ControlUnit ControlUnit in _ControlUnits)
            {
                if (ControlUnit != C)
                {
                    AlarmPresentationSelectedControlUnit NewSelectiveAlarmPresentationCU = new AlarmPresentationSelectedControlUnit(ControlUnit);
                    NewSelectiveAlarmPresentationCU.Parent = C.SelectiveAlarmPresentationControlUnits;
                    C.SelectiveAlarmPresentationControlUnits.Add(NewSelectiveAlarmPresentationCU);
                    FireOnAdded(this, NewSelectiveAlarmPresentationCU);
                }
            }

            C.SelectiveAlarmPresentationControlUnits.Sort();
        }

        /// <summary>
        /// Validates, then inserts into _Outputs and re-sorts it. An output whose parent is a
        /// generic IO matrix board is also added to that board's device output list, which
        /// RemoveIOMatrixBoard later empties.
        /// </summary>
        protected void AddOutput(object Source, Output O)
        {
            ValidateOutputForAdd(O);
            _Outputs.Add(O);
            _Outputs.Sort();

            // CS1F-311
            if (O.Parent is IOMatrixBoard)
            {
                IOMatrixBoard IOMatrixBoard = (IOMatrixBoard)O.Parent;
                if (IOMatrixBoard.BoardType == IOMatrixBoard.eBoardType.Generic)
                {
                    ((IOMatrixBoardGeneric)IOMatrixBoard.Device).Outputs.Add(O);
                }
            }
        }

        // **************** Event handling functions ****************

        /// <summary>
        /// Set modified flag, then fire the OnUpdated event.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="O"></param>
        /// <param name="fModified"></param>
        public void FireOnUpdated(object Source, EBLObject O, bool fModified = true)
        {
            // Modified is set even while events are suspended; passing false for fModified clears
            // it.
            Modified = fModified;
            if (!_EventsSuspended)
            {
                if (OnUpdated != null)
                {
                    OnUpdated(Source, O);
                }
            }
        }

        protected void FireOnInitialized(object Source)
        {
            // Initializing resets Modified to false, so a freshly initialized document counts as
            // unchanged.
            Modified = false;
            if (!_EventsSuspended)
            {
                if (OnInitialized != null)
                {
                    OnInitialized(Source);
                }
            }
        }

        protected void FireOnEventsSuspended(object Source)
        {
            // Suspend and resume notifications are gated by the same _EventsSuspended flag as
            // every other event here. Whether they reach listeners depends on when the caller
            // changes that flag relative to this call.
            if (!_EventsSuspended)
            {
                if (OnEventsSuspended != null)
                {
                    OnEventsSuspended(Source);
                }
            }
        }

        protected void FireOnEventsResumed(object Source)
        {
            if (!_EventsSuspended)
            {
                if (OnEventsResumed != null)
                {
                    OnEventsResumed(Source);
                }
            }
        }

        protected void FireOnAdded(object Source, EBLObject Ob)
        {
            // OnAdded and the download flag for Ob's ParentControlUnit both depend on events not
            // being suspended and a listener being attached. For an external fault, external time
            // channel or technical warning, the checks below run even while events are suspended.
            Modified = true;
            if (!_EventsSuspended)
            {
                if (OnAdded != null)
                {
                    OnAdded(Source, Ob);
                    UpdateDownloadRequired(Ob.ParentControlUnit, true);
                }
            }

            // If one of the newly added objects is referenced in an output object (as either an onmask or offmask),
            // then flag the output's ControlUnit as requiring a download.
            if (Ob is ExternalFault || Ob is ExternalTimeChannel || Ob is TechnicalWarning)
            {
                foreach (Output Out in this._Outputs)
                {
                    // The match here uses Name, whereas UpdateControlExpressions matches on
                    // ToString().
                    if (Out.ControlExpression.Contains(Ob.Name))
                    {
                        UpdateDownloadRequired(Out.ParentControlUnit, true);
                    }
                }

                foreach (AlarmPoint AP in this.AlarmPoints)
                {
                    if (AP.AlertAnnunciationTimeChannel == Ob as ExternalTimeChannel
                        || AP.DisableTimeChannel == Ob as ExternalTimeChannel
                        || AP.TwoUnitDependentTimeChannel == Ob as ExternalTimeChannel)
                    {
                        UpdateDownloadRequired(AP.ParentControlUnit, true);
                    }
                }
            }
        }

        protected void FireOnRemoved(object Source, EBLObject Ob)
        {
            // Removing sets Modified and notifies listeners; no download flag changes here.
            Modified = true;
            if (!_EventsSuspended)
            {
                if (OnRemoved != null)
                {
                    OnRemoved(Source, Ob);
                }
            }
        }

        protected void FireOnReplaced(object Source, EBLObject Old, EBLObject New)
        {
            // Listeners receive both objects. Reference rewrites such as UpdateReplacedTimeChannel
            // and UpdateReplacedOutput are separate calls.
            Modified = true;
            if (!_EventsSuspended)
            {
                if (OnReplaced != null)
                {
                    OnReplaced(Source, Old, New);
                }
            }
        }

        protected void FireOnOpened(object Source, string Path)
        {
            // Open and save notifications leave Modified unchanged.
            if (!_EventsSuspended)
            {
                if (OnOpened != null)
                {
                    OnOpened(Source, Path);
                }
            }
        }

        protected void FireOnSaved(object Source, string Path)
        {
            if (!_EventsSuspended)
            {
                if (OnSaved != null)
                {
                    OnSaved(Source, Path);
                }
            }
        }

        protected void AddIOMatrixBoard(IOMatrixBoard M)
        {
            // After validation, the board is stored on its ParentLoop rather than in a
            // document-level list.
            ValidateIOMatrixBoardForAdd(M);
            M.ParentLoop.AddIOMatrixBoard(M);
        }

        /// <summary>
        /// Detaches the board from its loop, then removes what its device holds: inputs and outputs
        /// for a generic board, fan controls for a fan control board. Each while loop takes element
        /// 0 every time, so it ends only if RemoveInput or Remove takes that element out of the
        /// device's list. A board whose parent is not a loop throws ArgumentNullException before
        /// anything is removed.
        /// </summary>
        private void RemoveIOMatrixBoard(object Source, IOMatrixBoard M)
        {
            ILoop Loop = ParentLoop(M);
            if (Loop == null)
            {
                throw new ArgumentNullException("M.Parent (not a loop?)");
            }

            Loop.RemoveIOMatrixBoard(M);

            if (M.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric Generic = (IOMatrixBoardGeneric)M.Device;
                //remove inputs
                while (Generic.Inputs.Count > 0)
                {
                    RemoveInput(Source, Generic.Inputs[0]);
                }
                //remove output
                while (Generic.Outputs.Count > 0)
                {
                    Remove(Source, Generic.Outputs.Items[0]);
                }
            }
            else if (M.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl IOMatrixBoardFanControl = (IOMatrixBoardFanControl)M.Device;
                // remove FanControl
                while (IOMatrixBoardFanControl.FanControls.Count > 0)
                {
                    Remove(Source, IOMatrixBoardFanControl.FanControls.Items[0]);
                }
            }
        }

        private void CheckInterlockingExist(InterlockingCombination ExcludedFromCheck, InterlockingCombination IC)
        {
            // Area and Point are cast to uint for the lookup. ExcludedFromCheck lets an edited
            // combination find itself without failing; another combination with the same area and
            // point raises a UserErrorException.
            InterlockingCombination found = FindInterlockingWithAreaPoint((uint)IC.Area, (uint)IC.Point);
            if (found != null && found != ExcludedFromCheck)
            {
                throw new UserErrorException(string.Format(Resources.InterlockingCombinationExistAlready, IC.Area, IC.Point));
            }
        }

        protected void AddInterlockingCombination(InterlockingCombination IC)
        {
            // Two validations run before anything changes: the unit collection's ValidateForAdd
            // and the document-wide area/point check with nothing excluded. The combination then
            // goes into the unit's collection, which is re-sorted by area and point. Its
            // InterlockingIndex is copied to its selected input and output, and finally it is
            // added to the document-level InterlockingCombinations list.
            ControlUnit CU = IC.ParentControlUnit;
            CU.InterlockingCombinations.ValidateForAdd(IC);
            CheckInterlockingExist(null, IC);
            CU.InterlockingCombinations.Add(IC);
            CU.InterlockingCombinations.Items.Sort(new InterlockingCombinationAreaPointComparer());

            // Initialize the new CU to point to the inputs/outputs currently being
            // used in the added interlocking combination.
            if (IC.SelectedInput != null)
            {
                IC.SelectedInput.InterlockingIndex = IC.InterlockingIndex;
            }
            if (IC.SelectedOutput != null)
            {
                IC.SelectedOutput.InterlockingIndex = IC.InterlockingIndex;
            }
            InterlockingCombinations.Add(IC);
        }

        /// <summary>
        /// Moves interlockings and activate output triggers from OldO to NewO. A null NewO clears
        /// an interlocking's output, and triggers take NewO as given, null included. A new
        /// interlocking output gets its InterlockingIndex from the combination's Id, not from the
        /// combination's InterlockingIndex.
        /// </summary>
        private void UpdateReplacedOutput(Output OldO, Output NewO)
        {
            // Some interlockings may use this output
            foreach (ControlUnit cu in _ControlUnits)
            {
                foreach (InterlockingCombination IC in cu.InterlockingCombinations)
                {
                    if (IC.SelectedOutput == OldO)
                    {
                        if (NewO != null)
                        {
                            IC.SelectedOutput = NewO;
                            NewO.InterlockingIndex = (int)IC.Id;
                        }
                        else
                        {
                            IC.SelectedOutput = null;
                        }
                    }
                }
            }

            // Some activate output triggers may use this output
            foreach (TriggerActivateOutput TAO in _ActivateOutputTriggers)
            {
                if (TAO.SelectedOutput == OldO)
                {
                    TAO.SelectedOutput = NewO;
                }
            }
        }
    }
}
