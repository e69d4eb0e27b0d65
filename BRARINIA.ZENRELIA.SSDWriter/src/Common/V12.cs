/*
 * Translates one control unit's configuration objects into fixed SSD.V12 structures: boards, alarm
 * points, inputs, outputs, signal periods, faults, warnings and holidays. Each Put method fills
 * elements of caller-supplied arrays passed by ref. The Arrange, Init and Put methods also number
 * the objects (SSDIndex, InterlockingIndex, Id, MLARId), and later writers read those numbers
 * back. Call order therefore matters. ArrangeInterlockingCombinations must run before PutInput and
 * PutOutput, and PutOutputSignalPeriods before PutOutput. PutAlarmPoints must run before
 * PutDETLine and UpdatePreAlarmPointSSDIndexes, and PutExpansionBoards fills the array slots that
 * PutIOMatrixBoards then continues after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V12 : ISSDWriter
    {
        /// <summary>
        /// Working lists for the control unit being written; the constructor gives each an empty
        /// instance and the Arrange methods append to them and number their items.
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

        /// <summary>
        /// Filled by ArrangeFanPhaseFaults with the document's fan phase faults that belong to one
        /// control unit, sorted and numbered from 1.
        /// </summary>
        protected List<EBLObject> FanPhaseFaults;

        protected ControlUnit _ControlUnit;
        protected IDocument _Document;
        /// <summary>
        /// Running position used by PutAlarmPoints; none of the shown methods reset it, so a second
        /// call continues numbering after the last alarm point of the previous call.
        /// </summary>
        protected int AlarmPointIndex;
        protected List<DETLine> _AlarmFromCUInputs;
        private bool _DownloadSSDBackup = true;

        protected ushort[] _AccessCodes = new ushort[] { 0xfe00, 0x0001, 0x0730, 0xffff, 0x0601, 0x05f0, 0xffff, 0xffff, 0x1dff };
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        /// <summary>
        /// Creates every working list up front so the Arrange and Put methods can add to them
        /// without null checks; the _All lists and _AccessCodes come from their field initializers
        /// instead.
        /// </summary>
        public V12()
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

        /// <summary>
        /// Defaults to true through the backing field's initializer.
        /// </summary>
        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }

        /// <summary>
        /// Collects the combinations, sorts them with InterlockingCombinationAreaPointComparer and,
        /// when asked, numbers them 0, 1, 2… in sorted order. Each number is copied onto the
        /// combination's selected input and output, so PutInput (type 10) and PutOutput write
        /// matching indexes. Example: three combinations after sorting get 0, 1 and 2.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC,
            bool fRenumberInterlockingId)
        {
            // The list is not cleared first, so calling this twice keeps the earlier combinations
            // in the list as well.
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId)
            {
                // iIndex is a ushort, so with unchecked arithmetic the count wraps back to 0 after
                // 65535.
                ushort iIndex = 0;
                foreach (var inter in InterlockingCombinations)
                {
                    inter.InterlockingIndex = iIndex;
                    if (inter.SelectedInput != null)
                    {
                        inter.SelectedInput.InterlockingIndex = iIndex;
                    }

                    if (inter.SelectedOutput != null)
                    {
                        inter.SelectedOutput.InterlockingIndex = iIndex;
                    }

                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Keeps only the faults whose ParentControlUnit compares equal to cu. It sorts them with
        /// the default comparer, so List.Sort throws InvalidOperationException if EBLObject has no
        /// comparison. The list is appended to without clearing.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject p in Doc.FanPhaseFaults)
            {
                if (p.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(p);
                }
            }

            FanPhaseFaults.Sort();
            // Ids are 1-based: three faults get Ids 1, 2 and 3 in sorted order.
            uint FPId = 1;
            foreach (EBLObject p in FanPhaseFaults)
            {
                p.Id = FPId++;
            }
        }

        /// <summary>
        /// Replaces the list with the given channels, sorts them, and gives them consecutive Ids
        /// starting at the document's MinExternalTimeChannelId. _Document must already be set, or
        /// reading its Constants throws NullReferenceException.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint n = 0;

            ExternalTimeChannels.Clear();

            ExternalTimeChannels.AddRange(TCL);

            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel tc in ExternalTimeChannels)
            {
                // Post-increment gives the first channel an offset of 0: with a minimum of 100,
                // three channels get 100, 101 and 102.
                tc.Id = _Document.Constants.MinExternalTimeChannelId + n++;
            }
        }

        /// <summary>
        /// Appends the document's faults for CU to the caller's list in document order, without
        /// sorting. It then numbers SSDIndex from 0 over the whole list, including any entries that
        /// were already in it.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault p in Doc.ExternalFaults)
            {
                if (p.ParentControlUnit == CU) EFS.Add(p);
            }

            int iIndex = 0;

            foreach (ExternalFault p in EFS)
            {
                p.SSDIndex = iIndex++;
            }
        }

        /// <summary>
        /// Same pattern as InitExternalFaults: appends matching warnings in document order, then
        /// renumbers SSDIndex 0.. across every entry of TWS.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning p in Doc.TechnicalWarnings)
            {
                if (p.ParentControlUnit == CU)
                {
                    TWS.Add(p);
                }
            }

            int iIndex = 0;

            foreach (TechnicalWarning p in TWS)
            {
                p.SSDIndex = iIndex++;
            }
        }

        /// <summary>
        /// For each loop of every control unit, collects loop units with the MLAR flag that
        /// implement IShortCircuitIsolator and orders them by SequenceNumber. It then numbers them
        /// from 1, and the numbering restarts in each loop. Example: sequence numbers 7, 3 and 5
        /// get MLARId 3, 1 and 2. Flagged units that lack the interface keep their existing MLARId.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit CU in Doc.ControlUnits)
            {
                foreach (Loop Loop in CU.Loops)
                {
                    List<IShortCircuitIsolator> ClosedMLARs = new List<IShortCircuitIsolator>();

                    foreach (LoopUnit LoopUnit in Loop.LoopUnits)
                    {
                        if (LoopUnit.MLAR && LoopUnit is IShortCircuitIsolator)
                        {
                            ClosedMLARs.Add((IShortCircuitIsolator)LoopUnit);
                        }
                    }

                    // OrderBy is a stable sort, so units with equal SequenceNumber keep their loop
                    // order.
                    ClosedMLARs = (ClosedMLARs.OrderBy(x => x.SequenceNumber)).ToList();

                    int ind = 1;

                    // The cast back to LoopUnit always succeeds, because each item was added from
                    // a LoopUnit.
                    foreach (IShortCircuitIsolator MLAR in ClosedMLARs) ((LoopUnit)MLAR).MLARId = ind++;
                }
            }
        }

        private void Debug(object o)
        {
        }

        /// <summary>
        /// Returns Tools.CRC16 over Length bytes of D starting at StartIndex; the range must lie
        /// inside D.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            ushort CRC = Tools.CRC16(D, StartIndex, Length);
            Debug(String.Format("Computed checksum: {0:X4}", CRC));
            return CRC;
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday sets the Recurring flag and leaves
        /// Year as it was. A one-off holiday stores only the last two digits of its year, so a year
        /// ending in 25 is stored as 25. Recurring is never set to false here, so the struct's
        /// prior value stands for one-off holidays.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V12.NationalHoliday h)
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
        /// Writes the holidays in order to positions 0.. of the array; holidays must have at least
        /// L.Length elements, or IndexOutOfRangeException is thrown.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V12.NationalHoliday[] holidays)
        {
            uint u = 0;
            foreach (NationalHoliday N in L) PutNationalHoliday(N, ref holidays[u++]);
        }

        /// <summary>
        /// An unused line gets InputType 0 and keeps its other fields unchanged. A used line maps
        /// its type to 1 to 4; any type not listed leaves InputType as it was. A used line also
        /// needs a non-null DETAlarmPoint. It copies that alarm point's SSDIndex, which
        /// PutAlarmPoints assigns, so that method must run first.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSD.V12.ZoneLineInput ssd)
        {
            if (D.LineType == eDETLineType.Unused)
            {
                ssd.InputType = 0;
            }
            else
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
        }

        /// <summary>
        /// Board type 1 with NMASTLoop 0; DETLines must have at least eight entries, mapped in
        /// order to zone line inputs 1 to 8.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSD.V12.ExpansionBoard ssd)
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
        /// Board type 2; writes the SSDIndex of each of the first eight outputs, truncated to 16
        /// bits, so R.Outputs needs at least eight entries.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSD.V12.ExpansionBoard ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = 2;
            for (int i = 0; i < 8; i++)
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
        }

        /// <summary>
        /// Board type 7: five inputs map in order, then Outputs[0] and [1] become the voltage
        /// outputs and Outputs[2] the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSD.V12.ExpansionBoard ssd)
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
        /// Writes boards to consecutive slots starting at 0. Boards of any type other than the
        /// three handled ones are skipped and take no slot, so n counts only the written boards.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref SSD.V12.ExpansionBoard[] ssd)
        {
            int n = 0;
            foreach (ExpansionBoard EB in Boards)
            {
                if (EB is DET4580)
                {
                    PutDET4580(EB as DET4580, ref ssd[n++]);
                }
                else
                {
                    if (EB is RE4581)
                    {
                        PutRE4581(EB as RE4581, ref ssd[n++]);
                    }
                    else
                    {
                        if (EB is GFBP4583)
                        {
                            PutGFBP4583(EB as GFBP4583, ref ssd[n++]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Continues in the same array at index CU.ExpansionBoards.Count, walking loops in order
        /// and each loop's boards in order. Example: with 3 expansion boards and loops holding 2
        /// and 1 IO matrix boards, the IO matrix boards go to slots 3, 4 and 5.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU, ref SSD.V12.ExpansionBoard[] ssd)
        {
            int n = CU.ExpansionBoards.Count;
            foreach (Loop l in CU.Loops)
            foreach (IOMatrixBoard B in l.IOMatrixBoards)
                PutIOMatrixBoard(B, ref ssd[n++]);
        }

        /// <summary>
        /// Address is the board's Id and NMASTLoop is its parent's Id. Generic and fan-control
        /// boards place each entry at the slot given by the entry's own Id, not its list position,
        /// so slots with no entry keep their previous contents. Any other board type is treated as
        /// zone control, and all 16 Zones entries are copied.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, ref SSD.V12.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort)B.Parent.Id;
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric D = (IOMatrixBoardGeneric)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < D.Outputs.Count; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)D.Outputs[i].Id] =
                        (ushort)D.Outputs[i].SSDIndex;
                for (int i = 0; i < D.Inputs.Count; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)D.Inputs[i].Id] =
                        (ushort)D.Inputs[i].SSDIndex;
            }
            else
            {
                if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                {
                    IOMatrixBoardFanControl D = (IOMatrixBoardFanControl)B.Device;
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                    for (int i = 0; i < D.FanControls.Count; i++)
                        ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)D.FanControls[i].Id] =
                            D.FanControls[i].SystemGlobalFanControlId;
                }
                else
                {
                    IOMatrixBoardZoneControl D = (IOMatrixBoardZoneControl)B.Device;
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                    for (int i = 0; i < 16; i++) ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)D.Zones[i];
                }
            }
        }

        /// <summary>
        /// Maps Generic to 4 and FanControl to 5; every other board type yields 6.
        /// </summary>
        protected ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return 4;
            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return 5;
            return 6;
        }

        /// <summary>
        /// Only indexes below 30 are written; larger CU values are ignored without error. Type is
        /// truncated to a byte, so 300 would be stored as 44.
        /// </summary>
        public void SetControlUnitType(uint CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
            {
                arr[CU] = (byte)Type;
            }
        }

        /// <summary>
        /// Copies the alarm point's flags and fields; HausAlarm is always written as false. Each
        /// time channel field takes the channel's Id, or 0 when there is none, so 0 stands for no
        /// channel. The free text goes through PutString with a limit of 40.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V12.AlarmPoint SSDAP,
            StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;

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

            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Gives each alarm point the next AlarmPointIndex as its SSDIndex. It fills the first
        /// array and then overflows into the second. Example: if ssdaps has 4 elements, indexes 0
        /// to 3 go to ssdaps and index 5 goes to ssdaps2[1]. ssdaps2 must be large enough for the
        /// overflow.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V12.AlarmPoint[] ssdaps,
            ref SSD.V12.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint AP in AlarmPoints)
            {
                AP.SSDIndex = AlarmPointIndex;
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
                }
                else
                {
                    PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);
                }

                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Copies SSDIndex from the first alarm point with the same Zone and Address, so
        /// PutAlarmPoints must run first. A pre-alarm point with no match keeps its current
        /// SSDIndex. The search is linear for each pre-alarm point.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint PreAP in PreAPS)
            {
                AlarmPoint RelatedAP = null;
                foreach (AlarmPoint AP in AlarmPoints)
                {
                    if (PreAP.Zone == AP.Zone && PreAP.Address == AP.Address)
                    {
                        RelatedAP = AP;
                        break;
                    }
                }

                if (RelatedAP != null) PreAP.SSDIndex = RelatedAP.SSDIndex;
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name. FaultNumber is the fault's Id plus 1, so
        /// Id 0 is written as 1. Entries go in list order to positions 0.. of ssdfaults.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter,
            ref SSD.V12.ExternalFault[] ssdfaults)
        {
            uint n = 0;
            foreach (ExternalFault EF in ExternalFaults)
            {
                ssdfaults[n].FaultNumber = (ushort)(EF.Id + 1);
                PutString(theStringConverter, EF.Text, ref ssdfaults[n].Text, 40, true);
                n++;
            }
        }

        /// <summary>
        /// Same numbering as external faults (Id 0 becomes 1), and the text limit is also 40. The
        /// three display flags are copied as they are.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings,
            StringConverter theStringConverter, ref SSD.V12.TechnicalWarning[] ssdtw)
        {
            uint n = 0;
            foreach (TechnicalWarning TW in TechnicalWarnings)
            {
                ssdtw[n].TechnicalWarningNumber = (ushort)(TW.Id + 1);
                PutString(theStringConverter, TW.Text, ref ssdtw[n].Text, 40, true);
                ssdtw[n].DisplayOnMainScreen = TW.DisplayOnMainScreen;
                ssdtw[n].Latched = TW.Latched;
                ssdtw[n].Buzzer = TW.Buzzer;
                n++;
            }
        }

        /// <summary>
        /// The Supervised flags are set only for SupervisedInput and are otherwise left untouched.
        /// Alarm-point and pre-alarm-point inputs store the trigger's SSDIndex, or 0 without a
        /// trigger, and return early so the type-id dispatch below is skipped. Type ids not handled
        /// below leave Parameter1 unchanged.
        /// </summary>
        public void PutInput(Input theInput, ref SSD.V12.GeneralInput ssdinp)
        {
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;

            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = theInput.IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }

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
                return;
            }

            // Type 10 uses the index written by ArrangeInterlockingCombinations.
            if (theInput.Type.Id == 10)
            {
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else
            {
                // Type 6 stores the trigger Id as it is, so a trigger with Id 0 cannot be told
                // apart from having no trigger.
                if (theInput.Type.Id == 6)
                {
                    if (theInput.Trigger != null)
                    {
                        ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                    }
                    else
                    {
                        ssdinp.Parameter1 = 0;
                    }
                }
                else
                {
                    // Type 19 requires a TriggerActivateOutput trigger; otherwise TAO is null and
                    // the next line throws. Parameter1 ORs together the loop unit Id, the loop Id
                    // shifted by 8 and the control unit Id shifted by 10. Example: unit 5, loop 2,
                    // control unit 3 gives 5 | 512 | 3072 = 3589. The fields stay separate only
                    // while the unit Id is below 256 and the loop Id below 4.
                    if (theInput.Type.Id == 19)
                    {
                        TriggerActivateOutput TAO = theInput.Trigger as TriggerActivateOutput;
                        LoopUnit LU = TAO.SelectedOutput.Parent as LoopUnit;

                        ssdinp.Parameter0 = (ushort)TAO.SelectedOutput.Id;
                        ssdinp.Parameter1 = (ushort)(LU.Id | (LU.Parent.Id << 8) | (LU.ParentControlUnit.Id << 10));
                    }
                    else
                    {
                        // Types 9 and 28 store the trigger Id plus 1, keeping 0 for "no trigger":
                        // Id 0 becomes 1.
                        if (theInput.Type.Id == 9)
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
                        else
                        {
                            if (theInput.Type.Id == 28)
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
                            else
                            {
                                // Type 33 expects the trigger's Tag to be a FanControl and writes
                                // its system-global id; any other Tag leaves Fan null and throws.
                                if (theInput.Type.Id == 33)
                                {
                                    if (theInput.Trigger != null)
                                    {
                                        FanControl Fan = theInput.Trigger.Tag as FanControl;
                                        ssdinp.Parameter1 = Fan.SystemGlobalFanControlId;
                                    }
                                    else
                                    {
                                        ssdinp.Parameter1 = 0;
                                    }
                                }
                                else
                                {
                                    // Type 34 stores the raw trigger Id, as type 6 does.
                                    if (theInput.Type.Id == 34)
                                    {
                                        if (theInput.Trigger != null)
                                        {
                                            ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                                        }
                                        else
                                        {
                                            ssdinp.Parameter1 = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes inputs positionally from index 0; the array must hold at least Inputs.Count
        /// elements.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSD.V12.GeneralInput[] ssdinp)
        {
            uint n = 0;
            foreach (Input I in Inputs)
            {
                PutInput(I, ref ssdinp[n++]);
            }
        }

        /// <summary>
        /// All four timing values are copied first, truncated to 16 bits, and the type then zeroes
        /// the ones it does not use. Type 0 clears all four and type 3 keeps only DelayTime. Type 6
        /// keeps only OffDelayTime and type 4 keeps all but OffDelayTime. Any type above 6 keeps
        /// all four.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.V12.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;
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

        /// <summary>
        /// SSDIndex is set to the array position, which PutOutput later reads as SSDIndex + 1, so
        /// this must run before outputs are written.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.V12.OutputSignalPeriod[] ssdosps)
        {
            int n = 0;
            foreach (OutputSignalPeriod OSP in OSPS)
            {
                OSP.SSDIndex = n;
                PutOutputSignalPeriod(OSP, ref ssdosps[n]);
                n++;
            }
        }

        /// <summary>
        /// Type is stored one higher than the model's value. The signal period index is also
        /// shifted by one, so period 0 is written as 1, and SignalPeriod must not be null. The
        /// control expression index comes from the caller. VoltageOutput is true only for a
        /// SupervisedVoltageOutput.
        /// </summary>
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref SSD.V12.ProgOutput ssdop)
        {
            ssdop.Type = theOutput.Type + 1;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
            ssdop.OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = (theOutput is SupervisedVoltageOutput);
            ssdop.Activation = theOutput.Activation;
        }
    }
}
