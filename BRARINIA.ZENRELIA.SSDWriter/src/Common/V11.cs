/*
 * Converts a control unit's configuration objects into the fixed-layout SSD.V11 structures.
 * Arrange and Init methods collect the objects that belong to one control unit, sort them and give
 * each a running Id or index. The Put methods then copy fields into caller-supplied arrays passed
 * by ref, filling slot after slot in list order. Several Put methods write an SSDIndex that later
 * steps read back, so order matters. PutAlarmPoints must run before UpdatePreAlarmPointSSDIndexes
 * and before inputs that refer to alarm points are written, and PutOutputSignalPeriods must run
 * before PutOutput.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Linq;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V11 : ISSDWriter
    {
        protected List<Input> Inputs;

        protected List<Output> Outputs;

        protected List<Algorithm> Algorithms;

        /// <summary>
        /// Read by PutAlarmPoints, which numbers its entries, and by UpdatePreAlarmPointSSDIndexes,
        /// which searches it by zone and address.
        /// </summary>
        protected List<AlarmPoint> AlarmPoints;

        protected List<AlarmPoint> PreAlarmPoints;

        protected List<ExternalFault> ExternalFaults;

        protected List<TechnicalWarning> TechnicalWarnings;

        protected List<OutputSignalPeriod> OutputSignalPeriods;

        protected List<InternalTimeChannel> InternalTimeChannels;

        protected List<ExternalTimeChannel> ExternalTimeChannels;

        /// <summary>
        /// Filled and sorted by ArrangeInterlockingCombinations; when renumbering is asked for, the
        /// position in this list becomes the interlocking index.
        /// </summary>
        protected List<InterlockingCombination> InterlockingCombinations;

        /// <summary>
        /// Filled by ArrangeFanPhaseFaults with the document's fan phase faults for one control
        /// unit, then numbered from 1.
        /// </summary>
        protected List<EBLObject> FanPhaseFaults;

        protected ushort[] _AccessCodes = new ushort[] { 65024, 1, 1840, 65535, 1537, 1520, 65535, 65535, 7679 };

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();

        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();

        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        public ISSD SSD { get; }

        protected ControlUnit _ControlUnit;

        protected IDocument _Document;

        public bool DownloadSSDBackup
        {
            get
            {
                return this._DownloadSSDBackup;
            }
            set
            {
                this._DownloadSSDBackup = value;
            }
        }

        /// <summary>
        /// Backing field for DownloadSSDBackup, which is true until a caller sets it.
        /// </summary>
        private bool _DownloadSSDBackup = true;

        /// <summary>
        /// Each list field starts empty, so on a new instance the Arrange and Init methods add to
        /// empty lists.
        /// </summary>
        public V11()
        {
            Inputs = new List<Input>();
            Outputs = new List<Output>();
            Algorithms = new List<Algorithm>();
            AlarmPoints = new List<AlarmPoint>();
            PreAlarmPoints = new List<AlarmPoint>();
            ExternalFaults = new List<ExternalFault>();
            TechnicalWarnings = new List<TechnicalWarning>();
            OutputSignalPeriods = new List<OutputSignalPeriod>();
            InternalTimeChannels = new List<InternalTimeChannel>();
            ExternalTimeChannels = new List<ExternalTimeChannel>();
            InterlockingCombinations = new List<InterlockingCombination>();
            FanPhaseFaults = new List<EBLObject>();
        }

        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            // Adds to whatever the list already holds, then sorts everything with
            // InterlockingCombinationAreaPointComparer, so the numbering below follows that
            // comparer's order.
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            // Without renumbering, the existing InterlockingIndex values are kept and only the
            // list order changes.
            if (fRenumberInterlockingId)
            {
                // Indexes start at 0 and follow sorted order; for example, the third combination
                // after sorting gets 2. The same value is copied to its selected input and output,
                // and PutInput and PutOutput later write it out.
                ushort InterlockingIndex = 0;

                foreach (InterlockingCombination ic in InterlockingCombinations)
                {
                    ic.InterlockingIndex = InterlockingIndex;

                    if (ic.SelectedInput != null)
                        ic.SelectedInput.InterlockingIndex = InterlockingIndex;

                    if (ic.SelectedOutput != null)
                        ic.SelectedOutput.InterlockingIndex = InterlockingIndex;
                    InterlockingIndex++;
                }
            }
        }

        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            // Only faults whose ParentControlUnit is the same object as cu are taken; the
            // comparison is by reference, not by Id.
            foreach (EBLObject pf in Doc.FanPhaseFaults)
            {
                if (pf.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(pf);
                }
            }
            // Sorts with the default comparer for EBLObject before numbering, so Ids follow that
            // order and not the document's order.
            FanPhaseFaults.Sort();
            // Fan phase fault Ids start at 1, unlike interlocking indexes and SSD indexes, which
            // start at 0.
            uint Id = 1;
            foreach (EBLObject pf in FanPhaseFaults)
            {
                pf.Id = Id++;
            }
        }

        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint Id = 0;
            // Clears first, so calling this again with the same array gives the same Ids instead
            // of adding duplicates.
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel E in ExternalTimeChannels)
            {
                // Ids are offset by the document's minimum external time channel Id; for example,
                // with a minimum of 10, the sorted channels get 10, 11, 12. The method reads
                // _Document, so that field must be assigned first.
                E.Id = _Document.Constants.MinExternalTimeChannelId + Id++;
            }
        }

        protected List<DETLine> _AlarmFromCUInputs = null;
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            // Appends matching faults to the caller's list; the list is not cleared, so entries
            // already in it stay.
            foreach (ExternalFault ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU)
                {
                    EFS.Add(ef);
                }
            }

            // Numbers the whole list from 0 in list order, including any entries that were already
            // in it. PutExternalFaults fills its output array in this same order.
            int SSDIdx = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = SSDIdx++;
            }
        }

        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            // Same pattern as InitExternalFaults: takes the warnings whose ParentControlUnit is CU
            // by reference, appends them, and numbers the whole list from 0.
            foreach (TechnicalWarning tw in Doc.TechnicalWarnings)
            {
                if (tw.ParentControlUnit == CU)
                {
                    TWS.Add(tw);
                }
            }

            int SSDIdx = 0;
            foreach (TechnicalWarning tw in TWS)
            {
                tw.SSDIndex = SSDIdx++;
            }
        }

        /// <summary>
        /// Numbering is done separately in every loop of every control unit, so each loop's counter
        /// starts again at 1.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    List<IShortCircuitIsolator> IList = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lu in loop.LoopUnits)
                    {
                        // Only units that have the MLAR flag set and also implement
                        // IShortCircuitIsolator are numbered; other units keep their current
                        // MLARId.
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                            IList.Add((IShortCircuitIsolator)lu);
                    }
                    // Numbers follow SequenceNumber, not loop order; for example, qualifying units
                    // with sequence numbers 7, 3 and 5 get MLARId 3, 1 and 2.
                    IList = IList.OrderBy(x => x.SequenceNumber).ToList();
                    int MLARIdx = 1;
                    foreach (IShortCircuitIsolator lu in IList)
                    {
                        ((LoopUnit)lu).MLARId = MLARIdx++;
                    }
                }
            }
        }

        void Debug(object o)
        {
            // Writes to the debug listeners; System.Diagnostics.Debug calls are compiled only when
            // DEBUG is defined.
            System.Diagnostics.Debug.WriteLine(o);
        }

        /// <summary>
        /// The CRC covers D from StartIndex for Length bytes.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            ushort CK = Tools.CRC16(D,
                                    StartIndex,
                                    Length);
            // The checksum is logged as four uppercase hex digits before it is returned unchanged.
            Debug(string.Format("Computed checksum: {0:X4}", CK));
            return CK;
        }

        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V11.NationalHoliday h)
        {
            // Month and day are always written; the year is written only for a holiday that does
            // not recur.
            h.Month = (ushort)N.Date.Month;
            h.Day = (ushort)N.Date.Day;

            if (N.Recurring)
            {
                h.Recurring = true;
            }
            else
            {
                // Keeps only the last two digits of the year. For recurring holidays, Year is left
                // as it was in the target struct.
                h.Year = (ushort)(N.Date.Year % 100);
            }
        }

        public void PutNationalHolidays(NationalHoliday[] L,
                                        ref SSD.V11.NationalHoliday[] holidays)
        {
            // Holidays are written in input order to slots 0, 1, 2 and so on; the target array
            // must have at least as many slots as L has entries.
            uint index = 0;
            foreach (NationalHoliday n in L)
            {
                this.PutNationalHoliday(n,
                                        ref holidays[index++]);
            }
        }



        protected void PutDETLine(DETLine D, ref SSD.V11.ZoneLineInput ssd)
        {
            // An unused line gets input type 0 and nothing else; its alarm point, short-circuit
            // and delay fields keep their previous values.
            if (D.LineType == eDETLineType.Unused)
            {
                ssd.InputType = 0;
            }
            else
            {
                // A used line type not listed here leaves InputType unchanged, but the alarm point
                // fields below are still written.
                switch (D.LineType)
                {
                    case eDETLineType.Conventional:
                        ssd.InputType = 1;
                        break;
                    case eDETLineType.EX:
                        ssd.InputType = 2;
                        break;
                    case eDETLineType.EOLResistor:
                        ssd.InputType = 3;
                        break;
                    case eDETLineType.AlarmFromCU:
                        ssd.InputType = 4;
                        break;
                }

                // Every used line must have a DETAlarmPoint whose SSDIndex was already set by
                // PutAlarmPoints, because that index is stored here.
                ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
        }

        protected void PutDET4580(DET4580 D,
                                  ref SSD.V11.ExpansionBoard ssd)
        {
            // Boards on the control unit itself always get 0 in NMASTLoop; PutIOMatrixBoard writes
            // the parent loop Id there instead.
            ssd.Address = (ushort)D.Id;
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = (ushort)1;

            // Exactly eight zone line inputs are written, so DETLines must hold at least eight
            // entries; any extra entries are ignored.
            PutDETLine(D.DETLines[0], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1);
            PutDETLine(D.DETLines[1], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2);
            PutDETLine(D.DETLines[2], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3);
            PutDETLine(D.DETLines[3], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4);
            PutDETLine(D.DETLines[4], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5);
            PutDETLine(D.DETLines[5], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6);
            PutDETLine(D.DETLines[6], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7);
            PutDETLine(D.DETLines[7], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8);
        }

        protected void PutRE4581(RE4581 R, ref SSD.V11.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = (ushort)2;
            // Copies the SSDIndex of the first eight outputs into the board's output table in
            // order, so the board needs at least eight outputs.
            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
            }
        }
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V11.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = (ushort)7;
            // Five inputs, two voltage outputs and one relay output are mapped by list position;
            // outputs 0 and 1 are voltage outputs and output 2 is the relay.
            ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)R.Inputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)R.Inputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)R.Inputs[2].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)R.Inputs[3].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)R.Inputs[4].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
        }

        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards,
                                       ref SSD.V11.ExpansionBoard[] ssd)
        {
            // Only the three known board types use a slot. Any other board is skipped and does not
            // advance the index, so the written boards stay packed together.
            int ssdIdx = 0;
            foreach (ExpansionBoard p in Boards)
            {
                if (p is DET4580)
                {
                    PutDET4580(p as DET4580, ref ssd[ssdIdx++]);
                }
                else if (p is RE4581)
                {
                    PutRE4581(p as RE4581, ref ssd[ssdIdx++]);
                }
                else if (p is GFBP4583)
                {
                    PutGFBP4583(p as GFBP4583, ref ssd[ssdIdx++]);
                }
            }
        }



        public void PutIOMatrixBoards(ControlUnit CU,
                                      ref SSD.V11.ExpansionBoard[] ssd)
        {
            // Starts after the first CU.ExpansionBoards.Count slots, which it treats as taken by
            // PutExpansionBoards, then adds IO matrix boards loop by loop in loop order.
            int ssdIdx = CU.ExpansionBoards.Count;
            foreach (Loop p in CU.Loops)
            {
                foreach (IOMatrixBoard board in p.IOMatrixBoards)
                {
                    PutIOMatrixBoard(board, ref ssd[ssdIdx++]);
                }
            }
        }

        public void PutIOMatrixBoard(IOMatrixBoard B,
                                     ref SSD.V11.ExpansionBoard ssd)
        {
            // The type code comes from IOMatrixBoardTypeToSSDType; anything that is neither
            // generic nor fan control is treated as a zone control board.
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort)B.Parent.Id;
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric ioBoard = (IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < ioBoard.Outputs.Count; i++)
                {
                    // Outputs are placed by their own Id, not by list position; for example, an
                    // output with Id 5 goes to slot 5 even if it is first in the list. Slots with
                    // no matching output keep their previous contents.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)ioBoard.Outputs[i].Id] = (ushort)ioBoard.Outputs[i].SSDIndex;

                }

                for (int i = 0; i < ioBoard.Inputs.Count; i++)
                {
                    // Inputs use the same rule as the outputs: each one's SSDIndex is stored at
                    // the slot given by its Id.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)ioBoard.Inputs[i].Id] = (ushort)ioBoard.Inputs[i].SSDIndex;
                }


            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl ioBoard = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < ioBoard.FanControls.Count; i++)
                {
                    // Stores the system-wide fan control Id for each fan, again at the slot given
                    // by the fan control's own Id.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)ioBoard.FanControls[i].Id] = ioBoard.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else // EN54-18 Zone Control Board
            {
                IOMatrixBoardZoneControl ioBoard = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Always copies 16 zones, so ioBoard.Zones must have at least 16 entries; each
                // zone value is cast to ushort.
                for (int i = 0; i < 16; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)ioBoard.Zones[i];
                }
            }
        }


        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            // Board type codes 4, 5 and 6 sit next to the expansion board codes 1, 2 and 7 used
            // above.
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                return 4;
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                return 5;
            }
            else // EN54-18 Zone Control Board
            {
                return 6;
            }
        }

        public void SetControlUnitType(uint CU,
                                       ref byte[] arr,
                                       int Type)
        {
            // Only control unit numbers 0 to 29 are written; any larger number is ignored without
            // error, and arr must have at least 30 entries for the write to succeed.
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }


        protected void PutAlarmPoint(AlarmPoint theAlarmPoint,
                                     ref SSD.V11.AlarmPoint SSDAP,
                                     StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            // HausAlarm is always written as false, whatever the model holds.
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;

            // A missing time channel is written as 0 in each of the three time channel fields
            // below.
            if (theAlarmPoint.DisableTimeChannel != null)
            {
                SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            }
            else
            {
                SSDAP.DisableTimeChannel = 0;
            }

            if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
            {
                SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            }
            else
            {
                SSDAP.AlertAnnunciation = 0;
            }

            if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
            {
                SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            }
            else
            {
                SSDAP.DependentTimeChannel = (ushort)0;
            }

            // The free text is passed to PutString with a length of 40.
            PutString(theStringConverter,
                      theAlarmPoint.FreeText,
                      ref SSDAP.Text,
                      40,
                      true);
        }

        /// <summary>
        /// Keeps counting across calls and is never reset in this class, so a second call continues
        /// after the last index of the first call.
        /// </summary>
        protected int AlarmPointIndex = 0;
        public void PutAlarmPoints(StringConverter theStringConverter,
                                   ref SSD.V11.AlarmPoint[] ssdaps, 
                                   ref SSD.V11.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint ap in AlarmPoints)
            {
                ap.SSDIndex = AlarmPointIndex;
                // Alarm points overflow from the first array into the second. For example, if
                // ssdaps has 512 entries, index 515 is written to ssdaps2[3], while SSDIndex still
                // stores 515.
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(ap,
                                  ref ssdaps[AlarmPointIndex],
                                  theStringConverter);
                }
                else
                {
                    PutAlarmPoint(ap,
                                  ref ssdaps2[AlarmPointIndex - ssdaps.Length],
                                  theStringConverter);
                }
                AlarmPointIndex++;
            }
        }

        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            // A pre-alarm point takes the SSDIndex of the first alarm point with the same zone and
            // address, so PutAlarmPoints must run first. A pre-alarm point with no match keeps its
            // previous SSDIndex.
            foreach (AlarmPoint pre in PreAPS)
            {
                AlarmPoint ap = null;
                foreach (AlarmPoint ap2 in AlarmPoints)
                {
                    if (pre.Zone == ap2.Zone && pre.Address == ap2.Address)
                    {
                        ap = ap2;
                        break;
                    }
                }

                if (ap != null)
                {
                    pre.SSDIndex = ap.SSDIndex;
                }
            }
        }

        public void PutExternalFaults(List<ExternalFault> ExternalFaults, 
                                      StringConverter theStringConverter,
                                      ref SSD.V11.ExternalFault[] ssdfaults)
        {
            uint ssdindex = 0;
            foreach (ExternalFault ef in ExternalFaults)
            {
                // FaultNumber is the fault's Id plus one, so Id 0 becomes 1. Faults are written to
                // consecutive slots in list order, and the array must be at least as long as the
                // list.
                ssdfaults[ssdindex].FaultNumber = (ushort)(ef.Id + 1);

                PutString(theStringConverter,
                          ef.Text,
                          ref ssdfaults[ssdindex].Text,
                          40,
                          true);
                ssdindex++;
            }
        }

        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings,
                                         StringConverter theStringConverter,
                                         ref SSD.V11.TechnicalWarning[] ssdtw)
        {
            uint ssdindex = 0;
            foreach (TechnicalWarning tw in TechnicalWarnings)
            {
                // The warning number is the Id plus one, as for external faults; slots are filled
                // in list order.
                ssdtw[ssdindex].TechnicalWarningNumber = (ushort)(tw.Id + 1);

                PutString(theStringConverter,
                          tw.Text,
                          ref ssdtw[ssdindex].Text,
                          40,
                          true);
                
                // The three display flags are copied directly from the model.
                ssdtw[ssdindex].DisplayOnMainScreen = tw.DisplayOnMainScreen;
                ssdtw[ssdindex].Latched = tw.Latched;
                ssdtw[ssdindex].Buzzer = tw.Buzzer;

                ssdindex++;
            }
        }

        public void PutInput(Input theInput,
                             ref SSD.V11.GeneralInput ssdinp)
        {
            // The type code and activation are written for every input; the parameters below
            // depend on the input type.
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;

            // Only supervised inputs write the two supervision flags; for other inputs those
            // fields keep their previous values.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = theInput.IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }

            // Alarm and pre-alarm inputs store the trigger's SSDIndex, so the alarm point indexes
            // must already be assigned. No type-specific parameter is written after this.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                else
                    ssdinp.Parameter1 = 0;

                return;
            }

            if (theInput.Type.Id == Input.TypeInterlockingInput)
            {
                // Uses the index given by ArrangeInterlockingCombinations when it renumbers.
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == Input.TypeExternalTimeChannelInput)
            {
                // 0 is written when no trigger is set.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == Input.TypeActivateOutputInput)
            {
                // The output's own Id goes into Parameter0, and its loop unit's address is packed
                // into Parameter1.
                TriggerActivateOutput tao = theInput.Trigger as TriggerActivateOutput;

                LoopUnit lu = tao.SelectedOutput.Parent as LoopUnit;

                ssdinp.Parameter0 = (ushort)tao.SelectedOutput.Id;
                // Packs the loop unit Id into the low bits, the loop Id from bit 8 and the control
                // unit Id from bit 10. For example, unit 5 on loop 2 of control unit 1 gives 5 |
                // 512 | 1024 = 1541. The fields stay separate only while the unit Id is below 256
                // and the loop Id is below 4.
                ssdinp.Parameter1 = (ushort)(lu.Id |
                                             (lu.Parent.Id << 8) |
                                             (lu.ParentControlUnit.Id << 10));
            }
            else if (theInput.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
            {
                // Uses the fault's Id plus one, matching the FaultNumber written by
                // PutExternalFaults, so the input and the fault entry refer to the same number.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
                return;
            }
            else if (theInput.Type.Id == Input.TypeTechnicalWarningInput)
            {
                // Uses the warning's Id plus one, matching the TechnicalWarningNumber written by
                // PutTechnicalWarnings.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
                return;
            }
            else if (theInput.Type.Id== Input.TypeFanPhaseFault)
            {
                if (theInput.Trigger != null)
                {
                    // Reads the FanControl from the trigger's Tag and writes its system-wide fan
                    // control Id, which is the same value PutIOMatrixBoard writes into the fan
                    // table.
                    FanControl FC = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = FC.SystemGlobalFanControlId;
                }
                else
                    ssdinp.Parameter1 = 0;
                return;
            }
            else if (theInput.Type.Id== Input.TypeFanPhaseFault_2_6)
            {
                // This variant writes the trigger's Id directly, with no offset, unlike the fault
                // and warning inputs.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                else
                    ssdinp.Parameter1 = 0;
            }
            else
            {
                // Any other input type gets no type-specific parameter.
                return;
            }
        }

        public void PutInputs(List<Input> Inputs,
                              ref SSD.V11.GeneralInput[] ssdinp)
        {
            // Inputs are written to consecutive slots in list order; the target array must be at
            // least as long as the list.
            uint ssdindex = 0;
            foreach (Input i in Inputs)
            {
                PutInput(i,
                         ref ssdinp[ssdindex++]);
            }
        }

        public void PutOutputSignalPeriod(OutputSignalPeriod osp,
                                          ref SSD.V11.OutputSignalPeriod ssdosp)
        {
            // All four timing values are copied first, and the switch below clears the ones the
            // selected mode does not use. For example, type 5 keeps DelayTime and PulseWidth and
            // clears the other two.
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;


            switch (osp.Type)
            {
                case 0: // No Pulse, No Delay, No Off Delay
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 1: // Pulse Triggered Mode
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 2: // On While Activated
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 3: // Delay And/Or On/Off Delay
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 4: // While Activated
                    ssdosp.OffDelayTime = 0;
                    break;
                case 5: // Pulse   
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 6: // Pulse With Delay        
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;
                // An unknown type keeps all four copied values.
                default:
                    break;
            }
        }

        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS,
                                           ref SSD.V11.OutputSignalPeriod[] ssdosps)
        {
            int ssdindex = 0;
            foreach (OutputSignalPeriod p in OSPS)
            {
                // Sets SSDIndex to the slot position, starting at 0; PutOutput later writes that
                // index plus one.
                p.SSDIndex = ssdindex;

                PutOutputSignalPeriod(p,
                                      ref ssdosps[ssdindex]);
                
                ssdindex++;
            }
        }

        public void PutOutput(Output theOutput,
                              int ControlExpressionIndex,
                              ref SSD.V11.ProgOutput ssdop)
        {
            // Both the type and the signal period reference are shifted by one; for example, an
            // output using the period in slot 0 is written as 1.
            ssdop.Type = (uint)theOutput.Type + 1;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
            ssdop.OutputSignalPeriod = (uint)theOutput.SignalPeriod.SSDIndex + 1;
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            // VoltageOutput is true only for SupervisedVoltageOutput instances.
            ssdop.VoltageOutput = (theOutput is SupervisedVoltageOutput);
            ssdop.Activation = theOutput.Activation;
        }
    }
}
