using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;
using SSDV2_11 = BRARINIA.ZENRELIA.SSD.V_2_11;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V_2_11 : ISSDWriter
    {
        /// <summary>
        /// Per-control-unit working lists that the Arrange, Init and Put methods fill and read. The
        /// constructor creates all of them empty, so no method here has to null-check these fields.
        /// </summary>
        protected List<Input>				Inputs;
        protected List<Output>				Outputs;
        protected List<Algorithm>			Algorithms;
        protected List<AlarmPoint>			AlarmPoints;
        protected List<AlarmPoint>			PreAlarmPoints;
        protected List<ExternalFault>		ExternalFaults;
        protected List<TechnicalWarning>	TechnicalWarnings;
        protected List<OutputSignalPeriod>	OutputSignalPeriods;
        protected List<InternalTimeChannel>	InternalTimeChannels;
        protected List<ExternalTimeChannel>	ExternalTimeChannels;
        protected List<InterlockingCombination> InterlockingCombinations;
        /// <summary>
        /// Filled only by ArrangeFanPhaseFaults, which keeps the fan phase faults whose parent
        /// control unit matches the one it is given.
        /// </summary>
        protected List<EBLObject>				        FanPhaseFaults;

        /// <summary>
        /// ArrangeExternalTimeChannels reads _Document.Constants, so _Document must be assigned
        /// before that method is called or it throws a NullReferenceException.
        /// </summary>
        protected ControlUnit                               _ControlUnit;
        protected IDocument                                 _Document;

        protected List<DETLine>                             _AlarmFromCUInputs;

        /// <summary>
        /// Plain wrapper over _DownloadSSDBackup; it starts as true until a caller sets it.
        /// </summary>
        public bool                                         DownloadSSDBackup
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

        bool _DownloadSSDBackup = true;
        protected ushort[]         _AccessCodes = { 0xFE00, 0x0001, 0x0730, 0xFFFF, 0x0601, 0x05F0, 0xFFFF, 0xFFFF, 0x1DFF };
        /// <summary>
        /// Accumulator lists that start empty for each writer instance; none of the methods shown
        /// here add to or read from them.
        /// </summary>
        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        public V_2_11()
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
        /// Appends every item in ICC to the existing list without clearing it first, so calling
        /// this twice leaves duplicates. The list is then sorted with
        /// InterlockingCombinationAreaPointComparer. When renumbering is requested, each
        /// combination gets its position in the sorted order as its index.
        /// </summary>
        public void ArrangeInterlockingCombinations(
            IDocument                   Doc,
            EBLObjectCollection<InterlockingCombination>    ICC,
            bool                        fRenumberInterlockingId)
        {
            this.InterlockingCombinations.AddRange(ICC.Items);

            this.InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            if (fRenumberInterlockingId)
            {                
                // Indices start at 0. With three sorted combinations A, B and C, they get 0, 1 and
                // 2.
                ushort index = 0;
                foreach (var ic in this.InterlockingCombinations)
                {
                    ic.InterlockingIndex = index;

                    // The same index is copied onto the selected input and output. PutInput later
                    // writes the input's InterlockingIndex as Parameter1 for type 10 inputs, so
                    // this step must run before the inputs are serialized.
                    if (null != ic.SelectedInput)
                        ic.SelectedInput.InterlockingIndex = index;

                    if (null != ic.SelectedOutput)
                        ic.SelectedOutput.InterlockingIndex = index;

                    ++index;
                }
            }
        }


        /// <summary>
        /// Picks from the document only the fan phase faults that belong to cu, using == on the
        /// ParentControlUnit reference. It sorts them with their default comparison and numbers
        /// them from 1. The list is not cleared first, so a repeated call appends and renumbers the
        /// combined list.
        /// </summary>
        public void ArrangeFanPhaseFaults(
            IDocument					Doc,
            ControlUnit					cu)
        {
            foreach (var fpf in Doc.FanPhaseFaults)
            {
                if (fpf.ParentControlUnit == cu)
                {
                    this.FanPhaseFaults.Add(fpf);
                }
            }

            FanPhaseFaults.Sort();

            // Ids start at 1, not 0. Three faults become 1, 2 and 3 after sorting.
            uint Num = 1;
            foreach (var item in FanPhaseFaults)            
                item .Id = Num++;            
        }

        /// <summary>
        /// Replaces the list contents with TCL, sorts it and assigns consecutive ids starting at
        /// the document's minimum external time channel id. For example, a minimum of 100 gives
        /// 100, 101 and 102 for three channels.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint Num = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();

            foreach (ExternalTimeChannel tc in ExternalTimeChannels)
                tc.Id = _Document.Constants.MinExternalTimeChannelId + (Num++);
        }

        /// <summary>
        /// Appends the document's external faults that belong to CU to the caller's list. It then
        /// sets SSDIndex from 0 across the whole list, including any entries that were already in
        /// it, so each fault's SSDIndex equals its position in EFS.
        /// </summary>
        public void InitExternalFaults(
            IDocument                       Doc,
            ControlUnit                     CU,
            List<ExternalFault> EFS)
        {
            foreach (var ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU)
                {
                    EFS.Add(ef);
                }
            }

            int Index = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = Index++;
            }
        }

        /// <summary>
        /// Works exactly like InitExternalFaults, but for technical warnings. Each warning's
        /// SSDIndex ends up as its position in TWS, counting from 0.
        /// </summary>
        public void InitTechnicalWarnings(
            IDocument                       Doc,
            ControlUnit                     CU,
            List<TechnicalWarning> TWS)
        {
            foreach (var tw in Doc.TechnicalWarnings)
            {
                if (tw.ParentControlUnit == CU)
                {
                    TWS.Add(tw);
                }
            }

            int Index = 0;
            foreach (TechnicalWarning TW in TWS)
            {
                TW.SSDIndex = Index++;
            }
        }

        /// <summary>
        /// For every loop of every control unit, it collects the units flagged MLAR that also
        /// implement IShortCircuitIsolator. It orders them by SequenceNumber and numbers them from
        /// 1. The numbering restarts for each loop, so MLARId is unique only within a loop. Units
        /// that are not short-circuit isolators keep whatever MLARId they had.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop loop in cu.Loops)
                {
                    List<IShortCircuitIsolator> SCIs = new List<IShortCircuitIsolator>();
                    foreach(LoopUnit unit in loop.LoopUnits)
                        if (unit.MLAR && unit is IShortCircuitIsolator)
                            SCIs.Add((IShortCircuitIsolator)unit);

                    // OrderBy is a stable sort, so two isolators with the same SequenceNumber keep
                    // their LoopUnits order when ids are given out.
                    SCIs = SCIs.OrderBy(x=>x.SequenceNumber).ToList();

                    int MLARId = 1;

                    foreach (var loopunit in SCIs)
                        ((LoopUnit)loopunit).MLARId = MLARId++;
                }
            }
        }

        void Debug(object o)
        {
        }

        /// <summary>
        /// Computes the CRC16 checksum
        /// </summary>
        /// <param name="D">The data</param>
        /// <param name="StartIndex">Start index</param>
        /// <param name="Length">Number of bytes</param>
        /// <returns>The checksum</returns>
        public UInt16 ComputeChecksum(byte[] D, int StartIndex,int Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            UInt16 Checksum = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(D, StartIndex, Length);

            Debug(String.Format("Computed checksum: {0:X4}", Checksum));

            return (Checksum);
        }

        /// <summary>
        /// Month and day are always written. A recurring holiday sets Recurring and leaves Year
        /// untouched, while a one-off holiday stores only a two-digit year, so 2031 is written as
        /// 31.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSDV2_11.NationalHoliday h)
        {
            h.Month = (UInt16)N.Date.Month;
            h.Day = (UInt16)N.Date.Day;
            if (N.Recurring)
                h.Recurring = true;
            else
                h.Year = (UInt16)(N.Date.Year % 100);
        }
        /// <summary>
        /// Entries are written in the order of L, starting at holidays[0]. The target array must
        /// have at least L.Length elements, otherwise the indexer throws IndexOutOfRangeException.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSDV2_11.NationalHoliday[] holidays)
        {
            uint Index = 0;
            foreach (NationalHoliday n in L)
            {
                PutNationalHoliday(n, ref holidays[Index++]);
            }
        }

        /// <summary>
        /// Maps the line type to the SSD input code: Conventional 1, EX 2, EOLResistor 3,
        /// AlarmFromCU 4, Unused 0. The alarm point fields are written only for used lines, and
        /// they read DETAlarmPoint.SSDIndex as it stands at call time. PutAlarmPoints is where this
        /// class assigns that index.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSDV2_11.ZoneLineInput ssd)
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

                ssd.AlarmPoint = (uint) D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
            else
                ssd.InputType = 0;
        }
        /// <summary>
        /// Writes a 4580 board as SSD type 1 with NMASTLoop 0. Its eight DET lines map one-to-one
        /// to ZoneLineInput1 through ZoneLineInput8, so D.DETLines needs at least eight entries.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref SSDV2_11.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)D.Id;
            ssd.NMASTLoop = 0x0;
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
        /// Writes a 4581 board as SSD type 2. Each of the eight outputs stores the SSDIndex of the
        /// matching output on the board.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref SSDV2_11.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0x0;
            ssd.Type = 2;
            for (int i = 0; i < 8; i++)
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
        }
        /// <summary>
        /// Writes a 4583 board as SSD type 7. Inputs 0 to 4 fill Input1 to Input5. Outputs 0 and 1
        /// become the two voltage outputs and output 2 becomes the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref SSDV2_11.ExpansionBoard ssd)
        {
            ssd.Address = (UInt16)R.Id;
            ssd.NMASTLoop = 0x0;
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
        /// Boards are packed from ssd[0] in collection order. Index only advances for a 4580, 4581
        /// or 4583 board, so any other board type leaves no slot behind.
        /// </summary>
        public void PutExpansionBoards(
            EBLObjectCollection<ExpansionBoard> Boards,
            ref SSDV2_11.ExpansionBoard[] ssd)
        {
            int Index = 0;
            foreach (ExpansionBoard ExpBoard in Boards)
            {
                if (ExpBoard is DET4580)                
                    PutDET4580(ExpBoard as DET4580, ref ssd[Index++]);                
                else if (ExpBoard is RE4581)
                    PutRE4581(ExpBoard as RE4581, ref ssd[Index++]);
                else if (ExpBoard is GFBP4583)
                    PutGFBP4583(ExpBoard as GFBP4583, ref ssd[Index++]);
            }
        }

        public void PutIOMatrixBoards(
            ControlUnit                     CU,
            ref SSDV2_11.ExpansionBoard[] ssd)
        {
            // IO matrix boards are written after the slots reserved for the control unit's
            // expansion boards. With 3 expansion boards, the first IO matrix board of the first
            // loop goes into ssd[3] and the rest follow loop by loop.
            int Index = CU.ExpansionBoards.Count;
            foreach (Loop loop in CU.Loops)
                foreach (var ioBoard in loop.IOMatrixBoards)
                    PutIOMatrixBoard(ioBoard, ref ssd[Index++]);
        }

        /// <summary>
        /// Unlike the expansion boards, NMASTLoop here holds the parent loop's Id. The board's
        /// device is cast according to BoardType: Generic, FanControl, or anything else, which is
        /// treated as zone control.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B,  ref SSDV2_11.ExpansionBoard ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (UInt16)B.Id;
            ssd.NMASTLoop = (UInt16)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;

                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;

                // Slots are chosen by each output's Id, not by its list position. An output with
                // Id 3 always lands in Outputs[3], and unused slots keep their previous value.
                for (int i = 0; i < G.Outputs.Count; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)G.Outputs[i].Id] = (UInt16)G.Outputs[i].SSDIndex;

                for (int i = 0; i < G.Inputs.Count; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)G.Inputs[i].Id] = (UInt16)G.Inputs[i].SSDIndex;
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FC = (IOMatrixBoardFanControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < FC.FanControls.Count; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)FC.FanControls[i].Id] = FC.FanControls[i].SystemGlobalFanControlId;
            }
            else
            {
                IOMatrixBoardZoneControl FC = (IOMatrixBoardZoneControl)B.Device;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // All 16 zone slots are copied, so FC.Zones must have at least 16 entries.
                for (int i = 0; i < 16; i++)
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)FC.Zones[i];
            }
        }
        /// <summary>
        /// Generic boards map to 4 and FanControl boards to 5. Every other board type falls through
        /// to 6, which matches the zone-control branch in PutIOMatrixBoard.
        /// </summary>
        protected UInt16 IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
                return 4;
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                return 5;
            return 6;
        }

        /// <summary>
        /// Writes the type byte only for control unit numbers 0 to 29. Larger numbers are ignored
        /// silently, and arr is not otherwise checked.
        /// </summary>
        public void SetControlUnitType(UInt32 CU, ref byte[] arr, int Type)
        {
            if (CU < 30)
                arr[CU] = (byte)Type;
        }

        /// <summary>
        /// Each time channel reference is written as its Id, or as 0 when it is not set. HausAlarm
        /// is always written as false. The free text goes through PutString with a limit of 40.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSDV2_11.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (UInt16)theAlarmPoint.AlarmSource;

            if (null != theAlarmPoint.DisableTimeChannel)
                SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            else
                SSDAP.DisableTimeChannel = 0;

            if (null != theAlarmPoint.AlertAnnunciationTimeChannel)
                SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            else
                SSDAP.AlertAnnunciation = 0;

            if (null != theAlarmPoint.TwoUnitDependentTimeChannel)
                SSDAP.DependentTimeChannel = (UInt16)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            else
                SSDAP.DependentTimeChannel = 0;

            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Numbering continues from the AlarmPointIndex field, which this method never resets, so a
        /// second call carries on where the first ended. Each point's SSDIndex is set to that
        /// running index before the point is written.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSDV2_11.AlarmPoint[] ssdaps, ref SSDV2_11.AlarmPoint[] ssdaps2)
        {
            foreach (AlarmPoint AP in AlarmPoints)
            {
                AP.SSDIndex = AlarmPointIndex;

                // Indices past the end of the first array spill into the second. With
                // ssdaps.Length of 256, index 256 goes to ssdaps2[0] and 257 to ssdaps2[1].
                if (AlarmPointIndex < ssdaps.Length)
                    PutAlarmPoint(AP, ref ssdaps[AlarmPointIndex], theStringConverter);
                else
                    PutAlarmPoint(AP, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter);

                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// A pre-alarm point takes the SSDIndex of the first alarm point with the same Zone and
        /// Address. For this to mean anything it must run after PutAlarmPoints has numbered
        /// AlarmPoints. Unmatched pre-alarm points keep their existing SSDIndex.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint PAP in PreAPS)
            {
                AlarmPoint AP = null;
                foreach (AlarmPoint _AP in AlarmPoints)
                {
                    if (PAP.Zone == _AP.Zone && PAP.Address == _AP.Address)
                    {
                        AP = _AP;
                        break;
                    }
                }
                if (null != AP)
                    PAP.SSDIndex = AP.SSDIndex;
            }
        }

        public void PutExternalFaults(
            List<ExternalFault>			ExternalFaults,
            StringConverter theStringConverter,
            ref SSDV2_11.ExternalFault[] ssdfaults)
        {
            UInt32 Index = 0;
            foreach (ExternalFault ef in ExternalFaults)
            {
                // Fault numbers in the SSD are one-based, so a fault with Id 0 is written as 1.
                ssdfaults[Index].FaultNumber = (UInt16)(ef.Id + 1);
                PutString(theStringConverter, ef.Text, ref ssdfaults[Index].Text, 40, true);

                Index++;
            }
        }


        public void PutTechnicalWarnings(
            List<TechnicalWarning>      TechnicalWarnings,
            StringConverter             theStringConverter,
            ref SSDV2_11.TechnicalWarning[] ssdtw)
        {
            UInt32 Index = 0;
            foreach (TechnicalWarning tw in TechnicalWarnings)
            {
                // Warning numbers are one-based in the same way as the external fault numbers, so
                // Id 4 is written as 5.
                ssdtw[Index].TechnicalWarningNumber = (UInt16)(tw.Id + 1);
                PutString(theStringConverter, tw.Text, ref ssdtw[Index].Text, 40, true);
                ssdtw[Index].DisplayOnMainScreen = tw.DisplayOnMainScreen;
                ssdtw[Index].Latched = tw.Latched;
                ssdtw[Index].Buzzer = tw.Buzzer;

                Index++;
            }
        }

        public void PutInput(Input theInput, ref SSDV2_11.GeneralInput ssdinp)
        {
            // Type and Activation are always written. Parameter1, and Parameter0 for type 19 only,
            // depend on the input kind. Any type not handled below leaves the parameters as they
            // were.
            ssdinp.Type = (UInt16) theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;

            if (theInput is SupervisedInput)
            {
                // The supervision flags are written only for SupervisedInput instances, so for
                // other inputs these fields keep their previous values.
                ssdinp.Supervised = ((Input)(SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((Input)(SupervisedInput)theInput).IsSupervisedByEOL();
            }

            // Alarm and pre-alarm inputs reference their trigger by SSDIndex. PutAlarmPoints or
            // UpdatePreAlarmPointSSDIndexes must therefore have run before this.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (null != theInput.Trigger)
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.SSDIndex;
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 36)
            {
                // For type 36, Parameter1 holds the zone of the triggering alarm point. If the
                // trigger is missing or is not an AlarmPoint, Parameter1 is left unchanged rather
                // than zeroed.
                AlarmPoint AP = theInput.Trigger as AlarmPoint;
                if (AP != null)
                {
                    ssdinp.Parameter1 = (UInt16)AP.Zone;
                }
            }
            else if (theInput.Type.Id == 10)
            {
                ssdinp.Parameter1 = (UInt16)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6)
            {
                // Type 6 writes 0 when no trigger is set.
                ssdinp.Parameter1 = (UInt16)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19)
            {
                TriggerActivateOutput tao = theInput.Trigger as TriggerActivateOutput;

                // For type 19, the output's Id goes into Parameter0. Parameter1 packs the owning
                // loop unit's address: bits 0 to 7 hold the unit Id, bits 8 and up hold the loop
                // Id, and bits 10 and up hold the control unit Id.
                LoopUnit Unit = tao.SelectedOutput.Parent as LoopUnit;

                ssdinp.Parameter0 = (ushort)tao.SelectedOutput.Id;
                // Because + binds tighter than <<, the shift is by 10. For example, unit 5, loop 2
                // and control unit 1 give 5 | 512 | 1024 = 1541. The cast to UInt16 drops any bits
                // above 15.
                ssdinp.Parameter1 = (UInt16)(Unit.Id | 
                                             (Unit.Parent.Id << 8) |
                                             (Unit.ParentControlUnit.Id << 8+2));
            }
            else if (theInput.Type.Id == 9)
            {
                // Types 9 and 28 store the trigger Id plus 1, so 0 is left free to mean no
                // trigger. Trigger Id 0 is written as 1.
                if (null != theInput.Trigger)
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 28)
            {
                if (null != theInput.Trigger)
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 33)
            {
                if (null != theInput.Trigger)
                {
                    // For type 33, the trigger's Tag is cast to FanControl, and its system-wide
                    // fan control id is written as Parameter1.
                    FanControl FC = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = FC.SystemGlobalFanControlId;
                }
                else
                    ssdinp.Parameter1 = (UInt16)0;
            }
            else if (theInput.Type.Id == 34)
            {
                // Type 34 writes the trigger Id unchanged, with no +1 offset, and 0 when there is
                // no trigger.
                if (null != theInput.Trigger)
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.Id;
                else
                    ssdinp.Parameter1 = 0;
            }
        }

        /// <summary>
        /// Inputs are written in list order from ssdinp[0]. The target array must be at least as
        /// long as the list.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSDV2_11.GeneralInput[] ssdinp)
        {
            UInt32 Index = 0;
            foreach (Input T in Inputs)
            {
                PutInput(T, ref ssdinp[Index++]);
            }
        }

        /// <summary>
        /// All four timing values are copied first, then the switch zeroes the ones the signal type
        /// does not use. A Pulse period keeps only PulseWidth, Intermittent keeps PulseWidth and
        /// RepeatTime, and SteadyDelayedDeActivation keeps only OffDelayTime. A type not listed in
        /// the switch keeps all four values.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSDV2_11.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (UInt16)osp.DelayTime;
            ssdosp.PulseWidth = (UInt16)osp.PulseLength;
            ssdosp.RepeatTime = (UInt16)osp.PulseOff;
            ssdosp.OffDelayTime = (UInt16)osp.DeActivation;

            switch (osp.Type)
            {
                case OutputSignalPeriod.TypeSteady:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeIntermittent:
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypePulse:
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeSteadyDelayedActivation:
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeIntermittentDelayedActivation:
                    ssdosp.OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypePulseDelayedActivation:
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeSteadyDelayedDeActivation:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Each period's SSDIndex becomes its position in OSPS, counting from 0, and it is written
        /// to the slot with the same index.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSDV2_11.OutputSignalPeriod[] ssdosps)
        {
            int Index = 0;
            foreach (OutputSignalPeriod osp in OSPS)
            {
                osp.SSDIndex = Index;
                PutOutputSignalPeriod(osp, ref ssdosps[Index]);
                Index++;
            }
        }
        /// <summary>
        /// Running position shared by PutAlarmPoints across calls. It starts at 0 when the object
        /// is created, and no method here resets it.
        /// </summary>
        protected int AlarmPointIndex;
    }
}
