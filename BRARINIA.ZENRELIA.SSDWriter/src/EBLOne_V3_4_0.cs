/*
 * Turns the document objects of one control unit into the fixed-layout structures of the V3_4_0
 * SSD and numbers them so that entries can refer to each other. The Arrange and Init methods
 * gather objects into the protected lists, either per control unit or from the whole document.
 * They then sort the lists and assign Id, SSDIndex, MLARId or InterlockingIndex values. The Put
 * methods copy fields into caller-supplied structs and arrays passed by ref, writing each
 * cross-reference as one of those assigned numbers. For that reason, numbering has to happen
 * before the Put calls that read it. AlarmPointIndex is shared state that carries on across calls
 * to PutAlarmPoints.
 */
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
namespace BRARINIA.ZENRELIA.SSDWriter
{
    using BRARINIA.ZENRELIA.Common;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.SSD;
    using BRARINIA.ZENRELIA.SSD.V3_4_0;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
    using ExternalFault = BRARINIA.ZENRELIA.Data.Units.ExternalFault;
    using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;
    using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;
    using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
    using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
    using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
    using ExpansionBoard = BRARINIA.ZENRELIA.Data.Units.ExpansionBoard;
    using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
    using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Backed by _DownloadSSDBackup, which starts as true, so a new writer reports true until a
        /// caller sets it otherwise.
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

        /// <summary>
        /// Created with the argument 0 when the writer is constructed and exposed to callers only
        /// as ISSD through GetSSD.
        /// </summary>
        private EBLOneSSD _SSD           = new EBLOneSSD(0);
    
        private bool _DownloadSSDBackup  = true;

        protected ISSD GetSSD()
        {
            return _SSD as ISSD;
        }

        # region Members

        /// <summary>
        /// Working lists that the Arrange and Init methods fill and the Put methods read; the
        /// constructor replaces each null with an empty list.
        /// </summary>
        protected List<Input>                       Inputs                     = null;
        protected List<Output>                      Outputs                    = null;
        protected List<Algorithm>                   Algorithms                 = null;
        protected List<AlarmPoint>                  AlarmPoints                = null;
        protected List<AlarmPoint>                  PreAlarmPoints             = null;
        protected List<ExternalFault>               ExternalFaults             = null;
        protected List<TechnicalWarning>            TechnicalWarnings          = null;
        protected List<OutputSignalPeriod>          OutputSignalPeriods        = null;
        protected List<InternalTimeChannel>         InternalTimeChannels       = null;
        protected List<ExternalTimeChannel>         ExternalTimeChannels       = null;
        protected List<InterlockingCombination>     InterlockingCombinations   = null;
        protected List<EBLObject>                   FanPhaseFaults             = null;
        protected List<OutputGroup>                 OutputGroups               = null;
        
        protected ControlUnit                       _ControlUnit       = null;
        protected IDocument                         _Document          = null;

        /// <summary>
        /// Converter used by PutExpansionBoards and PutInput for names, whereas the other Put
        /// methods take a converter as an argument.
        /// </summary>
        private StringConverter UTF8 = new EBL512G3StringConverter("");

        protected ushort[] _AccessCodes =
            new ushort[] {
              0xfe00, 0x0001, 0x0730, 0xffff, 0x0601, 0x05f0, 0xffff, 0xffff, 0x1dff
            };

        /// <summary>
        /// Next free slot in the SSD alarm point array; it is not reset here, so a second
        /// PutAlarmPoints call continues numbering after the first.
        /// </summary>
        protected int                   AlarmPointIndex        = 0;

        protected List<DETLine>         _AlarmFromCUInputs     = null;

        protected List<EBLObject>       _AllTechnicalWarnings  = new List<EBLObject>();
        protected List<EBLObject>       _AllExternalFaults     = new List<EBLObject>();
        protected List<EBLObject>       _AllTimeChannels       = new List<EBLObject>();

        #endregion

        # region Constructors

        public EBLOne_V3_4_0() : base()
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

        #endregion

        #region  Special

        /// <summary>
        /// Appends the collection to any combinations already held, sorts the whole list with
        /// InterlockingCombinationAreaPointComparer and, on request, numbers it from 0. The same
        /// number is copied to the selected input and output, where PutInput later writes it as
        /// Parameter1 for input type 10. Calling this twice without clearing the list adds the
        /// items again.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            this.InterlockingCombinations.AddRange(ICC.Items);
            this.InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            
            if (fRenumberInterlockingId)
            {
                // Zero-based counter; for example, the third combination after sorting gets index
                // 2, and so do its selected input and output.
                ushort i = 0;

                foreach (InterlockingCombination IC in this.InterlockingCombinations)
                {
                    IC.InterlockingIndex = i;

                    if (IC.SelectedInput != null)
                    {
                        IC.SelectedInput.InterlockingIndex = i;
                    }

                    if (IC.SelectedOutput != null)
                    {
                        IC.SelectedOutput.InterlockingIndex = i;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// Keeps only the fan phase faults whose ParentControlUnit equals cu under ==, appending
        /// them to any already in the list.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            uint id;
            foreach (var ff in Doc.FanPhaseFaults)
            {
                if (ff.ParentControlUnit == cu)
                {
                    this.FanPhaseFaults.Add(ff);
                }
            }

            // The sort order comes from the items' default comparison, and ids start at 1, so the
            // first fault after sorting gets Id 1.
            this.FanPhaseFaults.Sort();
            id = 1;
            // assign id fan phase faults
            foreach (var item in this.FanPhaseFaults)
            {
                item.Id = id++;
            }
        }

        /// <summary>
        /// Takes every output group of the document, with no filter by control unit, sorts them and
        /// numbers them from 1 in sorted order.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc)
        {
            this.OutputGroups.AddRange(doc.OutputGroups);
            this.OutputGroups.Sort();
            uint id = 1;
            
            foreach (OutputGroup outputGroup in this.OutputGroups)
                outputGroup.Id = id++;
        }
        
        /// <summary>
        /// Replaces the current list instead of appending. It reads _Document, so the document must
        /// be set before this is called.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint id = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel etc in ExternalTimeChannels)
                etc.Id = _Document.Constants.MinExternalTimeChannelId + id++;
        }

        /// <summary>
        /// Walk all the external faults of the Document
        ///    - Arrange these external faults in a list
        ///    - At the same time, initilize their SSD index,
        ///      because they will be exported in this order,
        ///      and external fault Id are not exported in SSD
        /// </summary>
        /// <param name="Doc">The root document</param>
        /// <param name="EFS">A list to be filled</param>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            int index;

            // set SSD Id
            foreach (ExternalFault ExtFault in Doc.ExternalFaults)
            {
                if (ExtFault.ParentControlUnit == CU)
                {
                    EFS.Add(ExtFault);
                }
            }

            // Numbering runs over the whole EFS list, so any entries it held before the call are
            // renumbered along with the new ones, starting at 0.
            index = 0;

            foreach (ExternalFault ExternalFault in EFS)
            {
                ExternalFault.SSDIndex = index++;
            }
        }

        /// <summary>
        /// Same pattern as InitExternalFaults. It keeps the warnings whose ParentControlUnit equals
        /// CU and gives every entry of TWS a zero-based SSDIndex in list order.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            int index;

            foreach (TechnicalWarning TW in Doc.TechnicalWarnings)
            {
                if (TW.ParentControlUnit == CU)
                {
                    TWS.Add(TW);
                }
            }

            // Restarts at 0 for the whole TWS list, including any entries present before the call.
            index = 0;

            foreach (TechnicalWarning TW in TWS)
            {
                TW.SSDIndex = index++;
            }
        }

        /// <summary>
        /// initialize ShortCircuitIsolator MLARId
        /// </summary>
        /// <param name="Doc">the Document</param>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    // get all loop units, need to re-arrange
                    List<IShortCircuitIsolator> Items = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lu in loop.LoopUnits)
                    {
                        // Only loop units that have MLAR set and implement IShortCircuitIsolator
                        // are numbered; all others keep their current MLARId.
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                        {
                            Items.Add((IShortCircuitIsolator)lu);
                        }
                    }

                    // OrderBy is a stable sort, so isolators with equal SequenceNumber keep their
                    // order within the loop. Numbering restarts at 1 in every loop.
                    Items = Items.OrderBy(x => x.SequenceNumber).ToList();
                    int index = 1;

                    foreach (IShortCircuitIsolator LU in Items)
                    {
                        ((LoopUnit)LU).MLARId = index++;
                    }
                }
            }
        }

        #endregion

        #region Init

        private void Debug(object o)
        {
        }

        /// <summary>
        /// Returns the value computed by Tools.CRC16 and passes its four-digit hex text to Debug.
        /// </summary>
        public UInt16 ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            UInt16 C;
            String T;

            // The CRC covers Length bytes of D starting at StartIndex.
            C = Tools.CRC16(D, StartIndex, Length);

            T = String.Format("Computed checksum: {0:X4}", C);

            Debug(T);

            return C;
        }

        #endregion

        #region National Holidays

        /// <summary>
        /// Month and day are always written. A recurring holiday sets only the Recurring flag,
        /// while a one-off holiday also stores the year, and the other field is left as it was in
        /// h.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref BRARINIA.ZENRELIA.SSD.V3_4_0.NationalHoliday h)
        {
            h.Month = (UInt16)N.Date.Month;
            h.Day = (UInt16)N.Date.Day;

            if (N.Recurring) // Recurring
            {
                h.Recurring = true;
            }
            else // Not recurring
            {
                // Keeps only the last two decimal digits of the year, so the century is dropped.
                h.Year = (UInt16)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Writes the holidays to consecutive slots from 0, so holidays must have at least as many
        /// entries as L or an IndexOutOfRangeException is thrown.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref BRARINIA.ZENRELIA.SSD.V3_4_0.NationalHoliday[] holidays)
        {
            uint uiIndex = 0;

            foreach (NationalHoliday NHoliday in L)
            {
                PutNationalHoliday(NHoliday, ref holidays[uiIndex++]);
            }
        }

        #endregion

        #region IO Matrix

        /// <summary>
        /// Encodes one zone line input. A line of type None writes only InputType 0 and leaves the
        /// alarm point, short-circuit and delay fields as they were in ssd.
        /// </summary>
        protected void PutDETLine(DETLine D, ref ZoneLineInput ssd)
        {
            if (D.LineType != eDETLineType.None)
            {
                // EBL One definition
                // Line type
                // 0 - Not used
                // 1 - Zone line
                // 2 - Neutral security line
                // 3 - Emergency line
                // 4 - Silencing line
                switch (D.LineType)
                {
                    case eDETLineType.ZONE_LINE:
                        ssd.InputType = 1;
                        break;

                    case eDETLineType.NEUTRAL_LINE:
                        ssd.InputType = 2;
                        break;

                    case eDETLineType.EMERGENCY_LINE:
                        ssd.InputType = 3;
                        break;

                    case eDETLineType.SILENCING_LINE:
                        ssd.InputType = 4;
                        break;
                }

                // Writes the alarm point's SSDIndex, so PutAlarmPoints must already have numbered
                // that alarm point.
                ssd.AlarmPoint = (UInt32)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
            else
            {
                ssd.InputType = 0;
            }
        }

        /// <summary>
        /// Encodes a DET4580 board as SSD type 1 with NMASTLoop 0 and copies its eight lines, in
        /// order, into ZoneLineInput1 to ZoneLineInput8. D.DETLines needs at least eight entries.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (UInt16)D.Id;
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
        /// Encodes an RE4581 board as SSD type 2. Output slots 0 to 7 receive the SSDIndex of the
        /// board's first eight outputs in order.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = 2;

            for (int i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Put GFBP 4583 expansion board to ssd
        /// </summary>
        /// <param name="R">GFBP4583 expansion board data</param>
        /// <param name="ssd">ssd data structure</param>
        protected void PutGFBP4583(GFBP4583 R, ref ExpansionBoardEBLOne ssd)
        {
            // Encodes the board as SSD type 7. The first five inputs are written to Input1 to
            // Input5, the first two outputs to the voltage outputs, and the third output to the
            // relay output.
            ssd.Address = (UInt16)R.Id;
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
        /// Fills slots from 0 in collection order, and the name text is written to a slot before
        /// its type is checked. Only DET4580, RE4581 and GFBP4583 boards advance the index.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref ExpansionBoardEBLOne[] ssd)
        {
            int index = 0;

            foreach (ExpansionBoard EB in Boards)
            {
                PutString(this.UTF8, EB.Name, ref ssd[index].Text, 40, true);

                if ((EB as DET4580) != null)
                {
                    PutDET4580(EB as DET4580, ref ssd[index++]);
                }
                else if ((EB as RE4581) != null)
                {
                    PutRE4581(EB as RE4581, ref ssd[index++]);
                }
                else if ((EB as GFBP4583) != null)
                {
                    PutGFBP4583(EB as GFBP4583, ref ssd[index++]);
                }
            }
        }

        public void PutIOMatrixBoards(StringConverter sc, ControlUnit CU, ref ExpansionBoardEBLOne[] ssd)
        {
            int index;

            // IO matrix boards go after the control unit's expansion boards in the same array.
            // With 3 expansion boards, the first IO matrix board lands in slot 3 and the rest
            // follow loop by loop.
            index = CU.ExpansionBoards.Count;
            foreach (Loop loop in CU.Loops)
            {
                foreach (IOMatrixBoard IOM in loop.IOMatrixBoards)
                {
                    PutIOMatrixBoard(sc, IOM, ref ssd[index++]);
                }
            }
        }

        public void PutIOMatrixBoard(StringConverter sc, IOMatrixBoard B, ref ExpansionBoardEBLOne ssd)
        {
            // Board type codes are 4 for generic, 5 for fan control and anything else 6, unlike
            // the 1, 2 and 7 used for expansion boards.
            ssd.Type = (UInt16)IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (UInt16)B.Id;
            // Unlike expansion boards, which write 0 here, an IO matrix board records the Id of
            // its parent loop.
            ssd.NMASTLoop = (UInt16)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric IOMGeneric;

                IOMGeneric = (IOMatrixBoardGeneric)B.Device;

                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;

                // Each output and input is placed at the array position given by its own Id, not
                // by its place in the list. For example, an input with Id 3 fills slot 3 with its
                // SSDIndex, and slots without a matching item are left as they were.
                for (int i = 0; i < IOMGeneric.Outputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[IOMGeneric.Outputs[i].Id] =
                        (UInt16)IOMGeneric.Outputs[i].SSDIndex;
                }
                for (int i = 0; i < IOMGeneric.Inputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[IOMGeneric.Inputs[i].Id] =
                        (UInt16)IOMGeneric.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl IOMFanC;

                IOMFanC = (IOMatrixBoardFanControl)B.Device;

                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                // Each fan is placed at the position given by its FanControl Id, and the value
                // stored is its SystemGlobalFanControlId.
                for (int i = 0; i < IOMFanC.FanControls.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[IOMFanC.FanControls[i].Id] =
                        IOMFanC.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else
            {
                IOMatrixBoardZoneControl IOMZoneC;

                IOMZoneC = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Zone control copies exactly 16 zone values, so IOMZoneC.Zones must have at least
                // 16 entries.
                for (int i = 0; i < 16; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)IOMZoneC.Zones[i];
                }
            }

            PutString(sc, B.Name, ref ssd.Text, 40, true);
        }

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
            else
            {
                return 6;
            }
        }

        #endregion

        #region ControlUnits

        /// <summary>
        /// Writes the type byte only for CU values 0 to 29. Larger numbers are ignored without
        /// error, and arr needs an entry at every index passed below 30.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            // Each operation has a result byte for up to 30 CUs
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }

        #endregion

        #region  AlarmPoints

        /// <summary>
        /// Copies one alarm point into its SSD record. HausAlarm is always written as false,
        /// whatever the alarm point holds.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.V3_4_0.AlarmPoint SSDAP,
                                     StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (UInt16)theAlarmPoint.AlarmSource;
            SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;

            // Time channel references are written as the channel's Id, and 0 stands for no channel
            // in each of the three fields.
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
        /// Numbers the alarm points in list order, continuing from AlarmPointIndex. Every point
        /// gets an SSDIndex, but points beyond the end of ssdaps are numbered without being
        /// written. For example, with 10 slots the eleventh point gets SSDIndex 10 and no record.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref  BRARINIA.ZENRELIA.SSD.V3_4_0.AlarmPoint[] ssdaps)
        {
            foreach (AlarmPoint AP in AlarmPoints)
            {
                AP.SSDIndex = AlarmPointIndex;

                if (AlarmPointIndex < ssdaps.Length)
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);

                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Gives each pre-alarm point the SSDIndex of the first alarm point with the same Zone and
        /// Address. It has to run after PutAlarmPoints has numbered the alarm points, and a
        /// pre-alarm point without a match keeps its current SSDIndex.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint PreAP in PreAPS)
            {
                AlarmPoint AP = null;

                foreach (AlarmPoint AP1 in AlarmPoints)
                {
                    if (PreAP.Zone == AP1.Zone && PreAP.Address == AP1.Address)
                    {
                        AP = AP1;
                        break;
                    }
                }

                if (AP != null)
                {
                    PreAP.SSDIndex = AP.SSDIndex;
                }
            }
        }

        #endregion

        #region External faults

        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_4_0.ExternalFault[] ssdfaults)
        {
            uint index = 0;

            foreach (ExternalFault EF in ExternalFaults)
            {
                // FaultNumber is the fault's Id plus 1, so Id 0 is written as 1. The records
                // follow list order, which is the SSDIndex order from InitExternalFaults.
                ssdfaults[index].FaultNumber = (UInt16)(EF.Id + 1);
                PutString(theStringConverter, EF.Text, ref ssdfaults[index].Text, 40, true);
                index++;
            }
        }
        #endregion

        #region Technical Warnings

        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_4_0.TechnicalWarning[] ssdtw)
        {
            uint index = 0;

            foreach (TechnicalWarning TW in TechnicalWarnings)
            {
                // TechnicalWarningNumber is Id plus 1 (Id 4 becomes 5), and the records follow the
                // order of the list.
                ssdtw[index].TechnicalWarningNumber = (UInt16)(TW.Id + 1);
                PutString(theStringConverter, TW.Text, ref ssdtw[index].Text, 40, true);
                ssdtw[index].DisplayOnMainScreen = TW.DisplayOnMainScreen;
                ssdtw[index].Latched = TW.Latched;
                ssdtw[index].Buzzer = TW.Buzzer;
                index++;
            }
        }
        #endregion

        #region Inputs

        /// <summary>
        /// Parameter1, and for type 19 also Parameter0, encode the input's trigger in a form that
        /// depends on the input type. A type not listed below leaves both parameters as they were
        /// in ssdinp.
        /// </summary>
        public void PutInput(Input theInput, ref GeneralInputEBLOne ssdinp)
        {
            PutString(this.UTF8, theInput.Name, ref ssdinp.Text, 40, true);
            ssdinp.Type = (UInt16)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;

            // The supervision flags are written only for SupervisedInput instances; for any other
            // input they keep their previous values.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }

            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                // Alarm point and pre-alarm point inputs store the trigger's SSDIndex, so the SSD
                // indexes must already have been assigned; 0 stands for no trigger.
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 10)
            {
                // Type 10 stores the number assigned by ArrangeInterlockingCombinations.
                ssdinp.Parameter1 = (UInt16)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6)
            {
                // Type 6 stores the trigger's raw Id, or 0 when there is no trigger.
                ssdinp.Parameter1 = (UInt16)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19)
            {
                TriggerActivateOutput tao = theInput.Trigger as TriggerActivateOutput;
                LoopUnit lu = tao.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (UInt16)tao.SelectedOutput.Id;
                // Packs the loop unit Id into the low bits, the loop Id shifted left by 8 and the
                // control unit Id shifted left by 10. For example, unit 5 on loop 2 of control
                // unit 1 gives 5 | 512 | 1024 = 1541.
                ssdinp.Parameter1 = (UInt16)((lu.Id | lu.Parent.Id << 8 | lu.ParentControlUnit.Id << 10));
            }
            else if (theInput.Type.Id == 9)
            {
                if (theInput.Trigger != null)
                {
                    // Types 9 and 28 store the trigger's Id plus 1, so Id 0 becomes 1 and 0 is
                    // kept for no trigger.
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 28)
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 33)
            {
                if (theInput.Trigger != null)
                {
                    // Type 33 stores the system-wide fan id of the FanControl held in the
                    // trigger's Tag.
                    FanControl FAN = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = FAN.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 34)
            {
                if (theInput.Trigger != null)
                {
                    // Type 34 stores the trigger's Id unchanged, so a trigger with Id 0 cannot be
                    // told apart from no trigger.
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
        }

        /// <summary>
        /// Writes the inputs to consecutive slots from 0 in list order, so ssdinp must have at
        /// least as many entries as the list.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref GeneralInputEBLOne[] ssdinp)
        {
            uint index = 0;

            foreach (Input I in Inputs)
            {
                PutInput(I, ref ssdinp[index++]);
            }
        }

        #endregion
    }
}
