/*
 * Converts the document's fire-alarm configuration objects into fixed-layout SSD V3_4_0
 * structures. The Arrange and Init methods first gather objects from the document into this
 * instance's lists, sort them and give each a sequential Id, InterlockingIndex, SSDIndex or
 * MLARId. The Put methods then copy fields and those numbers into SSD structs and arrays that the
 * caller passes by ref. Order matters: alarm points must be written before DET lines and pre-alarm
 * points read their SSDIndex, and the board writers copy the SSDIndex values their inputs and
 * outputs already hold. AlarmPointIndex is shared state that keeps counting across calls to
 * PutAlarmPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        #region Fields

        private SSD.V3_4_0.EBL512G3SSD _SSD = new SSD.V3_4_0.EBL512G3SSD(0);

        protected List<Input> Inputs;
        protected List<Output> Outputs;
        protected List<Algorithm> Algorithms;
        /// <summary>
        /// AlarmPoints is the source for PutAlarmPoints and the table that
        /// UpdatePreAlarmPointSSDIndexes searches by Zone and Address.
        /// </summary>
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

        private bool _DownloadSSDBackup = true;

        protected ControlUnit _ControlUnit;
        protected BRARINIA.ZENRELIA.Data.IDocument _Document;
        /// <summary>
        /// Holds the next free alarm-point slot. PutAlarmPoints never resets it, so a second call
        /// continues numbering after the first instead of starting again at 0.
        /// </summary>
        protected int AlarmPointIndex = 0;

        protected ushort[] _AccessCodes = new ushort[] { 0xFE00, 0x0001, 0x0730, 0xFFFF, 0x0601, 0x05F0, 0xFFFF, 0xFFFF, 0x1DFF };

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        protected List<DETLine> _AlarmFromCUInputs;

        #endregion

        // –––––––––––========= CONSTRUCTOR ========–––––––––––
        public EBL512G_V3_4_0()
        {
            // Every list starts empty so the Arrange methods can append without null checks.
            // ArrangeExternalTimeChannels is the only one that clears its list first, so each
            // other Arrange call adds to whatever earlier calls left behind.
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
        /// Arrange Interlocking Combinations according to internal EBLWin algorithm
        /// </summary>
        public void ArrangeInterlockingCombinations(Data.IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            // All combinations are appended and then sorted by area and point, so the numbering
            // below follows that order rather than the collection's order.
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId)
            {
                // The same index goes to the combination and to its selected input and output, so
                // all three refer to one SSD slot. A null selection is skipped. For example, three
                // sorted combinations get 0, 1 and 2. When the flag is false, existing indexes are
                // kept even though the list order changes.
                ushort ssdId = 0;
                foreach (InterlockingCombination ic in InterlockingCombinations)
                {
                    ic.InterlockingIndex = ssdId;

                    if (ic.SelectedInput != null)
                        ic.SelectedInput.InterlockingIndex = ssdId;
                    if (ic.SelectedOutput != null)
                        ic.SelectedOutput.InterlockingIndex = ssdId;

                    ssdId++;
                }
            }
        }

        /// <summary>
        /// Arrange FanPhaseFaults. These are not ordered by the system (and can contain any number of Fans from any CU) so we need to sort them by
        /// their Area&Point numbers first.
        /// </summary>
        public void ArrangeFanPhaseFaults(Data.IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject ipf in Doc.FanPhaseFaults)
            {
                // Keeps only the fan phase faults whose ParentControlUnit equals cu; faults that
                // belong to other control units are ignored.
                if (ipf.ParentControlUnit == cu)
                    FanPhaseFaults.Add(ipf);
            }

            FanPhaseFaults.Sort();

            // Ids are 1-based and follow the sorted order, so the first fault gets 1 and the third
            // gets 3.
            uint ssdId = 1;
            foreach (EBLObject ipf in FanPhaseFaults)
                ipf.Id = ssdId++;
        }

        /// <summary>
        /// Arrange OutputGroups
        /// </summary>
        public void ArrangeOutputGroups(Data.IDocument doc)
        {
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();

            // Numbering runs across every output group in the document, not per control unit,
            // starting at 1.
            uint ssdId = 1;
            foreach (OutputGroup og in OutputGroups)
                og.Id = ssdId++;

            // Re-arrange Investigation and Acknowledge time
            // need for SSD... control panels store this value in different properties
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                // Both display unit collections of each control unit are scanned, because a
                // general control panel can sit in either one.
                ArrangeDisplayUnits(cu.DisplayUnits);
                ArrangeDisplayUnits(cu.DisplayUnits2);
            }

            void ArrangeDisplayUnits(DisplayUnitCollection dus)
            {
                foreach (DisplayUnit du in dus)
                {
                    if (du is DisplayUnit5054GeneralControlPanel gcp)
                    {
                        foreach (DU5054SubPanel sp in gcp.SubPanels)
                        {
                            // Only sub-panels of type OutputGroup with an assigned group are
                            // processed; any other sub-panel leaves the output groups unchanged.
                            if (sp.Type == eSubPanel.OutputGroup && sp.SubPanelOutputGroup.Id != OutputGroup.NoOutputGroupId)
                            {
                                var og = doc.OutputGroups.FirstOrDefault(gr => gr.Id == sp.SubPanelOutputGroup.Id);

                                // The sub-panel's investigation time is multiplied by 60, so a
                                // value of 3 becomes 180. The acknowledge time is copied
                                // unchanged.
                                og.InvestigationTime = sp.InvestigationTime * 60;
                                og.AcknowledgeTime = sp.AcknowledgeTime;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills the list so repeated calls do not pile up. Ids start at
        /// _Document.Constants.MinExternalTimeChannelId and rise by one in sorted order: a minimum
        /// of 5 gives 5, 6, 7. _Document must be set before this method is called.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint ssdId = 0;

            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel tc in ExternalTimeChannels)
                tc.Id = _Document.Constants.MinExternalTimeChannelId + ssdId++;
        }

        /// <summary>
        /// Appends this control unit's external faults to the caller's list EFS without clearing
        /// it. It then numbers every entry in EFS from 0, including any that were already there.
        /// </summary>
        public void InitExternalFaults(Data.IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU)
                    EFS.Add(ef);
            }

            int i = 0;
            foreach (ExternalFault ef in EFS)
                ef.SSDIndex = i++;
        }

        /// <summary>
        /// Works the same way as InitExternalFaults: it appends the warnings of CU to TWS and then
        /// gives every entry in TWS an SSDIndex from 0 upward.
        /// </summary>
        public void InitTechnicalWarnings(Data.IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning tw in Doc.TechnicalWarnings)
            {
                if (tw.ParentControlUnit == CU)
                    TWS.Add(tw);
            }

            int i = 0;
            foreach (TechnicalWarning ef in TWS)
                ef.SSDIndex = i++;
        }

        /// <summary>
        /// For each loop, only units with MLAR set that also implement IShortCircuitIsolator are
        /// numbered. They are ordered by SequenceNumber and given MLARId 1..n, and the count
        /// restarts for every loop. Sequence numbers 7, 3 and 9 give MLARIds 2, 1 and 3. Units that
        /// are not selected keep their previous MLARId.
        /// </summary>
        public void InitMLAR(Data.IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    // get alle SCI's from current loop that have MLAR functionality on
                    List<IShortCircuitIsolator> MLARLoopUnits = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                            MLARLoopUnits.Add((IShortCircuitIsolator)lu);
                    }

                    MLARLoopUnits = MLARLoopUnits.OrderBy(x => x.SequenceNumber).ToList();

                    int counter = 1; // counter starts with 1
                    foreach (var lu in MLARLoopUnits)
                    {
                        ((LoopUnit)lu).MLARId = counter++;
                    }
                }
            }
        }

        private void Debug(object o)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the downloaded SSD is stored as a backup in the SSD archive and named <see cref="DocumentInfo.SSDFileName"/> after download has been ended.
        /// Default value is <c>true</c>.
        /// </summary>
        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }

        /// <summary>
        /// CheckSum, which makes sure that SSD is correct.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort checksum = Tools.CRC16(D, StartIndex, Length);

            Debug(String.Format("Computed checksum: {0:X4}", checksum));
            return checksum;
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday sets the flag and leaves Year as
        /// it was. A non-recurring holiday stores a two-digit year (2024 becomes 24) and leaves
        /// Recurring untouched.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V3_4_0.NationalHoliday h)
        {
            h.Month = (ushort)N.Date.Month; //97
            h.Day = (ushort)N.Date.Day; // 96
            if (N.Recurring)
            {
                h.Recurring = true; // 063
            }
            else
            {
                h.Year = (ushort)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Holidays fill holidays[0..] in the order of L. The target array must be at least as long
        /// as L, or the indexing throws.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V3_4_0.NationalHoliday[] holidays)
        {
            uint i = 0;
            foreach (var nh in L)
            {
                PutNationalHoliday((NationalHoliday)nh, ref holidays[i++]);
            }
        }

        /// <summary>
        /// Maps line types to codes: NoLine to 0, Unchecked to 1, Checked to 2, CheckedDoubleEOL to
        /// 3 and End to 4. Any other type leaves InputType unchanged but still writes the
        /// alarm-point fields. For NoLine, the alarm-point fields are left as they were.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSD.V3_4_0.ZoneLineInput ssd)
        {
            if (D.LineType != eDETLineType.NoLine)
            {
                switch (D.LineType)
                {
                    case eDETLineType.Unchecked:
                        ssd.InputType = 1;
                        break;
                    case eDETLineType.Checked:
                        ssd.InputType = 2;
                        break;
                    case eDETLineType.CheckedDoubleEOL:
                        ssd.InputType = 3;
                        break;
                    case eDETLineType.End:
                        ssd.InputType = 4;
                        break;
                }
                // Reads the SSDIndex of the line's alarm point, so PutAlarmPoints must already
                // have run. A null DETAlarmPoint throws here.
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
        /// Writes board type 1 with NMASTLoop 0, whereas IO matrix boards store their loop id
        /// there. D.DETLines needs at least eight entries, which map in order onto ZoneLineInput1
        /// through ZoneLineInput8.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSD.V3_4_0.ExpansionBoard ssd)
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
        /// Writes board type 2 and the SSDIndex of the first eight outputs into slots 0 to 7.
        /// R.Outputs must hold at least eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.V3_4_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = 2;

            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Writes board type 7. Inputs 0 to 4 fill Input1 to Input5, outputs 0 and 1 are the
        /// voltage outputs, and output 2 is the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V3_4_0.ExpansionBoard ssd)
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
        /// A board of any other type is skipped without using a slot, because i only advances when
        /// a board is written. The written boards are therefore packed from index 0.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V3_4_0.ExpansionBoard[] ssd)
        {
            int i = 0;
            foreach (var b in Boards)
            {
                if (b is DET4580)
                {
                    PutDET4580(b as DET4580, ref ssd[i++]);
                }
                else if (b is RE4581)
                {
                    PutRE4581(b as RE4581, ref ssd[i++]);
                }
                else if (b is GFBP4583)
                {
                    PutGFBP4583(b as GFBP4583, ref ssd[i++]);
                }
            }
        }

        public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V3_4_0.ExpansionBoard[] ssd)
        {
            // IO matrix boards go in the same array directly after the expansion boards, loop by
            // loop. With 3 expansion boards and two loops holding 1 and 2 IO boards, they use
            // slots 3, 4 and 5. This start value assumes every expansion board took one slot in
            // PutExpansionBoards.
            int i = CU.ExpansionBoards.Count; // index field after ExpansionBoards
            foreach (Loop l in CU.Loops)
            {
                foreach (IOMatrixBoard b in l.IOMatrixBoards)
                {
                    PutIOMatrixBoard(b, ref ssd[i++]);
                }
            }
        }

        public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.V3_4_0.ExpansionBoard ssd)
        {
            // Type is 4, 5 or 6 according to the board kind. Address is the board's position on
            // the loop, and NMASTLoop is the id of its parent loop.
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;             // Address (position) on the loop
            ssd.NMASTLoop = (ushort)B.Parent.Id;    // Loop number

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric B4582G = (B.Device as IOMatrixBoardGeneric);

                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;

                // Each output goes into the slot numbered by its own Id, not by its position in
                // the list. A board with few outputs leaves the other slots untouched, and every
                // Id must fall inside the Outputs array.
                for (int i = 0; i < B4582G.Outputs.Count; i++) // IO Matrix Board could have <= 16 Outputs
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[B4582G.Outputs[i].Id] = (ushort)B4582G.Outputs[i].SSDIndex;
                }
                for (int i = 0; i < B4582G.Inputs.Count; i++) // IO Matrix Board must have 16 Inputs
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[B4582G.Inputs[i].Id] = (ushort)B4582G.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl B4582FA = (B.Device as IOMatrixBoardFanControl);

                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < B4582FA.FanControls.Count; i++)
                {
                    // The fan slot chosen by the fan control's Id receives its system-wide fan
                    // control id rather than an SSD index.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[B4582FA.FanControls[i].Id] = B4582FA.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else // B.BoardType == IOMatrixBoard.eBoardType.ZONE_CONTROL
            {
                IOMatrixBoardZoneControl B4582ZC = (B.Device as IOMatrixBoardZoneControl);
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                // All 16 zone entries are copied, so B4582ZC.Zones must hold at least 16 values.
                for (int i = 0; i < 16; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)B4582ZC.Zones[i];
            }
        }

        /// <summary>
        /// Generic boards map to 4 and FanControl boards to 5. Every other board type falls through
        /// to 6, matching the zone-control branch in PutIOMatrixBoard.
        /// </summary>
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                return 4;
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                return 5;
            }
            else // B.BoardType == IoMatrixBoard.eBoardType.ZONE_CONTROL)
            {
                return 6;
            }
        }

        #region UnitTypes SSD

        /// <summary>
        /// Control unit numbers 0 to 29 are written. A number of 30 or more returns silently
        /// without changing arr. Type is cut down to a byte.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU >= 30)
                return;

            arr[CU] = (byte)Type;
        }
        #endregion

        #region General Alarm Point Functions
        /// <summary>
        /// Each time-channel reference is stored as that channel's Id, with 0 when none is set, so
        /// 0 in the SSD means no channel. HausAlarm is always written as false.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V3_4_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address; // Address
            SSDAP.Zone = theAlarmPoint.Zone;                        // Zone
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;// It's never used (mainly) within EBLWin, so let there be false
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;

            if (theAlarmPoint.DisableTimeChannel != null)
                SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id; // ExternalTimeChannel
            else
                SSDAP.DisableTimeChannel = 0;

            if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
                SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id; // ExternalTimeChannel, 115
            else
                SSDAP.AlertAnnunciation = 0;

            if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
                SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id; // ExternalTimeChannel, 116
            else
                SSDAP.DependentTimeChannel = 0;

            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true); // WAS: 34 then 37
        }

        /// <summary>
        /// The SSDIndex is one running number across both arrays. Indexes below ssdaps.Length go
        /// into ssdaps, and the rest go into ssdaps2 at the remainder. If ssdaps holds 100 entries,
        /// index 100 lands in ssdaps2[0].
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V3_4_0.AlarmPoint[] ssdaps, ref SSD.V3_4_0.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint ap in AlarmPoints)
            {
                ap.SSDIndex = AlarmPointIndex;

                if (AlarmPointIndex < ssdaps.Length)
                    PutAlarmPoint(ap, ref ssdaps[AlarmPointIndex], theStringConverter);
                else
                    PutAlarmPoint(ap, ref ssdaps2[AlarmPointIndex-ssdaps.Length], theStringConverter);

                AlarmPointIndex++;
            }
        }
        /// <summary>
        /// Must run after PutAlarmPoints. Each pre-alarm point takes the SSDIndex of the first
        /// alarm point with the same Zone and Address, and keeps its current SSDIndex when none
        /// matches. Every pre-alarm point scans the whole AlarmPoints list.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            // after Storing alarm points - update pre-alarm point SSD index
            foreach (AlarmPoint pap in PreAPS)
			{
                AlarmPoint AP = null;
                foreach (AlarmPoint ap in AlarmPoints)
				{
                    if (pap.Zone == ap.Zone && pap.Address == ap.Address)
					{
                        AP = ap;
                        break;
                    }
                }

                if (AP != null)
                    pap.SSDIndex = AP.SSDIndex; // Transfer SSDIndex
            }
        }
        #endregion


        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V3_4_0.ExternalFault[] ssdfaults)
        {
            uint ssdId = 0;
            foreach (ExternalFault ef in ExternalFaults)
            {
                // FaultNumber is the fault's Id plus one, so Id 0 is stored as 1. Slots are filled
                // in list order starting at 0.
                ssdfaults[ssdId].FaultNumber = (ushort)(ef.Id+1);
                PutString(theStringConverter, ef.Text, ref ssdfaults[ssdId].Text, 40, true); // WAS: 30
                ssdId++;
            }
        }

        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V3_4_0.TechnicalWarning[] ssdtw)
        {

            uint ssdId = 0;
            foreach(TechnicalWarning tw in TechnicalWarnings)
			{
                // Uses the same Id plus one numbering as external faults. The display, latch and
                // buzzer flags are copied straight from the warning.
                ssdtw[ssdId].TechnicalWarningNumber = (ushort)(tw.Id+1);
                PutString(theStringConverter, tw.Text, ref ssdtw[ssdId].Text, 40, true); // WAS: 30

                ssdtw[ssdId].DisplayOnMainScreen = tw.DisplayOnMainScreen;
                ssdtw[ssdId].Latched = tw.Latched;
                ssdtw[ssdId].Buzzer = tw.Buzzer;

                 ssdId++;
            }
        }
    }
}
