/*
 * Copies the configuration objects of a document and of one control unit into the fixed-layout
 * structures of a version 3.6.0 SSD. The Arrange and Init methods collect the objects that belong
 * to a control unit into the writer's lists or into caller lists, sort some of them, and assign
 * Id, SSDIndex, InterlockingIndex or MLARId values. The Put methods then copy fields into SSD
 * structs and arrays passed by ref, and many of them read those assigned values. So the step that
 * assigns a value has to run before the step that writes it: alarm point SSDIndex before lines,
 * inputs and pre-alarm points, and interlocking indexes before inputs. AlarmPointIndex is the one
 * counter carried across calls, and text fields go through PutString with a limit of 40.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;


namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0 : ISSDWriter
    {
        #region SSDWriter standard implementation members
        /// <summary>
        /// Working lists for one writer instance. Most Arrange methods append with AddRange or Add
        /// and do not clear, so a second call on the same instance adds the objects again;
        /// ArrangeExternalTimeChannels is the only one here that clears its list first.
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
        /// <summary>
        /// ArrangeExternalTimeChannels reads Constants from this field, so it has to be assigned
        /// before that method is called.
        /// </summary>
        protected IDocument _Document;
        public ISSD SSD { get { return (ISSD)_SSD; } }
        /// <summary>
        /// Next SSD alarm point slot. PutAlarmPoints only increments it, so a second call continues
        /// numbering where the previous call stopped instead of starting again at 0.
        /// </summary>
        protected int AlarmPointIndex;
        protected List<DETLine> _AlarmFromCUInputs;
        public bool DownloadSSDBackup { get; set; } = true;
        #endregion

        #region private or protected

        /// <summary>
        /// Converter used for board and input names by PutExpansionBoards and PutInput; the other
        /// Put methods take their converter as a parameter.
        /// </summary>
        StringConverter UTF8 = new EBL512G3StringConverter(string.Empty);

        /// <summary>
        /// The SSD structure exposed through the SSD property and GetSSD, both of which cast it to
        /// ISSD.
        /// </summary>
        SSD.V3_6_0.EBLOneSSD _SSD = new SSD.V3_6_0.EBLOneSSD(0);

        protected ushort[] _AccessCodes =
            new ushort[9]
            {
                0xfe00,
                0x0001,
                0x0730,
                0xffff,
                0x0601,
                0x05F0,
                0xffff,
                0xffff,
                0x1dff,
            };

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();

        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();

        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        protected ISSD GetSSD()
        {
            return (ISSD)_SSD;
        }
        #endregion

        /// <summary>
        /// Creates every working list empty, so the Arrange and Put methods can add to them and
        /// iterate them without null checks.
        /// </summary>
        public EBLOne_V3_6_0()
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
        #region SSDWriter standard interface functions

        /// <summary>
        /// Prepare and arrange interlocking combinations for export according to interlocking area point and set SSD ids
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="ICC"></param>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            // The combinations are appended and then the whole list is sorted by interlocking area
            // point. The order after sorting is the order in which indexes are handed out below.
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            // Indexes run 0, 1, 2 in sorted order, so the third combination after sorting gets 2.
            // The same value is copied to its selected input and output, and PutInput writes it as
            // Parameter1 for input type 10.
            if (fRenumberInterlockingId)
            {
                ushort index = 0;
                foreach (InterlockingCombination Combination in InterlockingCombinations)
                {
                    Combination.InterlockingIndex = (int)index;
                    //if one of the connected objects is nothing, we have an execution 'insert output only' or 'insert input only' 
                    //that will map to the group only. We need to set the interlocking index in the other object as well
                    if (Combination.SelectedInput != null)
                    {
                        Combination.SelectedInput.InterlockingIndex = (int)index;
                    }
                    if (Combination.SelectedOutput != null)
                    {
                        Combination.SelectedOutput.InterlockingIndex = (int)index;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Prepare and arrange fan phase faults for export
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="cu"></param>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            // Keeps only the faults whose ParentControlUnit equals cu, so faults of other control
            // units get no new Id here.
            foreach (EBLObject O in Doc.FanPhaseFaults)
            {
                if (O.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(O);
                }
            }

            // Sorted by the objects' default ordering. Ids then start at 1, so three matching
            // faults get Ids 1, 2 and 3, replacing any earlier Id.
            FanPhaseFaults.Sort();

            uint NextId = 1;
            foreach (EBLObject O in FanPhaseFaults)
            {
                O.Id = NextId++;
            }
        }

        /// <summary>
        /// Prepare and arrange output groups for export according to id and set SSD ids
        /// </summary>
        /// <param name="doc"></param>
        public void ArrangeOutputGroups(IDocument doc)
        {
            // Takes all output groups of the document without filtering by control unit. After
            // sorting they are renumbered from 1, so four groups get Ids 1 to 4.
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();

            uint NextId = 1;
            foreach (OutputGroup O in OutputGroups)
            {
                O.Id = NextId++;
            }
        }

        /// <summary>
        /// Arrange the external time channels and set SSD time channel ids
        /// </summary>
        /// <param name="TCL">List of external time channels. These may be all initialised objects or objects connected to either the document or the control units</param>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            // Clearing first means repeated calls do not accumulate channels. Ids start at the
            // document's MinExternalTimeChannelId, so with a minimum of 100 three channels become
            // 100, 101 and 102.
            uint NextId = 0;

            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel ETC in ExternalTimeChannels)
            {
                ETC.Id = _Document.Constants.MinExternalTimeChannelId + NextId++;
            }
        }

        /// <summary>
        /// Initialize external faults and set SSDIndex
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CU"></param>
        /// <param name="EFS"></param>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            // Adds the matching faults to the caller's list in document order and without sorting.
            // SSDIndex is then counted over the whole list, including entries it held before, and
            // it equals the slot PutExternalFaults uses when given the same list.
            foreach (ExternalFault External in Doc.ExternalFaults)
            {
                if (External.ParentControlUnit == CU)
                {
                    EFS.Add(External);
                }
            }

            int NextIndex = 0;
            foreach (ExternalFault O in EFS)
            {
                O.SSDIndex = NextIndex++;
            }
        }

        /// <summary>
        /// Initialize technical warnings and set SSDIndex
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CU"></param>
        /// <param name="TWS"></param>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            // Same filtering and numbering as for external faults. SSDIndex 0 to n-1 matches the
            // array slot that PutTechnicalWarnings writes when called with the same list.
            foreach (TechnicalWarning TW in Doc.TechnicalWarnings)
            {
                if (TW.ParentControlUnit == CU)
                {
                    TWS.Add(TW);
                }
            }

            int NextIndex = 0;
            foreach (TechnicalWarning O in TWS)
            {
                O.SSDIndex = NextIndex++;
            }
        }

        public void InitMLAR(IDocument Doc)
        {
            //For each control unit
            foreach (var cu in Doc.ControlUnits)
            {
                // For each loop
                foreach (var loop in cu.Loops)
                {
                    // A new list per loop is what makes the numbering restart on every loop of
                    // every control unit.
                    List<IShortCircuitIsolator> features = new List<IShortCircuitIsolator>();

                    foreach (var loopUnit in loop.LoopUnits)
                        if (loopUnit.MLAR && loopUnit is IShortCircuitIsolator)
                           features.Add((IShortCircuitIsolator)loopUnit);                    

                    // MLAR ids run 1..n per loop in sequence-number order. Loop units marked
                    // MLAR that are not IShortCircuitIsolator are left out.
                    features = features.OrderBy(x => x.SequenceNumber).ToList();

                    int id = 1;
                    // The cast back to LoopUnit relies on each entry having been taken from
                    // loop.LoopUnits. For example, isolators with sequence numbers 7, 3 and 12 get
                    // MLARId 2, 1 and 3.
                    foreach (var feature in features)
                        ((LoopUnit)feature).MLARId = id++;
                }
            }
        }



        private void Debug(object o)
        {
        }
        /// <summary>
        /// Returns the Tools.CRC16 value for a slice of the buffer. With StartIndex 4 and Length
        /// 10, bytes 4 to 13 are covered.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort Checksum = Tools.CRC16(D, StartIndex, Length);

            Debug(string.Format("Computed checksum: {0:X4}", Checksum));
            return Checksum;
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday sets only the flag, and a single
        /// holiday stores the year modulo 100, so a year value of 2047 gives 47. Fields this method
        /// does not set keep whatever the target struct already held.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V3_6_0.NationalHoliday h)
        {
            h.Month = (ushort)N.Date.Month;
            h.Day = (ushort)N.Date.Day;

            if (N.Recurring == true)
            {
                h.Recurring = true;
            }
            else
            {
                h.Year = (ushort)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Holiday i goes to slot i, so the target array must have at least as many slots as L has
        /// holidays, or the index throws IndexOutOfRangeException.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V3_6_0.NationalHoliday[] holidays)
        {
            uint i = 0;
            foreach (NationalHoliday N in L)
            {
                PutNationalHoliday(N, ref holidays[i++]);
            }
        }

        protected void PutDETLine(DETLine D, ref SSD.V3_6_0.ZoneLineInput ssd)
        {
            // A line of type None gets InputType 0 and nothing else is written, so it needs no
            // alarm point.
            if (D.LineType == eDETLineType.None)
            {
                ssd.InputType = 0;
            }
            else
            {
                // Maps the four listed line types to codes 1 to 4. Any other type that is not None
                // leaves InputType as it was, while the alarm point fields below are still
                // written.
                switch (D.LineType)
                {
                    case eDETLineType.IdcClassAB6144405:
                        ssd.InputType = 1;
                        break;
                    case eDETLineType.IdcClassAB6144404:
                        ssd.InputType = 2;
                        break;
                    case eDETLineType.IdcClassAB6144403:
                        ssd.InputType = 3;
                        break;
                    case eDETLineType.IdcClassAB6144402:
                        ssd.InputType = 4;
                        break;
                }
                // Reads the SSDIndex of the line's alarm point, so alarm points must have been
                // numbered, for example by PutAlarmPoints, before lines are written. DETAlarmPoint
                // is dereferenced here.
                ssd.AlarmPoint = (uint)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
        }

        /// <summary>
        /// Board type code 1 with NMASTLoop 0, while IO matrix boards store their parent loop id
        /// there. D.DETLines must hold at least eight lines, one per zone line input.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSD.V3_6_0.ExpansionBoardEBLOne ssd)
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
        /// Board type code 2. Each of the eight outputs is stored by its SSDIndex, so R.Outputs
        /// needs eight entries that already have SSD indexes.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.V3_6_0.ExpansionBoardEBLOne ssd)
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
        /// Board type code 7. Inputs 0 to 4 fill the five inputs, outputs 0 and 1 fill the voltage
        /// outputs, and output 2 fills the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V3_6_0.ExpansionBoardEBLOne ssd)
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
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V3_6_0.ExpansionBoardEBLOne[] ssd)
        {
            int NextIndex = 0;
            foreach (ExpansionBoard Board in Boards)
            {
                // The name is written to the current slot before the type test. NextIndex advances
                // only for the three known board types, so a board of any other type has its name
                // overwritten by the next board's.
                PutString(UTF8, Board.Name, ref ssd[NextIndex].Text, 40, true);

                if (Board is DET4580)
                {
                    PutDET4580(Board as DET4580, ref ssd[NextIndex++]);
                }
                else if (Board is RE4581)
                {
                    PutRE4581(Board as RE4581, ref ssd[NextIndex++]);
                }
                else if (Board is GFBP4583)
                {
                    PutGFBP4583(Board as GFBP4583, ref ssd[NextIndex++]);
                }
            }
        }
        public void PutIOMatrixBoards(StringConverter sc, ControlUnit CU, ref SSD.V3_6_0.ExpansionBoardEBLOne[] ssd)
        {
            // IO matrix boards are placed after the first CU.ExpansionBoards.Count slots. With 3
            // expansion boards and two matrix boards on the loops, the matrix boards go to slots 3
            // and 4, in loop order.
            int NextExpansionBoard = CU.ExpansionBoards.Count;

            foreach (Loop L in CU.Loops)
            {
                foreach (IOMatrixBoard B in L.IOMatrixBoards)
                {
                    PutIOMatrixBoard(sc, B, ref ssd[NextExpansionBoard++]);
                }
            }
        }

      
        public void PutIOMatrixBoard(StringConverter sc, IOMatrixBoard B, ref SSD.V3_6_0.ExpansionBoardEBLOne ssd)
        {
            // The board's own Id becomes the address, and the id of its parent loop becomes
            // NMASTLoop.
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort)(B.Parent).Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric B4582 = (IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < B4582.Outputs.Count; i++)
                {
                    // Slots are addressed by each I/O's Id rather than by its list position, so an
                    // output with Id 5 lands in Outputs[5]. Slots that no listed I/O addresses
                    // keep their previous contents.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[B4582.Outputs[i].Id] = (ushort)B4582.Outputs[i].SSDIndex;
                }

                for (int i = 0; i < B4582.Inputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[B4582.Inputs[i].Id] = (ushort)B4582.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl B4582 = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < B4582.FanControls.Count; i++)
                {
                    // Each fan slot, addressed by the fan control's Id, receives the system-wide
                    // fan control id, not an SSDIndex.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[B4582.FanControls[i].Id] = B4582.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else
            {
                // Any board type that is neither Generic nor FanControl is treated as zone
                // control, and all 16 zone entries are copied, so Zones must hold at least 16.
                IOMatrixBoardZoneControl B4582 = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < 16; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)B4582.Zones[i];
                }
            }

            PutString(sc, B.Name, ref ssd.Text, 40, true);
        }
        /// <summary>
        /// Code 4 for Generic, 5 for FanControl, and 6 for anything else, which matches the else
        /// branch that writes zone control data.
        /// </summary>
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return 4;
            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return 5;
            return 6;
        }

        /// <summary>
        /// Writes the type only when CU is below 30, so CU 29 sets arr[29] while CU 30 or higher is
        /// silently ignored.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }

        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V3_6_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            // Copies the flags directly from the alarm point. HausAlarm is always false.
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;
            // A time channel that is not set is written as 0, so 0 in these three fields means
            // that no channel is linked.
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
                SSDAP.DependentTimeChannel = (ushort)(theAlarmPoint).TwoUnitDependentTimeChannel.Id;
            }
            else
            {
                SSDAP.DependentTimeChannel = 0;
            }

            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }
        /// <summary>
        /// Every alarm point gets its SSDIndex even when the array is full, but only points whose
        /// index fits are written. If AlarmPointIndex is 249 with 250 slots and there are two
        /// points, the first goes to slot 249 and the second gets index 250 without being written.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V3_6_0.AlarmPoint[] ssdaps)
        {
            foreach (AlarmPoint AP in AlarmPoints)
            {
                AP.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
                }
                AlarmPointIndex++;
            }
        }

        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            // Finds, for each pre-alarm point, the first alarm point with the same zone and
            // address and copies its SSDIndex. PutAlarmPoints must therefore run first, and a
            // pre-alarm point without a match keeps its old SSDIndex.
            foreach (var alarmPoint in PreAPS)
            {
                AlarmPoint item = null;

                foreach (var theAlarmPoint in AlarmPoints)
                {
                    if (alarmPoint.Zone == theAlarmPoint.Zone && alarmPoint.Address == theAlarmPoint.Address)
                    {
                        item = theAlarmPoint;
                        break;
                    }
                }

                if (item != null)
                    alarmPoint.SSDIndex = item.SSDIndex;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ExternalFaults"></param>
        /// <param name="theStringConverter"></param>
        /// <param name="ssdfaults"></param>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V3_6_0.ExternalFault[] ssdfaults)
        {
            // FaultNumber is the fault Id plus one, so Id 0 becomes fault number 1. Faults fill
            // slots 0 to n-1 in list order. The parameter hides the field of the same name.
            uint NextIndex = 0;
            foreach (ExternalFault EF in ExternalFaults)
            {
                ssdfaults[NextIndex].FaultNumber = (ushort)(EF.Id + 1);
                PutString(theStringConverter, EF.Text, ref ssdfaults[NextIndex].Text, 40, true);
                NextIndex++;
            }
        }
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V3_6_0.TechnicalWarning[] ssdtw)
        {
            // Numbered as Id plus one, like external faults, and written to slots in list order.
            // The three flags are copied unchanged.
            uint NextIndex = 0;
            foreach (TechnicalWarning TW in TechnicalWarnings)
            {
                ssdtw[NextIndex].TechnicalWarningNumber = (ushort)(TW.Id + 1);
                PutString(theStringConverter, TW.Text, ref ssdtw[NextIndex].Text, 40, true);
                ssdtw[NextIndex].DisplayOnMainScreen = TW.DisplayOnMainScreen;
                ssdtw[NextIndex].Latched = TW.Latched;
                ssdtw[NextIndex].Buzzer = TW.Buzzer;
                NextIndex++;
            }
        }

        public void PutInput(Input theInput, ref SSD.V3_6_0.GeneralInputEBLOne ssdinp)
        {
            PutString(UTF8, theInput.Name, ref ssdinp.Text, 40, true);
            // The type code written is the type's SSDValue, while the branches below choose the
            // parameter by Type.Id.
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            // The supervision flags are written only for SupervisedInput objects; for other inputs
            // they keep the target's previous values.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }

            // Alarm and pre-alarm point types are tested first, so they take precedence over the
            // Type.Id cases. Parameter1 is the trigger's SSDIndex, or 0 without a trigger. A type
            // matched by no branch leaves Parameter1 unchanged.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            // Interlocking combination group
            else if (theInput.Type.Id == 10)
            {
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            //Trigger alert evacuation after timer
            else if (theInput.Type.Id == 6)
            {
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            // Activate output
            else if (theInput.Type.Id == 19)
            {
                // Expects the trigger to be a TriggerActivateOutput whose selected output has a
                // LoopUnit parent, because both o and l are dereferenced without a check.
                var o = theInput.Trigger as TriggerActivateOutput;
                var l = o.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (ushort)o.SelectedOutput.Id;
                // Packs the loop unit Id into the low bits, the loop Id from bit 8 and the control
                // unit Id from bit 10. Unit 5 on loop 2 of control unit 1 gives 5 + 512 + 1024 =
                // 1541. The fields stay apart only while the unit Id is below 256 and the loop Id
                // is below 4.
                ssdinp.Parameter1 = (ushort)((l.Id) | (l.Parent.Id << 8) | ((l.ParentControlUnit).Id << 10));
            }
            // Input above threshold
            else if (theInput.Type.Id == 9)
            {
                if (theInput.Trigger != null)
                {
                    // Id plus one keeps 0 free to mean no trigger, so a trigger with Id 0 is
                    // written as 1.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            // Input status change
            else if (theInput.Type.Id == 28)
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }

            // Trigger fan configuration
            else if (theInput.Type.Id == 33)
            {
                if (theInput.Trigger != null)
                {
                    // The trigger's Tag is expected to hold a FanControl, whose system-wide id is
                    // written. A Tag of another type makes FC null.
                    FanControl FC = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = FC.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            // Trigger Engineering switch
            else if (theInput.Type.Id == 34)
            {
                if (theInput.Trigger != null)
                {
                    // Unlike types 9 and 28, the trigger Id is written without adding one, so a
                    // trigger with Id 0 cannot be told apart from no trigger.
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
        }
        /// <summary>
        /// Input i goes to slot i in list order, so the array must be at least as long as the list.
        /// The parameter hides the Inputs field.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSD.V3_6_0.GeneralInputEBLOne[] ssdinp)
        {
            uint NextIndex = 0;
            foreach (Input Input in Inputs)
            {
                PutInput(Input, ref ssdinp[NextIndex++]);
            }
        }

        #endregion
    }
}
