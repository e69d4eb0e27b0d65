/*
 * Builds the fixed-layout SSD V13 records for one control unit from the data model. The Arrange
 * and Init methods first collect objects for the unit into working lists or caller lists, order
 * them, and give them Id, SSDIndex, InterlockingIndex or MLARId values. The Put methods then copy
 * each object's fields into caller-supplied arrays passed by ref. Some Put methods read indexes
 * set by earlier steps, so call order matters. PutAlarmPoints assigns the alarm point SSDIndex
 * values that PutDETLine and UpdatePreAlarmPointSSDIndexes read, and PutOutputSignalPeriods
 * assigns the period SSDIndex that PutOutput writes.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
        #region Data and Memories
        /// <summary>
        /// Working lists for one writer instance. The constructor creates them empty.
        /// ArrangeInterlockingCombinations and ArrangeFanPhaseFaults append without clearing, so a
        /// second call on the same instance adds the same objects again; only
        /// ArrangeExternalTimeChannels clears its list first.
        /// </summary>
        protected List<Data.Units.Input> Inputs;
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
        /// <summary>
        /// ArrangeExternalTimeChannels reads Constants from this document, so it must be assigned
        /// before that method runs.
        /// </summary>
        protected IDocument _Document;

        /// <summary>
        /// Running SSDIndex counter for alarm points. PutAlarmPoints advances it and never resets
        /// it, so numbering continues across calls and across its two output arrays.
        /// </summary>
        protected int AlarmPointIndex;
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
        /// Defaults to true until DownloadSSDBackup is set.
        /// </summary>
        private bool _DownloadSSDBackup=true;

        protected List<DETLine> _AlarmFromCUInputs;
        protected ushort[] _AccessCodes = { 0xFE00, 0x0001, 0x0730, 0xFFFF, 0x0601, 0x05F0, 0xFFFF, 0xFFFF, 0x1DFF };

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
        #endregion

        #region Constructors
        /// <summary>
        /// Creates every working list empty, so the Arrange methods can Add or AddRange straight
        /// away.
        /// </summary>
        public V13()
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

        #region ISSDWriter Members

        /// <summary>
        /// Appends the given combinations, then sorts the whole list with
        /// InterlockingCombinationAreaPointComparer, so numbering follows that sort order and not
        /// the input order.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, Data.Units.EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            // add the indexes here
            if (fRenumberInterlockingId)
            {
                // The UInt16 counter wraps to 0 after 65535 in the default unchecked context.
                // Example: three sorted combinations get 0, 1 and 2.
                UInt16 i = 0;
                foreach (InterlockingCombination IC in InterlockingCombinations)
                {
                    IC.InterlockingIndex = i; // important because the index of the IC will show in the AS-BUILT list of configuration files
                    // The same index is copied onto the selected input and output. PutInput writes
                    // it as Parameter1 for zone inputs (Type.Id 10), and PutOutput writes it to
                    // InterlockingIndex.
                    if (IC.SelectedInput != null)
                        IC.SelectedInput.InterlockingIndex = (int)i;
                    if (IC.SelectedOutput != null)
                        IC.SelectedOutput.InterlockingIndex = (int)i;
                    ++i;
                }
            }
        }

        /// <summary>
        /// Keeps only the faults whose ParentControlUnit equals cu (compared with ==), sorts them
        /// with the default comparer, and then numbers them.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject EBO in (Doc.FanPhaseFaults))
            {
                if (((EBLObject)EBO).ParentControlUnit == cu)
                    FanPhaseFaults.Add(EBO);
            }
            FanPhaseFaults.Sort();
            // Ids start at 1 here, unlike the 0-based SSDIndex numbering used elsewhere in this
            // class; the first sorted fault gets Id 1.
            UInt32 i = 1;
            foreach (EBLObject EBO in FanPhaseFaults)
            {
                EBO.Id = i++;
            }
        }

        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            UInt32 i = 0;
            // The list is cleared first, so calling this again replaces the previous set instead
            // of appending to it.
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            // now give them identifiers
            foreach (ExternalTimeChannel TC in ExternalTimeChannels)
            {
                // Ids follow sorted order, offset by the document constant. Example: with
                // MinExternalTimeChannelId 100, three channels get 100, 101 and 102.
                TC.Id = _Document.Constants.MinExternalTimeChannelId + i++;
            }
        }

        /// <summary>
        /// Appends this unit's faults to the caller's list and then numbers every entry of that
        /// list from 0. Entries already in EFS before the call are numbered too, so SSDIndex is the
        /// list position.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault EF in Doc.ExternalFaults)
            {
                if (((EBLObject)EF).ParentControlUnit == CU)
                    EFS.Add(EF);
            }
            int i = 0;
            foreach (EBLObject EBO in EFS)
            {
                EBO.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Works like InitExternalFaults: it filters by ParentControlUnit, appends to TWS, and
        /// gives every entry of TWS its position as SSDIndex.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning TW in (Doc.TechnicalWarnings))
            {
                if (((EBLObject)TW).ParentControlUnit == CU)
                    TWS.Add(TW);
            }
            int i = 0;
            foreach (EBLObject EBO in TWS)
            {
                EBO.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Runs over every control unit and every loop in the document, not just the unit this
        /// writer handles.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    List<IShortCircuitIsolator> lrIndex = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        if (lu.MLAR && lu is IShortCircuitIsolator)
                            lrIndex.Add((IShortCircuitIsolator)lu);
                    }
                    // MLAR ids restart at 1 on every loop and follow SequenceNumber. MLAR loop
                    // units that are not IShortCircuitIsolator are left out.
                    lrIndex = lrIndex.OrderBy(x => x.SequenceNumber).ToList();
                    // OrderBy is stable, so units with equal SequenceNumber keep their LoopUnits
                    // order. Example: sequence numbers 7, 3, 9 give MLAR ids 2, 1, 3.
                    int i = 1;
                    foreach (LoopUnit lu in lrIndex)
                    {
                        lu.MLARId = i++;
                    }
                }
            }
        }


        #region MemoryManagement

        #region AfterExtractBackup

        /// <summary>
        /// Discards its argument. The call in ComputeChecksum still builds the formatted string
        /// before it is passed here.
        /// </summary>
        private void Debug(object o)
        {
        }

        /// <summary>
        /// The checksum covers D from StartIndex for Length bytes.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            ushort CRC16 = Tools.CRC16(D, StartIndex, Length);
            Debug(string.Format("Computed checksum: {0:X4}", CRC16));
            // The value comes straight from Tools.CRC16; the Debug call has no effect on it.
            return CRC16;
        }
        #endregion

        #region National Holidays
        /// <summary>
        /// Month and day are always written. Recurring is only ever set to true here: a
        /// non-recurring holiday leaves that field as it was in h and stores the year as two digits
        /// instead. Example: 2031 becomes 31.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V13.NationalHoliday h)
        {
            h.Month = (UInt16)N.Date.Month;
            h.Day = (UInt16)N.Date.Day;
            if (N.Recurring)
                h.Recurring = true;
            else
                h.Year = (UInt16)(N.Date.Year % 100);
        }
        /// <summary>
        /// Holiday i goes into holidays[i], so the array must hold at least L.Length entries or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V13.NationalHoliday[] holidays)
        {
            UInt32 i = 0;
            foreach (NationalHoliday N in L)
            {
                PutNationalHoliday(N, ref holidays[i++]);

            }
        }
        #endregion

        #region ExpansionBoards
        /// <summary>
        /// An Unused line writes only InputType 0. A used line also needs a DETAlarmPoint, whose
        /// SSDIndex (set by PutAlarmPoints) becomes the AlarmPoint field.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSD.V13.ZoneLineInput ssd)
        {
            if (D.LineType != eDETLineType.Unused)
            {
                // A line type not listed here, other than Unused, leaves InputType as it was but
                // still writes the alarm point fields below.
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
                ssd.AlarmPoint = (uint)((EBLObject)D.DETAlarmPoint).SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
            else
            {
                ssd.InputType = 0;
            }
        }

        /// <summary>
        /// Board type code 1. DETLines[0..7] map in order to ZoneLineInput1..8, so the board must
        /// have at least eight lines.
        /// </summary>
        protected void PutDET4580(Data.Units.DET4580 D, ref SSD.V13.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)D.Id;
            ssd.NMASTLoop = 0; // reserved for future use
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
        /// Board type code 2. It writes the SSDIndex of exactly eight outputs, so those indexes
        /// must already be assigned and R.Outputs must have at least eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.V13.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0; // reserved for future use
            ssd.Type = 2;
            for (int i = 0; i < 8; ++i)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
            }
        }
        /// <summary>
        /// Board type code 7. Inputs 0 to 4 fill Input1..5, outputs 0 and 1 fill the voltage
        /// outputs, and output 2 fills the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V13.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0; // reserved for future use
            ssd.Type = 7;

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
        /// The slot index advances only for the three recognised board types, so other boards take
        /// no slot and later boards move up. Example: DET4580, other, RE4581 fill ssd[0] and
        /// ssd[1].
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V13.ExpansionBoard[] ssd)
        {
            int i = 0;
            foreach (ExpansionBoard EB in Boards)
            {
                if (EB is Data.Units.DET4580)
                    PutDET4580(EB as Data.Units.DET4580, ref ssd[i++]);
                else if (EB is RE4581)
                    PutRE4581(EB as RE4581, ref ssd[i++]);
                else if (EB is GFBP4583)
                    PutGFBP4583(EB as GFBP4583, ref ssd[i++]);
            }
        }
        /// <summary>
        /// Starts at CU.ExpansionBoards.Count, so IO matrix boards follow the expansion board
        /// slots. Example: three expansion boards and loops with 2 and 1 IO boards fill ssd[3],
        /// ssd[4] and ssd[5].
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V13.ExpansionBoard[] ssd)
        {
            int i = CU.ExpansionBoards.Count;
            foreach (Loop L in CU.Loops)
            {
                foreach (var IB in L.IOMatrixBoards)
                {
                    PutIOMatrixBoard(IB, ref ssd[i++]);
                }
            }
        }

        /// <summary>
        /// Unlike the expansion boards, which write 0, this stores the parent loop's Id in
        /// NMASTLoop. The Device cast in each branch throws InvalidCastException if Device is not
        /// of the type that BoardType indicates.
        /// </summary>
        public void PutIOMatrixBoard(Data.Units.IOMatrixBoard B, ref SSD.V13.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (UInt16)B.Id;
            ssd.NMASTLoop = (UInt16)B.Parent.Id;
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                var Device = (Data.Units.IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Each output and input goes into the slot given by its own Id, not its list
                // position, so every Id must be within the fixed array length.
                for (int i = 0; i < Device.Outputs.Count; ++i)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[Device.Outputs[i].Id] = (UInt16)Device.Outputs[i].SSDIndex;
                for (int i = 0; i < Device.Inputs.Count; ++i)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[Device.Inputs[i].Id] = (UInt16)Device.Inputs[i].SSDIndex;
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                var Device = (Data.Units.IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < Device.FanControls.Count; ++i)
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[Device.FanControls[i].Id] = Device.FanControls[i].SystemGlobalFanControlId;
            }
            else
            {
                var Device = (Data.Units.IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Copies exactly 16 zones, so Device.Zones must have at least 16 entries.
                for (int i = 0; i < 16; ++i)
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)Device.Zones[i];
            }
        }

        /// <summary>
        /// Generic maps to 4, FanControl to 5, and any other board type to 6. Together with codes
        /// 1, 2 and 7 above, these fill the ExpansionBoard Type field.
        /// </summary>
        protected ushort IOMatrixBoardTypeToSSDType(Data.Units.IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
                return 4;
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                return 5;
            else return 6;
        }
        /// <summary>
        /// Only units 0 to 29 are written, and larger numbers are ignored without error. Type is
        /// truncated to a byte, so 300 would be stored as 44.
        /// </summary>
        public void SetControlUnitType(UInt32 CU, ref byte[] arr, int Type)
        {
            if (CU < 30) arr[CU] = (byte)Type;
        }
        #endregion
        #region AlarmPoints
        /// <summary>
        /// A missing time channel writes 0. HausAlarm is always written false. The free text is
        /// passed to PutString with a limit of 40.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V13.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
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
        /// Each alarm point gets the global AlarmPointIndex as SSDIndex. Indexes below
        /// ssdaps.Length fill the first array and the rest continue in the second. Example: if
        /// ssdaps has 100 entries, index 103 goes to ssdaps2[3].
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V13.AlarmPoint[] ssdaps, ref SSD.V13.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint AP in AlarmPoints)
            {
                AP.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
                else
                    PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
                ++AlarmPointIndex;
            }
        }
        /// <summary>
        /// PreAlarmPoints may reference AlarmPoints that have been mangled by the iterator.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            // Matches on Zone and Address and takes the first such alarm point. A pre-alarm point
            // with no match keeps its previous SSDIndex. This must run after PutAlarmPoints so the
            // matched indexes are already assigned.
            foreach (AlarmPoint pre in PreAPS)
            {
                AlarmPoint matching = null;
                foreach (AlarmPoint Post in AlarmPoints)
                {
                    if (pre.Zone == Post.Zone && pre.Address == Post.Address)
                    {
                        matching = Post;
                        break;
                    }
                }
                if (matching != null)
                {
                    pre.SSDIndex = matching.SSDIndex;
                }
            }
        }
        #endregion
        #region ExternalFaults/TechnicalWarnings
        /// <summary>
        /// Records are written by list position. FaultNumber is Id plus 1, so Id 0 becomes fault
        /// number 1. The parameter hides the field of the same name.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V13.ExternalFault[] ssdfaults)
        {
            UInt32 i = 0;
            foreach (Data.Units.ExternalFault EF in ExternalFaults)
            {
                ssdfaults[i].FaultNumber = (ushort)(EF.Id + 1);
                PutString(theStringConverter, EF.Text, ref ssdfaults[i].Text, 40, true);
                ++i;
            }
        }
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V13.TechnicalWarning[] ssdtw)
        {
            UInt32 i = 0;
            foreach (Data.Units.TechnicalWarning EF in TechnicalWarnings)
            {
                // Like external faults, the stored number is Id plus 1.
                ssdtw[i].TechnicalWarningNumber = (UInt16)(EF.Id + 1);
                PutString(theStringConverter, EF.Text, ref ssdtw[i].Text, 40, true);
                ssdtw[i].DisplayOnMainScreen = EF.DisplayOnMainScreen;
                ssdtw[i].Latched = EF.Latched;
                ssdtw[i].Buzzer = EF.Buzzer;
                ++i;
            }
        }
        #endregion
        #region Inputs
        /// <summary>
        /// Supervision flags are written only for SupervisedInput. Parameter1 depends on the input
        /// type, and a type not matched below leaves Parameter1 unchanged.
        /// </summary>
        public void PutInput(Data.Units.Input theInput, ref SSD.V13.GeneralInput ssdinp)
        {
            ssdinp.Type = (UInt16)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            if ((theInput is SupervisedInput))
            {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }
            // Depending on the input type, parameter 1 has meaning
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                // Alarm and pre-alarm inputs refer to their trigger by SSDIndex, with 0 when there
                // is no trigger.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.SSDIndex;
                else
                    ssdinp.Parameter1 = (UInt16)0;
            }
            else if (theInput.Type.Id == 10) // Zone
            {
                ssdinp.Parameter1 = (UInt16)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6) // OutGroup
            {
                // Like the other trigger types, an OutGroup input without a Trigger writes 0.
                ssdinp.Parameter1 = (UInt16)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19)// Activate Output/Technical Warning
            {
                // The as-cast yields null if the trigger is not a TriggerActivateOutput, and the
                // next line then throws NullReferenceException.
                TriggerActivateOutput TA = theInput.Trigger as TriggerActivateOutput;
                LoopUnit l = TA.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (UInt16)TA.SelectedOutput.Id;
                // Shifts bind before the ORs. The unit Id sits from bit 0, the parent Id from bit
                // 8 and the control unit Id from bit 10. Values wider than their slot OR into the
                // next field, and the UInt16 cast drops bits above 15. Example: 5, 2 and 1 give 5
                // | 512 | 1024 = 1541.
                ssdinp.Parameter1 = (UInt16)(((EBLObject)l).Id | ((EBLObject)l).Parent.Id << 8 | ((EBLObject)l.ParentControlUnit).Id << 10);
            }
            else if (theInput.Type.Id == 9) // Cross system Technical Warning
            {
                if (theInput.Trigger != null)
                {
                    // Stored as Id plus 1 so that 0 can mean no trigger; Id 0 becomes 1.
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                }
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 28) // Cross system External Fault
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                }
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 33) // Fan Control
            {
                if (theInput.Trigger != null)
                {
                    // The trigger's Tag must hold a FanControl; otherwise x is null and the next
                    // line throws.
                    var x = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = x.SystemGlobalFanControlId;
                }
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 34) // FaultId
            {
                if (theInput.Trigger != null)
                {
                    // Unlike the cross-system types, the FaultId type stores the raw Id without
                    // adding 1.
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.Id;
                }
                else
                    ssdinp.Parameter1 = 0;
            }
        }

        public void PutInputs(List<Data.Units.Input> Inputs, ref SSD.V13.GeneralInput[] ssdinp)
        {
            uint i = 0;
            foreach (Data.Units.Input I in Inputs)
            {
                // Input i goes into ssdinp[i], so the array must hold at least Inputs.Count
                // entries.
                PutInput(I, ref ssdinp[i++]);
            }
        }
        #endregion
        #region Output Signal Period
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.V13.OutputSignalPeriod ssdosp)
        {
            // All four timings are copied first (truncated to UInt16), and each case then zeroes
            // the ones its type does not use. An unlisted type keeps all four. Example: type 2
            // keeps only PulseWidth.
            ssdosp.DelayTime = (UInt16)osp.DelayTime;
            ssdosp.PulseWidth = (UInt16)osp.PulseLength;
            ssdosp.RepeatTime = (UInt16)osp.PulseOff;
            ssdosp.OffDelayTime = (UInt16)osp.DeActivation;
            switch (osp.Type)
            {
                case 0: // delayed
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 1: // permanent
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;
                    // pulse Width, repeat Time
                    break;
                case 2: // pulsed
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    // pulse Width
                    break;
                case 3: // repeated pulses
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 4: // permanent and delayed
                    ssdosp.OffDelayTime = 0;
                    break;
                case 5: // pulsed and repeated
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 6: // de-activation delayed
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    // off delay time
                    break;
            }
        }
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.V13.OutputSignalPeriod[] ssdosps)
        {
            int i = 0;
            foreach (OutputSignalPeriod osp in OSPS)
            {
                // The SSDIndex is the list position. PutOutput later writes it plus 1, so the
                // first period is referenced as 1.
                osp.SSDIndex = i;
                PutOutputSignalPeriod(osp, ref ssdosps[i]);
                i += 1;
            }
        }
        #endregion
        #region Output
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref SSD.V13.ProgOutput ssdop)
        {
            // The type is stored one higher than the model value. SignalPeriod must be set, or the
            // SSDIndex read below throws NullReferenceException.
            ssdop.Type = theOutput.Type + 1;
            ssdop.ControlExpression = (UInt32)ControlExpressionIndex;
            ssdop.InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
            ssdop.OutputSignalPeriod = (UInt32)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
            ssdop.Activation = theOutput.Activation;
        }
        #endregion
        #endregion
        #endregion
    }
}
