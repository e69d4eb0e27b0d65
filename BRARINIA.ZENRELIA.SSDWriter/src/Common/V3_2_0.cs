/*
 * Numbers the objects of a configuration document and copies them into the fixed-layout structures
 * of the V3_2_0 SSD format. The Arrange and Init methods collect objects from an IDocument, often
 * filtered by control unit, into instance lists or lists the caller supplies, sort them where
 * needed, and write sequential Ids, SSDIndex values or MLARIds back onto the objects. The Put
 * methods then fill caller-supplied SSD arrays in place, element by element, through ref
 * parameters. Many Put methods read the SSDIndex of alarm points, inputs and outputs rather than
 * the objects themselves, so numbering has to run before those indexes are copied. State shared
 * across calls lives in the instance lists, the running AlarmPointIndex and _Document.
 */
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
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

    public partial class V3_2_0 : ISSDWriter
    {

        /// <summary>
        /// Backed by a field that starts as true, so a new writer reports true until a caller sets
        /// it.
        /// </summary>
        public bool DownloadSSDBackup { get { return _DownloadSSDBackup; } set { _DownloadSSDBackup = value; } }

        private bool _DownloadSSDBackup = true;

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

        protected ushort[] _AccessCodes = new ushort[] { 0xfe00, 0x0001, 0x0730, 0xffff, 0x0601, 0x05f0, 0xffff, 0xffff, 0x1DFF };
        protected ControlUnit _ControlUnit;
        protected IDocument _Document;

        /// <summary>
        /// Running position for alarm points across every PutAlarmPoints call on this instance; it
        /// starts at 0 and no shown method resets it.
        /// </summary>
        protected int AlarmPointIndex;

        protected List<DETLine> _AlarmFromCUInputs;
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        /// <summary>
        /// Creates every working list empty, so the Arrange methods can append to and sort them
        /// without null checks.
        /// </summary>
        public V3_2_0()
        {
            this.Inputs = new List<Input>();
            this.Outputs = new List<Output>();
            this.Algorithms = new List<Algorithm>();
            this.AlarmPoints = new List<AlarmPoint>();
            this.PreAlarmPoints = new List<AlarmPoint>();
            this.ExternalFaults = new List<ExternalFault>();
            this.TechnicalWarnings = new List<TechnicalWarning>();
            this.OutputSignalPeriods = new List<OutputSignalPeriod>();
            this.InternalTimeChannels = new List<InternalTimeChannel>();
            this.ExternalTimeChannels = new List<ExternalTimeChannel>();
            this.InterlockingCombinations = new List<InterlockingCombination>();
            this.FanPhaseFaults = new List<EBLObject>();
            this.OutputGroups = new List<OutputGroup>();
        }

        /// <summary>
        /// Doc is not read. Items are appended to the existing list, not replacing it, so each call
        /// on the same instance adds the collection again before sorting.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            // Create new array from all interlocking combinations
            InterlockingCombinations.AddRange(ICC.Items);
            // Sort the list by ascending address, and ascending action point
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            // Set indexes
            if (fRenumberInterlockingId)
            {
                // Indexes run 0, 1, 2 in sorted order. The selected input and output of a
                // combination get the same number as the combination, which links the three
                // together.
                ushort Index = 0;
                foreach (InterlockingCombination iComb in InterlockingCombinations)
                {
                    iComb.InterlockingIndex = Index;
                    if (iComb.SelectedInput != null)
                    {
                        iComb.SelectedInput.InterlockingIndex = Index;
                    }
                    if (iComb.SelectedOutput != null)
                    {
                        iComb.SelectedOutput.InterlockingIndex = Index;
                    }

                    ++Index;
                }
            }
        }
        /// <summary>
        /// Builds a sorted list of fan phase faults, and whilst doing so sets their SSD Ids.
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="cu"></param>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            // Create new array from all fan phase faults
            foreach (EBLObject fpft in Doc.FanPhaseFaults)
            {
                // Reference comparison on the parent, so only faults owned by this exact control
                // unit object are kept.
                if (fpft.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(fpft);

                }
            }
            // Sort the list by ascending address, and ascending action point
            FanPhaseFaults.Sort();

            // SSD Ids start at 1. For three faults in sorted order, the Ids become 1, 2 and 3.
            uint Index = 1;
            foreach (EBLObject fpft in FanPhaseFaults)
            {
                fpft.Id = Index++;
            }
        }
        /// <summary>
        /// Builds a sorted list of output groups, and whilst doing so sets their SSD Ids. Also sets the Subpanel Output group SSD id
        /// </summary>
        /// <param name="doc"></param>
        public void ArrangeOutputGroups(IDocument doc)
        {
            // Copies timing from general control panel subpanels onto the output group they name.
            // Display units of any other type, and subpanels of any other type, are skipped.
            void ArrangeDisplayUnits(DisplayUnitCollection dus)
            {
                foreach (DisplayUnit du in dus)
                {
                    DisplayUnit5054GeneralControlPanel pcp = du as DisplayUnit5054GeneralControlPanel;
                    if (pcp != null)
                    {
                        foreach (DU5054SubPanel subpanel in pcp.SubPanels)
                        {
                            if (subpanel.Type == eSubPanel.OutputGroup)
                            {
                                // A subpanel holding the NoOutputGroupId marker has no group to
                                // update. Any other Id must match a group in doc.OutputGroups for
                                // the update below to have a target.
                                if (subpanel.SubPanelOutputGroup.Id != OutputGroup.NoOutputGroupId)
                                {
                                    // Runs after the renumbering below has been applied, so the
                                    // match is made against the new sequential Ids.
                                    OutputGroup og = doc.OutputGroups.FirstOrDefault(gr => gr.Id == subpanel.SubPanelOutputGroup.Id);
                                    // Subpanel investigation time is in minutes and the group
                                    // stores seconds, so 5 minutes becomes 300. The acknowledge
                                    // time is copied unchanged.
                                    og.InvestigationTime = subpanel.InvestigationTime * 60; //convert from mins to seconds
                                    og.AcknowledgeTime = subpanel.AcknowledgeTime;
                                }
                            }
                        }
                    }
                }
            }
            // Create new array from all output groups
            OutputGroups.AddRange(doc.OutputGroups);
            // Sort the list by ascending address, and ascending action point
            OutputGroups.Sort();

            // Numbering starts at 1 and follows the sorted order, giving 1, 2, 3 for three groups.
            uint Index = 1;
            foreach (OutputGroup og in OutputGroups)
            {
                og.Id = Index++;
            }
            //also check for pcp InvestigationTime & AcknowledgeTime
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                // Both display unit collections of each control unit are searched, so subpanels in
                // either one can set group timing.
                ArrangeDisplayUnits(cu.DisplayUnits);
                ArrangeDisplayUnits(cu.DisplayUnits2);
            }
        }
        /// <summary>
        /// Orders external time channels and asigns them a sequential Id from the minimum external time channel Id
        /// </summary>
        /// <param name="TCL"></param>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            // The list is cleared first, so repeated calls replace the channels rather than adding
            // them again.
            uint Index = 0;

            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel TC in ExternalTimeChannels)
            {
                // _Document must be set before this call. With a minimum Id of 100, three sorted
                // channels get the Ids 100, 101 and 102.
                TC.Id = _Document.Constants.MinExternalTimeChannelId + Index++;
            }
        }
        /// <summary>
        /// Init External Fault list and set indices
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CU"></param>
        /// <param name="EFS"></param>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            // Faults are appended in document order with no sorting. Only faults whose parent is
            // this exact control unit object are included.
            foreach (ExternalFault ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU)
                {
                    EFS.Add(ef);
                }
            }

            // Indexes start at 0 and cover the whole EFS list, so any entries the caller had
            // already placed in it are renumbered too.
            int Index = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = Index++;
            }
        }
        /// <summary>
        /// Init TW list and set indices
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CU"></param>
        /// <param name="TWS"></param>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            // Same pattern as InitExternalFaults: filter by parent control unit, append in
            // document order, then number every list entry from 0.
            foreach (TechnicalWarning tw in Doc.TechnicalWarnings)
            {
                if (tw.ParentControlUnit == CU)
                {
                    TWS.Add(tw);
                }
            }

            int Index = 0;
            foreach (TechnicalWarning tw in TWS)
            {
                tw.SSDIndex = Index++;
            }
        }
        /// <summary>
        /// Sets sequential MLARIds for each SSDId of each loop per control unit.
        /// </summary>
        /// <param name="Doc"></param>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
            {
                foreach (Loop l in CU.Loops)
                {
                    // Built fresh for each loop, so MLARIds restart at 1 on every loop of every
                    // control unit.
                    List<IShortCircuitIsolator> mlars = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        // A unit needs both the MLAR flag and the IShortCircuitIsolator interface
                        // to be numbered. Units without either keep their current MLARId.
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                        {
                            mlars.Add((IShortCircuitIsolator)lu);
                        }
                    }
                    // Numbering follows SequenceNumber, not list position. Sequence numbers 7, 3
                    // and 5 give MLARIds 1 to 3, 2 to 5 and 3 to 7. OrderBy is stable, so equal
                    // sequence numbers keep their loop order.
                    mlars = mlars.OrderBy(x => x.SequenceNumber).ToList();

                    int mlarId = 1;
                    foreach (IShortCircuitIsolator lu in mlars)
                    {
                        ((LoopUnit)lu).MLARId = mlarId++;
                    }
                }
            }
        }

        void Debug(object o)
        {
        }

        #region Protected methods
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort Checksum = Tools.CRC16(D, StartIndex, Length);
            Debug(string.Format("Computed checksum: {0:X4}", Checksum));
            return Checksum;
        }

        /// <summary>
        /// Month and day are always written. The year is written only for holidays that do not
        /// recur; for a recurring holiday, whatever year the target already held is left as it is.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V3_2_0.NationalHoliday h)
        {
            h.Month = (ushort)N.Date.Month;
            h.Day = (ushort)N.Date.Day;
            if (N.Recurring)
            {
                h.Recurring = true;
            }
            else
            {
                // Only the last two digits of the year are kept, because the value is taken modulo
                // 100.
                h.Year = (ushort)(N.Date.Year % 100);
            }
        }
        /// <summary>
        /// Loop over the national holidays and place them
        /// </summary>
        /// <param name="L"></param>
        /// <param name="holidays"></param>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V3_2_0.NationalHoliday[] holidays)
        {
            // The target array must have at least as many slots as L has holidays. Slot i receives
            // holiday i.
            uint Index = 0;
            foreach (NationalHoliday N in L)
            {
                PutNationalHoliday(N, ref holidays[Index++]);
            }
        }

        /// <summary>
        /// Places a detection line into the detection line object
        /// </summary>
        /// <param name="D"></param>
        /// <param name="ssd"></param>
        protected void PutDETLine(DETLine D, ref SSD.V3_2_0.ZoneLineInput ssd)
        {
            // An unused line sets only InputType to 0 and leaves the alarm point, short-circuit
            // and delay fields as they were.
            if (D.LineType == eDETLineType.Unused)
            {
                ssd.InputType = 0;
            }
            else
            {
                // Line types not listed here leave InputType unchanged, but the fields below are
                // still written.
                switch (D.LineType)
                {
                    case eDETLineType.Conventional: ssd.InputType = 1; break;
                    case eDETLineType.EX: ssd.InputType = 2; break;
                    case eDETLineType.EOLResistor: ssd.InputType = 3; break;
                    case eDETLineType.AlarmFromCU: ssd.InputType = 4; break;
                }

                // Reads the SSDIndex of the alarm point, so PutAlarmPoints must already have
                // numbered it. A used line needs a non-null DETAlarmPoint.
                ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
        }


        /// <summary>
        /// Board type 1 holds eight zone line inputs, so D.DETLines must contain at least eight
        /// lines, in the order of inputs 1 to 8.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSD.V3_2_0.ExpansionBoard ssd)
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
        /// Board type 2 copies the SSD indexes of exactly eight outputs, so R.Outputs needs at
        /// least eight entries, each already numbered.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.V3_2_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0; // not used for the output board types
            ssd.Type = 2;

            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Board type 7 maps five inputs, then the outputs in a fixed order: indexes 0 and 1 are
        /// the voltage outputs and index 2 is the relay.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V3_2_0.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0; // not used for the output board types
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
        /// Loop over expansion boards and set them up
        /// </summary>
        /// <param name="Boards"></param>
        /// <param name="ssd"></param>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V3_2_0.ExpansionBoard[] ssd)
        {
            // A slot is used only when a board is placed. Boards of any other type are skipped
            // without taking a slot, so the placed boards stay packed from slot 0.
            int index = 0;
            foreach (ExpansionBoard b in Boards)
            {
                if (b is DET4580)
                {
                    PutDET4580(b as DET4580, ref ssd[index++]);
                }
                else if (b is RE4581)
                {
                    PutRE4581(b as RE4581, ref ssd[index++]);
                }
                else if (b is GFBP4583)
                {
                    PutGFBP4583(b as GFBP4583, ref ssd[index++]);
                }
            }
        }

        /// <summary>
        /// Loop over IO Matrix Boards and set them up
        /// </summary>
        /// <param name="CU"></param>
        public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V3_2_0.ExpansionBoard[] ssd)
        {
            // Matrix boards are written starting at the count of the unit's expansion boards, loop
            // by loop, after the slots used for expansion boards. The array must have room for
            // both kinds.
            int t = CU.ExpansionBoards.Count;
            foreach (Loop l in CU.Loops)
            {
                foreach (IOMatrixBoard Matrix in l.IOMatrixBoards)
                {
                    PutIOMatrixBoard(Matrix, ref ssd[t++]);
                }
            }
        }

        /// <summary>
        /// Set up the overlay for an IO matrix board
        /// </summary>
        /// <param name="B"></param>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.V3_2_0.ExpansionBoard ssd)
        {
            // The type code and the branch below both come from BoardType: Generic gives 4,
            // FanControl gives 5, and any other value is handled as zone control with 6.
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            // For matrix boards this field carries the Id of the parent loop, where expansion
            // boards write 0.
            ssd.NMASTLoop = (ushort)B.Parent.Id;
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < G.Outputs.Count; i++)
                {
                    // Each output is placed at the position given by its own Id, not its position
                    // in the list. An output with Id 3 fills Outputs[3] even if it is first in
                    // G.Outputs.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[G.Outputs[i].Id] = (ushort)G.Outputs[i].SSDIndex;
                }
                for (int i = 0; i < G.Inputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[G.Inputs[i].Id] = (ushort)G.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl F = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < F.FanControls.Count; i++)
                {
                    // Fan slots are likewise chosen by the fan control Id, and each slot holds the
                    // system-wide fan control Id rather than an SSD index.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[F.FanControls[i].Id] = F.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else
            {
                IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Exactly sixteen zones are copied, so Z.Zones must hold at least sixteen entries.
                for (int i = 0; i < 16; ++i)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)Z.Zones[i];
                }
            }
        }

        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            ushort T = 0;

            switch (B.BoardType)
            {
                case IOMatrixBoard.eBoardType.Generic: T = 4; break;
                case IOMatrixBoard.eBoardType.FanControl: T = 5; break;
                default: T = 6; break;
            }

            return T;
        }
        /// <summary>
        /// Sets the type of a control unit, for control units below 30
        /// </summary>
        /// <param name="CU"></param>
        /// <param name="arr"></param>
        /// <param name="Type"></param>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            // Only control units 0 to 29 are written. For example, 31 leaves arr unchanged without
            // any error. arr must be long enough for the index CU.
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }
        #endregion

        #region ALARM POINTS AND PREALARM POINTS
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V3_2_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            // Always written as false, whatever the source alarm point holds.
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;

            // Each of the three time channel references is written as its Id, or as 0 when no
            // channel is set.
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
                SSDAP.DependentTimeChannel = 0;
            }

            // The free text goes through PutString with a field length of 40.
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Set the SSD indexes for all alarm points and place them, continuing in the second array once the first is full
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V3_2_0.AlarmPoint[] ssdaps, ref SSD.V3_2_0.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint theAlarmPoint in AlarmPoints)
            {
                // Each alarm point's SSDIndex is its position across both arrays together.
                // Detection lines and prealarm points later read this value.
                theAlarmPoint.SSDIndex = AlarmPointIndex;

                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(theAlarmPoint, ref ssdaps[AlarmPointIndex], theStringConverter);
                }
                else
                {
                    // Once the first array is full, positions continue in the second. If ssdaps
                    // holds 500 entries, index 503 lands in ssdaps2[3]. Indexes beyond both arrays
                    // are not handled.
                    PutAlarmPoint(theAlarmPoint, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
                }

                ++AlarmPointIndex;
            }
        }

        /// <summary>
        /// Update the SSD indexes in all detection lines and PCPs for all prealarm points
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            // Must run after PutAlarmPoints, since the SSDIndex it copies is set there.
            foreach (AlarmPoint PAP in PreAPS)
            {
                AlarmPoint AP = null;

                foreach (AlarmPoint a in AlarmPoints)
                {
                    // Matching uses zone and address only. The first matching alarm point wins,
                    // and a prealarm point with no match keeps its previous SSDIndex.
                    if (PAP.Zone == a.Zone && PAP.Address == a.Address)
                    {
                        AP = a;
                        break;
                    }
                }
                if (AP != null)
                {
                    PAP.SSDIndex = AP.SSDIndex;
                }
            }
        }

        #endregion

        #region EXTERNAL FAULT AND TECHNICAL WARNINGS

        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V3_2_0.ExternalFault[] ssdfaults)
        {
            uint Index = 0;

            // Faults are written in list order starting at slot 0, and ssdfaults must be at least
            // as long as the list.
            foreach (ExternalFault theExternalFault in ExternalFaults)
            {
                // The fault number is the Id plus one, so Id 0 is written as fault number 1.
                ssdfaults[Index].FaultNumber = (ushort)(theExternalFault.Id + 1);
                PutString(theStringConverter, theExternalFault.Text, ref ssdfaults[Index].Text, 40, true);
                Index++;
            }
        }

        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V3_2_0.TechnicalWarning[] ssdtw)
        {
            uint Index = 0;

            foreach (TechnicalWarning theTechnicalWarning in TechnicalWarnings)
            {
                // Written the same way as external faults, with numbers one above the Id and text
                // of length 40. The three flags are copied unchanged.
                ssdtw[Index].TechnicalWarningNumber = (ushort)(theTechnicalWarning.Id + 1);
                PutString(theStringConverter, theTechnicalWarning.Text, ref ssdtw[Index].Text, 40, true);
                ssdtw[Index].DisplayOnMainScreen = theTechnicalWarning.DisplayOnMainScreen;
                ssdtw[Index].Latched = theTechnicalWarning.Latched;
                ssdtw[Index].Buzzer = theTechnicalWarning.Buzzer;
                Index++;
            }
        }

        #endregion
    }
}
