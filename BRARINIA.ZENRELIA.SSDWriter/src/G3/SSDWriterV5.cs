/*
 * Builds the binary configuration image for one control unit from the document model and stamps it
 * with a CRC. WriteSSD drives the work. It first gathers the unit's inputs, outputs, alarm points,
 * interlockings, faults and warnings into member lists, sorts them and gives each an SSDIndex or a
 * fresh id. It then calls the Put methods, which copy settings into the blocks of the shared _SSD
 * image. The order matters: loop units, boards and outputs store the SSDIndex of other objects, so
 * every index must be assigned before it is read. Last, an optional zipped backup is embedded and
 * a CRC over the serialized bytes is stored; the SSD property exposes the finished image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.G3;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.G3
{
    /// <summary>
    /// All Put methods write into the single _SSD image held by the instance. Several are public
    /// and can be called alone, but WriteSSD calls them in the order that keeps the
    /// cross-references between slots valid.
    /// </summary>
    public class SSDWriterV5 : ISSDWriter
    {
        /// <summary>
        /// Working lists for the control unit being written. Their order after sorting fixes the
        /// SSD slot each object is written to, and through SSDIndex the number other slots use to
        /// refer to it.
        /// </summary>
        private List<Input> Inputs;
        private List<Output> Outputs;
        private List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms;
        private List<AlarmPoint> AlarmPoints;
        private List<AlarmPoint> PreAlarmPoints;
        private List<ExternalFault> ExternalFaults;
        private List<TechnicalWarning> TechnicalWarnings;
        private List<OutputSignalPeriod> OutputSignalPeriods;
        private List<InternalTimeChannel> InternalTimeChannels;
        private List<ExternalTimeChannel> ExternalTimeChannels;
        private List<InterlockingCombination> InterlockingCombinations;
        /// <summary>
        /// Set at the start of WriteSSD. ArrangeExternalTimeChannels, PutControlExpression and
        /// PutControlUnit read constants or zone groups through it, so they fail with a null
        /// reference if called before WriteSSD.
        /// </summary>
        private IDocument _Document;

        /// <summary>
        /// When true, WriteSSD zips the document for the control unit and embeds the result in
        /// Block5 if it is at most 65536 bytes long. The backing field defaults to true.
        /// </summary>
        public bool DownloadSSDBackup
        {
            set { _DownloadSSDBackup = value; }
            get { return _DownloadSSDBackup; }
        }
        private bool _DownloadSSDBackup = true;

        /// <summary>
        /// The in-memory image every Put method fills. It is created once per writer instance, so
        /// any slot a Put method does not touch keeps whatever it already held.
        /// </summary>
        private BRARINIA.ZENRELIA.SSD.G3.V6.SSD _SSD = new BRARINIA.ZENRELIA.SSD.G3.V6.SSD(0);

        /// <summary>
        /// All working lists start empty. The Arrange and Init steps append to them. Only
        /// ArrangeExternalTimeChannels clears its list first.
        /// </summary>
        public SSDWriterV5()
        {
            Inputs = new List<Input>();
            Outputs = new List<Output>();
            Algorithms = new List<BRARINIA.ZENRELIA.Data.Units.Algorithm>();
            AlarmPoints = new List<AlarmPoint>();
            PreAlarmPoints = new List<AlarmPoint>();
            ExternalFaults = new List<ExternalFault>();
            TechnicalWarnings = new List<TechnicalWarning>();
            OutputSignalPeriods = new List<OutputSignalPeriod>();
            InternalTimeChannels = new List<InternalTimeChannel>();
            ExternalTimeChannels = new List<ExternalTimeChannel>();
            InterlockingCombinations = new List<InterlockingCombination>();
        }

        /// <summary>
        /// Appends the unit's combinations, sorts them with the area/point comparer and, on
        /// request, renumbers them. The sorted order is also the slot order
        /// PutInterlockingCombinations uses in Block4.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            if (fRenumberInterlockingId)
            {
                ushort NewInterlockingIndex = 0;
                foreach (InterlockingCombination ic in InterlockingCombinations)
                {
                    // The new index is written onto the combination and onto its selected input
                    // and output. PutInput (type id 10) and PutOutput read InterlockingIndex from
                    // those objects, so all three agree on the Block4 slot. For example, the third
                    // combination after sorting gets 2 on itself and on both ends. A null end is
                    // skipped.
                    ic.InterlockingIndex = NewInterlockingIndex;
                    if (ic.SelectedInput != null) ic.SelectedInput.InterlockingIndex = NewInterlockingIndex;
                    if (ic.SelectedOutput != null) ic.SelectedOutput.InterlockingIndex = NewInterlockingIndex;
                    NewInterlockingIndex++;
                }
            }
        }
        
        /// <summary>
        /// Replaces the list with the given channels, sorts them with their default comparison and
        /// assigns consecutive ids. This must run before PutControlExpression, which substitutes
        /// these ids for quoted channel names.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL )
        {
            uint IdNumber = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel tc in ExternalTimeChannels)
            {
                // Each id is the document's minimum external id plus the channel's position after
                // sorting. If the minimum were 100, the first three sorted channels would get 100,
                // 101 and 102.
                tc.Id = (uint)_Document.Constants.MinExternalTimeChannelId + IdNumber++;
            }
        }

        /// <summary>
        /// Appends the document's external faults that belong to CU, in document order. It then
        /// numbers every entry of EFS from 0. PutExternalFaults later writes them in this same list
        /// order, so SSDIndex equals the Block1 slot.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault ef in Doc.ExternalFaults)
            {
                if (ef.ParentControlUnit == CU) EFS.Add(ef);
            }
            int Index = 0;
            foreach (ExternalFault ef in EFS)
            {
                ef.SSDIndex = Index++;
            }
        }

        /// <summary>
        /// Same filtering and numbering as InitExternalFaults, for technical warnings. SSDIndex is
        /// the entry's position in TWS, which is also the slot PutTechnicalWarnings writes it to.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning tw in Doc.TechnicalWarnings)
            {
                if (tw.ParentControlUnit == CU) TWS.Add(tw);
            }
            int Index = 0;
            foreach (TechnicalWarning tw in TWS)
            {
                tw.SSDIndex = Index++;
            }
        }

        /// <summary>
        /// The CRC covers Length bytes of D starting at StartIndex.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            ushort C = Tools.CRC16(D, StartIndex, Length);
            Trace.WriteLine(string.Format("Computed checksum: {0}", C));
            return C;
        }

        /// <summary>
        /// Writes into Block5.Checksum, the same field PutBackupData fills with the backup's own
        /// CRC. WriteSSD calls this last, so after WriteSSD the field holds the CRC of the
        /// serialized image.
        /// </summary>
        public void SetChecksum(ushort theChecksum)
        {
            _SSD.Block5.Checksum = theChecksum;
            Trace.WriteLine(string.Format("SSD Checksum set to {0}", theChecksum));
        }

        
        public ushort GetChecksumFromData()
        {
            return _SSD.Checksum;
        } 
        
        /// <summary>
        /// Month and Day are always copied. A recurring holiday sets the Recurring flag and leaves
        /// Year as it was. A one-time holiday stores only the last two digits of its year, so a
        /// four-digit year keeps its final two.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, uint ix)
        {
            _SSD.Block1.System.NationalHolidays[(int)ix].Month = (UInt16)N.Date.Month;
            _SSD.Block1.System.NationalHolidays[(int)ix].Day = (UInt16)N.Date.Day;
            if (N.Recurring)
            {
                _SSD.Block1.System.NationalHolidays[(int)ix].Recurring = true;
            }
            else
            {
                _SSD.Block1.System.NationalHolidays[(int)ix].Year = (UInt16)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// The slot is the holiday's position in L, starting at 0. WriteSSD passes the document's
        /// up-to-date list, capped at MaxNumberOfNationalHolidays entries.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L)
        {
            uint ix = 0;
            foreach (NationalHoliday n in L)
            {
                PutNationalHoliday(n, ix);
                ix++;
            }
        }

        /// <summary>
        /// Writes one on-board zone-line board into expansion slot ix with Address taken from the
        /// board id and NMASTLoop 0. It then fills its eight zone line inputs from DETLines[0] to
        /// DETLines[7].
        /// </summary>
        protected void PutDET4580(DET4580 D, int ix)
        {
            _SSD.Block3.ExpansionBoards[ix].Address = (UInt16)D.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            _SSD.Block3.ExpansionBoards[ix].Type = 1;
            // 0=Not Installed;  1=DET4580;  2 = "4581;  3 = 4582 Generic; 4 = 4582 Zone Control; 5 = 4582 Fan Control; 6 = 4582 2x8, 7 = 4583
            if (D.DETLines[0].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[0].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = ConvertedInputType;
                // The stored alarm point is the SSDIndex that PutAlarmPoints assigned. Boards must
                // therefore be written after the alarm points.
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmPoint = (UInt32)D.DETLines[0].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmWhenShortCircuit = D.DETLines[0].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.Delayed = D.DETLines[0].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.DependentZone = D.DETLines[0].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = 0;
            }
            if (D.DETLines[1].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[1].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmPoint = (UInt32)D.DETLines[1].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmWhenShortCircuit = D.DETLines[1].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.Delayed = D.DETLines[1].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.DependentZone = D.DETLines[1].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = 0;
            }
            if (D.DETLines[2].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[2].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmPoint = (UInt32)D.DETLines[2].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmWhenShortCircuit = D.DETLines[2].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.Delayed = D.DETLines[2].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.DependentZone = D.DETLines[2].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = 0;
            }
            if (D.DETLines[3].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[3].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmPoint = (UInt32)D.DETLines[3].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmWhenShortCircuit = D.DETLines[3].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.Delayed = D.DETLines[3].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.DependentZone = D.DETLines[3].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = 0;
            }
            if (D.DETLines[4].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[4].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmPoint = (UInt32)D.DETLines[4].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmWhenShortCircuit = D.DETLines[4].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.Delayed = D.DETLines[4].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.DependentZone = D.DETLines[4].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = 0;
            }
            if (D.DETLines[5].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[5].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmPoint = (UInt32)D.DETLines[5].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmWhenShortCircuit = D.DETLines[5].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.Delayed = D.DETLines[5].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.DependentZone = D.DETLines[5].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = 0;
            }
            if (D.DETLines[6].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[6].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmPoint = (UInt32)D.DETLines[6].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmWhenShortCircuit = D.DETLines[6].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.Delayed = D.DETLines[6].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.DependentZone = D.DETLines[6].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = 0;
            }
            if (D.DETLines[7].LineType != eDETLineType.Undefined)
            {
                UInt16 ConvertedInputType = 0;
                switch (D.DETLines[7].LineType)
                {
                    case eDETLineType.Fire:
                        ConvertedInputType = 1;
                        break;
                    case eDETLineType.Fault:
                        ConvertedInputType = 2;
                        break;
                    case eDETLineType.Supervisory:
                        ConvertedInputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = ConvertedInputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmPoint = (UInt32)D.DETLines[7].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmWhenShortCircuit = D.DETLines[7].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.Delayed = D.DETLines[7].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.DependentZone = D.DETLines[7].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = 0;
            }
        }

        /// <summary>
        /// Copies the SSDIndex of the board's eight outputs by position. An unused output carries
        /// SSDIndex -1 from ArrangeInputsAndOutputs, and the unchecked cast stores it as 65535.
        /// </summary>
        protected void PutRE4581(RE4581 R, int ix)
        {

            _SSD.Block3.ExpansionBoards[ix].Address = (UInt16)R.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            _SSD.Block3.ExpansionBoards[ix].Type = 2;
            for (int i = 0; i < 8; i++)
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Inputs 0 to 4 go to Input1 to Input5. Outputs 0 and 1 go to the two voltage outputs, and
        /// output 2 goes to the relay output. Each value is an SSDIndex, so ArrangeInputsAndOutputs
        /// must already have run.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, int ix)
        {

            _SSD.Block3.ExpansionBoards[ix].Address = (UInt16)R.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            _SSD.Block3.ExpansionBoards[ix].Type = 7;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input1 = (UInt16)R.Inputs[0].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input2 = (UInt16)R.Inputs[1].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input3 = (UInt16)R.Inputs[2].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input4 = (UInt16)R.Inputs[3].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input5 = (UInt16)R.Inputs[4].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (UInt16)R.Outputs[0].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (UInt16)R.Outputs[1].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.RelayOutput = (UInt16)R.Outputs[2].SSDIndex;
        }

        protected void Put9908(EightOutputsEightInputs9908 E, int ix)
        {

        }

        /// <summary>
        /// Slots are handed out from 0 in collection order, but only to DET4580, RE4581 and
        /// GFBP4583 boards. A board of any other type takes no slot, so later boards move up.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards)
        {
            int ix = 0;
            foreach (ExpansionBoard b in Boards)
            {
                if (b is DET4580)
                {
                    PutDET4580(b as DET4580, ix++);
                }
                else
                    if (b is RE4581)
                    {
                        PutRE4581(b as RE4581, ix++);
                    }
                    else
                        if (b is GFBP4583)
                        {
                            PutGFBP4583(b as GFBP4583, ix++);
                        }
            }
        }

        
        
        /// <summary>
        /// IO matrix boards are placed after the expansion boards. The first index is
        /// CU.ExpansionBoards.Count, which counts every board in that collection, including types
        /// PutExpansionBoards skips. Boards then follow loop by loop, in each loop's order.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU)
        {
            int ix = CU.ExpansionBoards.Count;
            foreach (Loop L in CU.Loops)
            {
                foreach (IOMatrixBoard B in L.IOMatrixBoards) PutIOMatrixBoard(B, ix++);
            }
        }

        /// <summary>
        /// Unlike the on-board boards, NMASTLoop takes the id of the loop that owns the board. The
        /// board's kind selects which union member of the slot is filled.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, int Index)
        {
            _SSD.Block3.ExpansionBoards[Index].Type = IOMatrixBoardTypeToSSDType(B);
            _SSD.Block3.ExpansionBoards[Index].Address = (ushort)B.Id;
            _SSD.Block3.ExpansionBoards[Index].NMASTLoop = (ushort)B.Parent.Id;
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric G = (IOMatrixBoardGeneric)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Each generic input or output lands at the array position given by its own Id,
                // not by its order in the list. The stored value is its SSDIndex.
                foreach (EBLObject GOI in G.Outputs) _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Outputs[GOI.Id] = (UInt16)GOI.SSDIndex;
                foreach (EBLObject GOI in G.Inputs) _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Inputs[GOI.Id] = (UInt16)GOI.SSDIndex;
            }
            else
                if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
                {
                    IOMatrixBoardFanControl F = (IOMatrixBoardFanControl)B.Device;
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                    // Fan slots are also indexed by the fan control's Id. They hold its
                    // system-wide fan control id rather than an SSDIndex.
                    foreach (FanControl FC in F.FanControls) _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.Fans[FC.Id] = FC.SystemGlobalFanControlId;
                }
                else
                {
                    IOMatrixBoardZoneControl Z = (IOMatrixBoardZoneControl)B.Device;
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                    // All 16 zone numbers are copied by position and narrowed to 16 bits.
                    for (int i = 0; i < 16; i++) _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)Z.Zones[i];
                }
        }

        /// <summary>
        /// Generic maps to 4 and FanControl to 5. Every other board kind, zone control included,
        /// maps to 6.
        /// </summary>
        private ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return 4;
            else
                if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return 5;
                else return 6;
        }

        /// <summary>
        /// Only ids 0 to 29 are written; larger ids are ignored. WriteSSD first sets every id below
        /// MaxNumberOfControlUnits to 0, then marks each control unit in the document with 1.
        /// </summary>
        public void SetControlUnitType(uint CU, int Type)
        {
            if (CU < 30) _SSD.Block1.System.ControlUnits[(int)CU] = (byte)Type;
        }

        /// <summary>
        /// The alarm point table spans two blocks. Indices below Block2's length go to Block2, and
        /// the rest continue in Block3 from slot 0. If Block2 held 512 entries, index 515 would
        /// land in Block3 slot 3.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, uint ix, StringConverter theStringConverter)
        {
            int SSDIndicesBlocked2 = _SSD.Block2.AlarmPoints.Length;
            if (ix < SSDIndicesBlocked2) PutAlarmPointInBlock(ref _SSD.Block2.AlarmPoints[ix], theAlarmPoint, theStringConverter);
            else
                PutAlarmPointInBlock(ref _SSD.Block3.AlarmPoints[ix - SSDIndicesBlocked2], theAlarmPoint, theStringConverter);
        }

        /// <summary>
        /// A missing disable, alert annunciation or dependency time channel is written as 0. A
        /// present one stores its Id, so ArrangeExternalTimeChannels must run first for external
        /// channels. The free text is padded with blanks to 40 characters.
        /// </summary>
        private void PutAlarmPointInBlock(ref BRARINIA.ZENRELIA.SSD.G3.V6.AlarmPoint SSDAP, AlarmPoint theAlarmPoint, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.Dependent = theAlarmPoint.Dependent;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            if (theAlarmPoint.DisableTimeChannel != null) SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
            else SSDAP.DisableTimeChannel = 0U;
            if (theAlarmPoint.AlertAnnunciationTimeChannel != null) SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
            else SSDAP.AlertAnnunciation = 0U;
            if (theAlarmPoint.TwoUnitDependentTimeChannel != null) SSDAP.DependentTimeChannel = (ushort)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            else SSDAP.DependentTimeChannel = 0;
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Alarm points are numbered in the order of APS and written to matching slots. Pre-alarm
        /// points get no slot of their own. Each one takes the SSDIndex of the alarm point with the
        /// same zone and address, searched in the AlarmPoints field.
        /// </summary>
        public void PutAlarmPoints(List<AlarmPoint> APS, List<AlarmPoint> PreAPS, StringConverter theStringConverter)
        {
            uint ix = 0;
            // In WriteSSD, APS is this same field, so sorting it here fixes the order in which
            // indices are handed out. ArrangeAlarmAndPreWarningPoints has already sorted it once.
            AlarmPoints.Sort();
            foreach (AlarmPoint ap in APS)
            {
                ap.SSDIndex = (int)ix;
                PutAlarmPoint(ap, ix, theStringConverter);
                ix++;
            }
            foreach (AlarmPoint pre in PreAPS)
            {
                AlarmPoint MatchingAlarm = null;
                foreach (AlarmPoint ap in AlarmPoints)
                {
                    if (pre.Zone == ap.Zone && pre.Address == ap.Address)
                    {
                        MatchingAlarm = ap;
                        break;
                    }
                }
                // A pre-alarm point with no matching zone and address keeps whatever SSDIndex it
                // had before. Only the first match found is used.
                if (MatchingAlarm != null)
                {
                    pre.SSDIndex = MatchingAlarm.SSDIndex;
                }
            }
        }

        public void PutExternalFault(ExternalFault theExternalFault, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block1.ExternalFaults[ix].FaultNumber = (ushort)(theExternalFault.Id + 1); // Internally external faults here are numbered from 0, but according to the spec numbered from 1;
            PutString(theStringConverter, theExternalFault.Text, ref _SSD.Block1.ExternalFaults[ix].Text, 40, true);
        }

        /// <summary>
        /// Slot ix is the list position. InitExternalFaults numbered SSDIndex by the same position,
        /// so the two agree.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter)
        {
            uint ix = 0;
            foreach (ExternalFault ef in ExternalFaults) PutExternalFault(ef, ix++, theStringConverter);
        }

        public void PutTechnicalWarning(TechnicalWarning theTechnicalWarning, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block1.TechnicalWarnings[ix].TechnicalWarningNumber = (ushort)(theTechnicalWarning.Id + 1);  // Internally technical warnings here are numbered from 0, but according to the spec numbered from 1;
            PutString(theStringConverter, theTechnicalWarning.Text, ref _SSD.Block1.TechnicalWarnings[ix].Text, 40, true);
        }

        /// <summary>
        /// Slot numbering follows list position, matching the SSDIndex set by
        /// InitTechnicalWarnings.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter)
        {
            uint ix = 0;
            foreach (TechnicalWarning tw in TechnicalWarnings) PutTechnicalWarning(tw, ix++, theStringConverter);
        }

        /// <summary>
        /// Writes one input slot. The meaning of Parameter1 depends on the input's type id. Alarm
        /// and pre-alarm inputs store the trigger's SSDIndex, and type 10 stores the interlocking
        /// index. Type 6 stores the trigger Id, or 0 without a trigger. Type ids not handled leave
        /// Parameter1 as it was.
        /// </summary>
        public void PutInput(Input theInput, uint ix)
        {
            _SSD.Block1.Inputs[ix].Type = (ushort)theInput.Type.SSDValue;
            _SSD.Block1.Inputs[ix].Activation = theInput.Activation;
            // Supervised is written only for supervised inputs. Other inputs leave the flag
            // unchanged.
            if (theInput is SupervisedInput) _SSD.Block1.Inputs[ix].Supervised = ((SupervisedInput)theInput).Supervised;
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null) _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)theInput.Trigger.SSDIndex;
                else _SSD.Block1.Inputs[ix].Parameter1 = 0;
               
            }
            else
                if (theInput.Type.Id == 10) _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)theInput.InterlockingIndex;
                else
                    if (theInput.Type.Id == 6) _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)(theInput.Trigger?.Id ?? 0);
                    else
                        if (theInput.Type.Id == 19)
                        {
                            // For type 19 the trigger must be an activate-output trigger whose
                            // selected output belongs to a loop unit. Parameter0 gets that
                            // output's Id, and Parameter1 packs where the unit sits.
                            TriggerActivateOutput T = theInput.Trigger as TriggerActivateOutput;
                            LoopUnit LU = T.SelectedOutput.Parent as LoopUnit;
                            _SSD.Block1.Inputs[ix].Parameter0 = (UInt16)T.SelectedOutput.Id;
                            // The unit id occupies the low 8 bits, the loop id is shifted left by
                            // 8 and the control unit id by 10. Unit 5 on loop 2 of control unit 3
                            // gives 5 | 512 | 3072 = 3589. The cast keeps the low 16 bits.
                            _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)(LU.Id | (LU.Parent.Id << 8) | (LU.ParentControlUnit.Id << 10));
                        }
                        else
                            if (theInput.Type.Id == 9)
                            {
                                // Types 9 and 28 store the trigger Id plus one, so the first
                                // trigger is 1 and 0 means none.
                                if (theInput.Trigger != null) _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                                else _SSD.Block1.Inputs[ix].Parameter1 = 0;                          
                            }
                            else
                                if (theInput.Type.Id == 28)
                                {
                                    if (theInput.Trigger != null) _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
                                    else _SSD.Block1.Inputs[ix].Parameter1 = 0;
                                }
        }

        /// <summary>
        /// Slot ix is the list position. In WriteSSD this is the sorted Inputs list, whose SSDIndex
        /// values were assigned in the same order.
        /// </summary>
        public void PutInputs(List<Input> Inputs)
        {
            uint ix = 0;
            foreach (Input I in Inputs)
            {
                PutInput(I, ix);
                ix++;
            }
        }

        /// <summary>
        /// All four timing values are copied and narrowed to a byte, so 300 becomes 44. The switch
        /// then zeroes the fields the period type does not use. Steady clears all four, while
        /// intermittent with delayed activation clears only the off delay. A type not listed keeps
        /// all four values.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, uint ix)
        {
            _SSD.Block1.OutputSignalPeriods[ix].DelayTime = (byte)osp.DelayTime;
            _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = (byte)osp.PulseLength;
            _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = (byte)osp.PulseOff;
            _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = (byte)osp.DeActivation;
            switch (osp.Type)
            {
                case OutputSignalPeriod.TypeSteady:
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeIntermittent:
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypePulse:
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeSteadyDelayedActivation:
                    _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeIntermittentDelayedActivation:
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypePulseDelayedActivation:
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case OutputSignalPeriod.TypeSteadyDelayedDeActivation:
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    break;
            }
        }
        
        /// <summary>
        /// Assigns SSDIndex by list position while writing. PutOutput reads these indices, so this
        /// must run before PutOutputs.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS)
        {
            uint ix = 0;
            foreach (OutputSignalPeriod osp in OSPS)
            {
                osp.SSDIndex = (int)ix;
                PutOutputSignalPeriod(osp, ix);
                ix++;
            }
        }

        /// <summary>
        /// Type and signal period are stored one higher than the model value. SignalPeriod.SSDIndex
        /// 0 becomes 1, so 0 is never a valid period reference here. InterlockingIndex comes from
        /// ArrangeInterlockingCombinations.
        /// </summary>
        public void PutOutput(Output theOutput, uint ix, int ControlExpressionIndex)
        {
            _SSD.Block1.Outputs[ix].Type = theOutput.Type + 1;
            _SSD.Block1.Outputs[ix].ControlExpression = (uint)ControlExpressionIndex;
            _SSD.Block1.Outputs[ix].InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
            _SSD.Block1.Outputs[ix].OutputSignalPeriod = (UInt32)(theOutput.SignalPeriod.SSDIndex + 1);
            _SSD.Block1.Outputs[ix].Supervised = theOutput.IsSupervised();
            _SSD.Block1.Outputs[ix].VoltageOutput = theOutput is SupervisedVoltageOutput;
            _SSD.Block1.Outputs[ix].Activation = theOutput.Activation;
        }

        /// <summary>
        /// Converts one textual control expression into consecutive Block3 entries starting at ix,
        /// and returns a count for the caller to advance by. Quoted object names are first replaced
        /// by numbers. The text is then parsed into reverse Polish order and each token is packed
        /// into an entry.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix)
        {

            string ControlExpression = theControlExpression;
            // Time channels are replaced by their Id as is. External faults, technical warnings
            // and zone groups are replaced by Id plus one. Replace swaps every occurrence of the
            // quoted name, so a channel named TC1 with Id 3 turns each 'TC1' into 3.
            foreach ( EBLObject o in TimeChannels ) ControlExpression = ControlExpression.Replace( "'" + o.ToString() + "'", o.Id.ToString() );
            foreach ( EBLObject o in ExternalFaults ) ControlExpression = ControlExpression.Replace( "'" + o.ToString() + "'", (o.Id+1).ToString() );
            foreach ( EBLObject o in TechnicalWarnings ) ControlExpression = ControlExpression.Replace( "'" + o.ToString() + "'", (o.Id+1).ToString() );
            foreach (EBLObject o in _Document.ZoneGroups ) ControlExpression = ControlExpression.Replace("'" + o.ToString() + "'", (o.Id + 1).ToString());
            
            Parser P = new Parser();
            // Operands come before their operators in the returned list, which lets a single
            // forward pass fold each operator into the entry of the operand just before it.
            List<Identifier> PID = P.InfixToReversePolish(ControlExpression);
            uint RefIx = ix;
            for (int I = 0; I < PID.Count; I++)
            {
                Identifier ID = PID[I];
                if (ID.IsOperator)
                {
                    if (ID.IdentifierString == "&") _SSD.Block3.ControlExpressions[ix].Operator = 1;
                    else
                        if (ID.IdentifierString == "|") _SSD.Block3.ControlExpressions[ix].Operator = 2;
                        else
                            if (ID.IdentifierString == "!") _SSD.Block3.ControlExpressions[ix].Operator = 3;
                }
                else
                {
                    // An operand fills an entry, and if the very next token is &, | or ! that
                    // operator goes into the same entry with codes 1, 2 or 3 and is consumed. For
                    // A B & this gives two entries: A alone, then B with operator 1. An operator
                    // that follows another operator gets an entry of its own.
                    _SSD.Block3.ControlExpressions[ix].Identifier = (byte)ID.SSDConstant;
                    if (I + 1 < PID.Count)
                    {
                        Identifier ID2 = PID[I + 1];
                        if (ID2.IdentifierString == "&")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 1;
                            I++;
                        }
                        else
                            if (ID2.IdentifierString == "|")
                            {
                                _SSD.Block3.ControlExpressions[ix].Operator = 2;
                                I++;
                            }
                            else
                                if (ID2.IdentifierString == "!")
                                {
                                    _SSD.Block3.ControlExpressions[ix].Operator = 3;
                                    I++;
                                }

                    }
                    // Parameter0, 1 & 2 are ushorts
                    if (ID.NumberOfParameters > 0) _SSD.Block3.ControlExpressions[ix].Parameter0 = ushort.Parse(ID.Parameters[0]);
                    // The parameters arrive as text. ushort.Parse and byte.Parse throw on text
                    // that is not a number in range, such as 300 for a byte parameter.
                    if (ID.NumberOfParameters > 1) _SSD.Block3.ControlExpressions[ix].Parameter1 = ushort.Parse(ID.Parameters[1]);
                    if (ID.NumberOfParameters > 2) _SSD.Block3.ControlExpressions[ix].Parameter2 = ushort.Parse(ID.Parameters[2]);
                    // Parameter3 & 4 are bytes
                    if (ID.NumberOfParameters > 3) _SSD.Block3.ControlExpressions[ix].Parameter3 = byte.Parse(ID.Parameters[3]);
                    if (ID.NumberOfParameters > 4) _SSD.Block3.ControlExpressions[ix].Parameter4 = byte.Parse(ID.Parameters[4]);
                }
                ix++;
            }
            // The result is the number of entries written plus one. For the two-entry example, 2 -
            // 0 + 1 = 3, so each expression placed by PutOutputs is followed by one entry this
            // method does not write.
            return (ix - RefIx + 1);
        }

        /// <summary>
        /// Writes only outputs marked as used. Their slot ix counts used outputs from 0, which
        /// matches the SSDIndex ArrangeInputsAndOutputs gave them. ControlExpressionIndex starts at
        /// 1 and rises by one per used output, independent of where the entries land.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
        {
            uint NumOfCES = 0;
            int ControlExpressionIndex = 1;
            uint ix = 0;
            foreach (Output O in Outputs)
            {
                if (O.IsUsed)
                {
                    PutOutput(O, ix, ControlExpressionIndex++);
                    // NumOfCES is both the start entry for this output's expression and the
                    // running total. It grows by the value PutControlExpression returns: two
                    // expressions of 2 and 3 entries start at 0 and 3, and the total ends at 7.
                    NumOfCES += PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, NumOfCES);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Type code 1. The length check only writes a trace line and does not stop the writes.
        /// Every value is narrowed to a byte, so 260 is stored as 4.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            if (i>_SSD.Block1.System.Algorithms.Length) Trace.WriteLine("Konstigt");
            _SSD.Block1.System.Algorithms[i].Type = 1;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Type code 2, holding three byte-sized levels. The same narrowing to a byte applies as in
        /// the smoke algorithm.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 2;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Type code 3 adds two byte fields, rise time and step down, taken from
        /// DeltaValueForStepDown and StepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 3;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Type code 4 stores two smoke offsets and two heat levels, each narrowed to a byte.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 4;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Type code 5 stores three offsets and the sampling interval, each narrowed to a byte.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 5;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Slot i is the list position. An algorithm that matches none of the five classes still
        /// uses up a slot: its Type and settings are left as they were, but its abbreviation is
        /// written. The first matching cast wins, in the order tested.
        /// </summary>
        public void PutAlgorithms(List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms, StringConverter theStringConverter)
        {
            int i = 0;
            foreach(BRARINIA.ZENRELIA.Data.Units.Algorithm ae in Algorithms)
            {

                SmokeAlgorithm SmokeA = ae as SmokeAlgorithm;
                FixedAlgorithm FixedA = ae as FixedAlgorithm;
                DiffFixedAlgorithm DiffFixedA = ae as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CombinedA = ae as CombinedDecisionAlgorithm;
                ClassicAlgorithm ClassicA = ae as ClassicAlgorithm;
                if (SmokeA != null)
                    PutSmokeAlgorithm(SmokeA, theStringConverter, i);
                else
                    if (FixedA != null)
                    PutFixedAlgorithm(FixedA, theStringConverter, i);
                else
                        if (DiffFixedA != null)
                    PutDiffFixedAlgorithm(DiffFixedA, theStringConverter, i);
                else
                            if (CombinedA != null)
                    PutCombinedDecisionAlgorithm(CombinedA, theStringConverter, i);
                else
                                if (ClassicA != null)
                    PutClassicAlgorithm(ClassicA, theStringConverter, i);
                // The abbreviation is padded to 6 characters and written for every algorithm whose
                // AlgorithmType is not 4.
                if (ae.AlgorithmType != 4) PutString(theStringConverter, ae.Abbreviation, ref _SSD.Block1.System.Algorithms[i].Abbreviation, 6, true);
                i++;
            }
        }

        /// <summary>
        /// Interval ix fills position ix of the day's on/off arrays. F gives the on time and T the
        /// off time, each multiplied by 5 and split into hours and minutes. A value of 100 gives
        /// 500, so hour 8 and minute 20. Positions beyond Intervals.Count are left as they were.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, int T, int D)
        {
            for (int ix = 0; ix < Intervals.Count; ix++)
            {
                Interval I = Intervals[ix];
                _SSD.Block1.System.TimeChannels[T].Day[D].HourOn[ix] = (byte)(I.F * 5 / 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOn[ix] = (byte)((I.F * 5) % 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].HourOff[ix] = (byte)(I.T * 5 / 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOff[ix] = (byte)((I.T * 5) % 60);
            }

        }

        /// <summary>
        /// Day slots 0 to 6 run Monday to Sunday, and slot 7 takes the national holiday intervals.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, int i)
        {
            PutTimeChannelDay(T.MondayIntervals, i, 0);
            PutTimeChannelDay(T.TuesdayIntervals, i, 1);
            PutTimeChannelDay(T.WednesdayIntervals, i, 2);
            PutTimeChannelDay(T.ThursdayIntervals, i, 3);
            PutTimeChannelDay(T.FridayIntervals, i, 4);
            PutTimeChannelDay(T.SaturdayIntervals, i, 5);
            PutTimeChannelDay(T.SundayIntervals, i, 6);
            PutTimeChannelDay(T.NHIntervals, i, 7);
        }

        /// <summary>
        /// Null entries are skipped without using a slot, so after a null the slot number falls
        /// behind the list position.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels)
        {
            int i = 0;
            foreach (InternalTimeChannel t in InternalTimeChannels)
            {
                if (t != null)
                {
                    PutTimeChannel(t, i++);
                }
            }
        }

        /// <summary>
        /// Each loop unit writer uses the same pattern. Loop i is the loop's position on the
        /// control unit, the unit's own Id chooses its slot and is also stored as Address, and Type
        /// is a fixed code per device. Alarm points and outputs are stored as SSDIndex values
        /// assigned earlier.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 2;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        /// <summary>
        /// Writes code 36 and the alarm point's SSDIndex into the zone interface union member.
        /// </summary>
        public void PutZI12821(ZI12821 theZI1, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Type = 36;
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Address = (ushort)theZI1.Id;
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Unlike the 4400 and 4401 writers, the algorithm ids are stored unchanged. The
        /// alternative-algorithm time channel must be set, since its Id is read without a null
        /// check.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 9;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Algorithm ids 21 to 25 become device values 0 to 4, so id 23 is stored as 2. Any other
        /// id leaves 0.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, int i)
        {
            int RegAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    RegAlg = 0;
                    break;
                case 22:
                    RegAlg = 1;
                    break;
                case 23:
                    RegAlg = 2;
                    break;
                case 24:
                    RegAlg = 3;
                    break;
                case 25:
                    RegAlg = 4;
                    break;
            }
            int AltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    AltAlg = 0;
                    break;
                case 22:
                    AltAlg = 1;
                    break;
                case 23:
                    AltAlg = 2;
                    break;
                case 24:
                    AltAlg = 3;
                    break;
                case 25:
                    AltAlg = 4;
                    break;
            }
            // Learning mode overrides both choices: the regular algorithm becomes 5 and the
            // alternative 0.
            if (LU.AlgorithmData.LearningMode)
            {
                RegAlg = 5;
                AltAlg = 0;
            }
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 38;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)RegAlg;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)AltAlg;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // The smoke-disable time channel Id is stored as well, read without a null check.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        public void PutCODetector( MultiDetectorWithCO4402 LU, int i )
        {
            _SSD.Block1.Loops[ i ].LoopUnits[ LU.Id ].Type = 46;
            _SSD.Block1.Loops[ i ].LoopUnits[ LU.Id ].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[ i ].LoopUnits[ LU.Id ].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Algorithm ids 26, 27 and 28 become 0, 1 and 2, and any other id leaves 0. Learning mode
        /// again forces 5 and 0, even though 5 lies outside the mapped range.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, int i)
        {
            int RegAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    RegAlg = 0;
                    break;
                case 27:
                    RegAlg = 1;
                    break;
                case 28:
                    RegAlg = 2;
                    break;
            }
            int AltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    AltAlg = 0;
                    break;
                case 27:
                    AltAlg = 1;
                    break;
                case 28:
                    AltAlg = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                RegAlg = 5;
                AltAlg = 0;
            }
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 39;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)RegAlg;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)AltAlg;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Stores the alarm point and whether the base uses its external line.
        /// </summary>
        public void PutADB2330(ADB2330 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 41;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// The smoke settings are always written. The heat settings depend on Functionality.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 8;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // Functionality 0 writes the heat alarm point and the heat algorithms. Functionality 1
            // writes only the heat algorithms. Any other value writes no heat fields.
            // SecondNMASTAddress is set later by PutLoop.
            if (LU.Functionality == 0)
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            if (LU.Functionality == 0 || LU.Functionality == 1 )
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.Id;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.Id;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Code 1. Stores the alarm point and the algorithm ids unchanged, with the alternative
        /// time channel's Id.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 1;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Five zone/address pairs are copied by position, with zones kept at 16 bits and addresses
        /// narrowed to a byte. ZoneAddresses must therefore hold at least five entries.
        /// </summary>
        private void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 26;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.AAFZone = (byte)LU.AAFCZone;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone1 = (ushort)LU.ZoneAddresses[0].Zone;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address1 = (byte)LU.ZoneAddresses[0].Address;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone2 = (ushort)LU.ZoneAddresses[1].Zone;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address2 = (byte)LU.ZoneAddresses[1].Address;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone3 = (ushort)LU.ZoneAddresses[2].Zone;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address3 = (byte)LU.ZoneAddresses[2].Address;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone4 = (ushort)LU.ZoneAddresses[3].Zone;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address4 = (byte)LU.ZoneAddresses[3].Address;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Zone5 = (ushort)LU.ZoneAddresses[4].Zone;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AAFControlUnit9914.Address5 = (byte)LU.ZoneAddresses[4].Address;
        }

        /// <summary>
        /// Only the type code and address are written; the union part of the slot is left as it
        /// was.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 5;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Stores the short-circuit setting of the first input, then chooses what the alarm point
        /// field refers to.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 3;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            // An alarm-type first input normally stores its own SSDIndex with AlarmPointIsInput
            // true. For type id 16 it stores its trigger's SSDIndex instead and sets the flag
            // false. A non-alarm first input is stored like the normal case.
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 16)
                {
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                else
                {
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                }
            }
            else
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
            }
            // The second input and both outputs are stored by SSDIndex. An unused output appears
            // as 65535 after the cast from -1.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// One input and one output, both by SSDIndex.
        /// </summary>
        public void PutExitLight(ExitLight LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 45;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ExitLight.Input = (ushort)LU.Inputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ExitLight.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// FanNumber is written only when a fan control is linked; otherwise the slot keeps its
        /// previous value. NormallyStopped takes the unit's Activation setting.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 25;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            if (LU.FanControl != null) _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = LU.FanControl.SystemGlobalFanControlId;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatchedStopRelay = LU.OutputStopRelayLatched;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }
        /// <summary>
        /// The ABDL field takes FireDoorClosing. The three outputs are stored by SSDIndex in list
        /// order.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 4;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;

        }

        /// <summary>
        /// Outputs and sound types are taken in high, medium, low priority order into positions 1,
        /// 2 and 3. Sound types are stored without adjustment.
        /// </summary>
        public void PutASI3377(ASI3377 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 6;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
        }

        /// <summary>
        /// Same layout as the 3377 siren, plus the sequence number.
        /// </summary>
        public void PutASI4477(ASI4477 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 40;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// One VAD output, plus frequency, volume coverage and sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 50;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (ushort)LU.VADOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the other sounder writers, each sound type is stored one higher than the model
        /// value, so 0 becomes 1.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 51;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (ushort)LU.VADOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (ushort)(LU.HighPrioritySoundType + 1);
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (ushort)(LU.MediumPrioritySoundType + 1);
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (ushort)(LU.LowPrioritySoundType + 1);
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Same field layout as the 3377 siren, under a different code and union member.
        /// </summary>
        public void PutASB3378(ASB3378 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 7;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
        }

        /// <summary>
        /// Adds the HighSoundOutput flag to the sounder base layout.
        /// </summary>
        public void PutASB3379(ASB3379 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 42;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// NumberOfDetectors is always written as 0 here. Only the sequence number comes from the
        /// unit.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 27;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Besides its alarm point, the detector's three priority outputs and sound types are read
        /// through the sounder view of the unit.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 28;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (ushort)((SounderOrSiren)LU).HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (ushort)((SounderOrSiren)LU).MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (ushort)((SounderOrSiren)LU).LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (ushort)((SounderOrSiren)LU).HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (ushort)((SounderOrSiren)LU).MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (ushort)((SounderOrSiren)LU).LowPrioritySoundType;
        }

        /// <summary>
        /// Code 29 with a single output.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Writes the same code 29 and the same union member as the 4380 beacon, so both devices
        /// produce identical slots.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Code 10 and the sequence number only.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 10;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Code 49 and the sequence number only.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 49;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Code 35 and the alarm point.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 35;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Code 30, the alarm point and the sequence number.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 30;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Code 37 and the alarm point.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 37;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Code 33. Only the regular algorithm id is stored; there is no alternative.
        /// </summary>
        public void PutION2300(ION2300 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 33;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
        }

        /// <summary>
        /// Code 34. Only the regular algorithm id is stored, as for the 2300.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 34;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
        }

        /// <summary>
        /// Detection types and disable time come from the unit's specific information. A missing
        /// alternative-type time channel is written as 0.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 43;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (ushort)LU.SpecificInformation.DetectionType.DetectionType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (ushort)LU.SpecificInformation.AlternativeType.DetectionType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (ushort)LU.SpecificInformation.DisableTime;
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (ushort)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }

        /// <summary>
        /// The first two entries returned by GetAlarmPoints go to AlarmPoint1 and AlarmPoint2.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 44;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (ushort)LU.GetAlarmPoints()[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (ushort)LU.GetAlarmPoints()[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (ushort)LU.DisableTime;
        }

        /// <summary>
        /// Writes every loop unit of loop L into loop slot i by dispatching on its type code; unit
        /// types without a case are not written. Multisensor 4300 units are collected so they can
        /// be given a second address after all units of the loop have claimed their slots.
        /// </summary>
        public void PutLoop(Loop L, int i)
        {
            _SSD.Block1.Loops[ i ].DisableAtStartup = L.DisableAtStartup;
            List<AMD4300> Detectors4300ForSecondaryNMAST = new List<AMD4300>();
            foreach (LoopUnit LU in L.LoopUnits)
                switch ( LU.Type)
                    {
                        case LoopUnit.OutputUnit4471: PutOutputUnit4471(LU as SU1WithSCI4471, i); break;
                        case LoopUnit.ExitLight: PutExitLight(LU as ExitLight, i); break;
                        case LoopUnit.OpticalSensor4301: PutOPT4301(LU as OPT4301, i); break;
                        case LoopUnit.MultiDetectorWithCO4402: PutCODetector( LU as MultiDetectorWithCO4402, i ); break;
                        case LoopUnit.AnalogMultiDetector4400: PutAMD4400(LU as AMD4400, i); break;
                        case LoopUnit.AnalogPhotoelectricSmokeDetector4401: PutOPT4401(LU as OPT4401, i); break;
                        case LoopUnit.AddressableDetectorBase2330: PutADB2330(LU as ADB2330, i); break;
                        case LoopUnit.HeatSensor3308: PutAHD3308(LU as AHD3308, i); break;
                        case LoopUnit.MultiSensor4300: PutAMD4300(LU as AMD4300, i); Detectors4300ForSecondaryNMAST.Add( LU as AMD4300); break;
                        case LoopUnit.ManualCallPoint3333: PutMCP3333(LU as MCP3333, i); break;
                        case LoopUnit.ZoneInterface2821: PutZI12821(LU as ZI12821, i); break;
                        case LoopUnit.IOUnit3361: PutMIO3361(LU as MIO3361, i); break;
                        case LoopUnit.IOUnit3361ForFanControl: PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, i); break;
                        case LoopUnit.Addressable2VoltageOutputUnit3364: PutSU2_3364(LU as SU23364, i); break;
                        case LoopUnit.AddressableExternalPowerSupply3366: PutEPS3366(LU as EPS3366, i); break;
                        case LoopUnit.AddressableSiren3377: PutASI3377(LU as ASI3377, i); break;
                        case LoopUnit.AddressableSirenWithIsolator4477: PutASI4477(LU as ASI4477, i); break;
                        case LoopUnit.OutputUnit4480: PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, i); break;
                        case LoopUnit.OutputUnit4482: PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, i); break;
                        case LoopUnit.AddressableSounderBase3378: PutASB3378(LU as ASB3378, i); break;
                        case LoopUnit.AddressableSounderBase3379: PutASB3379(LU as ASB3379, i); break;
                        case LoopUnit.ShortCircuitIsolator4370: PutSCI4370(LU as SCI4370, i); break;
                        case LoopUnit.ShortCircuitIsolator4415: PutSCI4415(LU as SCI4415, i); break;
                        case LoopUnit.IOUnitAAFC: PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, i); break;
                        case LoopUnit.WirelessBaseStation: PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, i); break;
                        case LoopUnit.WirelessSmokeDetector: PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, i); break;
                        case LoopUnit.AddressableBeacon4380: PutAddressableBeacon4380(LU as AddressableBeacon4380, i); break;
                        case LoopUnit.EnhancedLightIndicator4383: PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, i); break;
                        case LoopUnit.ManualCallPoint2333: PutMCP2333(LU as MCP2333, i); break;
                        case  LoopUnit.ManualCallPointWithIsolator4433: PutMCP4333(LU as MCP4433, i); break;
                        case LoopUnit.HeatDetector2340_2341: PutAHD2340(LU as AHD2340_2341, i); break;
                        case LoopUnit.SmokeDetector2300: PutION2300(LU as ION2300, i); break;
                        case LoopUnit.SmokeDetector2304: PutOPT2304(LU as OPT2304, i); break;
                        case LoopUnit.AspectLazeer: PutAspectLazeer(LU as AspectLazeer, i); break;
                        case LoopUnit.AspectNitroGrizzle: PutAspectNitroGrizzle(LU as AspectNitroGrizzle, i); break;
                    }
           
            // For each collected 4300, in loop order, the scan moves up from the last position to
            // the first slot whose Type is still 0 and assigns it. If slots 1 and 2 are taken and
            // 3 is free, the first 4300 gets 3 and the scan resumes at 4. Slot 0 is never chosen.
            // Once 255 is reached, every remaining unit gets 255.
            ushort Counter = 1;
            foreach (AMD4300 a in Detectors4300ForSecondaryNMAST)
            {
                while (Counter < 255 && _SSD.Block1.Loops[i].LoopUnits[Counter].Type != 0) Counter++;
                _SSD.Block1.Loops[i].LoopUnits[a.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = Counter < 255 ? Counter++ : Counter;
            }
           
        }

        /// <summary>
        /// Code 48, with its single output and sequence number.
        /// </summary>
        private void PutOutputUnit4471(SU1WithSCI4471 LU, int i)
        {
            // OutputUnit4471
           _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 48;
           _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
           _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (ushort)LU.Output.SSDIndex;
           _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        private void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// With padding on, the text is blank-filled to Max characters before conversion; longer
        /// text is not cut here. The converted result is copied into Dest from its first byte.
        /// Without padding, bytes past the converted text keep their old values.
        /// </summary>
        private void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (fPadWithBlanks) while (S.Length < Max) S += " ";
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        /// <summary>
        /// The first text joins the system name, a line break and the latest download time. The
        /// time is formatted with the convention's date pattern followed by 24-hour hours and
        /// minutes. Computer, domain and user names are each padded to 40.
        /// </summary>
        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter)
        {
            string DownloadInformation = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, DownloadInformation, ref _SSD.Block1.H5A4String.Text, 40, true);
            PutString(theStringConverter, CU.WindowsComputer, ref _SSD.Block1.DownloadInformation.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref _SSD.Block1.DownloadInformation.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref _SSD.Block1.DownloadInformation.UserName, 40, true);
        }

        /// <summary>
        /// Fills the control unit record. The loop counts come from the document constants, so CU's
        /// output and input lists must be at least that long.
        /// </summary>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter)
        {
            // Casting through byte keeps only the low 8 bits of the id, so 300 would be stored as
            // 44.
            _SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++) _SSD.Block1.ControlUnit.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++) _SSD.Block1.ControlUnit.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++) _SSD.Block1.ControlUnit.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            foreach (AlarmPresentationSelectedControlUnit APCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Only control units with ids below 30 can be marked for alarm presentation;
                // others are dropped.
                if (APCU.ContainedEBLObject.Id < 30) _SSD.Block1.ControlUnit.SelectedAlarmPresentationControlUnits[APCU.ContainedEBLObject.Id] = 1;
            }
            _SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
            _SSD.Block1.ControlUnit.DataConverterInstalled = CU.DataConverter;
            _SSD.Block1.ControlUnit.MMIBoardMounted = CU.MMI;
            _SSD.Block1.ControlUnit.PrinterMounted = CU.Printer;
            _SSD.Block1.ControlUnit.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            _SSD.Block1.ControlUnit.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            _SSD.Block1.ControlUnit.Prewarning = CU.UsePreWarning;
            // With selective reset enabled, the unit's own id and each listed unit's id are
            // flagged. Without it, no flag is set here.
            if (CU.UseSelectiveAlarmReset)
            {
                _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++) _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
            }
        }

        /// <summary>
        /// Copies system-wide settings into Block1. The four activation flags come from the caller;
        /// WriteSSD derives them from whether the document has inputs of certain type ids. The user
        /// text goes to the bottom LCD row, padded to 40.
        /// </summary>
        public void PutSystem(EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
        {

            _SSD.Block1.System.SilenceBuzzerWithDoorSwitch = Sys.SilenceBuzzerWithDoorSwitch;
            _SSD.Block1.System.FlashLEDOnMCP = Sys.FlashLEDOn3333;
            _SSD.Block1.System.GlobalResetOfFanControlOutputs = Sys.GlobalResetOfFanControlOutputs;
            _SSD.Block1.System.EnhancedDisablement = Sys.UseEnhancedDisablement;
            _SSD.Block1.System.LatchFaults = Sys.LatchFaults;
            _SSD.Block1.System.Prewarning = Sys.UsePreWarning;
            _SSD.Block1.System.RedundantTLON = Sys.RedundantTLON;
            _SSD.Block1.System.AlarmResetMethod = Sys.AlarmResetMethod;
            _SSD.Block1.System.DisableRoutingEquipmentByOpenDoor = Sys.DisableRoutingEquipmentByDoorSwitch;
            _SSD.Block1.System.SilenceSwitchDisablesAlarmDevices = Sys.SilenceSwitchDisablesAlarmDevices;
            _SSD.Block1.System.AlertAnnunciation.AlertAckTime = (ushort)Sys.AlertAnnunciationAcknowledgementTime;
            _SSD.Block1.System.AlertAnnunciation.AlertInvestTime = (ushort)Sys.AlertAnnunciationInvestigationTime;
            _SSD.Block1.System.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            _SSD.Block1.System.AlertAnnunciation.MaxZones = (ushort)Sys.NumberOfAlertAnnunciationZones;
            _SSD.Block1.System.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            _SSD.Block1.System.AAFInvestigationTime = Sys.AAFInvestigationTime;
            _SSD.Block1.System.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            _SSD.Block1.System.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
            _SSD.Block1.System.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
            _SSD.Block1.System.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
            _SSD.Block1.System.DelayedAlarmTime = Sys.AlarmPointDelayTime;
            _SSD.Block1.System.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
            _SSD.Block1.System.ATRActivatedByInput = fATRActivatedByInput;
            _SSD.Block1.System.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
            _SSD.Block1.System.FTRActivatedByInput = fFTRActivatedByInput;
            _SSD.Block1.System.VentilationActivatedByInput = fVentilationActivatedByInput;
            _SSD.Block1.System.GreenPollingLED = Sys.GreenPollingLED;
            PutString(theStringConverter, Sys.UserDefinableText, ref _SSD.Block1.LCDBottomRow.Text, 40, true);
        }

        /// <summary>
        /// Searches every loop unit of CU and compares each of its alarm points with ==. It returns
        /// the first unit that holds AP, or null when none does.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    AlarmPoint[] APs = LU.GetAlarmPoints();
                    if (APs != null)
                    {
                        foreach (AlarmPoint a in APs)
                        {
                            if (AP == a) return LU;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds one entry per alarm point that sits on a loop unit, in list order. Alarm points
        /// found on no loop unit are skipped and take no entry, so ZoneAddressSize can be smaller
        /// than the list.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            int ix = 0;
            foreach (AlarmPoint ap in AlarmPoints)
            {
                LoopUnit LU = FindLoopUnitWithAlarmPoint(ap, CU);
                if (LU != null)
                {
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].Zone = (ushort)ap.Zone;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].Address = (byte)ap.Address;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].Loop = (byte)LU.Parent.Id;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[ix].LoopAddress = (byte)LU.Id;
                    ix++;
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize = (ushort)ix;
        }

        /// <summary>
        /// Walks loops and units in order and adds one entry per alarm point of each unit. The
        /// total is stored and returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C)
        {
            int ix = 0;
            foreach (Loop L in C.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    AlarmPoint[] APs = LU.GetAlarmPoints();
                    if (APs != null)
                    {
                        int APNumber = 1;
                        foreach (AlarmPoint AP in APs)
                        {
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[ix].Loop = (byte)L.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[ix].LoopAddress = (byte)LU.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[ix].Zone = (ushort)AP.Zone;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[ix].Address = (ushort)((byte)AP.Address);
                            // The flag is true on every entry of a unit except its last. A unit
                            // with two alarm points yields true then false, and a single point
                            // yields false.
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[ix].MoreOfSameTechnicalNumber = !(APNumber == APs.Length);
                            APNumber++;
                            ix++;
                        }
                    }
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize = (ushort)ix;
            return ix;
        }

        /// <summary>
        /// Both tables are written here; the first depends only on the given list, the second only
        /// on the unit's loops.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU);
            PutTechnicalNumberToZoneAddressTable(CU);
        }

        /// <summary>
        /// Each display unit's slot is its Id, and the stored value is its type plus one, so 0
        /// stays free for an empty position.
        /// </summary>
        public void PutDisplayUnits(BRARINIA.ZENRELIA.Data.Units.DisplayUnitCollection Units)
        {
            foreach (BRARINIA.ZENRELIA.Data.Units.DisplayUnit D in Units) _SSD.Block1.DisplayUnits.Units[D.Id] = (byte)(D.Type + 1);
        }

        /// <summary>
        /// Area, point, flags and fault time are written to Block4 slot ix.
        /// </summary>
        protected void PutInterlockingCombination(InterlockingCombination IC, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block4.Interlockings[ix].Area = (UInt32)IC.Area;
            _SSD.Block4.Interlockings[ix].Point = (UInt32)IC.Point;
            _SSD.Block4.Interlockings[ix].ActivateBuzzer = IC.ActivateBuzzer;
            _SSD.Block4.Interlockings[ix].Fault = IC.Fault;
            _SSD.Block4.Interlockings[ix].FaultDetectionTime = (UInt32)IC.FaultDetectionTime;
            _SSD.Block4.Interlockings[ix].LatchingOutput = IC.LatchingOutput;
            // A null text is written as 40 blanks, the same as an empty one.
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref _SSD.Block4.Interlockings[ix].Text, 40, true);
            }
            else
            {   PutString(theStringConverter, IC.Text, ref _SSD.Block4.Interlockings[ix].Text, 40, true);
            }

        }

        /// <summary>
        /// Slot i is the position in the list, which ArrangeInterlockingCombinations has already
        /// sorted and, if asked, renumbered to match.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter)
        {
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination(Interlockings[i], (uint)i, theStringConverter);
            }
        }

        public void PutVersion(ushort V)
        {
            _SSD.Block1.Version = V;
        }

        public void PutConvention(ushort C)
        {
            _SSD.Block1.Convention = C;
        }

        /// <summary>
        /// The buffer is copied into the data area from its start. If it is longer than the data
        /// area, CopyTo throws. Bytes past the buffer keep their old values. The CRC covers the
        /// whole data area, not just the copied length.
        /// </summary>
        public void PutBackupData(byte[] Buffer)
        {
            Buffer.CopyTo(_SSD.Block5.Data, 0);
            _SSD.Block5.Checksum = Tools.CRC16(_SSD.Block5.Data, 0, _SSD.Block5.Data.Length);
        }

        /// <summary>
        /// Any I/O error is passed on to the caller, and Path is joined to FileName as-is without a separator.
        /// </summary>
        private void WriteToFile(string Path, string FileName)
        {
            try
            {
                byte[] Buf = _SSD.ToBytes();
                // FileMode.Create replaces any existing file of that name.
                using (System.IO.FileStream F = new System.IO.FileStream(Path + FileName, System.IO.FileMode.Create))
                {
                    F.Write(Buf, 0, Buf.Length);
                    F.Close();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Produces the complete image for CU and returns whether the zipped backup fit. The result
        /// stays true when no backup is requested. Gathering and numbering come first, then the Put
        /// calls in an order where every SSDIndex or id is assigned before it is read, and the
        /// checksum is set last.
        /// </summary>
        public bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            Algorithms.AddRange(Doc.Algorithms.ToArray());
            InternalTimeChannels.AddRange(Doc.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(Doc.OutputSignalPeriods.Items);
            // Input and output SSDIndex values must exist before inputs, outputs, loop units,
            // boards and the control unit record are written.
            ArrangeInputsAndOutputs(Doc, CU);
            ArrangeInterlockingCombinations(Doc, CU.InterlockingCombinations, fRenumberInterlockingId);
            // Sorting alarm points here fixes the order in which PutAlarmPoints hands out indices.
            ArrangeAlarmAndPreWarningPoints(Doc, CU);
            ArrangeExternalTimeChannels(Doc.ExternalTimeChannels.ToArray());
            List<EBLObject> ListOfTimeChannels = new List<EBLObject>();
            ListOfTimeChannels.AddRange(Doc.InternalTimeChannels.ToArray());
            ListOfTimeChannels.AddRange(Doc.ExternalTimeChannels.ToArray());
            List<EBLObject> ListOfExternalFaults = new List<EBLObject>();
            ListOfExternalFaults.AddRange(Doc.ExternalFaults.ToArray());
            List<EBLObject> ListOfTechnicalWarnings = new List<EBLObject>();
            ListOfTechnicalWarnings.AddRange(Doc.TechnicalWarnings.ToArray());
            
            bool fBackupIncludedInSSD = true;
            // These fill the fault and warning lists with their SSDIndex, separate from the
            // document-wide lists built above for name substitution.
            InitExternalFaults(Doc, CU, ExternalFaults);
            InitTechnicalWarnings(Doc, CU, TechnicalWarnings);
            PutAlgorithms(Algorithms, theStringConverter);
            // Alarm points must be indexed before PutLoop and PutExpansionBoards store their
            // SSDIndex values.
            PutAlarmPoints(AlarmPoints, PreAlarmPoints, theStringConverter);
            PutExternalFaults(ExternalFaults, theStringConverter);
            PutTechnicalWarnings(TechnicalWarnings, theStringConverter);
            PutInputs(Inputs);
            PutOutputSignalPeriods(OutputSignalPeriods);
            PutOutputs(Outputs, ListOfTimeChannels, ListOfExternalFaults, ListOfTechnicalWarnings);
            PutHaspId(CU.HaspId);
            // Loop positions run from 0 to the constant loop count, so CU.Loops must hold at least
            // that many loops.
            for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; i++) PutLoop(CU.Loops[i], i);
            // Set Control Unit types to undefined
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++) SetControlUnitType(i, 0);
            foreach (ControlUnit cu in Doc.ControlUnits) SetControlUnitType(cu.Id, 1);
            // Each flag is true when the document has at least one input of the given type id.
            PutSystem(Doc.FireAlarmSystem, Doc.GetNumberOfInputs(8) != 0, Doc.GetNumberOfInputs(15) != 0, Doc.GetNumberOfInputs(18) != 0, Doc.GetNumberOfInputs(17) != 0, theStringConverter);
            PutTwoZoneDependency(Doc.FireAlarmSystem.TwoZoneDependencies);
            PutZoneGroups(Doc.FireAlarmSystem.ZoneGroups);
            PutUserData(Doc.FireAlarmSystem.UserDataList, theStringConverter);
            PutDownloadInformation(Doc, CU, theStringConverter);
            PutControlUnit(CU, theStringConverter);
            PutTimeChannels(InternalTimeChannels);
            NationalHoliday[] UpToDateList = Doc.GetUpToDateList(Doc.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
            PutNationalHolidays(UpToDateList);
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter);
            PutExpansionBoards(CU.ExpansionBoards);
            // Must follow PutExpansionBoards only in the sense that it starts at the slot after
            // CU.ExpansionBoards.Count.
            PutIOMatrixBoards(CU);
            PutDisplayUnits(CU.DisplayUnits);
            PutVersion(215);
            if (_DownloadSSDBackup)
            {
                byte[] Zip = Doc.Zip(CU);
                // Backups larger than 65536 bytes are left out and the method reports false.
                if (Zip.Length <= 65536) PutBackupData(Zip);
                else fBackupIncludedInSSD = false;
            }
            PutConvention((ushort)theConvention.SSDConstant);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, CU);
            byte[] theBytesSentForDownload = this.SSD.ToBytes();
            
            // The CRC covers every serialized byte except the last two.
            ushort theChecksum = ComputeChecksum(theBytesSentForDownload, 0, theBytesSentForDownload.Length - 2);
            SetChecksum(theChecksum);
            return fBackupIncludedInSSD;
       }

        /// <summary>
        /// An empty string stores 0. Any other text must be an unsigned number, or uint.Parse
        /// throws.
        /// </summary>
        private void PutHaspId(string p)
        {
            if (p == string.Empty)
            {
                _SSD.Block1.DownloadInformation.HWLockSerialNumber = 0;
            }
            else
            { 
                _SSD.Block1.DownloadInformation.HWLockSerialNumber = uint.Parse(p);
            }
        }

        /// <summary>
        /// Zones is a comma-separated list of single zones and from-to ranges. Each zone named gets
        /// this group number, narrowed to a byte. For example, "1-3,7" marks zones 1, 2, 3 and 7.
        /// Empty pieces are skipped, a reversed range such as "5-3" writes nothing, and a zone
        /// outside the array throws.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones)
        {

            string[] Intervals = Zones.Split(new char[] { ',' });
            foreach (string s in Intervals)
            {
                if (s != string.Empty)
                {
                    string[] NN = s.Split(new char[] { '-' });
                    if (NN.Length > 1)
                    {
                        int fromZ = int.Parse(NN[0]);
                        int tilZ = int.Parse(NN[1]);
                        for (int x = fromZ; x <= tilZ; x++)
                        {
                            _SSD.Block1.System.ZoneDependency[x] = (byte)Group;
                        }
                    }
                    else
                    {
                        if (NN.Length > 0)
                        {
                            int z = int.Parse(NN[0]);
                            _SSD.Block1.System.ZoneDependency[z] = (byte)Group;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Group numbers start at 1, from the string's position in the list. A later group
        /// overwrites a zone named by an earlier one.
        /// </summary>
        private void PutTwoZoneDependency(List<string> L)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i]);
            }
        }

        /// <summary>
        /// Same parsing as the two-zone dependency groups, but a null or blank Zones string is
        /// skipped before splitting.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg)
        {
            if (zg.Zones != null)
            {
                if (zg.Zones.Trim() != string.Empty)
                {

                    string[] Intervals = zg.Zones.Split(new char[] { ',' });
                    foreach (string s in Intervals)
                    {
                        if (s != string.Empty)
                        {
                            string[] NN = s.Split(new char[] { '-' });
                            if (NN.Length > 1)
                            {
                                int fromZ = int.Parse(NN[0]);
                                int tilZ = int.Parse(NN[1]);
                                for (int x = fromZ; x <= tilZ; x++)
                                {
                                    _SSD.Block1.System.ZoneGroups[x] = (byte)Group;
                                }
                            }
                            else
                            {
                                if (NN.Length > 0)
                                {
                                    int z = int.Parse(NN[0]);
                                    _SSD.Block1.System.ZoneGroups[z] = (byte)Group;
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zone groups are numbered from 1 by list position.
        /// </summary>
        private void PutZoneGroups(BindingList<ZoneGroup> L)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i]);
            }
        }

        /// <summary>
        /// User slot i is the list position. Names and initials are not padded, so shorter text
        /// leaves older bytes after it. Password is always written as 0.
        /// </summary>
        private void PutUserData(List<UserData> L, StringConverter theStringConverter)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutString(theStringConverter, L[i].UserName, ref _SSD.Block1.System.Users[i].UserName, 40, false);

                PutString(theStringConverter, L[i].UserInitials, ref _SSD.Block1.System.Users[i].UserInitials, 4, false);
                _SSD.Block1.System.Users[i].Password = 0;
                // Each access level writes three fixed access words. A level not listed leaves the
                // previous words in place.
                switch (L[i].AccessLevel)
                {
                    case UserData.AccessType.InformationOnly:
                        _SSD.Block1.System.Users[i].Access1 = 65024;
                        _SSD.Block1.System.Users[i].Access2 = 1;
                        _SSD.Block1.System.Users[i].Access3 = 1840;
                        break;
                    case UserData.AccessType.BuildingOfficer:
                        _SSD.Block1.System.Users[i].Access1 = 65535;
                        _SSD.Block1.System.Users[i].Access2 = 1537;
                        _SSD.Block1.System.Users[i].Access3 = 1520;
                        break;
                    case UserData.AccessType.ServicePersonnel:
                        _SSD.Block1.System.Users[i].Access1 = 65535;
                        _SSD.Block1.System.Users[i].Access2 = 65535;
                        _SSD.Block1.System.Users[i].Access3 = 3583;
                        break;
                }
                _SSD.Block1.System.Users[i].AccessToEBL = Convert.ToByte(L[i].AccessEBL);
                _SSD.Block1.System.Users[i].AccessToWEB = Convert.ToByte(L[i].AccessWEB);
            }
        }

        /// <summary>
        /// Only points owned by CU are taken, and both lists are sorted with the points' default
        /// comparison.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint ap in Doc.AlarmPoints)
            {
                if (ap.ParentControlUnit == CU) AlarmPoints.Add(ap);
            }
            foreach (AlarmPoint pre in Doc.PreAlarmPoints)
            {
                if (pre.ParentControlUnit == CU) PreAlarmPoints.Add(pre);
            }
   
            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Selects CU's inputs and outputs and sorts them by EBL address. Every input is then
        /// numbered from 0. Outputs are numbered only if used; unused ones get -1, so used outputs
        /// stay consecutive.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU)
        {
            foreach (Input i in Doc.Inputs)
            {
                if (i.ParentControlUnit == CU) Inputs.Add(i);
            }
            foreach (Output o in Doc.Outputs)
            {
                if (o.ParentControlUnit == CU) Outputs.Add(o);
            }
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());
            int SSDIx = 0;
            foreach (Input i in Inputs)
            {
                i.SSDIndex = SSDIx++;
            }
            SSDIx = 0;
            foreach (Output o in Outputs)
            {
                if (o.IsUsed) o.SSDIndex = SSDIx++;
                else
                    o.SSDIndex = -1;
            }
        }

        /// <summary>
        /// Orders objects by their EBL address. ComputeScore builds an alternative numeric key from
        /// the parent kind plus the object Id.
        /// </summary>
        public class EBLObjectComparer : IComparer<EBLObject>
        {
            /// <summary>
            /// A control unit parent scores 1000000. A loop unit parent scores 100000 times one
            /// more than its loop's Id, and a 9908 board parent scores 1000 times one more than its
            /// own Id. The object's Id is then added. An object with Id 3 on a unit in loop 2
            /// scores 300003.
            /// </summary>
            private uint ComputeScore(EBLObject Ob)
            {
                EBLObject Parent = Ob.Parent;
                uint Score = 0;
                if (Parent is ControlUnit) Score = 1000000;
                else
                    if (Parent is LoopUnit) Score = 100000 * (uint)(1 + Parent.Parent.Id);
                    else
                        if (Parent is EightOutputsEightInputs9908) Score = 1000 * (uint)(1 + Parent.Id);
                Score += Ob.Id;
                Trace.WriteLine( string.Format( "Score for {0} is {1}", Ob, Score ) );
                return Score;
            }


            #region IComparer<EBLObject> Members

            int IComparer<EBLObject>.Compare(EBLObject x, EBLObject y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }

            #endregion
        }

        public class InputComparer : IComparer<Input>
        {

            #region IComparer<Input> Members

            /// <summary>
            /// Compare is implemented explicitly on EBLObjectComparer, so the new instance must be
            /// cast to the interface before it can be called.
            /// </summary>
            int IComparer<Input>.Compare(Input x, Input y)
            {
                return ((IComparer<EBLObject>)new EBLObjectComparer()).Compare(x, y);
            }

            #endregion
        }

        public class OutputComparer : IComparer<Output>
        {

            #region IComparer<Output> Members

            int IComparer<Output>.Compare(Output x, Output y)
            {
                return ((IComparer<EBLObject>)new EBLObjectComparer()).Compare(x, y);
            }

            #endregion
        }

        #region ISSDWriter Members

        /// <summary>
        /// Exposes the image that WriteSSD and the Put methods fill. Serializing it gives the bytes
        /// the checksum covers.
        /// </summary>
        public BRARINIA.ZENRELIA.SSD.ISSD SSD
        {
            get { return _SSD; }
        }

        #endregion
    }
}
