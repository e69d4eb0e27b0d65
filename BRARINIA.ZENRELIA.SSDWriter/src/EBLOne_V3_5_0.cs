/*
 * Fills the fixed-size record arrays of a V3.5.0 EBLOne SSD from document objects. The Arrange and
 * Init methods pick out the objects that belong to one control unit, sort them where needed, and
 * number them by setting Id, SSDIndex, MLARId or InterlockingIndex. The Put methods copy fields
 * into structs and arrays passed by ref, and many of them read numbers assigned earlier.
 * PutDETLine and alarm-point inputs read SSDIndex values that PutAlarmPoints sets, and
 * UpdatePreAlarmPointSSDIndexes copies them after that pass. AlarmPointIndex carries the next
 * alarm-point slot from one PutAlarmPoints call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        // Data members

        protected List<Input> Inputs;
        /// <summary>
        /// Each of these working lists is created empty by the constructor, so the Arrange methods
        /// can add to them at once.
        /// </summary>
        protected List<Output> Outputs;
        protected List<Algorithm> Algorithms;
        protected List<AlarmPoint> AlarmPoints;
        /// <summary>
        /// UpdatePreAlarmPointSSDIndexes fills the SSDIndex of each entry here by matching zone and
        /// address against AlarmPoints.
        /// </summary>
        protected List<AlarmPoint> PreAlarmPoints;
        protected List<ExternalFault> ExternalFaults;
        protected List<TechnicalWarning> TechnicalWarnings;
        protected List<OutputSignalPeriod> OutputSignalPeriods;

        protected List<InternalTimeChannel> InternalTimeChannels;

        protected List<ExternalTimeChannel> ExternalTimeChannels;

        /// <summary>
        /// Sorted by InterlockingCombinationAreaPointComparer; the list position becomes each
        /// combination's interlocking index when renumbering is requested.
        /// </summary>
        protected List<InterlockingCombination> InterlockingCombinations;
        // FanPhaseFaults
        protected List<EBLObject> FanPhaseFaults;
        protected List<OutputGroup> OutputGroups;

        /// <summary>
        /// Built once with argument 0; GetSSD returns this same instance on every call.
        /// </summary>
        private BRARINIA.ZENRELIA.SSD.V3_5_0.EBLOneSSD _SSD = new BRARINIA.ZENRELIA.SSD.V3_5_0.EBLOneSSD(0);

        protected BRARINIA.ZENRELIA.SSD.ISSD GetSSD()
        {
            return _SSD;
        }

        protected ControlUnit _ControlUnit;

        protected IDocument _Document;
        private bool _DownloadSSDBackup = true;

        public bool DownloadSSDBackup { get { return _DownloadSSDBackup; } set { _DownloadSSDBackup = value; } }

        /// <summary>
        /// Used by PutExpansionBoards and PutInput for board and input names; the other Put methods
        /// take their converter as a parameter.
        /// </summary>
        private StringConverter UTF8 = new EBL512G3StringConverter("");

        protected ushort[] _AccessCodes = new ushort[]{0xFE00,1,0x730,65535,0x601,0x5f0,65535,65535,0x1dff};

        /// <summary>
        /// Next free alarm-point slot. It starts at 0 and is never reset here, so a second
        /// PutAlarmPoints call continues numbering where the first stopped.
        /// </summary>
        protected int AlarmPointIndex;

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
        protected List<DETLine> _AlarmFromCUInputs;

        /// <summary>
        /// Creates every working list empty; no other state is set here.
        /// </summary>
        public EBLOne_V3_5_0()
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
            // FanPhaseFaults
            FanPhaseFaults = new List<EBLObject>();
            OutputGroups = new List<OutputGroup>();
        }

        /// <summary>
        /// Appends the collection's items without clearing first, so a second call adds them again.
        /// With renumbering, the sorted position becomes the index of the combination and of its
        /// selected input and output. For example, three combinations get 0, 1 and 2. PutInput
        /// writes that index as Parameter1 for type 10 inputs.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId)
            {

                // Zero-based, unlike the fan phase fault and output group numbering, which starts
                // at 1.
                ushort Id = 0;
                foreach (InterlockingCombination ic in InterlockingCombinations)
                {
                    ic.InterlockingIndex = Id;
                    if (ic.SelectedInput != null)
                        ic.SelectedInput.InterlockingIndex = Id;
                    if (ic.SelectedOutput != null)
                        ic.SelectedOutput.InterlockingIndex = Id;
                    Id++;
                }
            }
        }

        // FanPhaseFaults
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            // Matches by reference to the given control unit; faults of other units are skipped.
            foreach (EBLObject fpf in Doc.FanPhaseFaults)
            {
                if (fpf.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(fpf);
                }
            }

            // Sorted with the default comparer, so EBLObject's own ordering decides the numbering.
            FanPhaseFaults.Sort();

            // Ids restart at 1 on each call, e.g. three faults get 1, 2 and 3. PutInput type 34
            // writes Trigger.Id without an offset because of this.
            uint Id = 1;
            foreach (EBLObject fpf in FanPhaseFaults)
            {
                fpf.Id = Id++;
            }
        }

        /// <summary>
        /// Takes every output group in the document, not only one control unit's, and appends
        /// without clearing. After sorting, the groups are numbered 1, 2, 3 and so on.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc)
        {
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();

            uint Id = 1;
            foreach (OutputGroup og in OutputGroups)
                og.Id = Id++;
        }

        /// <summary>
        /// Clears the list first, so repeated calls do not duplicate entries. Ids are offset from
        /// the document's MinExternalTimeChannelId, so _Document must be set before the call. With
        /// a minimum of 10, three sorted channels would get 10, 11 and 12.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint Id = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel etc in ExternalTimeChannels)
                etc.Id = _Document.Constants.MinExternalTimeChannelId + Id++;
        }

        /// <summary>
        /// Appends this unit's faults to the caller's list, then numbers every entry of that list
        /// from 0, including entries already in it. SSDIndex therefore equals the list position.
        /// PutExternalFaults relies on this when it is given the same list.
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

            int index = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = index++;
            }
        }

        /// <summary>
        /// Works like InitExternalFaults: the selected warnings are appended, and every entry of
        /// TWS gets its zero-based list position as SSDIndex.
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

            int index = 0;
            foreach (TechnicalWarning tw in TWS)
            {
                tw.SSDIndex = index++;
            }
        }

        /// <summary>
        /// For each loop of each control unit, only units flagged MLAR that are also short-circuit
        /// isolators are numbered. Numbering starts at 1 and restarts for every loop. Units left
        /// out keep whatever MLARId they had.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop lp in cu.Loops)
                {
                    List<IShortCircuitIsolator> IsolatorsList = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit u in lp.LoopUnits)
                    {
                        if (u.MLAR && u is IShortCircuitIsolator)
                        {
                            IsolatorsList.Add((IShortCircuitIsolator)u);
                        }
                    }

                    // OrderBy is stable, so isolators with equal SequenceNumber keep their
                    // LoopUnits order.
                    IsolatorsList = IsolatorsList.OrderBy(x => x.SequenceNumber).ToList();

                    int index = 1;
                    foreach (IShortCircuitIsolator u in IsolatorsList)
                    {
                        ((LoopUnit)u).MLARId = index++;
                    }
                }
            }
        }

        private void Debug(object o)
        {
        }

        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            ushort Checksum = Tools.CRC16(D, StartIndex, Length);
            Debug(string.Format("Computed checksum: {0:X4}", Checksum));
            return Checksum;
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday only sets the flag and leaves Year
        /// as it was. Otherwise the year is stored as two digits, e.g. 2031 becomes 31, and
        /// Recurring is not written at all.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref BRARINIA.ZENRELIA.SSD.V3_5_0.NationalHoliday h)
        {
            h.Month = (ushort)N.Date.Month;
            h.Day = (ushort)N.Date.Day;
            if (N.Recurring)
            {
                h.Recurring = true;
            }
            else
            {
                h.Year = (ushort)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Holidays fill slots from 0 in array order; the target array needs at least as many
        /// entries as L.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref BRARINIA.ZENRELIA.SSD.V3_5_0.NationalHoliday[] holidays)
        {
            uint index = 0;
            foreach (NationalHoliday holiday in L)
            {
                PutNationalHoliday(holiday, ref holidays[index++]);
            }
        }

        /// <summary>
        /// NOT_USED writes input type 0 and nothing else. The four used types map to 1 through 4;
        /// any other type leaves InputType unchanged. For used lines, DETAlarmPoint must be an
        /// AlarmPoint whose SSDIndex was already set by PutAlarmPoints.
        /// </summary>
        protected void PutDETLine(DETLine D, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ZoneLineInput ssd)
        {
            if (D.LineType != eDETLineType.NOT_USED)
            {
                switch (D.LineType)
                {
                    case eDETLineType.UNSUPERVISED:
                        ssd.InputType = 1;
                        break;
                    case eDETLineType.SUPERVISED:
                        ssd.InputType = 2;
                        break;
                    case eDETLineType.LOW_VOLTAGE:
                        ssd.InputType = 3;
                        break;
                    case eDETLineType.HIGH_VOLTAGE:
                        ssd.InputType = 4;
                        break;
                    default:
                        break;
                }
                ssd.AlarmPoint = (uint)((EBLObject)D.DETAlarmPoint).SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = ((AlarmPoint)D.DETAlarmPoint).Delayed;
            }
            else
            {
                ssd.InputType = 0;
            }
        }

        /// <summary>
        /// Written as board type 1 with NMASTLoop 0. DETLines needs at least eight entries, copied
        /// in order into zone line inputs 1 to 8.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (ushort)((EBLObject)D).Id;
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
        /// Written as board type 2 with NMASTLoop 0. It stores the SSD index of each of the eight
        /// outputs, so R.Outputs needs at least eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (ushort)((EBLObject)R).Id;
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = 2;

            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)((EBLObject)R.Outputs[i]).SSDIndex;
            }
        }

        /// <summary>
        /// Written as board type 7. The first five inputs and three outputs go to fixed fields; the
        /// third output is stored as the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (ushort)((EBLObject)R).Id;
            ssd.NMASTLoop = (ushort)0;
            ssd.Type = 7;
            ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)((EBLObject)R.Inputs[0]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)((EBLObject)R.Inputs[1]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)((EBLObject)R.Inputs[2]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)((EBLObject)R.Inputs[3]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)((EBLObject)R.Inputs[4]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)((EBLObject)R.Outputs[0]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)((EBLObject)R.Outputs[1]).SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)((EBLObject)R.Outputs[2]).SSDIndex;
        }

        /// <summary>
        /// The name is written into slot i before the type switch. i only advances for the three
        /// handled board types, so a board of any other type leaves its name in the slot the next
        /// board then fills.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoardEBLOne[] ssd)
        {
            int i = 0;

            foreach (ExpansionBoard eb in Boards)
            {
                PutString(UTF8, eb.Name, ref ssd[i].Text, 40, true);
                switch (eb)
                {
                    case DET4580 det:
                        PutDET4580(eb as DET4580, ref ssd[i++]);
                        break;
                    case RE4581 re:
                        PutRE4581(eb as RE4581, ref ssd[i++]);
                        break;
                    case GFBP4583 gfbp:
                        PutGFBP4583(eb as GFBP4583, ref ssd[i++]);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Starts after the control unit's expansion boards, so IO matrix boards follow them in the
        /// same array. Loops are walked in order, then each loop's boards. For example, with 3
        /// expansion boards and a first loop holding 2 matrix boards, those go to slots 3 and 4.
        /// </summary>
        public void PutIOMatrixBoards(StringConverter sc, ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoardEBLOne[] ssd)
        {
            int i = CU.ExpansionBoards.Count;
            foreach (Loop Lp in CU.Loops)
            {
                foreach (IOMatrixBoard B in Lp.IOMatrixBoards)
                {
                    PutIOMatrixBoard(sc, B, ref ssd[i++]);
                }
            }
        }

        public void PutIOMatrixBoard(StringConverter sc, IOMatrixBoard B, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExpansionBoardEBLOne ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address =  (ushort)((EBLObject)B).Id;
            // Unlike the expansion boards, which write 0 here, a matrix board records the Id of
            // its parent loop.
            ssd.NMASTLoop = (ushort)((EBLObject)B).Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric Generic = (IOMatrixBoardGeneric) B.Device;
                
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                
                for (int i = 0; i < Generic.Outputs.Count; i++)
                {
                    // Each output is placed at the slot given by its own Id, not its list
                    // position, so list order does not matter but every Id must fall inside the
                    // Outputs array.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)Generic.Outputs[i].Id] = (ushort) Generic.Outputs[i].SSDIndex;
                }

                for (int i = 0; i < Generic.Inputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)Generic.Inputs[i].Id] = (ushort)Generic.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FanControl = (IOMatrixBoardFanControl) B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < FanControl.FanControls.Count; i++)
                {
                    // Stores the system-global fan control id at the slot chosen by the fan
                    // control's local Id.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)FanControl.FanControls[i].Id] = FanControl.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else
            {
                IOMatrixBoardZoneControl ZoneControl = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Exactly 16 zone entries are copied, so ZoneControl.Zones must hold at least 16.
                for (int i = 0; (i < 16); i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)ZoneControl.Zones[i];
                }
            }

            PutString(sc, B.Name, ref ssd.Text, 40, true);
        }

        /// <summary>
        /// Generic boards map to 4 and fan control boards to 5; every other board type, including
        /// zone control, maps to 6.
        /// </summary>
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
                return 4;
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                return 5;
            else
                return 6;
        }

        /// <summary>
        /// Control unit numbers of 30 or more are ignored without error, and Type is truncated to a
        /// byte.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }

        /// <summary>
        /// HausAlarm is always cleared. A missing disable, alert annunciation or dependent time
        /// channel is written as 0.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.V3_5_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;

            if (theAlarmPoint.DisableTimeChannel != null)
                SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            else
                SSDAP.DisableTimeChannel = 0;

            if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
                SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            else
                SSDAP.AlertAnnunciation = 0; // No time channel.

            if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
                SSDAP.DependentTimeChannel = (ushort) theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            else
                SSDAP.DependentTimeChannel = 0;

            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Every alarm point gets an SSDIndex, but a record is written only while the index fits
        /// the array. With a two-slot array and three points, the indexes are 0, 1 and 2 and only
        /// the first two records are written.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_5_0.AlarmPoint[] ssdaps)
        {
            foreach (AlarmPoint theAlarmPoint in AlarmPoints)
            {
                theAlarmPoint.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                    PutAlarmPoint(theAlarmPoint, ref ssdaps[AlarmPointIndex], theStringConverter);
                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Must run after PutAlarmPoints. Each pre-alarm point takes the SSDIndex of the first
        /// alarm point with the same zone and address. Without a match, it keeps its previous
        /// SSDIndex.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint pap in PreAPS)
            {
                AlarmPoint find = null;
                foreach (AlarmPoint ap in AlarmPoints)
                {
                    if ((pap.Zone == ap.Zone) && (pap.Address == ap.Address))
                    {
                        find = ap;
                        break;
                    }
                }

                if (null != find)
                {
                    pap.SSDIndex = find.SSDIndex;
                }
            }
        }

        /// <summary>
        /// Records fill slots from 0 in list order. When the list came from InitExternalFaults,
        /// each slot number equals the fault's SSDIndex.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ExternalFault[] ssdfaults)
        {
            uint index = 0;
            foreach (ExternalFault ef in ExternalFaults)
            {
                ssdfaults[index].FaultNumber = (ushort)(ef.Id + 1); // ExternalFault.Id is used as index in matrix 1 starts at 1 (Entry zero for no alarm)
                PutString(theStringConverter, ef.Text, ref ssdfaults[index].Text, 40, true);
                index++;
            }
        }

        /// <summary>
        /// Same slot order as PutExternalFaults. The display, latch and buzzer flags are copied as
        /// they are.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_5_0.TechnicalWarning[] ssdtw)
        {
            uint index = 0;
            foreach (TechnicalWarning Warning in TechnicalWarnings)
            {
                ssdtw[index].TechnicalWarningNumber = (ushort)(Warning.Id + 1);  // Technical Warning.Id is used as index in matrix 1 starts at 1 (Entry zero for no alarm)
                PutString(theStringConverter, Warning.Text, ref ssdtw[index].Text, 40, true);
                ssdtw[index].DisplayOnMainScreen = Warning.DisplayOnMainScreen;
                ssdtw[index].Latched = Warning.Latched;
                ssdtw[index].Buzzer = Warning.Buzzer;
                index++;
            }
        }

        /// <summary>
        /// The two supervision flags are set only for SupervisedInput; other inputs leave them
        /// unchanged. Parameter1 is chosen by the first matching branch, and alarm and pre-alarm
        /// point types are tested before any Type.Id, so they always use the trigger's SSDIndex.
        /// Types with no branch leave Parameter1 unchanged.
        /// </summary>
        public void PutInput(Input theInput, ref BRARINIA.ZENRELIA.SSD.V3_5_0.GeneralInputEBLOne ssdinp)
        {
            PutString(UTF8, theInput.Name, ref ssdinp.Text, 40, true);
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;

            switch (theInput)
            {
                case SupervisedInput supervisedInput:
                    ssdinp.Supervised = supervisedInput.IsSupervised();
                    ssdinp.SupervisedEN5413 = supervisedInput.IsSupervisedByEOL();
                    break;
                default:
                    break;
            }

            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 10)
            {
                // This is the index ArrangeInterlockingCombinations gave this input when
                // renumbering was requested.
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6)
            {
                // Type 6 writes 0 when no trigger is set.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19)
            {
                // Assumes the trigger is a TriggerActivateOutput whose selected output's parent is
                // a LoopUnit; the code does not check either.
                TriggerActivateOutput activateOutput = theInput.Trigger as TriggerActivateOutput;

                LoopUnit lu = activateOutput.SelectedOutput.Parent as LoopUnit;

                ssdinp.Parameter0 = (ushort)(activateOutput.SelectedOutput.Id);

                // Packs the unit Id into the low bits, the loop Id shifted left by 8, and the
                // control unit Id shifted left by 10. For example, unit 5 on loop 2 of control
                // unit 1 gives 5 | 512 | 1024 = 1541.
                ssdinp.Parameter1 = (ushort)((lu.Id) | lu.Parent.Id << 8 | ((lu.ParentControlUnit).Id << 10));
            }
            else if (theInput.Type.Id == 9)
            {
                // id aso starts at 1 and 0 is no alarm!
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort) (theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 28)
            {
                // FaultId starts at 0 but 0 is no alarm!
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 33)
            {
                // id aso starts at 1 and 0 is no alarm!
                if (theInput.Trigger != null)
                {
                    // The trigger's Tag is read as a FanControl, and its system-global id is
                    // written, not the trigger's own Id.
                    FanControl fc = (theInput.Trigger.Tag as FanControl);
                    ssdinp.Parameter1 = (ushort)(fc.SystemGlobalFanControlId);
                }
                else
                    ssdinp.Parameter1 = 0;
            }
            // FanPhaseFaults
            else if (theInput.Type.Id == 34)
            {
                // fan ids start at 1 and  0 is no alarm!
                if (theInput.Trigger != null)
                {
                    // Written without adding 1, because ArrangeFanPhaseFaults numbers from 1.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id);
                }
                else
                    ssdinp.Parameter1 = 0;
            }
        }

        /// <summary>
        /// Inputs fill slots from 0 in list order; the target array needs at least as many entries
        /// as the list.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref BRARINIA.ZENRELIA.SSD.V3_5_0.GeneralInputEBLOne[] ssdinp)
        {
            uint index = 0;
            foreach (Input i in Inputs)
                PutInput(i, ref ssdinp[index++]);
        }
    }
}
