/*
 * Builds one control unit's V6 SSD image. WriteSSD gathers that unit's objects from the document,
 * sorts them and gives each a SSDIndex, then runs a fixed sequence of Put methods that copy them
 * into the blocks of the shared _SSD structure, and finally stores a checksum over the serialized
 * bytes. Many writers read SSDIndex values set by earlier steps, so alarm points, inputs, signal
 * periods and outputs must be indexed and written before loop units, expansion boards and IO
 * matrix boards. Control expressions are rewritten into reverse-Polish entries with Parser, and a
 * zipped copy of the document can be embedded as backup data.
 */
using V6 = BRARINIA.ZENRELIA.SSD.G3.V6;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Constants = BRARINIA.ZENRELIA.Constants;

using System;
using System.Collections;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;

using System.Diagnostics;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSDWriter;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.G3
{
    /// <summary>
    /// Holds per-control-unit working lists and one SSD structure. Most of the lists are only
    /// appended to, never cleared, so state from one WriteSSD call stays in the instance
    /// afterwards.
    /// </summary>
    public class SSDWriterV6 : ISSDWriter
    {
        /// <summary>
        /// Written into Block1.Version by PutVersion near the end of WriteSSD.
        /// </summary>
        private const ushort CurrentSSDVersion = 220;

        /// <summary>
        /// The lists below hold this control unit's objects in the order they are written; WriteSSD
        /// fills them through the Arrange and Init methods before any Put method reads them.
        /// </summary>
        private List<Input> Inputs;
        private List<Output> Outputs;
        private List<Algorithm> Algorithms;
        private List<AlarmPoint> AlarmPoints;
        /// <summary>
        /// Pre-alarm points get no slots of their own in the alarm point blocks; PutAlarmPoints
        /// only copies SSDIndex values into them from matching alarm points.
        /// </summary>
        private List<AlarmPoint> PreAlarmPoints;
        private List<ExternalFault> ExternalFaults;
        private List<TechnicalWarning> TechnicalWarnings;
        private List<OutputSignalPeriod> OutputSignalPeriods;
        private List<InternalTimeChannel> InternalTimeChannels;
        private List<ExternalTimeChannel> ExternalTimeChannels;
        private List<InterlockingCombination> InterlockingCombinations;

        /// <summary>
        /// Set at the start of WriteSSD. ArrangeExternalTimeChannels, PutControlExpression and
        /// PutControlUnit read constants and zone groups from it, so they throw a null reference
        /// exception if called before WriteSSD has run.
        /// </summary>
        private IDocument _Document;

        private bool _DownloadSSDBackup = true;
        /// <summary>
        /// When true, WriteSSD zips the document for this control unit into Block5 and returns
        /// false if the archive exceeds 65536 bytes.
        /// </summary>
        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }

        /// <summary>
        /// Orders objects by EBLAddress through its CompareTo; ArrangeInputsAndOutputs relies on
        /// this order to decide each input's and output's SSDIndex.
        /// </summary>
        public class EBLObjectComparer : IComparer<EBLObject>
        {
            int IComparer<EBLObject>.Compare(EBLObject x, EBLObject y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Delegates to EBLObjectComparer so inputs sort by EBLAddress; a new comparer object is
        /// created on each comparison.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            int IComparer<Input>.Compare(Input x, Input y)
            {
                return ((IComparer<EBLObject>)new EBLObjectComparer()).Compare(x, y);
            }
        }
        /// <summary>
        /// Same EBLAddress ordering for outputs, used by ArrangeInputsAndOutputs.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            int IComparer<Output>.Compare(Output x, Output y)
            {
                return ((IComparer<EBLObject>)new EBLObjectComparer()).Compare(x, y);
            }
        }


        /// <summary>
        /// The single image every Put method writes into; it is exposed through the SSD property
        /// and serialized at the end of WriteSSD to compute the checksum.
        /// </summary>
        private V6.SSD _SSD = new V6.SSD(0);
        /// <summary>
        /// Only creates the empty working lists; the document and the control unit arrive later
        /// through WriteSSD.
        /// </summary>
        public SSDWriterV6()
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
        }

        /// <summary>
        /// Appends the control unit's interlocking combinations, sorts them by area and point, and
        /// optionally renumbers them 0, 1, 2 in that order. The same number goes to the selected
        /// input and output, which PutInput (input type 10) and PutOutput later write, so a
        /// combination and its input and output carry matching indices.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            // With the flag false, the InterlockingIndex values already on the objects are written
            // as they are.
            if (fRenumberInterlockingId)
            {
                ushort Index = 0;
                foreach (InterlockingCombination IC in InterlockingCombinations)
                {
                    // Index is a ushort, so after 65535 combinations it would wrap back to 0.
                    IC.InterlockingIndex = Index;
                    if (IC.SelectedInput != null)
                    {
                        IC.SelectedInput.InterlockingIndex = Index;
                    }
                    if (IC.SelectedOutput != null)
                    {
                        IC.SelectedOutput.InterlockingIndex = Index;
                    }
                    Index++;
                }
            }
        }

        /// <summary>
        /// Replaces the list with the given channels, sorts them and gives them consecutive ids
        /// starting at MinExternalTimeChannelId, so the third channel in sort order gets that
        /// minimum plus 2. It reads _Document, which WriteSSD sets first. These ids are the numbers
        /// PutControlExpression later substitutes for quoted channel names.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint i = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            // List.Sort without a comparer uses ExternalTimeChannel's own comparison and throws
            // InvalidOperationException if the type provides none.
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel TC in ExternalTimeChannels)
            {
                TC.Id = _Document.Constants.MinExternalTimeChannelId + i;
                i++;
            }
        }

        /// <summary>
        /// Appends the document's external faults whose ParentControlUnit equals CU to EFS, keeping
        /// document order, then numbers every entry of EFS from 0 by position. Entries already in
        /// EFS are renumbered too, ahead of the new ones. PutExternalFaults writes the same list in
        /// the same order, so SSDIndex equals the Block1 slot used.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault EF in Doc.ExternalFaults)
            {
                // Membership is decided by comparing ParentControlUnit with CU using ==.
                if (EF.ParentControlUnit == CU)
                    EFS.Add(EF);
            }
            int i = 0;
            foreach (ExternalFault EF in EFS)
            {
                EF.SSDIndex=i;
                i++;
            }
        }
        /// <summary>
        /// Same filtering and numbering as InitExternalFaults, for technical warnings;
        /// PutTechnicalWarnings writes TWS in this order, so SSDIndex matches the slot.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning TW in Doc.TechnicalWarnings)
            {
                if (TW.ParentControlUnit == CU)
                    TWS.Add(TW);
            }
            int i = 0;
            foreach (TechnicalWarning TW in TWS)
            {
                TW.SSDIndex=i;
                i++;
            }
        }

        /// <summary>
        /// Delegates the CRC to Tools.CRC16 over Length bytes from StartIndex and traces the
        /// result; WriteSSD passes every byte of the serialized image except the last two.
        /// </summary>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            ushort Checksum = Tools.CRC16(D, StartIndex, Length);
            Trace.WriteLine(String.Format("Computed checksum: {0}", Checksum));
            return Checksum;
        }

        /// <summary>
        /// Stores the value in Block5.Checksum. WriteSSD calls this as its last step, after
        /// PutBackupData has already put a CRC of the backup data into the same field, so
        /// WriteSSD's full-image checksum is the value that remains.
        /// </summary>
        public void SetChecksum(ushort theChecksum)
        {
            _SSD.Block5.Checksum = theChecksum;
            Trace.WriteLine(String.Format("SSD Checksum set to {0}", theChecksum));
        }

        /// <summary>
        /// Reads the Checksum exposed by the SSD structure itself; nothing is recomputed here.
        /// </summary>
        public UInt16 GetChecksumFromData()
        {
            return _SSD.Checksum;
        }


        /// <summary>
        /// Writes one holiday entry at slot ix. Recurring holidays set the flag and leave Year
        /// untouched; one-off holidays store the year modulo 100, so a four-digit year keeps only
        /// its last two digits, and Recurring keeps whatever the slot already held.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, uint ix)
        {
            _SSD.Block1.System.NationalHolidays[ix].Month = (UInt16)N.Date.Month;
            _SSD.Block1.System.NationalHolidays[ix].Day = (UInt16)N.Date.Day;
            if (N.Recurring)
            {
                _SSD.Block1.System.NationalHolidays[ix].Recurring = true;
            }
            else
            {
                _SSD.Block1.System.NationalHolidays[ix].Year = (UInt16)(N.Date.Year % 100);
            }
        }


        /// <summary>
        /// Writes holidays into consecutive slots from 0 in array order; indexing past the end of
        /// NationalHolidays throws, so L may hold at most as many entries as the slot array.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L)
        {
            UInt32 Ix = 0;
            foreach (NationalHoliday N in L)
            {
                PutNationalHoliday(N, Ix);
                Ix++;
            }
        }


        /// <summary>
        /// Fills one expansion board slot for a board with eight zone lines. Each DETLines entry
        /// maps to its own ZoneLineInputN field with the same steps: NotUsed writes input type 0
        /// and nothing more; AlarmPoint, Supervised and Delayed become 1, 2 and 3, and the line's
        /// alarm point SSDIndex, short circuit, delayed and dependent-zone flags are copied. Any
        /// other line type writes 0 as input type but still copies the alarm point fields, so every
        /// line that is not NotUsed needs a DETAlarmPoint.
        /// </summary>
        protected void PutDET4580(DET4580 D, int ix)
        {
            // Address is the board's Id cut to 16 bits; NMASTLoop 0 places the board on the
            // control unit itself.
            _SSD.Block3.ExpansionBoards[ix].Address = (UInt16)D.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            _SSD.Block3.ExpansionBoards[ix].Type = 1;
            
            

            if (D.DETLines[0].LineType != eDETLineType.NotUsed)
            {
                // Starts at 0, so a line type outside the three cases below is written as 0.
                ushort InputType = 0;
                switch (D.DETLines[0].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                // The alarm point's SSDIndex is only valid after PutAlarmPoints has run, which
                // WriteSSD does well before PutExpansionBoards.
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmPoint = (UInt32)D.DETLines[0].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmWhenShortCircuit = D.DETLines[0].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.Delayed = D.DETLines[0].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.DependentZone = D.DETLines[0].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = 0;
            }

            // Second zone line, with the same mapping into ZoneLineInput2; lines three to eight
            // below repeat it.
            if (D.DETLines[1].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[1].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmPoint = (UInt32)D.DETLines[1].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmWhenShortCircuit = D.DETLines[1].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.Delayed = D.DETLines[1].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.DependentZone = D.DETLines[1].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = 0;
            }

            if (D.DETLines[2].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[2].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmPoint = (UInt32)D.DETLines[2].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmWhenShortCircuit = D.DETLines[2].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.Delayed = D.DETLines[2].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.DependentZone = D.DETLines[2].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = 0;
            }

            if (D.DETLines[3].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[3].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmPoint = (UInt32)D.DETLines[3].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmWhenShortCircuit = D.DETLines[3].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.Delayed = D.DETLines[3].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.DependentZone = D.DETLines[3].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = 0;
            }

            if (D.DETLines[4].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[4].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmPoint = (UInt32)D.DETLines[4].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmWhenShortCircuit = D.DETLines[4].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.Delayed = D.DETLines[4].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.DependentZone = D.DETLines[4].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = 0;
            }

            if (D.DETLines[5].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[5].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmPoint = (UInt32)D.DETLines[5].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmWhenShortCircuit = D.DETLines[5].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.Delayed = D.DETLines[5].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.DependentZone = D.DETLines[5].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = 0;
            }

            if (D.DETLines[6].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[6].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmPoint = (UInt32)D.DETLines[6].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmWhenShortCircuit = D.DETLines[6].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.Delayed = D.DETLines[6].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.DependentZone = D.DETLines[6].DETAlarmPoint.DependentZone;
            }
            else
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = 0;
            }

            // Last of the eight lines; DETLines must hold at least eight entries or this index
            // throws.
            if (D.DETLines[7].LineType != eDETLineType.NotUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[7].LineType)
                {
                    case eDETLineType.AlarmPoint:
                        InputType = 1;
                        break;
                    case eDETLineType.Supervised:
                        InputType = 2;
                        break;
                    case eDETLineType.Delayed:
                        InputType = 3;
                        break;
                }

                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = InputType;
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
        /// Board type 2 with the SSDIndex of each of the first eight outputs, so R.Outputs needs at
        /// least eight entries. An unused output has SSDIndex -1, which the ushort cast turns into
        /// 65535 in the default unchecked context.
        /// </summary>
        protected void PutRE4581(RE4581 R, int ix)
        {
            _SSD.Block3.ExpansionBoards[ix].Address = (UInt16)R.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0; // 0 means CU NMAST, 1 - 2 LOOP ONE/TWO;
            _SSD.Block3.ExpansionBoards[ix].Type = 2;
            for (int i = 0; i < 8; i++)
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
            }
        }
        /// <summary>
        /// Board type 7 with five inputs and three outputs taken by list position: the first two
        /// outputs go to the voltage outputs, the third to the relay output.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, int ix)
        {
            _SSD.Block3.ExpansionBoards[ix].Address = (UInt16)R.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0; // 0 means CU NMAST, 1 - 2 LOOP ONE/TWO;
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
        /// Gives each recognized board the next slot from 0 in collection order; boards of any
        /// other class get no slot and do not advance the index.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards)
        {
            int i = 0;

            foreach (ExpansionBoard B in Boards)
            {
                if (B is DET4580) PutDET4580(B as DET4580, i++);
                else if (B is RE4581) PutRE4581(B as RE4581, i++);
                else if (B is GFBP4583) PutGFBP4583(B as GFBP4583, i++);
            }
        }

        /// <summary>
        /// Places IO matrix boards after the expansion boards in the same Block3 array. The first
        /// index is CU.ExpansionBoards.Count, the size of the whole collection, while
        /// PutExpansionBoards advances only for the three board types it writes. Boards are taken
        /// loop by loop in list order: with three expansion boards and two matrix boards on the
        /// first loop, they land in slots 3 and 4.
        /// </summary>
        public void PutIOMatrixBoards(ControlUnit CU)
        {
            int i = CU.ExpansionBoards.Count;
            foreach (Loop L in CU.Loops)
            {
                foreach (IOMatrixBoard Desc in L.IOMatrixBoards)
                {
                    PutIOMatrixBoard(Desc, i++);
                }
            }
        }
        /// <summary>
        /// Writes the common header, then one of three layouts chosen by BoardType. NMASTLoop holds
        /// the parent loop's Id, unlike control unit boards, which write 0. In the generic and fan
        /// layouts each entry is placed by the output's, input's or fan's own Id rather than its
        /// list position, so those Ids must lie within the target arrays.
        /// </summary>
        public void PutIOMatrixBoard(IOMatrixBoard B, int Index)
        {
            _SSD.Block3.ExpansionBoards[Index].Type = IOMatrixBoardTypeToSSDType(B);
            _SSD.Block3.ExpansionBoards[Index].Address = (UInt16)B.Id;
            _SSD.Block3.ExpansionBoards[Index].NMASTLoop = (UInt16)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric Generic = (IOMatrixBoardGeneric)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < Generic.Outputs.Count; i++)
                {
                    // The double cast keeps the low 16 bits, so an unused output's -1 becomes
                    // 65535.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)Generic.Outputs[i].Id] = (UInt16)(UInt32)Generic.Outputs[i].SSDIndex;
                }

                for (int i = 0; i < Generic.Inputs.Count; i++)
                {
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)Generic.Inputs[i].Id] = (UInt16)(UInt32)Generic.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl FanControl = (IOMatrixBoardFanControl)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < FanControl.FanControls.Count; i++)
                {
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)FanControl.FanControls[i].Id] = FanControl.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else
            {
                IOMatrixBoardZoneControl ZoneControl = (IOMatrixBoardZoneControl)B.Device;
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // The zone layout always copies 16 entries, so ZoneControl.Zones must hold at
                // least 16.
                for (int i = 0; i < 16; i++)
                {
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)ZoneControl.Zones[i];
                }
            }
        }


        /// <summary>
        /// Maps Generic to 4 and FanControl to 5; every other board type, zone control included,
        /// becomes 6.
        /// </summary>
        private ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic) return 4;
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl) return 5;
            else return 6;
        }

        /// <summary>
        /// Ids of 30 and above are ignored silently, so such a control unit is never marked in
        /// ControlUnits.
        /// </summary>
        public void SetControlUnitType(uint CU, int Type)
        {
            if (CU < 30)
            {
                _SSD.Block1.System.ControlUnits[CU] = (byte)Type;
            }
        }


        /// <summary>
        /// Alarm points fill Block2 first and continue in Block3 once Block2 is full. With a Block2
        /// array of, say, 512 entries, ix 515 lands in Block3.AlarmPoints[3]. The entry is passed
        /// by ref, so the array element itself is changed.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, uint ix, StringConverter theStringConverter)
        {
            int BlockSaturationLimit = _SSD.Block2.AlarmPoints.Length;
            if (ix < BlockSaturationLimit)
            {
                PutAlarmPointInBlock(ref _SSD.Block2.AlarmPoints[ix], theAlarmPoint, theStringConverter);
            }
            else
            {
                PutAlarmPointInBlock(ref _SSD.Block3.AlarmPoints[ix - BlockSaturationLimit], theAlarmPoint, theStringConverter);
            }
        }

        /// <summary>
        /// Copies address, zone, flags and alarm source, and for each of the three optional time
        /// channels writes its Id, or 0 when none is set, so 0 stands for no channel. The free text
        /// is padded with blanks to 40 characters.
        /// </summary>
        private void PutAlarmPointInBlock(ref V6.AlarmPoint SSDAP, AlarmPoint theAlarmPoint, StringConverter theStringConverter)
        {
            SSDAP.Address = (byte)theAlarmPoint.Address;
            SSDAP.Zone = (ushort)theAlarmPoint.Zone;
            SSDAP.Dependent = theAlarmPoint.Dependent;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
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
        /// Gives each alarm point in APS the SSDIndex of its position, 0 upwards, and writes it to
        /// that slot, then copies an index to every pre-alarm point sharing zone and address with
        /// an alarm point. The sort and the pre-alarm search both use the AlarmPoints field rather
        /// than APS; WriteSSD passes that same field as APS. A pre-alarm point with no match keeps
        /// whatever SSDIndex it had.
        /// </summary>
        public void PutAlarmPoints(List<AlarmPoint> APS, List<AlarmPoint> PreAPS, StringConverter theStringConverter)
        {
            uint Ix = 0;
            // Sorting happens before the loop, so SSDIndex values follow the sorted order.
            AlarmPoints.Sort();

            foreach (AlarmPoint AP in APS)
            {
                AP.SSDIndex = (int)Ix;
                PutAlarmPoint(AP, Ix, theStringConverter);
                Ix++;
            }

            // Uppdatera nu referensnumren för Pre-alarmpoint
            foreach (AlarmPoint PreAP in PreAPS)
            {
                // Linear search where the first alarm point with equal zone and address wins; with
                // n pre-alarm points and m alarm points this is at most n times m comparisons.
                AlarmPoint aAP = null;
                foreach (AlarmPoint AP in AlarmPoints)
                {
                    if ((PreAP.Zone == AP.Zone) && (PreAP.Address == AP.Address))
                    {
                        aAP = AP;
                        break;
                    }
                }
                if (aAP != null)
                {
                    PreAP.SSDIndex = aAP.SSDIndex;
                }
            }
        }


        /// <summary>
        /// FaultNumber is the fault's Id plus one, so Id 0 is written as 1; the slot ix is the
        /// position in the per-control-unit list, not the Id.
        /// </summary>
        public void PutExternalFault(ExternalFault theExternalFault, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block1.ExternalFaults[ix].FaultNumber = (ushort)(theExternalFault.Id + 1);
            PutString(theStringConverter, theExternalFault.Text, ref _SSD.Block1.ExternalFaults[ix].Text, 40, true);
        }

        /// <summary>
        /// Slots follow list order from 0, matching the SSDIndex InitExternalFaults assigned.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter)
        {
            uint i = 0;
            foreach (ExternalFault EF in ExternalFaults)
            {
                PutExternalFault(EF, i, theStringConverter);
                i++;
            }
        }
        /// <summary>
        /// Same scheme as external faults: the stored number is Id plus one, the slot is the list
        /// position.
        /// </summary>
        public void PutTechnicalWarning(TechnicalWarning theTechnicalWarning, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block1.TechnicalWarnings[ix].TechnicalWarningNumber = (ushort)(theTechnicalWarning.Id + 1);
            PutString(theStringConverter, theTechnicalWarning.Text, ref _SSD.Block1.TechnicalWarnings[ix].Text, 40, true);
        }

        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter)
        {
            uint i = 0;
            foreach (TechnicalWarning TW in TechnicalWarnings)
            {
                PutTechnicalWarning(TW, i, theStringConverter);
                i++;
            }
        }


        /// <summary>
        /// Writes type, activation and supervision, then picks Parameter1 by input kind. Alarm and
        /// pre-alarm inputs refer to their trigger's SSDIndex, so PutAlarmPoints must run first;
        /// interlocking inputs use the index from ArrangeInterlockingCombinations; other types not
        /// handled below leave both parameters as they were.
        /// </summary>
        public void PutInput(Input theInput, uint ix)
        {
            // The type's SSDValue is written, while the branches below test Type.Id; the two are
            // separate numbers.
            _SSD.Block1.Inputs[ix].Type = (ushort)theInput.Type.SSDValue;
            _SSD.Block1.Inputs[ix].Activation = theInput.Activation;

            // Supervised is only touched for SupervisedInput; for other inputs the field keeps its
            // previous value.
            if (theInput is SupervisedInput)
            {
                _SSD.Block1.Inputs[ix].Supervised = (theInput as SupervisedInput).Supervised;
            }
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                {
                    _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger.SSDIndex);
                }
                else
                {
                    _SSD.Block1.Inputs[ix].Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 10) // Interlocking Global Input
            {
                _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.InterlockingIndex);
            }
            else if (theInput.Type.Id == 6) // External Fault Input
            {
                // Unlike type ids 9 and 28 below, nothing is added to the Id here, and a null
                // trigger gives 0.
                _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19) // External Output Input
            {
                // Type 19 needs a TriggerActivateOutput whose selected output sits on a LoopUnit;
                // otherwise T or P is null and the next lines throw. Parameter0 gets the output's
                // Id and Parameter1 packs the loop unit Id in the low bits, the loop Id shifted by
                // 8 and the control unit Id shifted by 10: loop unit 5, loop 2 and control unit 3
                // give 5 | 512 | 3072 = 3589.
                TriggerActivateOutput T = theInput.Trigger as TriggerActivateOutput;
                LoopUnit P = T.SelectedOutput.Parent as LoopUnit;
                _SSD.Block1.Inputs[ix].Parameter0 = (UInt16)(T.SelectedOutput.Id);
                _SSD.Block1.Inputs[ix].Parameter1 = (UInt16)(P.Id | (P.Parent.Id << 8) | (((P.ParentControlUnit).Id) << 10));
            }
            else if ((theInput.Type.Id == 9) || (theInput.Type.Id == 28)) // External FW / External TW Input
            {
                // Trigger Id plus one, so 0 stays free to mean no trigger.
                if (theInput.Trigger != null)
                {
                    _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    _SSD.Block1.Inputs[ix].Parameter1 = 0;
                }
            }
        }

        /// <summary>
        /// Writes in list order, so slot i matches the SSDIndex ArrangeInputsAndOutputs gave the
        /// same sorted list.
        /// </summary>
        public void PutInputs(List<Input> Inputs)
        {
            uint i = 0;
            foreach (Input I in Inputs)
            {
                PutInput(I, i);
                i++;
            }
        }

        /// <summary>
        /// Copies all four timings as bytes, then clears those the chosen Type does not use. Type 3
        /// keeps only DelayTime, Type 4 keeps delay, width and repeat time, Type 6 keeps only
        /// OffDelayTime and Type 0 clears all four; a Type outside 0 to 6 keeps every copied value.
        /// The byte casts keep only the low 8 bits, so 300 is written as 44.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, uint ix)
        {
            _SSD.Block1.OutputSignalPeriods[ix].DelayTime = (byte)osp.DelayTime;
            _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = (byte)osp.PulseLength;
            _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = (byte)osp.PulseOff;
            _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = (byte)osp.DeActivation;
            switch (osp.Type)
            {
                case 0: // Continuous Signal
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case 1: //Continous Signal with Turn Off Delay
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case 2: // Delayed Continous Signal
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case 3: // Pulse
                    _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case 4: // Pulse with Turn Off Delay
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case 5: // Delayed Pulse
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = 0;
                    break;
                case 6: // Pulsing
                    _SSD.Block1.OutputSignalPeriods[ix].DelayTime = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = 0;
                    _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = 0;
                    break;
            }
        }
        /// <summary>
        /// Numbers periods from 0 in document order and writes each to its slot; PutOutput refers
        /// to a period by this SSDIndex plus one, so WriteSSD calls this before PutOutputs.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS)
        {
            UInt32 i = 0;
            foreach (OutputSignalPeriod S in OSPS)
            {
                S.SSDIndex = (int)i;
                PutOutputSignalPeriod(S, i);
                i++;
            }
        }
        /// <summary>
        /// Type and period are shifted by one, so an output using period 0 is written with
        /// OutputSignalPeriod 1. SignalPeriod must be set, since its SSDIndex is read unguarded.
        /// </summary>
        public void PutOutput(Output theOutput, uint ix, int ControlExpressionIndex)
        {
            _SSD.Block1.Outputs[ix].Type = theOutput.Type + 1;
            _SSD.Block1.Outputs[ix].ControlExpression = (UInt32)ControlExpressionIndex;
            _SSD.Block1.Outputs[ix].InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
            _SSD.Block1.Outputs[ix].OutputSignalPeriod = (UInt32)(theOutput.SignalPeriod.SSDIndex + 1);
            _SSD.Block1.Outputs[ix].Supervised = theOutput.IsSupervised();
            _SSD.Block1.Outputs[ix].VoltageOutput = (theOutput is SupervisedVoltageOutput);
            _SSD.Block1.Outputs[ix].Activation = theOutput.Activation;
        }

        /// <summary>
        /// Turns one expression string into consecutive Block3.ControlExpressions entries starting
        /// at ix and returns the number of entries written plus one. First each quoted object name
        /// is replaced by a number: time channels by their Id, external faults, technical warnings
        /// and zone groups by Id plus one. Replacements run in that order, so if two objects share
        /// a name the earlier list wins.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix)
        {

            string ProcessedExpression = theControlExpression;
            foreach (EBLObject TC in TimeChannels)
            {
                ProcessedExpression = ProcessedExpression.Replace("'" + TC.ToString() + "'", TC.Id.ToString());
            }
            foreach (EBLObject EF in ExternalFaults)
            {
                ProcessedExpression = ProcessedExpression.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());
            }
            foreach (EBLObject TW in TechnicalWarnings)
            {
                ProcessedExpression = ProcessedExpression.Replace("'" + TW.ToString() + "'", (TW.Id + 1).ToString());
            }
            foreach (EBLObject ZG in _Document.ZoneGroups)
            {
                ProcessedExpression = ProcessedExpression.Replace("'" + ZG.ToString() + "'", (ZG.Id + 1).ToString());
            }


            // In the parsed list each operand takes one entry; when the token after it is &, | or
            // !, that operator is folded into the operand's Operator field as 1, 2 or 3 and
            // skipped. An operator that does not directly follow an operand gets an entry of its
            // own. For A & B the list A B & yields entry 0 with A and entry 1 with B and operator
            // 1: two entries, and the method returns 3.
            Parser P = new Parser();
            List<Identifier> InfixList = P.InfixToReversePolish(ProcessedExpression);
            uint StartIx = ix;
            for (int i = 0; i < InfixList.Count; i++)
            {
                Identifier Id = InfixList[i];

                if (Id.IsOperator)
                {
                    if (Id.IdentifierString == "&")
                    {
                        _SSD.Block3.ControlExpressions[ix].Operator = 1;
                    }
                    else if (Id.IdentifierString == "|")
                    {
                        _SSD.Block3.ControlExpressions[ix].Operator = 2;
                    }
                    else if (Id.IdentifierString == "!")
                    {
                        _SSD.Block3.ControlExpressions[ix].Operator = 3;
                    }
                }
                else
                {

                    // SSDConstant is cut to a byte for the identifier code.
                    _SSD.Block3.ControlExpressions[ix].Identifier = (byte)(Id.SSDConstant);

                    // One token of look-ahead decides whether the operator shares this entry.
                    if (i + 1 < InfixList.Count)
                    {
                        Identifier NextId = InfixList[i + 1];
                        // Kontrollera om nästa Id är en operator
                        if (NextId.IdentifierString == "&")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 1;
                            i++;
                        }
                        else if (NextId.IdentifierString == "|")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 2;
                            i++;
                        }
                        else if (NextId.IdentifierString == "!")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 3;
                            i++;
                        }
                    }

                    // Up to five parameters are parsed, the first three as ushort and the last two
                    // as byte; a non-numeric or out-of-range parameter throws FormatException or
                    // OverflowException.
                    if (Id.NumberOfParameters > 0)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter0 = ushort.Parse(Id.Parameters[0]);
                    }
                    if (Id.NumberOfParameters > 1)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter1 = ushort.Parse(Id.Parameters[1]);
                    }
                    if (Id.NumberOfParameters > 2)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter2 = ushort.Parse(Id.Parameters[2]);
                    }
                    if (Id.NumberOfParameters > 3)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter3 = byte.Parse(Id.Parameters[3]);
                    }
                    if (Id.NumberOfParameters > 4)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter4 = byte.Parse(Id.Parameters[4]);
                    }
                }
                // ix moves one entry per operand or standalone operator; folded operators add
                // nothing.
                ix++;
            }
            return (ix - StartIx + 1);
        }

        /// <summary>
        /// Writes only outputs with IsUsed set, so the slot OutIx equals the SSDIndex
        /// ArrangeInputsAndOutputs gave those outputs. Each expression starts at the previous start
        /// plus PutControlExpression's return value, so one entry stays untouched between
        /// expressions: a first expression of two entries fills 0 and 1 and the next starts at 3.
        /// The value passed as the output's ControlExpression is i, a count of used outputs
        /// starting at 1.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings)
        {
            uint ControlExpressionIndex = 0;
            int i = 1;
            uint OutIx = 0;
            foreach (Output O in Outputs)
            {
                if (O.IsUsed == true)
                {
                    this.PutOutput(O, OutIx, i);
                    ControlExpressionIndex += this.PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ControlExpressionIndex);
                    OutIx++;
                    i++;
                }
            }
        }

        /// <summary>
        /// Algorithm type 1 with offsets and step cut to bytes. The length check only traces; it
        /// does not return.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            if (i > _SSD.Block1.System.Algorithms.Length)
            {
                Trace.WriteLine("Konstigt");
            }
            _SSD.Block1.System.Algorithms[i].Type = 1; //ALGORITHM_SMOKE;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Type 2: fixed pre-alarm, alarm and heavy heat levels as bytes.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 2; //ALGORITHM_FIXED;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Type 3 adds rise time and step-down to the fixed levels; RiseTime is taken from
        /// DeltaValueForStepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 3; //ALGORITHM_DIFFERENTIAL_FIXED;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Type 4 stores the smoke offsets and the heat levels side by side.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 4; //ALGORITHM_CDT;

            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Type 5, with the sampling interval taken from SampleInterval.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 5; //ALGORITHM_CLASSIC;

            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Writes algorithms into slots by list position. The first non-null cast in the order
        /// smoke, fixed, differential fixed, combined, classic decides the layout, and an algorithm
        /// of none of these classes gets only its abbreviation.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, StringConverter theStringConverter)
        {
            int Ix = 0;
            foreach (Algorithm A in Algorithms)
            {
                SmokeAlgorithm SmA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDT = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm CA = A as ClassicAlgorithm;

                if (SmA != null)
                {
                    PutSmokeAlgorithm(SmA, theStringConverter, Ix);
                }
                else if (FA != null)
                {
                    PutFixedAlgorithm(FA, theStringConverter, Ix);
                }
                else if (DA != null)
                {
                    PutDiffFixedAlgorithm(DA, theStringConverter, Ix);
                }
                else if (CDT != null)
                {
                    PutCombinedDecisionAlgorithm(CDT, theStringConverter, Ix);
                }
                else if (CA != null)
                {
                    PutClassicAlgorithm(CA, theStringConverter, Ix);
                }
                // Abbreviations are padded to 6 characters, except for AlgorithmType 4, whose
                // abbreviation field is left as it was.
                if (A.AlgorithmType != 4)
                {
                    PutString(theStringConverter, A.Abbreviation, ref _SSD.Block1.System.Algorithms[Ix].Abbreviation, 6, true);
                }
                Ix++;
            }
        }

        /// <summary>
        /// Each interval's F and T are multiplied by 5 to give minutes and split into hours and
        /// minutes: F = 99 gives 495 minutes, hour 8 and minute 15. Interval i goes into slot i, so
        /// a day's list may not exceed the slot arrays.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, int T, int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                Interval _Interval = (Interval)Intervals[i];

                _SSD.Block1.System.TimeChannels[T].Day[D].HourOn[i] = (byte)((_Interval.F * 5) / 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOn[i] = (byte)((_Interval.F * 5) % 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].HourOff[i] = (byte)((_Interval.T * 5) / 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOff[i] = (byte)((_Interval.T * 5) % 60);
            }
        }

        /// <summary>
        /// Days 0 to 6 are Monday to Sunday and day 7 holds the national holiday intervals.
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
        /// Null entries are skipped without using a slot, so later channels move up and slot
        /// numbers can differ from list positions.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels)
        {
            int i = 0;
            foreach (InternalTimeChannel T in InternalTimeChannels)
            {
                if (T != null)
                {
                    PutTimeChannel(T, i++);
                }
            }
        }

        /// <summary>
        /// Like every loop unit writer below, the entry in the loop's table is indexed by the
        /// unit's own Id, Address repeats that Id, and the alarm point SSDIndex needs
        /// PutAlarmPoints to have run.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 2;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Type 36, written through the ZoneInterface2335 union member.
        /// </summary>
        public void PutZI12821(ZI12821 theZI1, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Type = 36;//ZONE_INTERFACE_12_8_2_1;
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Address = (UInt16)(theZI1.Id);
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (UInt16)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Algorithms are written by document algorithm Id; the regular and alternative algorithms
        /// and the alternative time channel must all be set, since they are read unguarded.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 9;//OPTICAL_SENSOR_4301;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            // The UInt16 cast first keeps the low 16 bits, so -1 becomes 65535 before being
            // widened.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (UInt32)(UInt16)LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (UInt32)(UInt16)LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (UInt32)(UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Maps document algorithm Ids 21 to 25 to device numbers 0 to 4; any other Id, regular or
        /// alternative, becomes 0. For example regular Id 23 with alternative 25 writes 2 and 4.
        /// The smoke disable time channel must be set.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, int i)
        {
            int Algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: // Alg 1
                    Algorithm = 0;
                    break;
                case 22: // Alg 2
                    Algorithm = 1;
                    break;
                case 23: // Alg 3
                    Algorithm = 2;
                    break;
                case 24: // Alg 4
                    Algorithm = 3;
                    break;
                case 25: // Alg 5
                    Algorithm = 4;
                    break;
            }
            int AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: // Alg 1
                    AltAlgorithm = 0;
                    break;
                case 22: // Alg 2
                    AltAlgorithm = 1;
                    break;
                case 23: // Alg 3
                    AltAlgorithm = 2;
                    break;
                case 24: // Alg 4
                    AltAlgorithm = 3;
                    break;
                case 25: // Alg 5
                    AltAlgorithm = 4;
                    break;
            }
            // Learning mode overrides both mappings above with 5 and 0.
            if (LU.AlgorithmData.LearningMode)
            {
                Algorithm = 5;
                AltAlgorithm = 0;
            }
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 38;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (UInt16)Algorithm;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (UInt16)AltAlgorithm;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (UInt16)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// Type 46 with only the alarm point and the CO requirement flag.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 46;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Same approach as the 4400 but for Ids 26 to 28, giving 0 to 2; learning mode again
        /// writes 5 and 0.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, int i)
        {
            int Algorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26: // Alg 1
                    Algorithm = 0;
                    break;
                case 27: // Alg 2
                    Algorithm = 1;
                    break;
                case 28: // Alg 3
                    Algorithm = 2;
                    break;
            }
            int AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26: // Alg 1
                    AltAlgorithm = 0;
                    break;
                case 27: // Alg 2
                    AltAlgorithm = 1;
                    break;
                case 28: // Alg 3
                    AltAlgorithm = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                Algorithm = 5;
                AltAlgorithm = 0;
            }
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 39;//ANALOG_PHOTOELECTRIC_SMOKE_DETECTOR_4401;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (UInt32)(UInt16)Algorithm;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (UInt32)(UInt16)AltAlgorithm;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (UInt32)(UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Type 41 with the alarm point and the external line flag.
        /// </summary>
        public void PutADB2330(ADB2330 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 41;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        /// <summary>
        /// Smoke data is always written. Functionality 0 also writes the heat alarm point and heat
        /// algorithms, 1 writes only the heat algorithms, and any other value writes no heat
        /// fields. The second address this unit uses is filled in later by PutLoop, after every
        /// unit of the loop has its entry.
        /// </summary>
        public void PutAMD4300(AMD4300 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 8;//MULTI_SENSOR_4300;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (UInt32)(UInt16)LU.SmokeAlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (UInt32)(UInt16)LU.SmokeAlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (UInt32)(UInt16)LU.SmokeAlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (UInt32)(UInt16)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;

            if (LU.Functionality == 0)
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (UInt32)(UInt16)LU.HeatAlarmPoint.SSDIndex;
            }
            if (LU.Functionality == 0 || LU.Functionality == 1)
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (UInt32)(UInt16)LU.HeatAlgorithmData.RegularAlgorithm.Id;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (UInt32)(UInt16)LU.HeatAlgorithmData.AlternativeAlgorithm.Id;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (UInt32)(UInt16)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Heat sensor type 1; the alternative time channel goes into AltTC.
        /// </summary>
        public void PutAHD3308(AHD3308 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 1;//HEAT_SENSOR_3308;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (UInt32)(UInt16)LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (UInt32)(UInt16)LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (UInt32)(UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// AAFCType Alarm selects type 26, anything else 54; both share the same layout. Five zone
        /// and address pairs are copied, so ZoneAddresses needs at least five entries; zones are
        /// stored as ushort and addresses as bytes.
        /// </summary>
        private void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, int i)
        {
            if (LU.AAFCType == eAAFCType.Alarm) _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 26; // IO_UNIT_AAFC;
            else _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 54; // IO_UNIT_AAFC_4902;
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
        /// Only type and address; no union data is written.
        /// </summary>
        public void PutEPS3366(EPS3366 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 5;// EXTERNAL_POWER_SUPPLY_3366;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// The first input becomes the AlarmPoint field. An alarm-point input refers to itself
        /// unless its type Id is 16, in which case its trigger's SSDIndex is written and
        /// AlarmPointIsInput is false; any other input also refers to itself with the flag true.
        /// The second input and both outputs follow by list position.
        /// </summary>
        public void PutMIO3361(MIO3361 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 3;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 16)
                {
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                else
                {
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].Trigger.SSDIndex;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                }
            }
            else
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (UInt16)LU.Inputs[0].SSDIndex;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
            }
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Input = (UInt16)LU.Inputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (UInt16)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (UInt16)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Type 45 with the first input and the first output.
        /// </summary>
        public void PutExitLight(ExitLight LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 45;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ExitLight.Input = (UInt16)LU.Inputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ExitLight.Output = (UInt16)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// FanNumber is only written when a fan control is assigned; otherwise the field keeps its
        /// previous content. Output 0 is the fan output and output 1 the stop relay output, and
        /// NormallyStopped takes the unit's Activation flag.
        /// </summary>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 25;	// IOUnit3361ForFanControl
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
        /// ABDL receives FireDoorClosing; three outputs follow by position.
        /// </summary>
        public void PutSU2_3364(SU23364 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 4;// SU2_3364;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }
        /// <summary>
        /// Three priority outputs with their sound types, written unchanged.
        /// </summary>
        public void PutASI3377(ASI3377 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 6;//  ASI3377;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Same data as the 3377 plus a sequence number.
        /// </summary>
        public void PutASI4477(ASI4477 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 40;// SIREN_WITH_ISOLATOR_4477;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SoundType3 = (ushort)LU.LowPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.SirenWithIsolator4477.SequenceNumber = (ushort)LU.SequenceNumber;
        }



        /// <summary>
        /// A single VAD output plus frequency, volume coverage and sequence number.
        /// </summary>
        public void PutVisualAlarmDevice4480(VisualAlarmDevice4480 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 50;//ADDRESSABLE_VISUAL_ALARM_DEVICE_WITH_ISOLATOR_4480;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Output1 = (UInt16)LU.VADOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.Frequency = LU.Frequency;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.VolumeCoverage = LU.VolumeCoverage;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithIsolator4480.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Sound types are stored plus one here, unlike the 3377, 4477 and sounder bases, so a
        /// document value of 0 is written as 1; Output4 carries the VAD output.
        /// </summary>
        public void PutVisualAlarmDeviceWithSiren4482(VisualAlarmDeviceWithSiren4482 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 51;//ADDRESSABLE_VISUAL_ALARM_DEVICE_WITH_SIREN_AND_ISOLATOR_4482;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Output4 = (UInt16)LU.VADOutput.SSDIndex;

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType1 = (UInt16)(LU.HighPrioritySoundType + 1);
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType2 = (UInt16)(LU.MediumPrioritySoundType + 1);
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SoundType3 = (UInt16)(LU.LowPrioritySoundType + 1);
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.Frequency = LU.Frequency;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.VolumeCoverage = LU.VolumeCoverage;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableVADWithSirenAndIsolator4482.SequenceNumber = (ushort)LU.SequenceNumber;
        }



        /// <summary>
        /// Three outputs and sound types, laid out as for the 3377.
        /// </summary>
        public void PutASB3378(ASB3378 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 7; //SOUNDERBASE_3378;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// As the 3378, plus the HighSoundOutput flag.
        /// </summary>
        public void PutASB3379(ASB3379 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 42; // SOUNDERBASE_3379;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.SoundType3 = (ushort)LU.LowPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3379.HighSoundOutput = LU.HighSoundOutput;
        }

        /// <summary>
        /// NumberOfDetectors is always written as 0 here.
        /// </summary>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 27; //WIRELESS_BASE_STATION;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (UInt16)LU.SequenceNumber;
        }

        /// <summary>
        /// Alarm point plus three sounder outputs and their sound types.
        /// </summary>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 28;//WIRELESS_SMOKE_SENSOR_4601;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType1 = (UInt16)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType2 = (UInt16)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.SoundType3 = (UInt16)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Type 29 with one output.
        /// </summary>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29; //ADDRESSABLE_BEACON_4380;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (UInt16)LU.Outputs[0].SSDIndex;

        }
        /// <summary>
        /// Writes type 29 through the beacon layout as well, so this unit reaches the panel in the
        /// same form as a 4380.
        /// </summary>
        public void PutEnhancedLightIndicator4383(EnhancedLightIndicator4383 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29; //ENHANCED_LIGHT_INDICATOR_4383;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (UInt16)LU.Outputs[0].SSDIndex;

        }

        /// <summary>
        /// Type 10 with the sequence number only.
        /// </summary>
        public void PutSCI4370(SCI4370 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 10;//SCI4370;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Type 49, carrying the same data as the 4370.
        /// </summary>
        public void PutSCI4415(SCI4415 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 49;  // SHORT_CIRCUIT_ISOLATOR_WITH_SEQUENCE_NUMBER_4415
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Type 35 with the alarm point only.
        /// </summary>
        public void PutMCP2333(MCP2333 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 35;//MCP2333;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Type 30 with the alarm point and the sequence number.
        /// </summary>
        public void PutMCP4333(MCP4433 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 30;//MCP4333;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Type 37 with the alarm point only.
        /// </summary>
        public void PutAHD2340(AHD2340_2341 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 37;//ADDRESSABLE_HEAT_DETECTOR_2340;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
        }


        /// <summary>
        /// Type 33 with the alarm point and the regular algorithm Id; no alternative algorithm is
        /// written.
        /// </summary>
        public void PutION2300(ION2300 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 33;//	ION_2300;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (UInt32)(UInt16)LU.AlgorithmData.RegularAlgorithm.Id;
        }

        /// <summary>
        /// Type 34, same fields as the 2300.
        /// </summary>
        public void PutOPT2304(OPT2304 LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 34;//	OPTICAL_SENSOR_2304;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (UInt32)(UInt16)LU.AlgorithmData.RegularAlgorithm.Id;
        }

        /// <summary>
        /// Detection type and alternative type come from SpecificInformation; a missing alternative
        /// time channel is written as 0.
        /// </summary>
        public void PutAspectLazeer(AspectLazeer LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 43;//AspectLazeer;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (UInt16)LU.SpecificInformation.DetectionType.DetectionType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (UInt16)LU.SpecificInformation.AlternativeType.DetectionType;

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (UInt16)LU.SpecificInformation.DisableTime;
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (UInt16)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            else
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = 0;
        }


        /// <summary>
        /// GetAlarmPoints is called twice and must return at least two alarm points.
        /// </summary>
        public void PutAspectNitroGrizzle(AspectNitroGrizzle LU, int i)
        {

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 44;//AspectNitroGrizzle;						
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint1 = (UInt16)LU.GetAlarmPoints()[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.AlarmPoint2 = (UInt16)LU.GetAlarmPoints()[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AspectNitroGrizzle.DisableTime = (UInt16)LU.DisableTime;
        }

        /// <summary>
        /// Writes the loop flag, then every loop unit, plus the units behind each Repeater4585,
        /// into the same loop table by their own Ids. Afterwards each AMD4300 gets a second
        /// address: the lowest slot from 1 whose Type is still 0. FreeIx moves on after each use
        /// because claiming a slot does not set its Type. With slots 1 to 3 taken, two AMD4300
        /// units get 4 and 5 if those are free; once 255 is reached, every remaining unit gets 255.
        /// </summary>
        public void PutLoop(Loop L, int i)
        {
            _SSD.Block1.Loops[i].DisableAtStartup = L.DisableAtStartup;
            List<AMD4300> AList = new List<AMD4300>();
            foreach (LoopUnit LU in L.LoopUnits)
            {
                PutLoopUnit(i, LU);
                if (LU is AMD4300)
                {
                    AList.Add(LU as AMD4300);
                }
                else if (LU is Repeater4585)
                {
                    foreach (LoopUnit LUX in (LU as Repeater4585).LoopUnits)
                    {
                        PutLoopUnit(i, LUX);
                        if (LUX is AMD4300)
                        {
                            AList.Add(LUX as AMD4300);
                        }
                    }
                }
            }
            ushort FreeIx = 1;
            foreach (AMD4300 XX in AList)
            {
                // The scan stops at 255 at the latest, which caps the assigned address.
                while ((FreeIx < 255) && (_SSD.Block1.Loops[i].LoopUnits[FreeIx].Type != 0x00))
                {
                    FreeIx++;
                }
                _SSD.Block1.Loops[i].LoopUnits[XX.Id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress = FreeIx < 255 ? FreeIx++ : FreeIx;
            }
        }

        /// <summary>
        /// Dispatches on the document's type code, which differs from the SSD type code stored
        /// (code 2 writes type 9, for instance). An unknown code writes nothing. The as-casts give
        /// null when the object's class does not match its code and the writer then throws on its
        /// first member access; the fan control case uses a direct cast and throws
        /// InvalidCastException instead.
        /// </summary>
        private void PutLoopUnit(int i, LoopUnit LU)
        {
            switch (LU.Type)
            {
                case 0x58: // 4585
                    PutRepeater4585(LU as Repeater4585, i);
                    break;
                case 0x57: // 4471
                    PutOutputUnit4471(LU as SU1WithSCI4471, i);
                    break;
                case 0x56: // 4577 ExitLight
                    PutExitLight(LU as ExitLight, i);
                    break;
                case 2: // 4301 Optisk
                    PutOPT4301(LU as OPT4301, i);
                    break;
                case 0x55: // Kolsensor 4402
                    PutCODetector(LU as MultiDetectorWithCO4402, i);
                    break;
                case 0x4E: // AMD 4400
                    PutAMD4400(LU as AMD4400, i);
                    break;
                case 0x4F: // Optisk 4401
                    PutOPT4401(LU as OPT4401, i);
                    break;
                case 0x50: // Analog Addressable Detectorbase
                    PutADB2330(LU as ADB2330, i);
                    break;
                case 3: // Värme 3308
                    PutAHD3308(LU as AHD3308, i);
                    break;
                case 4: // Analog MultiSensor 4300
                    PutAMD4300(LU as AMD4300, i);
                    break;
                case 5: // Manual Call Point 3333
                    PutMCP3333(LU as MCP3333, i);
                    break;
                case 1: // Zone Interface 12821
                    PutZI12821(LU as ZI12821, i);
                    break;
                case 6: // IO Unit 3361
                    PutMIO3361(LU as MIO3361, i);
                    break;
                case 0x1B: // IO Unit 3361 For Fan Control 
                    PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, i);
                    break;
                case 8: // SU2-3364
                    PutSU2_3364(LU as SU23364, i);
                    break;
                case 9: // External Power Supply 3366
                    PutEPS3366(LU as EPS3366, i);
                    break;
                case 10: // Addressable Siren 3377
                    PutASI3377(LU as ASI3377, i);
                    break;
                case 0x4D: // 4477 Addressable Siren with Isolator
                    PutASI4477(LU as ASI4477, i);
                    break;
                case 0x59: // 4480 Addressable Visual Alarm Device with Isolator
                    PutVisualAlarmDevice4480(LU as VisualAlarmDevice4480, i);
                    break;
                case 0x5A: // 4482 Addressable Visual Alarm Device with Siren and Isolator
                    PutVisualAlarmDeviceWithSiren4482(LU as VisualAlarmDeviceWithSiren4482, i);
                    break;
                case 11: // Addressable Sounderbase 3378
                    PutASB3378(LU as ASB3378, i);
                    break;
                case 0x51: // Addressable Sounderbase 3379
                    PutASB3379(LU as ASB3379, i);
                    break;
                case 12: // Short Circuit Isolator 4370
                    PutSCI4370(LU as SCI4370, i);
                    break;
                case 0x5B: // Short Circuit Isolator with Sequence Number 4415
                    PutSCI4415(LU as SCI4415, i);
                    break;
                case 0x1C: // IO Unit AAFC
                    PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, i);
                    break;
                case 0x1E: // 4610 Wireless Base Station	
                    PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, i);
                    break;
                case 0x1F: // 4601 Photo electric detector
                    PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, i);
                    break;
                case 70: //ADDRESSABLE_BEACON_4380
                    PutAddressableBeacon4380(LU as AddressableBeacon4380, i);
                    break;
                case 82: //ENHANCED_LIGHT_INDICATOR_4383
                    PutEnhancedLightIndicator4383(LU as EnhancedLightIndicator4383, i);
                    break;
                case 0x49: // MCP 2333
                    PutMCP2333(LU as MCP2333, i);
                    break;
                case 0x48: // MCP 4333
                    PutMCP4333(LU as MCP4433, i);
                    break;
                case 0x4A: // AHD 2340
                    PutAHD2340(LU as AHD2340_2341, i);
                    break;
                case 0x4B: // ION 2300
                    PutION2300(LU as ION2300, i);
                    break;
                case 0x4C: // OPT 2304
                    PutOPT2304(LU as OPT2304, i);
                    break;
                case 0x53: // Aspect Lazeer
                    PutAspectLazeer(LU as AspectLazeer, i);
                    break;
                case 0x54: // Aspect NitroGrizzle
                    PutAspectNitroGrizzle(LU as AspectNitroGrizzle, i);
                    break;
                default:
                    break;
            }
        }


        private void PutRepeater4585(Repeater4585 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 53;//REPEATER_4585;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
        }

        private void PutOutputUnit4471(SU1WithSCI4471 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 48;// ADDRESSABLE_OUTPUT_UNIT_WITH_ISOLATOR_4471;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (UInt16)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.Output1 = (UInt16)LU.Output.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableOutputUnitWithPowerSupply4471.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Pads S with blanks up to Max characters when asked and copies the converted bytes to the
        /// start of Dest. Nothing is cut: Array.CopyTo throws if the converted array is longer than
        /// Dest. A null S throws when padding is requested, which is why PutInterlockingCombination
        /// substitutes an empty string. Without padding, bytes of Dest beyond the converted string
        /// keep their old values.
        /// </summary>
        private void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            if (fPadWithBlanks)
            {
                while (S.Length < Max) S += " ";
            }
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        /// <summary>
        /// Builds two lines, the system name and the latest download time formatted with the
        /// convention's date pattern plus hours and minutes, and writes them padded to 40
        /// characters; Environment.NewLine counts toward those 40. Computer, domain and user names
        /// are written the same way.
        /// </summary>
        public void PutDownloadInformation(IDocument doc, ControlUnit CU, StringConverter theStringConverter)
        {
            string Message = doc.FireAlarmSystem.Name + Environment.NewLine + CU.LatestDownload.ToString(doc.Convention.DatePattern + " HH:mm");
            PutString(theStringConverter, Message, ref _SSD.Block1.H5A4String.Text, 40, true);

            PutString(theStringConverter, CU.WindowsComputer, ref _SSD.Block1.DownloadInformation.ComputerName, 40, true);
            PutString(theStringConverter, CU.WindowsDomain, ref _SSD.Block1.DownloadInformation.DomainName, 40, true);
            PutString(theStringConverter, CU.WindowsUser, ref _SSD.Block1.DownloadInformation.UserName, 40, true);
        }

        /// <summary>
        /// Writes the control unit's outputs and inputs by the SSDIndex of each position, up to the
        /// counts in the document constants, so the unit's lists must be at least that long.
        /// ControlUnitId keeps only the low byte of Id: 300 becomes 44.
        /// </summary>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter)
        {
            _SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;

            for (int i = 0; i < _Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
            {
                // SupervisedOutputs are filled from the voltage outputs by position.
                _SSD.Block1.ControlUnit.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitRelayOutputs; i++)
            {
                _SSD.Block1.ControlUnit.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }
            for (int i = 0; i < _Document.Constants.NumberOfControlUnitInputs; i++)
            {
                _SSD.Block1.ControlUnit.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            foreach (AlarmPresentationSelectedControlUnit AP in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Ids of 30 and above are skipped, matching the limit in SetControlUnitType.
                if (AP.ContainedEBLObject.Id < 30)
                {
                    _SSD.Block1.ControlUnit.SelectedAlarmPresentationControlUnits[AP.ContainedEBLObject.Id] = 1;
                }
            }

            _SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
            _SSD.Block1.ControlUnit.DataConverterInstalled = CU.DataConverter;
            _SSD.Block1.ControlUnit.MMIBoardMounted = CU.MMI;
            _SSD.Block1.ControlUnit.PrinterMounted = CU.Printer;
            _SSD.Block1.ControlUnit.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            _SSD.Block1.ControlUnit.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            _SSD.Block1.ControlUnit.Prewarning = CU.UsePreWarning;
            if (CU.UseSelectiveAlarmReset)
            {
                // When selective reset is on, this unit is always included in the set, followed by
                // each listed unit.
                _SSD.Block1.ControlUnit.SetSelectiveAlarmReset(((int)CU.Id), true);
                for (int j = 0; j < CU.SelectiveAlarmResetControlUnits.Count; j++)
                {
                    _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[j].Id, true);
                }
            }
        }

        /// <summary>
        /// Copies system-wide options one to one. The four Activated flags come from WriteSSD,
        /// which sets each when the document has at least one input of the matching type. The user
        /// definable text goes to the bottom LCD row, padded to 40 characters.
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

            _SSD.Block1.System.AlertAnnunciation.AlertAckTime = (UInt16)Sys.AlertAnnunciationAcknowledgementTime;
            _SSD.Block1.System.AlertAnnunciation.AlertInvestTime = (UInt16)Sys.AlertAnnunciationInvestigationTime;
            _SSD.Block1.System.AlertAnnunciation.ManyAlertsAllowed = Sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
            _SSD.Block1.System.AlertAnnunciation.MaxZones = (UInt16)Sys.NumberOfAlertAnnunciationZones;
            _SSD.Block1.System.AAFAcknowledgeTime = Sys.AAFAcknowledgeTime;
            _SSD.Block1.System.AAFInvestigationTime = Sys.AAFInvestigationTime;

            _SSD.Block1.System.FireDoorClosing.UseFireDoorClosingByTime = Sys.DoorClosingByTimeActive;
            _SSD.Block1.System.FireDoorClosing.Hour = (UInt16)Sys.DoorClosingTime.Hour;
            _SSD.Block1.System.FireDoorClosing.Minute = (UInt16)Sys.DoorClosingTime.Minute;
            _SSD.Block1.System.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;

            _SSD.Block1.System.DelayedAlarmTime = (ushort)(Sys.AlarmPointDelayTime);
            _SSD.Block1.System.PowerSupplyFaultTime = (ushort)(Sys.MainPowerLossFaultDelayTime);
            _SSD.Block1.System.ATRActivatedByInput = fATRActivatedByInput;
            _SSD.Block1.System.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
            _SSD.Block1.System.FTRActivatedByInput = fFTRActivatedByInput;
            _SSD.Block1.System.VentilationActivatedByInput = fVentilationActivatedByInput;

            _SSD.Block1.System.GreenPollingLED = Sys.GreenPollingLED;
            // LCDBottomRow
            PutString(theStringConverter, Sys.UserDefinableText, ref _SSD.Block1.LCDBottomRow.Text, 40, true);

        }

        /// <summary>
        /// Returns the first loop unit whose GetAlarmPoints contains AP, compared with ==, or null.
        /// Only the units listed directly in each loop are searched, not units held inside a
        /// Repeater4585.
        /// </summary>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    AlarmPoint[] APS = LU.GetAlarmPoints();
                    if (APS != null)
                    {
                        foreach (AlarmPoint APX in APS)
                        {
                            if (AP == APX) return LU;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// One row per alarm point that has a loop unit, in the order of AlarmPoints; points
        /// without one are skipped and take no row. The row count becomes ZoneAddressSize.
        /// </summary>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            int Ix = 0;
            foreach (AlarmPoint AP in AlarmPoints)
            {
                LoopUnit LU = FindLoopUnitWithAlarmPoint(AP, CU);
                if (LU != null)
                {
                    // Zone is stored as ushort; address, loop and loop address as bytes.
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[Ix].Zone = (ushort)AP.Zone;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[Ix].Address = (byte)AP.Address;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[Ix].Loop = (byte)LU.Parent.Id;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[Ix].LoopAddress = (byte)LU.Id;
                    Ix++;
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize = (ushort)Ix;
        }

        /// <summary>
        /// Walks every loop unit of the control unit and writes one row per alarm point it reports,
        /// with loop and unit address. MoreOfSameTechnicalNumber is true on every row of a unit but
        /// its last: a unit with three alarm points gives true, true, false. Returns the row count,
        /// also stored as TechnicalNumberSize.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C)
        {
            int NumberOfZoneAddresses = 0;
            foreach (Loop L in C.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    AlarmPoint[] APS = LU.GetAlarmPoints();
                    if (APS != null)
                    {
                        int Counter = 1;
                        foreach (AlarmPoint APX in APS)
                        {
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[NumberOfZoneAddresses].Loop = (byte)L.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[NumberOfZoneAddresses].LoopAddress = (byte)LU.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[NumberOfZoneAddresses].Zone = (ushort)APX.Zone;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[NumberOfZoneAddresses].Address = (ushort)(byte)APX.Address;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[NumberOfZoneAddresses].MoreOfSameTechnicalNumber = (Counter < APS.Length);
                            Counter++;
                            NumberOfZoneAddresses++;
                        }
                    }
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize = (ushort)NumberOfZoneAddresses;
            return (NumberOfZoneAddresses);
        }

        /// <summary>
        /// WriteSSD calls this after the alarm points were sorted and indexed.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU);
            PutTechnicalNumberToZoneAddressTable(CU);
        }

        /// <summary>
        /// Each unit is stored at its Id with Type plus one, so 0 remains for slots without a unit.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units)
        {
            foreach (DisplayUnit DU in Units)
            {
                _SSD.Block1.DisplayUnits.Units[DU.Id] = (byte)(DU.Type + 1);
            }
        }

        /// <summary>
        /// Area, point, flags and fault time are copied; a null Text is replaced by an empty string
        /// because PutString pads and would throw on null.
        /// </summary>
        protected void PutInterlockingCombination(InterlockingCombination IC, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block4.Interlockings[ix].Area = (uint)IC.Area;
            _SSD.Block4.Interlockings[ix].Point = (uint)IC.Point;
            _SSD.Block4.Interlockings[ix].ActivateBuzzer = IC.ActivateBuzzer;
            _SSD.Block4.Interlockings[ix].Fault = IC.Fault;
            _SSD.Block4.Interlockings[ix].FaultDetectionTime = (uint)IC.FaultDetectionTime;
            _SSD.Block4.Interlockings[ix].LatchingOutput = IC.LatchingOutput;
            if (IC.Text == null)
            {
                PutString(theStringConverter, String.Empty, ref _SSD.Block4.Interlockings[ix].Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref _SSD.Block4.Interlockings[ix].Text, 40, true);
            }
        }


        /// <summary>
        /// Slot i follows list order, which after ArrangeInterlockingCombinations is area and point
        /// order and matches renumbered indices.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter)
        {
            for (int i = 0; i < Interlockings.Count; i++)
            {
                InterlockingCombination InterlockingCombination = (InterlockingCombination)Interlockings[i];
                PutInterlockingCombination(InterlockingCombination, ((UInt32)i), theStringConverter);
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
        /// Copies Buffer to the start of Block5.Data and stores a CRC of the whole data array;
        /// bytes beyond Buffer keep their old values, and CopyTo throws if Buffer is longer than
        /// Data.
        /// </summary>
        public void PutBackupData(byte[] Buffer)
        {
            Buffer.CopyTo(_SSD.Block5.Data, 0);
            _SSD.Block5.Checksum = Tools.CRC16(_SSD.Block5.Data, 0, _SSD.Block5.Data.Length);
        }

        /// <summary>
        /// Runs the whole conversion for one control unit. Arrange methods collect and index
        /// objects first; because later writers read SSDIndex values, alarm points, inputs, signal
        /// periods and outputs are written before loops and boards. Backup, convention and zone
        /// address tables follow, and the checksum over the serialized image comes last, so any
        /// write added after it leaves the checksum stale. Returns false only when the zipped
        /// backup exceeds 65536 bytes; the SSD is still filled then, without backup data.
        /// </summary>
        public bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            // These three lists are appended to, not cleared, so a second call on the same
            // instance carries over entries from the first.
            Algorithms.AddRange(Doc.Algorithms.ToArray());
            InternalTimeChannels.AddRange(Doc.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(Doc.OutputSignalPeriods.Items);
            ArrangeInputsAndOutputs(Doc, CU);
            ArrangeInterlockingCombinations(Doc, CU.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeAlarmAndPreWarningPoints(Doc, CU);
            ArrangeExternalTimeChannels(Doc.ExternalTimeChannels.ToArray());
            // These name lists for PutControlExpression cover every control unit in the document,
            // not only CU.
            List<EBLObject> TimeChannels = new List<EBLObject>();
            TimeChannels.AddRange(Doc.InternalTimeChannels.ToArray());
            TimeChannels.AddRange(Doc.ExternalTimeChannels.ToArray());
            List<EBLObject> ExternalFaults = new List<EBLObject>();
            ExternalFaults.AddRange(Doc.ExternalFaults.ToArray());
            List<EBLObject> TechnicalWarnings = new List<EBLObject>();
            TechnicalWarnings.AddRange(Doc.TechnicalWarnings.ToArray());

            bool retvalue = true;
            // this.ExternalFaults and this.TechnicalWarnings are the per-unit lists; the locals of
            // the same names hold the whole document's objects for expression substitution.
            InitExternalFaults(Doc, CU, this.ExternalFaults);
            InitTechnicalWarnings(Doc, CU, this.TechnicalWarnings);
            PutAlgorithms(Algorithms, theStringConverter);
            PutAlarmPoints(AlarmPoints, PreAlarmPoints, theStringConverter);
            PutExternalFaults(this.ExternalFaults, theStringConverter);
            PutTechnicalWarnings(this.TechnicalWarnings, theStringConverter);
            PutInputs(Inputs);
            PutOutputSignalPeriods(OutputSignalPeriods);
            PutOutputs(Outputs, TimeChannels, ExternalFaults, TechnicalWarnings);
            PutHaspId(CU.HaspId);
            // CU.Loops must have at least NumberOfLoopsPerControlUnit entries.
            for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; i++)
            {
                PutLoop(CU.Loops[i], i);
            }
            // Clears every control unit type first, then marks each unit present in the document
            // with 1.
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++) // Clear CU types
            {
                SetControlUnitType(i, 0);
            }
            foreach (ControlUnit C in Doc.ControlUnits)
            {
                SetControlUnitType(C.Id, 1);
            }
            PutSystem(Doc.FireAlarmSystem,
                Doc.GetNumberOfInputs((int)Input.TypeActivatedAlarmTransmitterInput) != 0,
                Doc.GetNumberOfInputs((int)Input.TypeActivatedFaultTransmitterInput) != 0,
                Doc.GetNumberOfInputs((int)Input.TypeActivatedExtinguishingInput) != 0,
                Doc.GetNumberOfInputs((int)Input.TypeActivatedVentilationInput) != 0,
                theStringConverter);
            // Two-zone dependencies, zone groups and users come from the fire alarm system
            // settings shared by all control units.
            PutTwoZoneDependency(Doc.FireAlarmSystem.TwoZoneDependencies);
            PutZoneGroups(Doc.FireAlarmSystem.ZoneGroups);
            PutUserData(Doc.FireAlarmSystem.UserDataList, theStringConverter);
            PutDownloadInformation(Doc, CU, theStringConverter);
            PutControlUnit(CU, theStringConverter);
            PutTimeChannels(this.InternalTimeChannels);
            // The holiday list depends on the current clock, so runs on different days can give
            // different holidays.
            NationalHoliday[] NationalHolidays = Doc.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
            PutNationalHolidays(NationalHolidays);
            PutInterlockingCombinations(this.InterlockingCombinations, theStringConverter);
            // Expansion boards come before IO matrix boards because the matrix boards take the
            // slots after them.
            PutExpansionBoards(CU.ExpansionBoards);
            PutIOMatrixBoards(CU);
            PutDisplayUnits(CU.DisplayUnits);
            PutVersion(CurrentSSDVersion);

            // A zipped document larger than 65536 bytes skips the backup and makes the result
            // false.
            if (_DownloadSSDBackup)
            {
                byte[] CompressedData = Doc.Zip(CU);
                if (CompressedData.Length <= 65536)
                {
                    PutBackupData(CompressedData);
                }
                else
                {
                    retvalue = false;
                }

            }
            PutConvention((UInt16)theConvention.SSDConstant);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, CU);
            // The last two bytes are left out of the CRC; the result is then stored through
            // SetChecksum.
            byte[] SSDData = this.SSD.ToBytes();
            ushort Checksum = ComputeChecksum(SSDData, 0, SSDData.Length - 2);
            SetChecksum(Checksum);
            return retvalue;
        }

        /// <summary>
        /// An empty id gives 0; anything else must parse as an unsigned 32-bit number, and a null
        /// or non-numeric value throws from UInt32.Parse.
        /// </summary>
        private void PutHaspId(string p)
        {
            if (p == String.Empty)
            {
                _SSD.Block1.DownloadInformation.HWLockSerialNumber = 0;
            }
            else
            {
                _SSD.Block1.DownloadInformation.HWLockSerialNumber = UInt32.Parse(p);
            }
        }

        /// <summary>
        /// Parses a comma-separated list of zones and ranges and writes Group into ZoneDependency
        /// for each: '2-4,9' sets zones 2, 3, 4 and 9. Empty items, such as from a trailing comma,
        /// are skipped; a range whose start exceeds its end writes nothing, and text after a second
        /// hyphen is ignored. int.Parse accepts surrounding blanks but throws on other text, and a
        /// zone outside the array throws.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones)
        {
            string[] A1 = Zones.Split(',');
            foreach (string s1 in A1)
            {
                if (s1 != String.Empty)
                {
                    string[] A2 = s1.Split('-');
                    if (A2.Length > 1)
                    {
                        int From = int.Parse(A2[0]);
                        int To = int.Parse(A2[1]);
                        for (int i = From; i <= To; i++)
                        {
                            _SSD.Block1.System.ZoneDependency[i] = (byte)Group;
                        }
                    }
                    else if (A2.Length > 0)
                    {
                        int i = int.Parse(A2[0]);
                        _SSD.Block1.System.ZoneDependency[i] = (byte)Group;
                    }
                }
            }
        }


        /// <summary>
        /// Group numbers start at 1 from list position, so 0 in ZoneDependency means no group; a
        /// zone named in several strings keeps the later group.
        /// </summary>
        private void PutTwoZoneDependency(List<string> L)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i]);
            }
        }

        /// <summary>
        /// Same parsing as PutTwoZoneDependencyGroup, into ZoneGroups; a null or blank Zones string
        /// leaves the table untouched.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg)
        {
            if (zg.Zones != null && zg.Zones.Trim() != String.Empty)
            {
                string[] A1 = zg.Zones.Split(',');
                foreach (string s1 in A1)
                {
                    if (s1 != String.Empty)
                    {
                        string[] A2 = s1.Split('-');
                        if (A2.Length > 1)
                        {
                            int From = int.Parse(A2[0]);
                            int To = int.Parse(A2[1]);
                            for (int i = From; i <= To; i++)
                            {
                                _SSD.Block1.System.ZoneGroups[i] = (byte)Group;
                            }
                        }
                        else if (A2.Length > 0)
                        {
                            int i = int.Parse(A2[0]);
                            _SSD.Block1.System.ZoneGroups[i] = (byte)Group;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Groups are numbered 1 upwards by list position; a later group overwrites an earlier one
        /// for a shared zone.
        /// </summary>
        private void PutZoneGroups(System.ComponentModel.BindingList<ZoneGroup> L)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i]);
            }
        }



        /// <summary>
        /// Each user goes to the slot of its list position. Name and initials are not padded, so
        /// unused bytes of those fields keep their previous content. The password is parsed as a
        /// 32-bit unsigned number only when EBL access is given and throws if not numeric. The
        /// three access words are fixed per access level and stay unchanged for any other level.
        /// </summary>
        private void PutUserData(List<UserData> L, StringConverter theStringConverter)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutString(theStringConverter, L[i].UserName, ref _SSD.Block1.System.Users[i].UserName, 40, false);
                PutString(theStringConverter, L[i].UserInitials, ref _SSD.Block1.System.Users[i].UserInitials, 4, false);
                if (L[i].AccessEBL)
                {
                    _SSD.Block1.System.Users[i].Password = UInt32.Parse(L[i].Password);
                }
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
                _SSD.Block1.System.Users[i].AccessToEBL = System.Convert.ToByte(L[i].AccessEBL);
                _SSD.Block1.System.Users[i].AccessToWEB = System.Convert.ToByte(L[i].AccessWEB);

            }
        }


        /// <summary>
        /// Collects this unit's alarm and pre-alarm points from the document and sorts each list
        /// with the type's own comparison, which decides the SSDIndex order PutAlarmPoints assigns.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint AP in Doc.AlarmPoints)
            {
                if (AP.ParentControlUnit == CU)
                {
                    AlarmPoints.Add(AP);
                }
            }
            foreach (AlarmPoint AP in Doc.PreAlarmPoints)
            {
                if (AP.ParentControlUnit == CU)
                {
                    PreAlarmPoints.Add(AP);
                }
            }

            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Collects this unit's inputs and outputs, sorts both by EBLAddress and numbers them.
        /// Every input gets a consecutive SSDIndex; only used outputs do, so they number 0, 1, 2
        /// without gaps and match the slots PutOutputs writes.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU)
        {
            foreach (Input I in Doc.Inputs)
            {
                if (I.ParentControlUnit == CU)
                {
                    Inputs.Add(I);
                }
            }
            foreach (Output O in Doc.Outputs)
            {
                if (O.ParentControlUnit == CU)
                {
                    Outputs.Add(O);
                }
            }

            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());

            int Ix = 0;
            foreach (Input I in Inputs)
            {
                I.SSDIndex = Ix++;
            }

            Ix = 0;
            foreach (Output O in Outputs)
            {
                if (O.IsUsed)
                {
                    O.SSDIndex = Ix++;
                }
                else
                {
                    // -1 marks an output without a slot; writers that cast it to ushort store
                    // 65535.
                    O.SSDIndex = -1;
                }
            }
        }


        /// <summary>
        /// Exposes the image built here; WriteSSD serializes it through this property before
        /// computing the checksum.
        /// </summary>
        public BRARINIA.ZENRELIA.SSD.ISSD SSD { get { return this._SSD; } }

    }
}
