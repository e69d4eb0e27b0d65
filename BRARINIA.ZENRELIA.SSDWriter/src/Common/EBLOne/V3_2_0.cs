/*
 * Converts one control unit's configuration objects into the fixed-layout SSD structures that the
 * writer fills in. The Arrange and Init methods gather the objects that belong to a control unit,
 * sort them and give each a sequential Id, SSDIndex or MLARId. The Put methods then copy fields
 * into caller-supplied ref structs and array slots, and several of them read the numbers assigned
 * earlier. Order matters: PutAlarmPoints must run before PutDETLine, UpdatePreAlarmPointSSDIndexes
 * and PutInput read alarm-point SSDIndex values, and ArrangeInterlockingCombinations must run
 * before PutInput writes interlocking indexes. AlarmPointIndex is state shared across calls.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_2_0 : ISSDWriter
    {
        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }
        private bool _DownloadSSDBackup = true;
        private UnicodeCharacterTable.StringConverter UTF8 = new UnicodeCharacterTable.EBL512G3StringConverter("");
        protected ushort[] _AccessCodes = { 0xFE00, 0x1, 0x730, 0xFFFF, 0x601, 0x5f0, 0xFFFF, 0xFFFF, 0x1DFF };
        /// <summary>
        /// Per-writer working lists; the constructor creates each one empty, so the Arrange methods
        /// can append to them straight away.
        /// </summary>
        protected List<Data.Units.Input> Inputs;
        protected List<Data.Units.Output> Outputs;
        protected List<Data.Units.Algorithm> Algorithms;
        protected List<Data.Units.AlarmPoint> AlarmPoints;
        protected List<Data.Units.AlarmPoint> PreAlarmPoints;
        protected List<Data.Units.ExternalFault> ExternalFaults;
        protected List<Data.Units.TechnicalWarning> TechnicalWarnings;
        protected List<Data.Units.OutputSignalPeriod> OutputSignalPeriods;
        protected List<Data.Units.InternalTimeChannel> InternalTimeChannels;
        protected List<Data.Units.ExternalTimeChannel> ExternalTimeChannels;
        protected List<InterlockingCombination> InterlockingCombinations;
        protected List<EBLObject> FanPhaseFaults;
        protected List<OutputGroup> OutputGroups;

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
        protected List<DETLine> _AlarmFromCUInputs;

        protected ControlUnit _ControlUnit;
        protected IDocument _Document;

        /// <summary>
        /// Running slot counter for alarm points, starting at 0. PutAlarmPoints continues from its
        /// current value rather than from zero, so a second call carries on numbering where the
        /// first stopped.
        /// </summary>
        protected int AlarmPointIndex = 0;

        public V3_2_0()
        {
            Inputs = new List<Data.Units.Input>();
            Outputs = new List<Data.Units.Output>();
            Algorithms = new List<Data.Units.Algorithm>();
            AlarmPoints = new List<Data.Units.AlarmPoint>();
            PreAlarmPoints = new List<Data.Units.AlarmPoint>();
            ExternalFaults = new List<Data.Units.ExternalFault>();
            TechnicalWarnings = new List<Data.Units.TechnicalWarning>();
            OutputSignalPeriods = new List<Data.Units.OutputSignalPeriod>();
            InternalTimeChannels = new List<Data.Units.InternalTimeChannel>();
            ExternalTimeChannels = new List<Data.Units.ExternalTimeChannel>();
            InterlockingCombinations = new List<InterlockingCombination>();
            FanPhaseFaults = new List<EBLObject>();
            OutputGroups = new List<OutputGroup>();
        }

        /// <summary>
        /// Appends ICC's items to the working list rather than replacing it, so calling this twice
        /// appends the items again. The list is sorted with
        /// InterlockingCombinationAreaPointComparer before any renumbering.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, Boolean fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            // When renumbering is off, the existing InterlockingIndex values are kept in their
            // sorted order.
            if (fRenumberInterlockingId)
            {
                // Renumbering starts at 0 in sorted order, so three combinations get 0, 1 and 2.
                // The same index is pushed onto the selected input and output, and PutInput later
                // writes that index for interlocking inputs. A ushort counter wraps to 0 after
                // 65535.
                ushort uIndex = 0;
                foreach (InterlockingCombination ic in InterlockingCombinations)
                {
                    ic.InterlockingIndex = uIndex;
                    if (ic.SelectedInput != null)
                        ic.SelectedInput.InterlockingIndex = uIndex;
                    if(ic.SelectedOutput != null)
                        ic.SelectedOutput.InterlockingIndex = uIndex;
                    uIndex++;
                }
            }
        }

        /// <summary>
        /// Keeps only the document's fan phase faults whose ParentControlUnit equals cu, sorts them
        /// with their default comparison, then rewrites Id on those same objects starting from 1.
        /// For example, two matching faults get Id 1 and 2.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject fpf in Doc.FanPhaseFaults)
            {
                if (fpf.ParentControlUnit == cu)
                    FanPhaseFaults.Add(fpf);
            }
            FanPhaseFaults.Sort();
            uint idx = 1;
            foreach (EBLObject fpf in FanPhaseFaults)
            {
                fpf.Id = idx++;
            }
        }

        /// <summary>
        /// Takes every output group in the document, with no control-unit filter, sorts them and
        /// numbers them from 1 in sorted order.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc)
        {
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();
            uint oidx = 1;
            foreach (OutputGroup outputGroup in OutputGroups)
            {
                outputGroup.Id = oidx++;
            }
        }

        /// <summary>
        /// Replaces the list contents, sorts them, and offsets each Id from the document's
        /// MinExternalTimeChannelId. If that minimum were 10, three channels would get 10, 11 and
        /// 12. _Document must be assigned before the call.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint idx = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel etc in ExternalTimeChannels)
            {
                etc.Id = _Document.Constants.MinExternalTimeChannelId + idx++;
            }
        }

        /// <summary>
        /// Appends the document's external faults owned by CU to the caller's list EFS, which is
        /// not cleared first.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU)
                {
                    EFS.Add(ef);
                }
            }
            // SSDIndex is the position in the whole EFS list from 0, so entries already present
            // before the call are renumbered too.
            int iIndex = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = iIndex++;
            }
        }

        /// <summary>
        /// Same pattern as InitExternalFaults: it appends the warnings owned by CU to TWS and then
        /// sets SSDIndex to each entry's position in TWS from 0.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning tw in Doc.TechnicalWarnings)
            {
                if (tw.ParentControlUnit == CU)
                {
                    TWS.Add(tw);
                }
            }
            int iIndex = 0;
            foreach (TechnicalWarning tw in TWS)
            {
                tw.SSDIndex = iIndex++;
            }
        }

        /// <summary>
        /// Numbers the MLAR-flagged short-circuit isolators separately inside every loop of every
        /// control unit, so numbering restarts at 1 for each loop.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    /* Build filtered and ordered enumerate */
                    List<Data.Units.IShortCircuitIsolator> enums = new List<IShortCircuitIsolator>();

                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                            enums.Add((IShortCircuitIsolator)lu);
                    }

                    // OrderBy is a stable sort on SequenceNumber. Units with sequence numbers 7, 3
                    // and 5 get MLARId 3, 1 and 2.
                    enums = enums.OrderBy(x => x.SequenceNumber).ToList();
                    int id = 1;
                    // The cast back to LoopUnit holds because every entry in enums was taken from
                    // l.LoopUnits.
                    foreach (LoopUnit lu in enums)
                    {
                        lu.MLARId = id++;
                    }
                }
            }
        }

        private void Debug(object o)
        {
        }

        /// <summary>
        /// Returns Tools.CRC16 over the Length bytes of D starting at StartIndex.
        /// </summary>
        public UInt16 ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            UInt16 usSum = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(D, StartIndex, Length);

            Debug(string.Format("Computed checksum: {0:X4}", usSum));
            return usSum;
        }

        /// <summary>
        /// Month and Day are always written. A recurring holiday sets the Recurring flag and leaves
        /// Year as it already was in the slot. A non-recurring one keeps only the last two digits
        /// of the year (Year % 100) and leaves Recurring unchanged.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.Common.EBLOneV3_2_0.NationalHoliday NationalHoliday)
        {
            NationalHoliday.Month = (ushort)N.Date.Month;
            NationalHoliday.Day = (ushort)N.Date.Day;
            if (N.Recurring)
                NationalHoliday.Recurring = true;
            else
                NationalHoliday.Year = (ushort)(N.Date.Year % 100);
        }

        /// <summary>
        /// Fills holidays from slot 0 in the order of L, so the array needs at least L.Length
        /// slots.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.Common.EBLOneV3_2_0.NationalHoliday[] holidays)
        {
            uint idx = 0;
            foreach (NationalHoliday theHoliday in L)
            {
                PutNationalHoliday(theHoliday, ref holidays[idx++]);
            }
        }

        /// <summary>
        /// Maps the line type to SSD input codes 1 to 4, and Unused to 0. For a used line,
        /// DETAlarmPoint must be non-null and its SSDIndex must already have been set by
        /// PutAlarmPoints.
        /// </summary>
        protected void PutDETLine(DETLine D, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ZoneLineInput ssd)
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
                    // A type outside the four cases leaves InputType as it was, but the
                    // alarm-point fields below are still written.
                    default: break;
                }
                ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
            else
                ssd.InputType = 0;
        }

        /// <summary>
        /// Writes a board with type code 1 and NMASTLoop 0. D.DETLines needs at least eight
        /// entries, which fill ZoneLineInput1 to ZoneLineInput8 in order.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSD.Common.EBLOneV3_2_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)(D.Id);
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = 1;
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
        /// Writes a board with type code 2 and copies the SSDIndex of the first eight outputs, so
        /// R.Outputs needs at least eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.Common.EBLOneV3_2_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)(R.Id);
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = 2;
            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)(R.Outputs[i].SSDIndex);
            }
        }

        /// <summary>
        /// Writes a board with type code 7. Inputs 0 to 4 go to Input1 to Input5, outputs 0 and 1
        /// go to the voltage outputs, and output 2 goes to the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.Common.EBLOneV3_2_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)(R.Id);
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = 7;
            ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)R.Inputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)R.Inputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)R.Inputs[2].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)R.Inputs[3].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)R.Inputs[4].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Slots are filled from index 0 in collection order. The name text is written to the
        /// current slot before the type test, and iIdx advances only inside the three type
        /// branches.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.Common.EBLOneV3_2_0.ExpansionBoard[] ssd)
        {
            int iIdx = 0;

            foreach (ExpansionBoard eb in Boards)
            {
                PutString(UTF8, eb.Name, ref ssd[iIdx].Text, 40, true);

                if (eb is DET4580) PutDET4580((DET4580)eb, ref ssd[iIdx++]);
                else if (eb is RE4581) PutRE4581((RE4581)eb, ref ssd[iIdx++]);
                else if (eb is GFBP4583) PutGFBP4583((GFBP4583)eb, ref ssd[iIdx++]);
            }
        }

        /// <summary>
        /// IO matrix boards are placed straight after the expansion boards in the same array, loop
        /// by loop. With 3 expansion boards and loops holding 2 and 1 IO matrix boards, they land
        /// in slots 3, 4 and 5.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU, ref SSD.Common.EBLOneV3_2_0.ExpansionBoard[] ssd)
        {
            int iIdx = CU.ExpansionBoards.Count;

            foreach (Loop l in CU.Loops)
            {
                foreach (IOMatrixBoard b in l.IOMatrixBoards)
                {
                    PutIOMatrixBoard(b, ref ssd[iIdx++]);
                }
            }
        }

        /// <summary>
        /// The SSD type code comes from IOMatrixBoardTypeToSSDType, and NMASTLoop takes
        /// B.Parent.Id. For each branch, B.Device must be the matching device class or the cast
        /// throws.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.Common.EBLOneV3_2_0.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric IOMatrixBoardGeneric = (IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Generic inputs and outputs are placed at the slot given by each item's own Id,
                // not by its list position. Any slot that no item names keeps its previous value.
                for (int idx = 0; idx < IOMatrixBoardGeneric.Outputs.Count; idx++)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[IOMatrixBoardGeneric.Outputs[idx].Id] = (ushort)IOMatrixBoardGeneric.Outputs[idx].SSDIndex;
                for (int idx = 0; idx < IOMatrixBoardGeneric.Inputs.Count; idx++)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[IOMatrixBoardGeneric.Inputs[idx].Id] = (ushort)IOMatrixBoardGeneric.Inputs[idx].SSDIndex;
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl IOMatrixBoardFanControl = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Each fan slot, indexed by FanControl Id, receives SystemGlobalFanControlId, the
                // same number PutInput writes for fan phase fault inputs.
                for (int idx = 0; idx < IOMatrixBoardFanControl.FanControls.Count; idx++)
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[IOMatrixBoardFanControl.FanControls[idx].Id] = IOMatrixBoardFanControl.FanControls[idx].SystemGlobalFanControlId;
            }
            else
            {
                // Any board type other than Generic or FanControl is treated as zone control, and
                // Zones must hold at least 16 entries.
                IOMatrixBoardZoneControl IOMatrixBoardZoneControl = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int idx = 0; idx < 16; idx++)
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[idx] = (ushort)IOMatrixBoardZoneControl.Zones[idx];
            }
        }

        /// <summary>
        /// Generic maps to 4, FanControl to 5 and any other type to 6. These codes sit alongside
        /// the 1, 2 and 7 used by the expansion board writers.
        /// </summary>
        protected UInt16 IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
                return 4;
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                return 5;
            else
                return 6;
        }

        /// <summary>
        /// A CU value of 30 or more is ignored without error. Type is truncated to its low byte, so
        /// 258 would be stored as 2.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
                arr[CU] = (byte)Type;
        }

        /// <summary>
        /// HausAlarm is always written as false. A missing time channel is written as 0 in each of
        /// the three time-channel fields.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            if (theAlarmPoint.DisableTimeChannel != null) SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            else SSDAP.DisableTimeChannel = 0;
            if (theAlarmPoint.AlertAnnunciationTimeChannel != null) SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            else SSDAP.AlertAnnunciation = 0;
            if (theAlarmPoint.TwoUnitDependentTimeChannel != null) SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            else SSDAP.DependentTimeChannel = 0;
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Every alarm point is given an SSDIndex, even one that falls past the end of ssdaps. With
        /// two slots and three points, the indexes are 0, 1 and 2, and only the first two slots are
        /// written.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.AlarmPoint[] ssdaps)
        {
            foreach(AlarmPoint tap in AlarmPoints)
            {
                tap.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(tap, ref ssdaps[AlarmPointIndex], theStringConverter);

                }
                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Gives each pre-alarm point the SSDIndex of the first alarm point that has the same Zone
        /// and Address. A pre-alarm point with no match keeps its old index. This must run after
        /// PutAlarmPoints has assigned the indexes.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach(AlarmPoint ap in PreAPS)
            {
                AlarmPoint tap = null;

                foreach(AlarmPoint tap2 in AlarmPoints)
                {
                    if (ap.Zone == tap2.Zone && ap.Address == tap2.Address)
                    {
                        tap = tap2;
                        break;
                    }
                }

                if (tap != null)
                    ap.SSDIndex = tap.SSDIndex;
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name, so the list passed in is what gets
        /// written. FaultNumber is Id + 1, so Id 0 becomes 1; PutInput uses the same offset for
        /// external programmable text fault inputs.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.Common.EBLOneV3_2_0.ExternalFault[] ssdfaults)
        {
            uint idx = 0;

            foreach(ExternalFault ef in ExternalFaults)
            {
                ssdfaults[idx].FaultNumber = (ushort)(ef.Id + 1);
                PutString(theStringConverter, ef.Text, ref ssdfaults[idx].Text, 40, true);
                idx++;
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name. TechnicalWarningNumber is Id + 1,
        /// matching the Trigger.Id + 1 that PutInput writes for technical warning inputs. The
        /// display, latch and buzzer flags are copied unchanged.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.Common.EBLOneV3_2_0.TechnicalWarning[] ssdtw)
        {
            uint idx = 0;

            foreach (TechnicalWarning tw in TechnicalWarnings)
            {
                ssdtw[idx].TechnicalWarningNumber = (ushort)(tw.Id + 1);
                PutString(theStringConverter, tw.Text, ref ssdtw[idx].Text, 40, true);
                ssdtw[idx].DisplayOnMainScreen = tw.DisplayOnMainScreen;
                ssdtw[idx].Latched = tw.Latched;
                ssdtw[idx].Buzzer = tw.Buzzer;
                idx++;
            }
        }

        /// <summary>
        /// Text, type and activation are always written. The supervision flags are written only for
        /// SupervisedInput. Parameter fields are then set by the first matching category, and an
        /// input type matching none of the cases leaves them untouched.
        /// </summary>
        public void PutInput(Input theInput, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.GeneralInput ssdinp)
        {
            PutString(UTF8, theInput.Name, ref ssdinp.Text, 40, true);
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            if( theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }
            // Alarm and pre-alarm inputs are checked first, so the type-id tests below only apply
            // to other inputs. Parameter1 is the trigger's SSDIndex, so the alarm indexes must
            // already be assigned.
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
                // The value comes from ArrangeInterlockingCombinations when renumbering is on.
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
                return;
            }
            if (theInput.Type.Id == Input.TypeExternalTimeChannelInput)
            {
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
                return;
            }
            if (theInput.Type.Id == Input.TypeActivateOutputInput)
            {
                // Trigger must be a TriggerActivateOutput whose selected output has a LoopUnit
                // parent. Parameter1 packs the loop-unit Id into the low bits, the parent Id
                // shifted by 8 and the control-unit Id shifted by 10. For example, 5, 2 and 1 give
                // 5 | 512 | 1024 = 1541. The fields stay separate only while the loop-unit Id is
                // below 256 and the parent Id is below 4.
                TriggerActivateOutput tao = theInput.Trigger as TriggerActivateOutput;
                LoopUnit lu = tao.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (ushort)(tao.SelectedOutput.Id);
                ssdinp.Parameter1 = (ushort)((lu.Id) | (lu.Parent.Id << 8) | (lu.ParentControlUnit.Id << 10));
                return;
            }
            if (theInput.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
            {
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
                return;
            }
            if (theInput.Type.Id == Input.TypeTechnicalWarningInput)
            {
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
                return;
            }
            if (theInput.Type.Id == Input.TypeFanPhaseFault)
            {
                if (theInput.Trigger != null)
                {
                    // Tag must hold a FanControl, whose SystemGlobalFanControlId matches the value
                    // written into the fan control board's Fans slots.
                    FanControl fc = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = fc.SystemGlobalFanControlId;
                }
                else
                    ssdinp.Parameter1 = 0;

                return;
            }
            if (theInput.Type.Id == Input.TypeFanPhaseFault_2_6)
            {
                // Here the trigger Id is written with no +1 offset, unlike the fault and warning
                // inputs above.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                else
                    ssdinp.Parameter1 = 0;

                return;
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name. Inputs fill slots from 0 in list order,
        /// so ssdinp needs at least Inputs.Count slots.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.GeneralInput[] ssdinp)
        {
            uint idx = 0;
            foreach (Input inp in Inputs)
            {
                PutInput(inp, ref ssdinp[idx++]);
            }
        }

        /// <summary>
        /// All four times are copied first, and the type then zeroes the ones it does not use. Type
        /// 1 keeps PulseWidth and RepeatTime, type 2 keeps only PulseWidth, type 3 keeps only
        /// DelayTime, type 4 zeroes only OffDelayTime, type 5 keeps DelayTime and PulseWidth, and
        /// type 6 keeps only OffDelayTime. Types outside 0 to 6 keep all four values.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.Common.EBLOneV3_2_0.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)(osp.DelayTime);
            ssdosp.PulseWidth = (ushort)(osp.PulseLength);
            ssdosp.RepeatTime = (ushort)(osp.PulseOff);
            ssdosp.OffDelayTime = (ushort)(osp.DeActivation);
            switch(osp.Type)
            {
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
                // For example, type 3 with a DelayTime of 10 and a PulseLength of 4 is written as
                // DelayTime 10, with the pulse, repeat and off-delay times all 0.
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

    }
}
