/*
 * Collects the objects that belong to one control unit from an IDocument into the list fields,
 * sorts them, and gives them consecutive ids or SSD indexes. It then copies them by ref into
 * SSDV3_1_0 structures: expansion and IO matrix boards, alarm points, holidays, external faults
 * and technical warnings. The Put methods read SSDIndex values assigned earlier, so their order
 * matters. PutAlarmPoints runs before PutDETLine and UpdatePreAlarmPointSSDIndexes, which copy the
 * indexes it assigns. PutExpansionBoards runs before PutIOMatrixBoards, which continues filling
 * the same board array.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSDWriter.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using static BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.SSD;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using SSDV3_1_0 = BRARINIA.ZENRELIA.SSD.V3_1_0;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_1_0 : ISSDWriter
    {
        /// <summary>
        /// Working lists, one per category. The constructor creates them empty. Every Arrange and
        /// Init method except ArrangeExternalTimeChannels appends without clearing, so each call
        /// adds to whatever earlier calls left.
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
        protected List<OutputGroup> OutputGroups;
        protected ControlUnit _ControlUnit;
        protected IDocument _Document;
        /// <summary>
        /// Next free alarm point slot, counted across both SSD alarm point arrays. PutAlarmPoints
        /// advances it and never resets it, so a second call continues numbering after the first.
        /// </summary>
        protected int AlarmPointIndex = 0;
        protected List<DETLine> _AlarmFromCUInputs;
        /// <summary>
        /// Wraps _DownloadSSDBackup, which starts as true until set.
        /// </summary>
        public bool DownloadSSDBackup
        {
            get
            {
                return _DownloadSSDBackup;
            }
            set
            {
                _DownloadSSDBackup = value;
            }
        }
        private bool _DownloadSSDBackup = true;

        protected ushort[] _AccessCodes = new ushort[] {
            0xFE00, // (read) restricted to output groups
            0x0001, // (read) user level 1 codes
            0x0730, // (read) user level 2 codes
            0xFFFF, // (write) restricted to output groups
            0x0601, // (write) user level 1 codes
            0x05F0, // (write) user level 2 codes
            0xFFFF, // (bypass) disable restricted to output groups
            0xFFFF, // (bypass) restricted to output groups
            0x1DFF // (bypass) restricted to output groups
        };
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        /// <summary>
        /// Creates every working list empty so the Arrange and Init methods can append to them
        /// without null checks.
        /// </summary>
        public V3_1_0()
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
            OutputGroups = new List<OutputGroup>();
        }

        /// <summary>
        /// Appends the items of ICC and sorts the whole list with
        /// InterlockingCombinationAreaPointComparer. When fRenumberInterlockingId is set, it
        /// numbers the combinations from 0 in sorted order and copies each number onto the selected
        /// input and output. Example: three combinations sorted as C, A, B get indexes 0, 1, 2, and
        /// so do their inputs and outputs. Doc is not read.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            if (fRenumberInterlockingId)
            {
                ushort id = 0;
                foreach (InterlockingCombination ic in InterlockingCombinations)
                {
                    ic.InterlockingIndex = id;
                    if (ic.SelectedInput != null)
                    {
                        ic.SelectedInput.InterlockingIndex = id;
                    }
                    if (ic.SelectedOutput != null)
                    {
                        ic.SelectedOutput.InterlockingIndex = id;
                    }
                    id++;
                }
            }
        }

        /// <summary>
        /// Keeps only the fan phase faults whose ParentControlUnit is cu and sorts them. It then
        /// numbers them from 1, unlike the interlocking indexes, which start at 0. Example: if cu
        /// owns two of five faults, those two get ids 1 and 2.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject ff in Doc.FanPhaseFaults)
            {
                if (ff.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(ff);
                }
            }
            // List.Sort without a comparer uses the default ordering of EBLObject. It throws
            // InvalidOperationException if the items are not comparable.
            FanPhaseFaults.Sort();
            uint id = 1;
            foreach (EBLObject ff in FanPhaseFaults)
            {
                ff.Id = id;
                id++;
            }
        }

        /// <summary>
        /// First numbers all of the document's output groups from 1 in sorted order. It then walks
        /// both display unit collections of every control unit. For each 5054 general control
        /// panel, it copies the investigation and acknowledge times from its output-group subpanels
        /// onto the group with the same Id. The lookup matches on Id after the renumbering above.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc)
        {
            void ArrangeDisplayUnits(DisplayUnitCollection dus)
            {
                foreach (DisplayUnit du in dus)
                {
                    DisplayUnit5054GeneralControlPanel du5054 = du as DisplayUnit5054GeneralControlPanel;
                    if (du5054 != null)
                    {
                        foreach (DU5054SubPanel sp in du5054.SubPanels)
                        {
                            // Only subpanels of type OutputGroup that name a real group are used;
                            // subpanels set to NoOutputGroupId are skipped.
                            if ((sp.Type == eSubPanel.OutputGroup) && (((EBLObject)sp.SubPanelOutputGroup).Id != OutputGroup.NoOutputGroupId))
                            {
                                OutputGroup sop = doc.OutputGroups.FirstOrDefault(gr => gr.Id == ((EBLObject)sp.SubPanelOutputGroup).Id);
                                // InvestigationTime is multiplied by 60, so a subpanel value of 3
                                // is stored as 180. AcknowledgeTime is copied unscaled.
                                sop.InvestigationTime = sp.InvestigationTime * 60;
                                sop.AcknowledgeTime = sp.AcknowledgeTime;
                            }
                        }
                    }
                }
            }

            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();
            uint id = 1;
            foreach (OutputGroup og in OutputGroups)
            {
                og.Id = id;
                id++;
            }
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                ArrangeDisplayUnits(cu.DisplayUnits);
                ArrangeDisplayUnits(cu.DisplayUnits2);
            }
        }

        /// <summary>
        /// Unlike the other Arrange methods, this one clears the list first, so it replaces the
        /// list rather than appending to it. The sorted channels get consecutive ids starting at
        /// _Document.Constants.MinExternalTimeChannelId. Example: with a minimum of M, three
        /// channels get M, M+1 and M+2. _Document must be set before the call.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint id = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel tc in ExternalTimeChannels)
            {
                tc.Id = _Document.Constants.MinExternalTimeChannelId + id;
                id++;
            }
        }

        /// <summary>
        /// Appends the document's external faults of CU to the caller's EFS in document order,
        /// without sorting. It then numbers SSDIndex 0, 1, 2 and so on over the whole of EFS,
        /// including entries it already held.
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
            int EFSIndex = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = EFSIndex;
                EFSIndex++;
            }
        }

        /// <summary>
        /// Same pattern as InitExternalFaults: it appends the technical warnings of CU in document
        /// order, then indexes the whole list from 0.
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
            int TWSIndex = 0;
            foreach (TechnicalWarning tw in TWS)
            {
                tw.SSDIndex = TWSIndex;
                TWSIndex++;
            }
        }

        /// <summary>
        /// Walks every loop of every control unit in the document and collects its MLAR short
        /// circuit isolators for the numbering below.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop lp in cu.Loops)
                {
                    List<IShortCircuitIsolator> IL = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lu in lp.LoopUnits)
                    {
                        // The is-check keeps the cast below from throwing for MLAR units that do
                        // not implement IShortCircuitIsolator.
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                        {
                            IL.Add((IShortCircuitIsolator)lu);
                        }
                    }
                    // MLAR ids restart at 1 on every loop, in ascending sequence number. A unit
                    // flagged MLAR that is not IShortCircuitIsolator is left out.
                    IL = IL.OrderBy(x => x.SequenceNumber).ToList();
                    int MLARId = 1;
                    foreach (IShortCircuitIsolator ssc in IL)
                    {
                        ((LoopUnit)ssc).MLARId = MLARId++;
                    }
                }
            }
        }

        private void Debug(Object o)
        {
        }
        /// <summary>
        /// Delegates to Tools.CRC16 and returns its 16-bit result unchanged.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The checksum covers Length bytes of D beginning at StartIndex.
            ushort chk = Tools.CRC16(D, StartIndex, Length);
            Debug(string.Format("Computed checksum: {0:X4}", chk));
            return chk;
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday sets Recurring and leaves Year as
        /// it was in h. A one-off holiday stores only the last two digits of its year, so a year
        /// ending in 07 is stored as 7.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N,ref SSDV3_1_0.NationalHoliday h)
        {
            h.Month = (ushort)N.Date.Month;
            h.Day = (ushort)N.Date.Day;
            if (N.Recurring)
            {
                h.Recurring = true;
            } else
            {
                h.Year = (ushort)(N.Date.Year % 100);
            }
        }
        /// <summary>
        /// Fills holidays from index 0 in the order of L. The holidays array needs at least
        /// L.Length entries, otherwise the indexing throws IndexOutOfRangeException. Slots past
        /// L.Length are left untouched.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSDV3_1_0.NationalHoliday[] holidays)
        {
            uint NextH = 0;
            foreach (NationalHoliday N in L)
            {
                PutNationalHoliday(N, ref holidays[NextH++]);
            }
        }

        /// <summary>
        /// Maps the line type to SSD input type 1 to 4 (Conventional, EX, EOLResistor,
        /// AlarmFromCU), or 0 for Unused. For any used line it also copies the alarm point's
        /// SSDIndex and Delayed flag. DETAlarmPoint must therefore be non-null and already indexed
        /// by PutAlarmPoints. A used type outside the four cases leaves InputType as it was but
        /// still writes the alarm fields.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSDV3_1_0.ZoneLineInput ssd) 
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
                ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
            else {
                ssd.InputType = 0; // Nothing is used
            }
        }

        /// <summary>
        /// Writes board type 1 with NMASTLoop 0 and sends the eight DETLines, in order, to zone
        /// line inputs 1 to 8. DETLines must hold at least eight entries.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSDV3_1_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)D.Id;
            ssd.NMASTLoop = 0;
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
        /// Writes board type 2. Each of the eight output slots gets the SSDIndex of the output at
        /// the same position, narrowed to ushort, so the board needs eight outputs.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSDV3_1_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = 2;
            for (int k = 0; k < 8; k++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[k] = (ushort)R.Outputs[k].SSDIndex;
            }
        }

        /// <summary>
        /// Writes board type 7. The five inputs go to Input1 to Input5, outputs 0 and 1 to the two
        /// voltage outputs, and output 2 to the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSDV3_1_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0;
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
        /// Writes boards in collection order. Only DET4580, RE4581 and GFBP4583 take a slot; any
        /// other board type is passed over without using one. Example: DET4580, another type,
        /// RE4581 fill ssd[0] and ssd[1].
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSDV3_1_0.ExpansionBoard[] ssd)
        {
            int NextB = 0; // NOTE: Boards is half-populated, so we use a separate counter.

            foreach (ExpansionBoard B in Boards)
            {
                if (B is DET4580)
                {
                    PutDET4580(B as DET4580, ref ssd[NextB++]);
                } else
                if (B is RE4581)
                {
                    PutRE4581(B as RE4581, ref ssd[NextB++]);
                } else
                if (B is GFBP4583)
                {
                    PutGFBP4583(B as GFBP4583, ref ssd[NextB++]);
                }
            }
        }
        /// <summary>
        /// IO matrix boards from all loops follow one after another in loop order. Example: with
        /// three expansion boards and two IO boards, the IO boards go to ssd[3] and ssd[4]. Slots
        /// that skipped board types did not fill stay as they were.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU, ref SSDV3_1_0.ExpansionBoard[] ssd)
        {
            // Continue putting the IO Matrix Boards where the expansion boards left.
            int NextB = CU.ExpansionBoards.Count;

            foreach (Loop lap in CU.Loops)
            {
                foreach (IOMatrixBoard B in lap.IOMatrixBoards)
                {
                    PutIOMatrixBoard(B, ref ssd[NextB++]);
                }
            }
        }
        /// <summary>
        /// The SSD type comes from IOMatrixBoardTypeToSSDType, and NMASTLoop is the parent loop's
        /// Id, where plain expansion boards use 0. B.Device must be the class that matches
        /// BoardType, or the cast throws InvalidCastException.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref SSDV3_1_0.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort)B.Parent.Id;

            switch (B.BoardType)
            {
                case IOMatrixBoard.eBoardType.Generic:
                    {
                        IOMatrixBoardGeneric IOB = (IOMatrixBoardGeneric)B.Device;
                        ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                        for (int k = 0; k < IOB.Outputs.Count; k++)
                        {
                            // Slots are addressed by each output's or input's Id, not by list
                            // position, so every Id must fall inside the array. Slots that no item
                            // names keep their earlier values.
                            ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)IOB.Outputs[k].Id] = (ushort)IOB.Outputs[k].SSDIndex;
                        }
                        for (int k = 0; k < IOB.Inputs.Count; k++)
                        {
                            ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)IOB.Inputs[k].Id] = (ushort)IOB.Inputs[k].SSDIndex;
                        }
                    }
                    break;
                case IOMatrixBoard.eBoardType.FanControl:
                    {
                        IOMatrixBoardFanControl IOB = (IOMatrixBoardFanControl)B.Device;
                        ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                        for (int k = 0; k < IOB.FanControls.Count; k++)
                        {
                            // Fan slots hold SystemGlobalFanControlId rather than an SSD index.
                            ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)IOB.FanControls[k].Id] = (ushort)IOB.FanControls[k].SystemGlobalFanControlId;
                        }
                    }
                    break;
                // Any board type other than Generic and FanControl is written as zone control,
                // which matches the type 6 that IOMatrixBoardTypeToSSDType returns for it.
                default:
                    {
                        IOMatrixBoardZoneControl IOB = (IOMatrixBoardZoneControl)B.Device;
                        ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                        // Exactly 16 zones are copied, so IOB.Zones needs at least 16 entries.
                        for (int k = 0; k < 16; k++)
                        {
                            ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[k] = (ushort)IOB.Zones[k];
                        }
                    }
                    break;
            }
        }
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return 4;
            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return 5;
            return 6;
        }
        /// <summary>
        /// Stores Type as a byte at position CU. A CU of 30 or more is ignored without error, so
        /// only positions 0 to 29 are written. Type is cut to its low byte, so 258 becomes 2.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }

        /// <summary>
        /// Copies the address, zone and flags. Each of the three time channel references becomes 0
        /// when it is absent. HausAlarm is always written as false. The free text is converted
        /// through theStringConverter into Text.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSDV3_1_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false; // Obsolete in 3.1.0. Use AlertAnnunciationTimeChannel ref. 
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            if (theAlarmPoint.DisableTimeChannel != null)
                SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            else
                SSDAP.DisableTimeChannel = 0;
            if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
                SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            else
                SSDAP.AlertAnnunciation = 0;
            if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
                SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            else
                SSDAP.DependentTimeChannel = 0;
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }
        /// <summary>
        /// Numbers alarm points continuously across two arrays. Indexes below ssdaps.Length go to
        /// ssdaps, and later ones go to ssdaps2 at the index minus that length. Example: with
        /// ssdaps.Length 512, index 512 lands in ssdaps2[0]. Each point's SSDIndex is the combined
        /// index, which PutDETLine and UpdatePreAlarmPointSSDIndexes read later. More points than
        /// both arrays hold throws IndexOutOfRangeException.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSDV3_1_0.AlarmPoint[] ssdaps, ref SSDV3_1_0.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint AP in AlarmPoints)
            {
                AP.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
                } else
                {
                    PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
                }
                AlarmPointIndex++;
            }
        }
        /// <summary>
        /// Gives each pre-alarm point the SSDIndex of the first alarm point with the same Zone and
        /// Address. A point with no match keeps its old SSDIndex. It runs after PutAlarmPoints so
        /// the copied indexes are the ones actually written. Work grows with the number of
        /// pre-alarm points times the number of alarm points.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint P in PreAPS)
            {
                AlarmPoint found = null;

                foreach (AlarmPoint C in AlarmPoints)
                {
                    if ((P.Zone == C.Zone) && (P.Address == C.Address))
                    {
                        found = C;
                        break;
                    }
                }
                if (found != null) P.SSDIndex = found.SSDIndex;
            }
        }
        /// <summary>
        /// Writes faults into consecutive slots from 0 in list order. FaultNumber is Id + 1, so Id
        /// 0 becomes 1. ssdfaults needs at least as many slots as the list has faults.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSDV3_1_0.ExternalFault[] ssdfaults)
        {
            uint NextFault = 0;
            foreach (ExternalFault E in ExternalFaults)
            {
                ssdfaults[NextFault].FaultNumber = (ushort)(E.Id + 1);
                PutString(theStringConverter, E.Text, ref ssdfaults[NextFault].Text, 40, true);
                NextFault++;
            }
        }

        /// <summary>
        /// Same slot and numbering rule as PutExternalFaults, with TechnicalWarningNumber equal to
        /// Id + 1. It also copies the main screen, latched and buzzer flags.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSDV3_1_0.TechnicalWarning[] ssdtw)
        {
            uint NextW = 0;
            foreach (TechnicalWarning W in TechnicalWarnings)
            {
                ssdtw[NextW].TechnicalWarningNumber = (ushort)(W.Id + 1);
                PutString(theStringConverter, W.Text, ref ssdtw[NextW].Text, 40, true);
                ssdtw[NextW].DisplayOnMainScreen = W.DisplayOnMainScreen;
                ssdtw[NextW].Latched = W.Latched;
                ssdtw[NextW].Buzzer = W.Buzzer;
                NextW++;
            }
        }
    }
}
