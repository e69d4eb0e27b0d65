/*
 * Turns a configuration document into the fixed-layout records of an SSD image. The Arrange and
 * Init methods collect objects from the document into the writer's lists, sort them and give them
 * Ids or SSDIndex values. The Put methods then copy each object into a record passed by ref, and
 * replace references to other objects with those numbers. Inputs, pre-alarm points and expansion
 * boards read numbers that other methods assign, so the numbering steps must run first. The lists
 * and the AlarmPointIndex counter live on the instance and keep growing across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Formula;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ExpansionBoard = BRARINIA.ZENRELIA.Data.Units.ExpansionBoard;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;
using ExternalFault = BRARINIA.ZENRELIA.Data.Units.ExternalFault;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_0_0 : ISSDWriter
    {
        #region Variables
        //CONVERTER
        private StringConverter UTF8 = new EBL512G3StringConverter(string.Empty);

        //Lists of EBL Objects to store & sort before SSD writing (some lists should be empty)
        protected List<Input> Inputs;
        protected List<Output> Outputs;
        protected List<Algorithm> Algorithms;
        /// <summary>
        /// The order of this list is the order in which PutAlarmPoints hands out SSD indexes.
        /// UpdatePreAlarmPointSSDIndexes also searches it to resolve pre-alarm points.
        /// </summary>
        protected List<AlarmPoint> AlarmPoints;
        protected List<AlarmPoint> PreAlarmPoints;
        protected List<ExternalFault> ExternalFaults;
        protected List<TechnicalWarning> TechnicalWarnings;
        protected List<OutputSignalPeriod> OutputSignalPeriods;
        protected List<InternalTimeChannel> InternalTimeChannels;
        protected List<ExternalTimeChannel> ExternalTimeChannels;
        /// <summary>
        /// Filled by ArrangeInterlockingCombinations, which appends without clearing, so a second
        /// call on the same instance holds each combination twice.
        /// </summary>
        protected List<InterlockingCombination> InterlockingCombinations;
        /// <summary>
        /// Filled per control unit by ArrangeFanPhaseFaults, which also appends without clearing.
        /// </summary>
        protected List<EBLObject> FanPhaseFaults;
        protected List<OutputGroup> OutputGroups;

        //Reference to the main object
        protected ControlUnit _ControlUnit;
        protected IDocument _Document;

        //Lists all technical warnings in the CU's
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();

        //Lists all external faults in the CU's
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();

        //Lists all time channels in the CU's
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        //internal counters
        protected int AlarmPointIndex;
        protected ushort[] _AccessCodes = new ushort[] { 0xFE00, 0x0001, 0x0730, 0xFFFF, 0x0601, 0x05F0, 0xFFFF, 0xFFFF, 0x1DFF };

        public bool DownloadSSDBackup
        {
            get
            {
                return _DownloadSSDBackup;
            }
            set
            {
                this._DownloadSSDBackup = value;
            }
        }
        /// <summary>
        /// Backing field for DownloadSSDBackup; it is true unless a caller sets it.
        /// </summary>
        private bool _DownloadSSDBackup = true;

        protected List<DETLine> _AlarmFromCUInputs;
        #endregion

        /// <summary>
        /// Every object list starts empty so the Arrange and Init methods can append to it. The
        /// _All lists are initialised at their declarations instead.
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
            OutputGroups = new List<OutputGroup>();
        }

        /// <summary>
        /// Appends the collection's items and re-sorts the whole list with the area/point comparer,
        /// so the final order does not depend on the order of the items in ICC. Doc is not read.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId)
            {
                // Numbers start at 0 and follow the sorted order. Each combination, its selected
                // input and its selected output get the same number, which PutInput later writes
                // as Parameter1 of an interlocking input. With the flag off, existing indexes stay
                // untouched.
                ushort i = 0;
                foreach (var ic in InterlockingCombinations)
                {
                    ic.InterlockingIndex = i;
                    if (ic.SelectedInput != null)
                        ic.SelectedInput.InterlockingIndex = i;

                    if (ic.SelectedOutput != null)
                        ic.SelectedOutput.InterlockingIndex = i;

                    i++;
                }
            }
        }

        /// <summary>
        /// Keeps only the fan phase faults whose ParentControlUnit is the same object as cu. It
        /// sorts them with their default ordering and numbers them 1, 2, 3 in that order.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject fpf in Doc.FanPhaseFaults)
            {
                if (fpf.ParentControlUnit == cu)
                    FanPhaseFaults.Add(fpf);
            }
            FanPhaseFaults.Sort();

            // Ids count from 1 over the whole list, including entries added by earlier calls, so
            // those entries may be renumbered.
            uint ID = 1;
            foreach (EBLObject fpf in FanPhaseFaults)
            {
                fpf.Id = ID++;
            }
        }

        /// <summary>
        /// Takes every output group in the document, with no per-control-unit filter, and numbers
        /// them from 1 after sorting.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc)
        {
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();

            uint ID = 1;
            foreach (OutputGroup og in OutputGroups)
            {
                og.Id = ID++;
            }
        }

        /// <summary>
        /// Replaces the list contents with TCL, sorts it, and gives Ids that count up from the
        /// document's MinExternalTimeChannelId. For example, with a minimum of 10, three channels
        /// get 10, 11 and 12 in sorted order.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint i = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel etc in ExternalTimeChannels)
            {
                // Reads _Document, so that field must be assigned before this call.
                etc.Id = _Document.Constants.MinExternalTimeChannelId + i++;
            }
        }

        /// <summary>
        /// Appends the external faults owned by CU to the caller's list in document order. It then
        /// sets SSDIndex to 0, 1, 2 across the whole list, so any entries already in EFS come first
        /// and shift the new ones.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (var ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU)
                    EFS.Add(ef);
            }

            int x = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = x++;
            }
        }

        /// <summary>
        /// Same pattern as InitExternalFaults, for technical warnings: filter by ParentControlUnit,
        /// append to TWS, then number the whole list from 0.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (var ef in Doc.TechnicalWarnings)
            {
                if (ef.ParentControlUnit == CU)
                    TWS.Add(ef);
            }

            int x = 0;
            foreach (TechnicalWarning ef in TWS)
            {
                ef.SSDIndex = x++;
            }
        }

        /// <summary>
        /// For every loop of every control unit, collects the loop units that are marked MLAR and
        /// also implement IShortCircuitIsolator. Units marked MLAR that lack the interface are
        /// skipped and keep their MLARId.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    List<IShortCircuitIsolator> MLARLoopUnits = new List<IShortCircuitIsolator>(); ;
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                        {
                            MLARLoopUnits.Add((IShortCircuitIsolator)lu);
                        }
                    }

                    //Sorting

                    MLARLoopUnits = MLARLoopUnits.OrderBy(x => x.SequenceNumber).ToList<IShortCircuitIsolator>();
                    // MLARId restarts at 1 in each loop and follows SequenceNumber. OrderBy is
                    // stable, so units with equal sequence numbers keep their loop order.
                    int ID = 1;
                    foreach (IShortCircuitIsolator scis in MLARLoopUnits)
                    {
                        ((LoopUnit)scis).MLARId = ID++;
                    }
                }
            }
        }

        private void Debug(object o)
        {
        }

        /// <summary>
        /// Returns the CRC16 from Tools over the given slice. The formatted value goes to the local
        /// Debug method.
        /// </summary>
        public UInt16 ComputeChecksum(Byte[] D, int StartIndex, int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            UInt16 checksum = Tools.CRC16(D, StartIndex, Length);
            Debug(string.Format("Computed checksum: {0:X4}", checksum));
            return (checksum);
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday sets only the Recurring flag and
        /// leaves Year as it was in h.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.NationalHoliday h)
        {
            h.Month = (UInt16)N.Date.Month;
            h.Day = (UInt16)N.Date.Day;
            if (N.Recurring)
            {
                h.Recurring = true;
            }
            else
            {
                // Only the last two digits of a one-off holiday's year are kept; for example, 2031
                // is written as 31.
                h.Year = (UInt16)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Fills holidays from index 0 in the order of L. The array must have at least L.Length
        /// entries, or the write past its end throws IndexOutOfRangeException.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.NationalHoliday[] holidays)
        {
            uint i = 0;

            foreach (NationalHoliday n in L)
            {
                PutNationalHoliday(n, ref holidays[i++]);
            }
        }

        /// <summary>
        /// Unused lines write InputType 0 and leave the other fields alone. Used lines map their
        /// type to codes 1 to 4 and copy the alarm point data.
        /// </summary>
        protected void PutDETLine(DETLine D, ref ZoneLineInput ssd)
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
                // Uses the alarm point's SSDIndex, so PutAlarmPoints must already have numbered
                // that alarm point.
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
        /// The board's Id becomes its address, and NMASTLoop is 0 for these boards. The eight DET
        /// lines fill zone line inputs 1 to 8 in order, so DETLines needs at least eight entries.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)D.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (UInt16)eExpansionBoardType.EXPANSIONBOARD4580;

            //Putting Zone Lines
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
        /// Writes the SSD indexes of the first eight outputs in order; R.Outputs needs at least
        /// eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (UInt16)eExpansionBoardType.EXPANSIONBOARD4581;

            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// The first five inputs go to Input1 to Input5. Outputs 0 and 1 are the voltage outputs,
        /// and output 2 is the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (UInt16)eExpansionBoardType.EXPANSIONBOARD4583;

            ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (UInt16)R.Inputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (UInt16)R.Inputs[1].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (UInt16)R.Inputs[2].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (UInt16)R.Inputs[3].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (UInt16)R.Inputs[4].SSDIndex;

            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (UInt16)R.Outputs[0].SSDIndex;
            ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (UInt16)R.Outputs[1].SSDIndex;

            ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (UInt16)R.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// The board name is written into ssd[i] before the type is checked, and i only moves on
        /// for the three known board types. The name of a board of any other type is therefore
        /// overwritten by the next known board in the same slot.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExpansionBoard[] ssd)
        {
            int i = 0;

            foreach (ExpansionBoard eb in Boards)
            {
                PutString(UTF8, eb.Name, ref ssd[i].Text, 40, true);

                if (eb is DET4580)
                {
                    PutDET4580(eb as DET4580, ref ssd[i]); i++;
                }
                else
                    if (eb is RE4581)
                {
                    PutRE4581(eb as RE4581, ref ssd[i]); i++;
                }
                else
                    if (eb is GFBP4583)
                {
                    PutGFBP4583(eb as GFBP4583, ref ssd[i]); i++;
                }
            }
        }

        /// <summary>
        /// IO matrix boards go into the same array as the expansion boards, starting at index
        /// CU.ExpansionBoards.Count, in loop order and then in board order within each loop.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExpansionBoard[] ssd)
        {
            int i = CU.ExpansionBoards.Count;

            foreach (Loop l in CU.Loops)
            {
                foreach (IOMatrixBoard io in l.IOMatrixBoards)
                {
                    PutIOMatrixBoard(io, ref ssd[i++]);
                }
            }
        }

        /// <summary>
        /// The type code comes from IOMatrixBoardTypeToSSDType, which uses the same BoardType
        /// switch. Any board type that is not listed is written as a zone control board in both
        /// places.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);

            ssd.Address = (ushort)B.Id;
            // Unlike expansion boards, an IO matrix board records the Id of its parent loop.
            ssd.NMASTLoop = (ushort)B.Parent.Id;

            switch (B.BoardType)
            {
            //put IOMatrixBoardGeneric-specific data (In/Outs)
            case IOMatrixBoard.eBoardType.Generic:
                IOMatrixBoardGeneric BG = B.Device as IOMatrixBoardGeneric;
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Table slots are indexed by the output's Id and hold its SSDIndex. For example,
                // an output with Id 3 and SSDIndex 57 sets Outputs[3] = 57, and slots with no
                // output keep their previous value.
                for (int i = 0; i < BG.Outputs.Count; i++)
                {
                    // store output SSDIndex to its Id position in table -> Id and SSDIndex of Outputs don't have to be the same
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[BG.Outputs[i].Id] = (ushort)BG.Outputs[i].SSDIndex;
                }

                for (int i = 0; i < BG.Inputs.Count; i++)
                {
                    // store input SSSDIndex to its Id position in table -> Id and SSDIndex of Inputs don't have to be the same
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[BG.Inputs[i].Id] = (ushort)BG.Inputs[i].SSDIndex;
                }
                break;

        //put IOMatrixBoardFanControl-specific data (Global_Fan_Control_IDs)
        case IOMatrixBoard.eBoardType.FanControl:
                IOMatrixBoardFanControl IBF = B.Device as IOMatrixBoardFanControl;
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Each fan slot is indexed by the FanControl's Id and holds its system-wide fan
                // control Id.
                for (int i = 0; i < IBF.FanControls.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[IBF.FanControls[i].Id] = IBF.FanControls[i].SystemGlobalFanControlId;
                }
                break;

        //put IOMatrixBoardZoneControl-specific data (Zones)
        case IOMatrixBoard.eBoardType.ZoneControl:
        // ZoneControl and every other board type share this branch, which copies exactly 16 zone
        // numbers, so Zones must have at least 16 entries.
        default:
                IOMatrixBoardZoneControl IBZC = B.Device as IOMatrixBoardZoneControl;
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < 16; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)IBZC.Zones[i];
                }
                break;
            }

        }
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            switch (B.BoardType)
            {
                case IOMatrixBoard.eBoardType.Generic:
                return (ushort)eExpansionBoardType.IOMATRIXBOARD_GENERIC;

                case IOMatrixBoard.eBoardType.FanControl:
                return (ushort)eExpansionBoardType.IOMATRIXBOARD_FANCONTROL;

                case IOMatrixBoard.eBoardType.ZoneControl:
                default:
                return (ushort)eExpansionBoardType.IOMATRIXBOARD_ZONECONTROL;
            }

        }

        /// <summary>
        /// Only control unit numbers 0 to 29 are written; larger numbers leave arr unchanged
        /// without any error.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
                arr[CU] = (byte)Type;
        }

        /// <summary>
        /// HausAlarm is always written as false. A missing time channel is written as 0.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (UInt16)theAlarmPoint.AlarmSource;
            if (theAlarmPoint.DisableTimeChannel != null)
            {
                // Only the low 8 bits of the channel Id are kept; an Id of 0x105, for example, is
                // written as 0x05. The dependent time channel below is not masked.
                SSDAP.DisableTimeChannel = (uint)(theAlarmPoint.DisableTimeChannel.Id & 0xFF);
            }
            else
            {
                SSDAP.DisableTimeChannel = 0;
            }
            if (theAlarmPoint.AlertAnnunciationTimeChannel != null)
            {
                SSDAP.AlertAnnunciation = (ushort)(theAlarmPoint.AlertAnnunciationTimeChannel.Id & 0xFF);
            }
            else
            {
                SSDAP.AlertAnnunciation = 0;
            }

            if (theAlarmPoint.TwoUnitDependentTimeChannel != null)
            {
                SSDAP.DependentTimeChannel = (UInt16)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            }
            else
            {
                SSDAP.DependentTimeChannel = 0;
            }

            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Numbers the alarm points in list order from the current AlarmPointIndex, which is not
        /// reset here, so a second call continues where the first stopped.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.AlarmPoint[] ssdaps)
        {
            foreach (var ap in AlarmPoints)
            {
                ap.SSDIndex = AlarmPointIndex;

                // Every alarm point gets an SSDIndex, but only those that fit the array are
                // written. For example, with 100 slots and 105 alarm points, indexes 100 to 104
                // are assigned but their records are not written.
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(ap, ref ssdaps[AlarmPointIndex], theStringConverter);
                }

                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Must run after PutAlarmPoints, because it copies SSDIndex values that PutAlarmPoints
        /// assigns.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (var pap in PreAPS)
            {
                AlarmPoint CorrespondingAP = null;
                foreach (var ap in AlarmPoints)
                {
                    // A pre-alarm point matches the first alarm point with the same Zone and
                    // Address.
                    if (pap.Zone == ap.Zone && pap.Address == ap.Address)
                    {
                        CorrespondingAP = ap;
                        break;
                    }
                }
                // With no match, the pre-alarm point keeps whatever SSDIndex it had.
                if (CorrespondingAP != null)
                {
                    pap.SSDIndex = CorrespondingAP.SSDIndex;
                }
            }
        }

        /// <summary>
        /// Records are filled from index 0 in list order. The fault number is Id + 1, so Id 0 is
        /// written as 1.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ExternalFault[] ssdfaults)
        {
            uint i = 0;

            foreach (ExternalFault ef in ExternalFaults)
            {
                ssdfaults[i].FaultNumber = (ushort)(ef.Id + 1);
                PutString(theStringConverter, ef.Text, ref ssdfaults[i].Text, 40, true);
                i++;
            }
        }

        /// <summary>
        /// Technical warnings are numbered Id + 1 like external faults, and their display, latch
        /// and buzzer flags are copied as they are.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.TechnicalWarning[] ssdtw)
        {
            uint i = 0;

            foreach (TechnicalWarning tw in TechnicalWarnings)
            {
                ssdtw[i].TechnicalWarningNumber = (ushort)(tw.Id + 1);
                PutString(theStringConverter, tw.Text, ref ssdtw[i].Text, 40, true);
                ssdtw[i].DisplayOnMainScreen = tw.DisplayOnMainScreen;
                ssdtw[i].Latched = tw.Latched;
                ssdtw[i].Buzzer = tw.Buzzer;
                i++;
            }
        }

        public void PutInput(Input theInput, ref GeneralInput ssdinp)
        {
            PutString(UTF8, theInput.Name, ref ssdinp.Text, 40, true);
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            // The supervision flags are set only for SupervisedInput instances; for other inputs
            // they keep their previous values.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = (theInput as SupervisedInput).IsSupervised();
                ssdinp.SupervisedEN5413 = (theInput as SupervisedInput).IsSupervisedByEOL();
            }

            // Alarm and pre-alarm inputs refer to their trigger by SSDIndex, so alarm points must
            // be numbered first. 0 is written when there is no trigger.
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
            else if (theInput.Type.Id == Input.TypeInterlockingInput)
            {
                // Written by ArrangeInterlockingCombinations when it renumbers.
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == Input.TypeExternalTimeChannelInput)
            {
                // The trigger is written as the raw Id, not as an SSD index; 0 when no trigger is set.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == Input.TypeActivateOutputInput)
            {
                // The trigger must be a TriggerActivateOutput whose selected output belongs to a
                // LoopUnit. Otherwise tao or lo is null and the next lines throw
                // NullReferenceException.
                TriggerActivateOutput tao = theInput.Trigger as TriggerActivateOutput;
                LoopUnit lo = tao.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (ushort)tao.SelectedOutput.Id;
                // Packs the unit Id into the low bits, the loop Id shifted left by 8, and the
                // control unit Id shifted left by 10, then truncates to 16 bits. For example, unit
                // 5 on loop 2 of control unit 1 gives 5 | 512 | 1024 = 1541.
                ssdinp.Parameter1 = (ushort)(lo.Id | (lo.Parent.Id << 8) | ((lo.ParentControlUnit).Id << 10));
            }
            else if (theInput.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
            {
                if (theInput.Trigger != null)
                {
                    // Matches the Id + 1 numbering written by PutExternalFaults, with 0 for no
                    // trigger.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == Input.TypeTechnicalWarningInput)
            {
                if (theInput.Trigger != null)
                {
                    // Matches the Id + 1 numbering written by PutTechnicalWarnings.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == Input.TypeFanPhaseFault)
            {
                if (theInput.Trigger != null)
                {
                    FanControl fc = theInput.Trigger.Tag as FanControl;
                    // The trigger's Tag must be a FanControl, or fc is null and the read throws.
                    ssdinp.Parameter1 = fc.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == Input.TypeFanPhaseFault_2_6)
            {
                if (theInput.Trigger != null)
                {
                    // Unlike the fan phase fault type above, this type writes the trigger's own
                    // Id, with no +1 offset.
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
        }

        /// <summary>
        /// Fills ssdinp from index 0 in list order; the array must be at least as long as the list.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref GeneralInput[] ssdinp)
        {
            uint i = 0;

            foreach (var inp in Inputs)
            {
                PutInput(inp, ref ssdinp[i++]);
            }
        }

        /// <summary>
        /// First copies all four timings, then zeroes the ones the type does not use. Type 0 clears
        /// all of them. Type 1 keeps pulse and repeat, type 2 keeps pulse only, type 3 keeps delay
        /// only, type 4 keeps all but the off delay, type 5 keeps delay and pulse, and type 6 keeps
        /// only the off delay.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;

            // Any other type value keeps all four copied timings. For example, type 3 with delay
            // 10 and pulse 5 is written as delay 10 and zeros elsewhere.
            switch (osp.Type)
            {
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

    }
}
