/*
 * Copies one configuration document's objects into the fixed-layout SSD.V3_0_0 structures, working
 * per control unit. The Arrange and Init methods collect a control unit's objects from the
 * document, sort some of them, and number them. That numbering goes into Id, SSDIndex,
 * InterlockingIndex or MLARId. The Put methods then write each object into a caller-supplied
 * struct or array slot and cross-reference other objects through those numbers. Call order
 * therefore matters: PutAlarmPoints assigns the alarm-point SSDIndex that PutDETLine, PutInput and
 * UpdatePreAlarmPointSSDIndexes later read. ArrangeInterlockingCombinations likewise sets the
 * index PutInput writes for type 10 inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_0_0 : ISSDWriter
    {
        #region Fields

        protected ushort[] _AccessCodes = {
                                              0xfe00,
                                              0x0001,
                                              0x0730,
                                              0xffff,
                                              0x0601,
                                              0x05f0,
                                              0xffff,
                                              0xffff,
                                              0x1dff
                                          };
        /// <summary>
        /// Defaults to true; the property below is a plain get/set over this field with no checks.
        /// </summary>
        private bool _DownloadSSDBackup = true;
        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }
        /// <summary>
        /// Working lists for one writer instance; the constructor creates them empty, so Add and
        /// AddRange calls on them never hit null.
        /// </summary>
        protected List<Input> Inputs;
        protected List<Output> Outputs;
        protected List<Algorithm> Algorithms;
        protected List<AlarmPoint> AlarmPoints;
        protected List<AlarmPoint> PreAlarmPoints;
        protected List<ExternalFault> ExternalFaults;
        protected List<TechnicalWarning> TechnicalWarnings;
        protected List<OutputSignalPeriod> OutputSignalPeriods;
        protected List<InternalTimeChannel> InternalTimeChannels;
        protected List<ExternalTimeChannel> ExternalTimeChannels;
        protected List<InterlockingCombination> InterlockingCombinations;
        protected List<EBLObject> FanPhaseFaults;
        protected ControlUnit _ControlUnit;
        protected IDocument _Document;
        /// <summary>
        /// These three start empty at declaration rather than in the constructor, and hold the
        /// general EBLObject type.
        /// </summary>
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
        /// <summary>
        /// Running slot counter for PutAlarmPoints; the shown code only increments it, so a second
        /// call continues numbering. For example, 3 points written first take 0 to 2, and the next
        /// call starts at 3.
        /// </summary>
        protected int AlarmPointIndex;
        /// <summary>
        /// Not initialised in the constructor, so it stays null until something assigns it.
        /// </summary>
        protected List<DETLine> _AlarmFromCUInputs;

        #endregion

        #region Constructors
        /// <summary>
        /// Only the list fields are created here; _ControlUnit, _Document and _AlarmFromCUInputs
        /// stay null.
        /// </summary>
        public V3_0_0()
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
        #endregion

        #region Methods

        /// <summary>
        /// Appends without clearing, so calling twice puts the same combinations in the list twice.
        /// The list is then sorted with InterlockingCombinationAreaPointComparer, and numbers are
        /// assigned only when fRenumberInterlockingId is true.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);

            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId)
            {
                // Zero-based in sorted order, so three combinations get 0, 1 and 2. The same
                // number is copied to the selected input and output, and PutInput writes it as
                // Parameter1 for type 10 inputs.
                ushort i = 0;
                foreach (InterlockingCombination theIC in InterlockingCombinations)
                {
                    theIC.InterlockingIndex = i;
                    if (theIC.SelectedInput != null)
                    {
                        theIC.SelectedInput.InterlockingIndex = i;
                    }
                    if (theIC.SelectedOutput != null)
                        theIC.SelectedOutput.InterlockingIndex = i;
                    ++i;
                }
            }
        }

        /// <summary>
        /// Matches the control unit by reference, then sorts with the objects' default comparison
        /// before numbering. The list is not cleared first, so faults from earlier calls are
        /// renumbered together with the new ones.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject theFanPhaseFault in Doc.FanPhaseFaults)
            {
                if (theFanPhaseFault.ParentControlUnit == cu) FanPhaseFaults.Add(theFanPhaseFault);
            }

            FanPhaseFaults.Sort();

            // Fan phase fault Ids are one-based: three faults get 1, 2 and 3.
            uint i = 1;
            foreach (EBLObject theFanPhaseFault in FanPhaseFaults)
            {
                theFanPhaseFault.Id = i++;
            }
        }

        /// <summary>
        /// Clearing first makes a repeated call replace the list rather than extend it. The Id
        /// offset comes from _Document, which must already be set or this throws a
        /// NullReferenceException. For example, with a minimum of 10, three sorted channels get 10,
        /// 11 and 12.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint i = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel theTimeChannel in ExternalTimeChannels)
            {
                theTimeChannel.Id = _Document.Constants.MinExternalTimeChannelId + i++;
            }
        }

        /// <summary>
        /// Fills the caller's list in document order with no sorting. SSDIndex then runs from 0
        /// over the whole list, including any items it already held.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault theFault in Doc.ExternalFaults)
            {
                if (theFault.ParentControlUnit == CU) EFS.Add(theFault);
            }

            int i = 0;
            foreach (var theExternalFault in EFS)
            {
                theExternalFault.SSDIndex = i++;
            }
        }


        /// <summary>
        /// Same pattern as InitExternalFaults: filter by parent control unit reference, then number
        /// the caller's list from 0 in list order.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning theTechnicalWarning in Doc.TechnicalWarnings)
            {
                if (theTechnicalWarning.ParentControlUnit == CU) TWS.Add(theTechnicalWarning);
            }

            int i = 0;
            foreach (var theTechnicalWarning in TWS)
            {
                theTechnicalWarning.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Numbering is per loop and restarts at 1 in each loop. A unit flagged MLAR that does not
        /// implement IShortCircuitIsolator is skipped and keeps whatever MLARId it had.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
            {
                foreach (Loop theLoop in CU.Loops)
                {
                    List<IShortCircuitIsolator> MLARS = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit theLoopUnit in theLoop.LoopUnits)
                    {
                        if (theLoopUnit.MLAR && theLoopUnit is IShortCircuitIsolator)
                        {
                            MLARS.Add((IShortCircuitIsolator)theLoopUnit);
                        }
                    }

                    // OrderBy is a stable sort, so isolators with equal SequenceNumber keep their
                    // order within the loop.
                    MLARS = MLARS.OrderBy(x => x.SequenceNumber).ToList();

                    int i = 1;
                    foreach (IShortCircuitIsolator shortCircuitIsolator in MLARS)
                    {
                        ((LoopUnit) shortCircuitIsolator).MLARId = i++;
                    }
                }
            }
        }

        /// <summary>
        /// Has an empty body, so any message passed to it goes nowhere.
        /// </summary>
        private void Debug(object o)
        {
        }

        /// <summary>
        /// Returns the 16-bit CRC16 result unchanged; D must hold at least StartIndex + Length
        /// bytes.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort theResult = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(D, StartIndex, Length);
            // The X4 format gives four upper-case hex digits, but the empty Debug method drops the
            // text.
            Debug(String.Format("Computed checksum: {0:X4}", theResult));
            return theResult;
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday only sets Recurring and leaves
        /// Year as it was. A one-off holiday keeps the year modulo 100, its last two digits, and
        /// leaves Recurring unchanged.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V3_0_0.NationalHoliday h)
        {
            h.Month = Convert.ToUInt16(N.Date.Month);
            h.Day = Convert.ToUInt16(N.Date.Day);
            if (N.Recurring)
            {
                h.Recurring = true;
            }
            else
            {
                h.Year = Convert.ToUInt16(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Writes holidays in the order of L; the target array needs at least L.Length slots or
        /// indexing throws.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V3_0_0.NationalHoliday[] holidays)
        {
            uint i = 0;
            foreach (NationalHoliday theNationalHoliday in L)
            {
                PutNationalHoliday(theNationalHoliday, ref holidays[i++]);
            }
        }

        /// <summary>
        /// Maps used line types to codes 1 to 4 and Unused to 0. For any type other than Unused,
        /// DETAlarmPoint must be non-null, because its SSDIndex and Delayed are read. A type not
        /// listed in the switch leaves InputType as it was but still writes the alarm-point fields.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSD.V3_0_0.ZoneLineInput ssd)
        {
            if (D.LineType != eDETLineType.Unused)
            {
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

                // This is the index PutAlarmPoints assigned, so alarm points have to be written
                // first for the reference to match their slot.
                ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
            else
            {
                ssd.InputType = 0;
            }
        }


        /// <summary>
        /// The board is written with loop 0 and type code 1. D.DETLines needs eight entries, and
        /// line i goes to ZoneLineInput i+1.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSD.V3_0_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)D.Id;
            ssd.NMASTLoop = (ushort) 0;
            ssd.Type = (ushort) 1;
            PutDETLine(D.DETLines[0], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1);
            PutDETLine(D.DETLines[1], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2);
            PutDETLine(D.DETLines[2], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3);
            PutDETLine(D.DETLines[3], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4);
            PutDETLine(D.DETLines[4], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5);
            PutDETLine(D.DETLines[5], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6);
            PutDETLine(D.DETLines[6], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7);
            PutDETLine(D.DETLines[7], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8);
        }

        /// <summary>
        /// Type code 2. R.Outputs needs eight entries, each stored as its SSDIndex in the same
        /// position.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.V3_0_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = (ushort)2;
            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort) (R.Outputs[i].SSDIndex);
            }
        }

        /// <summary>
        /// Type code 7 with loop 0. Inputs 0 to 4 fill Input1 to Input5, Outputs 0 and 1 are the
        /// voltage outputs, and Output 2 is the relay.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V3_0_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort) R.Id;
            ssd.NMASTLoop = (ushort) 0;
            ssd.Type = (ushort) 0x07;
            ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort) R.Inputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort) R.Inputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort) R.Inputs[2].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort) R.Inputs[3].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort) R.Inputs[4].SSDIndex;

            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// The board's runtime type picks the writer, checked in the order DET4580, RE4581,
        /// GFBP4583. The slot index advances only when one of these three matches. So the sequence
        /// DET4580, other board, RE4581 fills slots 0 and 1.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards,
            ref SSD.V3_0_0.ExpansionBoard[] ssd)
        {
            int i = 0;
            foreach (ExpansionBoard theExpansionBoard in Boards)
            {
                if (theExpansionBoard is DET4580)
                {
                    PutDET4580(theExpansionBoard as DET4580, ref ssd[i++]);
                }
                else if (theExpansionBoard is RE4581)
                {
                    PutRE4581(theExpansionBoard as RE4581, ref ssd[i++]);
                }
                else
                {
                    if (theExpansionBoard is GFBP4583)
                    {
                        PutGFBP4583(theExpansionBoard as GFBP4583, ref ssd[i++]);
                    }
                }
            }
        }

        /// <summary>
        /// IO matrix boards are placed after the control unit's expansion boards. For example, 3
        /// expansion boards and loops holding 2 and 1 matrix boards give slots 3, 4 and 5.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V3_0_0.ExpansionBoard[] ssd)
        {
            int i = CU.ExpansionBoards.Count;
            foreach (Loop currentLoop in CU.Loops)
            {
                foreach (IOMatrixBoard theIOMatrixBoard in currentLoop.IOMatrixBoards)
                {
                    PutIOMatrixBoard(theIOMatrixBoard, ref ssd[i++]);
                }
            }
        }

        /// <summary>
        /// Unlike expansion boards, NMASTLoop here is the parent loop's Id. For generic and fan
        /// boards each value goes to the position given by its item's Id, not its list order, and
        /// positions no item names keep their previous content.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.V3_0_0.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort) B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric theDevice = (IOMatrixBoardGeneric) B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < theDevice.Outputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[theDevice.Outputs[i].Id] = (ushort) theDevice.Outputs[i].SSDIndex;
                }
                for (int i = 0; i < theDevice.Inputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[theDevice.Inputs[i].Id] = (ushort)(theDevice.Inputs[i].SSDIndex);
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl theDevice = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < theDevice.FanControls.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[theDevice.FanControls[i].Id] = theDevice.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else
            {
                // Any board type other than Generic and FanControl is treated as zone control. Its
                // device must have 16 zones, copied in order.
                IOMatrixBoardZoneControl theDevice=(IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < 16; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i]=(ushort)theDevice.Zones[i];
                }
            }
        }

        /// <summary>
        /// Generic gives 4, FanControl gives 5, and every other type gives 6, matching the
        /// zone-control fallback in PutIOMatrixBoard.
        /// </summary>
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return (ushort) 4;
            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return (ushort) 5;
            return (ushort) 6;
        }

        /// <summary>
        /// Only control unit numbers 0 to 29 are written; 30 and above are silently ignored. Type
        /// is truncated to a byte, so 300 is stored as 44.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
            {
                arr[(int)CU] = (byte)Type;
            }
        }

        /// <summary>
        /// HausAlarm is always written as false. Each of the three time-channel references becomes
        /// its Id, or 0 when it is null, so 0 marks a missing channel.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V3_0_0.AlarmPoint SSDAP,
            StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort) theAlarmPoint.AlarmSource;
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
                SSDAP.DependentTimeChannel = (ushort) 0;
            }

            // The free text goes through PutString with a length of 40 and the flag true, the same
            // arguments used for fault and warning texts.
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Each point's SSDIndex is its overall position. Positions past the end of ssdaps spill
        /// into ssdaps2, so with ssdaps of length 4, index 5 lands in ssdaps2[1].
        /// </summary>
        public void PutAlarmPoints(
            StringConverter theStringConverter, ref SSD.V3_0_0.AlarmPoint[] ssdaps,
            ref SSD.V3_0_0.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint theAlarmPoint in AlarmPoints)
            {
                theAlarmPoint.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(theAlarmPoint, ref ssdaps[AlarmPointIndex], theStringConverter);
                }
                else
                {
                    PutAlarmPoint(theAlarmPoint, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
                }
                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// For each pre-alarm point, finds the first alarm point with the same Zone and Address and
        /// copies its SSDIndex. A pre-alarm point with no match keeps its own index. Run this after
        /// PutAlarmPoints so the copied indexes are current.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint theAP in PreAPS)
            {
                AlarmPoint theC = null;
                foreach (AlarmPoint theCAP in AlarmPoints)
                {
                    if (theAP.Zone == theCAP.Zone && theAP.Address==theCAP.Address)
                    {
                        theC = theCAP;
                        break;
                    }
                }

                if (theC!=null)
                {
                    theAP.SSDIndex = theC.SSDIndex;
                }
            }
        }

        public void PutExternalFaults(List<ExternalFault> ExternalFaults,
            StringConverter theStringConverter, ref SSD.V3_0_0.ExternalFault[] ssdfaults)
        {
            uint theExternalFaultIndex = 0;
            foreach (ExternalFault theExternalFault in ExternalFaults)
            {
                // The stored number is one-based from the Id, so Id 0 is written as 1. The array
                // position is simply list order.
                ssdfaults[theExternalFaultIndex].FaultNumber = (ushort) (theExternalFault.Id + 1);
                PutString(theStringConverter, theExternalFault.Text, ref ssdfaults[theExternalFaultIndex].Text, 40,
                    true);
                theExternalFaultIndex++;
            }
        }

        /// <summary>
        /// Same layout as PutExternalFaults, plus the display, latched and buzzer flags copied as
        /// they are.
        /// </summary>
        public void PutTechnicalWarnings(
            List<TechnicalWarning> TechnicalWarnings,
            StringConverter theStringConverter, ref SSD.V3_0_0.TechnicalWarning[] ssdtw)
        {
            uint theTechnicalWarningIndex = 0;
            foreach (TechnicalWarning theTechnicalWarning in TechnicalWarnings)
            {
                ssdtw[theTechnicalWarningIndex].TechnicalWarningNumber = (ushort) (theTechnicalWarning.Id + 1);
                PutString(theStringConverter, theTechnicalWarning.Text, ref ssdtw[theTechnicalWarningIndex].Text, 40,true);
                ssdtw[theTechnicalWarningIndex].DisplayOnMainScreen =
                    theTechnicalWarning.DisplayOnMainScreen;
                ssdtw[theTechnicalWarningIndex].Latched = theTechnicalWarning.Latched;
                ssdtw[theTechnicalWarningIndex].Buzzer = theTechnicalWarning.Buzzer;
                theTechnicalWarningIndex++;
            }
        }

        public void PutInput(Input theInput, ref SSD.V3_0_0.GeneralInput ssdinp)
        {
            // The supervision flags are set only for SupervisedInput instances; other inputs leave
            // them as they were.
            ssdinp.Type = (ushort) theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((Input) (SupervisedInput) theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((Input) (SupervisedInput) theInput).IsSupervisedByEOL();
            }
            // Alarm and pre-alarm types are tested before any Type.Id check, so they take the
            // trigger's SSDIndex even if their Id matches a later case. Type ids with no case
            // leave Parameter1 unchanged.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 10)
            {
                // Type 10 uses the index set by ArrangeInterlockingCombinations when renumbering
                // was requested.
                ssdinp.Parameter1 = (ushort) (theInput.InterlockingIndex);
            }
            else if (theInput.Type.Id == 6)
            {
                // Type 6 writes 0 when no trigger is set.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19)
            {
                // Type 19 requires a TriggerActivateOutput whose selected output belongs to a
                // LoopUnit; anything else fails on a null reference. Parameter0 is the output Id.
                TriggerActivateOutput theTriggerAOOutput = theInput.Trigger as TriggerActivateOutput;
                LoopUnit theLoopUnit = theTriggerAOOutput.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (ushort)theTriggerAOOutput.SelectedOutput.Id;
                // Packs the unit Id in the low bits, the loop Id from bit 8 and the control unit
                // Id from bit 10. For example, unit 5, loop 2 and control unit 3 give 5 | 512 |
                // 3072 = 3589.
                ssdinp.Parameter1 = (ushort)(theLoopUnit.Id | theLoopUnit.Parent.Id << 8 | theLoopUnit.ParentControlUnit.Id << 10);
            }
            else if (theInput.Type.Id == 9)
            {
                if (theInput.Trigger != null)
                {
                    // Types 9 and 28 store the trigger Id plus one, keeping 0 for no trigger, so
                    // trigger Id 0 becomes 1.
                    ssdinp.Parameter1 = (ushort) (theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = (ushort) (0);
                }
            }
            else if (theInput.Type.Id == 28)
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort) (theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = (ushort) (0);
                }
            }
            else if (theInput.Type.Id == 33)
            {
                if (theInput.Trigger != null)
                {
                    // For type 33 the trigger's Tag must be a FanControl, and its system-wide fan
                    // control id is written.
                    FanControl theFanControl = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = theFanControl.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)(0);
                }
            }
            else if (theInput.Type.Id == 34)
            {
                if (theInput.Trigger != null)
                {
                    // Type 34 writes the trigger Id as it is, with 0 when there is no trigger.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id);
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)(0);
                }
            }
        }

        /// <summary>
        /// Inputs are written in list order, so ssdinp needs at least Inputs.Count slots.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSD.V3_0_0.GeneralInput[] ssdinp)
        {
            uint theInputIndex = 0;
            foreach (Input theInput in Inputs)
            {
                PutInput(theInput, ref ssdinp[theInputIndex++]);
            }
        }

        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.V3_0_0.OutputSignalPeriod ssdosp)
        {
            // All four timings are copied first, truncated to ushort. The switch then zeroes the
            // ones a given Type does not use.
            ssdosp.DelayTime = (ushort) osp.DelayTime;
            ssdosp.PulseWidth = (ushort) osp.PulseLength;
            ssdosp.RepeatTime = (ushort) osp.PulseOff;
            ssdosp.OffDelayTime = (ushort) osp.DeActivation;
            switch (osp.Type)
            {
                // Unlisted types keep all four values. Type 0 keeps none, 1 keeps pulse and
                // repeat, 2 pulse, 3 delay, 4 delay, pulse and repeat, 5 delay and pulse, and 6
                // only the off-delay.
                default:
                    break;

                case 0:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;

                case 1:
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;

                    break;

                case 2:
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;

                case 3:
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;

                case 4:
                    ssdosp.OffDelayTime = 0;

                    break;

                case 5:
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;

                case 6:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Each period's SSDIndex equals its array slot, starting from 0, so later references to a
        /// period match where it was written.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.V3_0_0.OutputSignalPeriod[] ssdosps)
        {
            int i = -0;
            foreach (OutputSignalPeriod theOSP in OSPS)
            {
                theOSP.SSDIndex = i;
                PutOutputSignalPeriod(theOSP, ref ssdosps[i]);
                i++;
            }
        }

        #endregion
    }
}
