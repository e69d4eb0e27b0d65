/*
 * Fills an in-memory SSD structure for one control unit from a design document and then computes
 * the checksum over its serialized bytes. WriteSSD drives the whole run. It copies the document's
 * algorithms, time channels and signal periods into the writer's lists. It then runs the Arrange
 * methods, which keep only this control unit's items, sort them and stamp SSDIndex values,
 * interlocking indices and external time channel Ids on the model objects. Finally it calls the
 * Put methods, which copy fields into Block1 to Block4 and read the indices the Arrange steps and
 * earlier Put steps wrote, so the call order in WriteSSD matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.SSD;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.G3
{
    /// <summary>
    /// Holds one SSD structure plus the item lists for the control unit being written. WriteSSD
    /// only appends to these lists, and ArrangeExternalTimeChannels is the only step that clears
    /// its list first. Calling WriteSSD twice on one instance therefore adds the second control
    /// unit's items after the first's.
    /// </summary>
    public class SSDWriterV2 : ISSDWriter
    {
        /// <summary>
        /// SSD structure (see classes in BRARINIA.ZENRELIA.SSD and subdirectories)
        /// </summary>
        private BRARINIA.ZENRELIA.SSD.G3.V2.SSD _SSD = new BRARINIA.ZENRELIA.SSD.G3.V2.SSD(0);
        /// <summary>
        /// Lists of items in the control unit indexed in the order we want them to appear in the SSD
        /// </summary>
        private List<Input> Inputs;
        /// <summary>
        /// Like Inputs, each of these lists is filled by WriteSSD or an Arrange method and then
        /// written by the matching Put method. An item's position in its list becomes its row in
        /// the SSD.
        /// </summary>
        private List<Output> Outputs;
        private List<Algorithm> Algorithms;
        private List<AlarmPoint> AlarmPoints;
        /// <summary>
        /// Pre-alarm points get no rows of their own. PutAlarmPoints only copies onto them the
        /// SSDIndex of the alarm point that has the same zone and address.
        /// </summary>
        private List<AlarmPoint> PreAlarmPoints;
        private List<ExternalFault> ExternalFaults;
        private List<OutputSignalPeriod> OutputSignalPeriods;
        private List<InternalTimeChannel> InternalTimeChannels;
        /// <summary>
        /// This is the only list that is cleared before it is refilled, so arranging the channels
        /// again does not duplicate them.
        /// </summary>
        private List<ExternalTimeChannel> ExternalTimeChannels;
        /// <summary>
        /// Sorted by area and point in ArrangeInterlockingCombinations, and that order becomes the
        /// order of the interlocking records.
        /// </summary>
        private List<InterlockingCombination> InterlockingCombinations;
        private bool _RenumberInterlockingId = false;

        /// <summary>
        /// Backup data to SSD will be attached only if this is true.
        /// Only to be used for testing.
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
        /// Defaults to true, so WriteSSD zips and attaches the document backup unless a caller
        /// turns this off.
        /// </summary>
        private bool _DownloadSSDBackup = true;

        /// <summary>
        /// Initialize the SSD writer
        /// </summary>
        public SSDWriterV2()
        {
            // All lists start empty and are only ever appended to by WriteSSD and the Arrange
            // methods.
            Inputs = new List<Input>();
            Outputs = new List<Output>();
            Algorithms = new List<Algorithm>();
            AlarmPoints = new List<AlarmPoint>();
            PreAlarmPoints = new List<AlarmPoint>();
            ExternalFaults = new List<ExternalFault>();
            OutputSignalPeriods = new List<OutputSignalPeriod>();
            InternalTimeChannels = new List<InternalTimeChannel>();
            ExternalTimeChannels = new List<ExternalTimeChannel>();
            InterlockingCombinations = new List<InterlockingCombination>();
        }

        /// <summary>
        /// Sort the interlocking combinations and number the interlockings in the order they should appear in the SSD
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="ICC"></param>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            // Add interlocking combinations for this control unit
            InterlockingCombinations.AddRange(ICC.Items);
            // Sort them based on area and point
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());

            // When renumbering is off, the combinations keep whatever InterlockingIndex they
            // already carry; only their order in the list changes, and with it the row each one is
            // written to.
            if( fRenumberInterlockingId == true)
            {
                // The counter is a ushort, so the numbering would wrap back to 0 after 65535
                // combinations.
                ushort i = 0;
                foreach (InterlockingCombination IC in InterlockingCombinations)
                {
                    // The same index goes to the combination and to its selected input and output.
                    // PutInput (type 10) and PutOutput write that index later, so all three agree
                    // with the row that PutInterlockingCombinations gives this combination.
                    IC.InterlockingIndex = i;

                    // A combination without a selected input or output skips only that one
                    // assignment.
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
        /// Arrange external time channels in the order they will appear in the SSD
        /// </summary>
        /// <param name="TCL"></param>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            uint I = 0;

            // Clearing first means the array fully replaces any earlier contents, so the method
            // can be called again.
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            // Uses the channels' own default comparison, so the resulting order, and therefore the
            // Ids assigned below, depends on how ExternalTimeChannel compares itself.
            ExternalTimeChannels.Sort();

            foreach (EBLObject EO in ExternalTimeChannels)
            {
                // Ids are consecutive from MinExternalTimeChannelId: with that constant at M, the
                // first sorted channel gets M and the third gets M+2. PutControlExpression and
                // PutAlarmPointInBlock write these Ids later, so this must run before them.
                EO.Id = Constants.Instance.MinExternalTimeChannelId + I++;
            }
        }

        /// <summary>
        /// Initialize external faults for this control unit
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CU"></param>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            // Only faults whose ParentControlUnit is this control unit are appended to EFS, in
            // document order; nothing is sorted.
            foreach (ExternalFault EF in Doc.ExternalFaults)
            {
                if (EF.ParentControlUnit == CU)
                {
                    EFS.Add(EF);
                }
            }

            // Numbering starts at 0 and runs over all of EFS, including any entries the list
            // already held before this call.
            int i = 0;

            foreach (ExternalFault EF in EFS)
            {
                // PutExternalFault later stores this value as the fault number, so it has to be
                // set before the faults are written.
                EF.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Compute checksum for data in SSD structure
        /// </summary>
        /// <returns>Checksum</returns>
        public ushort ComputeChecksum(byte[] D, int StartIndex, int Length)
        {
            ushort i;

            // The CRC covers Length bytes of D starting at StartIndex.
            i = Tools.CRC16(D, StartIndex, Length);
            // The trace is for diagnostics only; the caller decides where the value is stored.
            System.Diagnostics.Trace.WriteLine(string.Format("Computed checksum: {0}", i));

            return i;
        }

        /// <summary>
        /// Set the checksum in the SSD structure
        /// </summary>
        /// <param name="theChecksum"></param>
        public void SetChecksum(ushort theChecksum)
        {
            // Overwrites Block4.Checksum, including any value PutBackupData computed earlier for
            // the backup data alone.
            _SSD.Block4.Checksum = theChecksum;

            System.Diagnostics.Trace.WriteLine(string.Format("SSD Checksum set to {0}", theChecksum));
        }

        /// <summary>
        /// Get the checksum from data
        /// </summary>
        /// <returns></returns>
        public ushort GetChecksumFromData()
        {
            // Returns whatever value was stored last, so it shows the final image checksum only
            // after WriteSSD has called SetChecksum.
            return _SSD.Block4.Checksum;
        }


        /// <summary>
        /// Put one national holiday
        /// </summary>
        /// <param name="N">National holiday</param>
        /// <param name="ix">Index</param>
        protected void PutNationalHoliday(NationalHoliday N, uint ix)
        {
            // Slot ix must exist in NationalHolidays; month and day are taken from the holiday's
            // date and stored as ushort numbers.
            _SSD.Block1.System.NationalHolidays[ix].Month = (ushort)N.Date.Month;
            _SSD.Block1.System.NationalHolidays[ix].Day = (ushort)N.Date.Day;
            // A recurring holiday sets only the flag and leaves Year as it was. A one-off holiday
            // leaves the flag unchanged and stores the year instead.
            if (N.Recurring == true)
            {
                _SSD.Block1.System.NationalHolidays[ix].Recurring = true;
            }
            else
            {
                // Only the last two decimal digits of the year are kept, so a year value ending in
                // 07 is stored as 7.
                _SSD.Block1.System.NationalHolidays[ix].Year = (ushort)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Put list of national holidays
        /// </summary>
        /// <param name="L"></param>
        public void PutNationalHolidays(NationalHoliday[] L)
        {
            // Holidays fill slots 0, 1, 2 and so on in array order, so L must not hold more
            // entries than the NationalHolidays array.
            uint i = 0;

            foreach (NationalHoliday N in L)
            {
                PutNationalHoliday(N, i);
                i++;
            }
        }

        /// <summary>
        /// Put DET4580 expansion board
        /// </summary>
        /// <param name="D"></param>
        /// <param name="ix"></param>
        protected void PutDET4580(DET4580 D, int ix)
        {
            // Every expansion board record gets the board's Id as its address, loop 0, and a type
            // code; DET4580 boards use type 1.
            _SSD.Block3.ExpansionBoards[ix].Address = (ushort)D.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            _SSD.Block3.ExpansionBoards[ix].Type = 1;
            // Each of the eight DETLines is handled the same way and lands in ZoneLineInput1 to
            // ZoneLineInput8 by position, so DETLines needs at least eight entries.
            if (D.DETLines[0].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                // Line types a, b and c become 1, 2 and 3. Any other value except notUsed falls
                // through the switch and leaves the type at 0.
                switch (D.DETLines[0].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = (uint)InputType;
                // This is the SSDIndex that PutAlarmPoints assigned, so alarm points must be put
                // before expansion boards. A line that is in use needs a non-null DETAlarmPoint,
                // or these reads throw.
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmPoint = (uint)D.DETLines[0].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.AlarmWhenShortCircuit = D.DETLines[0].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.Delayed = D.DETLines[0].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.DependentZone = D.DETLines[0].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                // An unused line only sets its input type to 0; its alarm point, short-circuit,
                // delay and dependency fields keep their previous values.
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1.InputType = 0;
            }
            // Second line: the same mapping and rules as above, written into ZoneLineInput2.
            if (D.DETLines[1].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[1].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmPoint = (uint)D.DETLines[1].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.AlarmWhenShortCircuit = D.DETLines[1].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.Delayed = D.DETLines[1].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.DependentZone = D.DETLines[1].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2.InputType = 0;
            }
            // The remaining lines repeat the pattern for lines three to eight, each written to the
            // zone line input with the matching number.
            if (D.DETLines[2].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[2].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmPoint = (uint)D.DETLines[2].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.AlarmWhenShortCircuit = D.DETLines[2].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.Delayed = D.DETLines[2].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.DependentZone = D.DETLines[2].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3.InputType = 0;
            }
            if (D.DETLines[3].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[3].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmPoint = (uint)D.DETLines[3].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.AlarmWhenShortCircuit = D.DETLines[3].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.Delayed = D.DETLines[3].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.DependentZone = D.DETLines[3].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4.InputType = 0;
            }
            if (D.DETLines[4].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[4].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmPoint = (uint)D.DETLines[4].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.AlarmWhenShortCircuit = D.DETLines[4].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.Delayed = D.DETLines[4].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.DependentZone = D.DETLines[4].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5.InputType = 0;
            }
            if (D.DETLines[5].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[5].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmPoint = (uint)D.DETLines[5].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.AlarmWhenShortCircuit = D.DETLines[5].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.Delayed = D.DETLines[5].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.DependentZone = D.DETLines[5].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6.InputType = 0;
            }
            if (D.DETLines[6].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[6].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmPoint = (uint)D.DETLines[6].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.AlarmWhenShortCircuit = D.DETLines[6].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.Delayed = D.DETLines[6].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.DependentZone = D.DETLines[6].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7.InputType = 0;
            }
            if (D.DETLines[7].LineType != eDETLineType.notUsed)
            {
                ushort InputType = 0;
                switch (D.DETLines[7].LineType)
                {
                    case eDETLineType.a:
                        InputType = 1;
                        break;
                    case eDETLineType.b:
                        InputType = 2;
                        break;
                    case eDETLineType.c:
                        InputType = 3;
                        break;
                }
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = (uint)InputType;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmPoint = (uint)D.DETLines[7].DETAlarmPoint.SSDIndex;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.AlarmWhenShortCircuit = D.DETLines[7].AlarmWhenShortCircuit;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.Delayed = D.DETLines[7].DETAlarmPoint.Delayed;
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.DependentZone = D.DETLines[7].DETAlarmPoint.DependentZone;
            }
            else // Line is not used
            {
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8.InputType = 0;
            }
        }

        /// <summary>
        /// Put RE4581 expansion board
        /// </summary>
        /// <param name="R"></param>
        /// <param name="ix"></param>
        protected void PutRE4581(RE4581 R, int ix)
        {
            _SSD.Block3.ExpansionBoards[ix].Address = (ushort)R.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            // RE4581 boards use type 2 and carry only outputs.
            _SSD.Block3.ExpansionBoards[ix].Type = 2;
            // The eight outputs are written by position, so R.Outputs needs at least eight
            // entries, each already numbered by ArrangeInputsAndOutputs.
            for (int i = 0; i < 8; i++)
            {
                // The cast to ushort keeps only the low 16 bits of the index.
                _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Put GFBP4583 expansion board
        /// </summary>
        /// <param name="R"></param>
        /// <param name="ix"></param>
        protected void PutGFBP4583(GFBP4583 R, int ix)
        {
            _SSD.Block3.ExpansionBoards[ix].Address = (ushort)R.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            // GFBP4583 boards use type 7. Five inputs and three outputs are mapped by position,
            // and the third output goes to RelayOutput.
            _SSD.Block3.ExpansionBoards[ix].Type = 7;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input1 = (ushort)R.Inputs[0].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input2 = (ushort)R.Inputs[1].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input3 = (ushort)R.Inputs[2].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input4 = (ushort)R.Inputs[3].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.Input5 = (ushort)R.Inputs[4].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (ushort)R.Outputs[0].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (ushort)R.Outputs[1].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard._ExpansionBoard4583.RelayOutput = (ushort)R.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Put AWSS 9908 with eight outputs and eight inputs on ther SSD structure
        /// </summary>
        /// <param name="E">AWSS 9908</param>
        /// <param name="ix">Index of expansion board</param>
        protected void Put9908(EightOutputsEightInputs9908 E, int ix)
        {
            _SSD.Block3.ExpansionBoards[ix].Address = (ushort)E.Id;
            _SSD.Block3.ExpansionBoards[ix].NMASTLoop = 0;
            // 9908 records use type 3. Eight outputs and then eight inputs are written, each by
            // its position in the unit's lists.
            _SSD.Block3.ExpansionBoards[ix].Type = 3;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output1 = (ushort)E.Outputs[0].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output2 = (ushort)E.Outputs[1].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output3 = (ushort)E.Outputs[2].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output4 = (ushort)E.Outputs[3].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output5 = (ushort)E.Outputs[4].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output6 = (ushort)E.Outputs[5].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output7 = (ushort)E.Outputs[6].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Output8 = (ushort)E.Outputs[7].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input1 = (ushort)E.Inputs[0].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input2 = (ushort)E.Inputs[1].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input3 = (ushort)E.Inputs[2].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input4 = (ushort)E.Inputs[3].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input5 = (ushort)E.Inputs[4].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input6 = (ushort)E.Inputs[5].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input7 = (ushort)E.Inputs[6].SSDIndex;
            _SSD.Block3.ExpansionBoards[ix]._ExpansionBoard.IOUnit9908.Input8 = (ushort)E.Inputs[7].SSDIndex;
        }

        /// <summary>
        /// Put a set of expansion boards
        /// </summary>
        /// <param name="Boards"></param>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards)
        {
            // i counts only the boards that are written, so records are packed: a board of any
            // class not tested below is skipped and uses no slot.
            int i = 0;
            foreach (ExpansionBoard o in Boards)
            {
                if (o is DET4580)
                {
                    // i++ passes the current slot and only then moves on to the next one.
                    PutDET4580(o as DET4580, i++);
                }
                else if (o is RE4581)
                {
                    PutRE4581(o as RE4581, i++);
                }
                else if (o is GFBP4583)
                {
                    PutGFBP4583(o as GFBP4583, i++);
                }
            }
        }

        /// <summary>
        /// Put all IO matrix boards
        /// </summary>
        /// <param name="CU"></param>
        public void PutIOMatrixBoards(ControlUnit CU)
        {
            // Because we need address for them
            int i= CU.ExpansionBoards.Count;


            // IO matrix boards follow the expansion boards. Slots start at the ExpansionBoards
            // count and run across loops in loop order, then in board order within each loop. With
            // three expansion boards, two IO matrix boards on loop 0 and one on loop 1, they take
            // slots 3, 4 and 5.
            foreach (Loop L in CU.Loops)
            {
                foreach (IOMatrixBoard B in L.IOMatrixBoards)
                {
                    PutIOMatrixBoard(B, i++);
                }
            }


        }

        /// <summary>
        /// Put one IO matrix board
        /// </summary>
        /// <param name="B"></param>
        /// <param name="Index">Index on board</param>
        public void PutIOMatrixBoard(IOMatrixBoard B, int Index)
        {
            // The type code comes from IOMatrixBoardTypeToSSDType and decides which union view the
            // branches below fill.
            _SSD.Block3.ExpansionBoards[Index].Type = IOMatrixBoardTypeToSSDType(B);
            _SSD.Block3.ExpansionBoards[Index].Address = (ushort)B.Id; // Address of board
            _SSD.Block3.ExpansionBoards[Index].NMASTLoop = (ushort)B.Parent.Id; // Loop with loop unit with alarm point of board
            // These branches mirror the type code: Generic and FanControl are tested explicitly,
            // and everything else is treated as zone control. B.Device is cast to match, so a
            // device of another class throws InvalidCastException.
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                IOMatrixBoardGeneric DG = (IOMatrixBoardGeneric)B.Device;

                // LEDTestOnLastInput is stored as LEDTestOnInput15 in each of the three views.
                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < DG.Outputs.Count; i++)
                {
                    // Outputs are placed by their own Id, not by list position, so every Id must
                    // be a valid index into the Outputs array. Slots no output names keep their
                    // previous values.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Outputs[DG.Outputs[i].Id] = (ushort)DG.Outputs[i].SSDIndex;
                }
                for (int i = 0; i < DG.Inputs.Count; i++)
                {
                    // Inputs follow the same rule as outputs: each is placed by its Id, and its
                    // SSDIndex is stored there.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582Generic.Inputs[DG.Inputs[i].Id] = (ushort)DG.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl DFC = (IOMatrixBoardFanControl)B.Device;

                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < DFC.FanControls.Count; i++)
                {
                    // Each fan control is placed by its Id and stores its GlobalFanControlId, not
                    // an SSDIndex.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582FanControl.Fans[DFC.FanControls[i].Id] = DFC.FanControls[i].GlobalFanControlId;
                }
            }
            else
            {
                IOMatrixBoardZoneControl DZC = (IOMatrixBoardZoneControl)B.Device;

                _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;

                // Zone control always writes 16 entries, so DZC.Zones must have at least 16.
                for (int i = 0; i < 16; i++)
                {
                    // The cast to byte keeps the low 8 bits before widening, so a zone value of
                    // 300 is stored as 44.
                    _SSD.Block3.ExpansionBoards[Index]._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)(byte)DZC.Zones[i];
                }
            }
        }

        /// <summary>
        /// Convert IO matrix board type to something the SSD module understands
        /// </summary>
        /// <param name="B"></param>
        /// <returns></returns>
        private ushort IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            // Generic maps to 4, FanControl to 5, and every other board type to 6, matching the
            // branches in PutIOMatrixBoard.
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
        /// <summary>
        /// 0 = normal, 1= master
        /// </summary>
        /// <param name="CU"></param>
        /// <param name="Type"></param>
        public void SetControlUnitType(uint CU, int Type)
        {
            // Ids of 30 and above are ignored without any error, and the cast to byte keeps only
            // the low 8 bits of Type.
            if (CU < 30)
            {
                _SSD.Block1.System.ControlUnits[CU] = (byte)Type;
            }
        }

        /// <summary>
        /// Put a single alarm point (normal or pre warning) on SSD
        /// </summary>       
        /// <param name="theAlarmPoint"></param>
        /// <param name="ix">SSD index of alarm point</param>
        /// <param name="theStringConverter"></param>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, uint ix, StringConverter theStringConverter)
        {
            // Alarm points share one index space split over two arrays: indices below Block2's
            // length go to Block2, and the rest continue in Block3. If Block2 holds N points, ix =
            // N + 3 lands in Block3.AlarmPoints[3].
            int numberOfAlarmPointsInBlock2 = _SSD.Block2.AlarmPoints.Length;

            if (ix < numberOfAlarmPointsInBlock2)
            {
                // Passing by ref makes the writes land directly in the array element, which
                // matters if the element type is a struct.
                PutAlarmPointInBlock(ref _SSD.Block2.AlarmPoints[ix], theAlarmPoint, theStringConverter);
            }
            else
            {
                PutAlarmPointInBlock(ref _SSD.Block3.AlarmPoints[(ix - numberOfAlarmPointsInBlock2)], theAlarmPoint, theStringConverter);
            }
        }

        /// <summary>
        /// Copies one model alarm point into an SSD alarm point record. Each time channel reference
        /// is written as the channel's Id, or 0 when none is set.
        /// </summary>
        private void PutAlarmPointInBlock(ref BRARINIA.ZENRELIA.SSD.G3.V2.AlarmPoint SSDAP, AlarmPoint theAlarmPoint, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.Dependent = theAlarmPoint.Dependent;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            SSDAP.AlarmSource = (ushort)theAlarmPoint.AlarmSource;
            if (theAlarmPoint.DisableTimeChannel != null)
            {
                // External channels get their Ids from ArrangeExternalTimeChannels, which WriteSSD
                // runs before any alarm point is put.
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
            // PutString pads the free text with blanks to MaxControlUnitStringLength, so FreeText
            // must not be null.
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
        }

        /// <summary>
        /// Put a list of alarm points (normal and pre warning)
        /// Two lists must be passed since an alarm point may share copy in SSD
        /// </summary>        
        /// <param name="APS"></param>
        /// <param name="PreAPS"></param>
        public void PutAlarmPoints(List<AlarmPoint> APS, List<AlarmPoint> PreAPS, StringConverter theStringConverter)
        {
            uint ix;

            // ix is both the row written and the SSDIndex stored on the point. Loop units and
            // expansion boards later refer to alarm points through this SSDIndex.
            ix = 0;
            // This sorts the AlarmPoints field, not APS. WriteSSD passes that same field as APS,
            // already sorted by ArrangeAlarmAndPreWarningPoints.
            AlarmPoints.Sort();
            foreach (AlarmPoint AP in APS)
            {
                AP.SSDIndex = (int)ix;
                PutAlarmPoint(AP, ix, theStringConverter);
                ix++;
            }

            // Then do the pre alarm points
            foreach (AlarmPoint AP in PreAPS)
            {
                // Each pre-alarm point is matched to an alarm point with the same zone and address
                // and shares that point's row; no new SSD row is written for it.
                AlarmPoint Dup = null;

                // Check if it's in the list of alarm points
                foreach (AlarmPoint AP2 in AlarmPoints)
                {
                    // The scan is linear for each pre-alarm point and stops at the first match, so
                    // when zone and address pairs repeat, the earliest in sorted order wins.
                    if (AP.Zone == AP2.Zone && AP.Address == AP2.Address)
                    {
                        Dup = AP2;
                        break;
                    }
                }

                // A pre-alarm point without a match keeps whatever SSDIndex it had before.
                if (Dup != null)
                {
                    AP.SSDIndex = Dup.SSDIndex;
                }
            }
        }

        /// <summary>
        /// Put a single external fault on SSD
        /// </summary>
        /// <param name="theExternalFault"></param>
        /// <param name="ix"></param>
        /// <param name="theStringConverter"></param>
        public void PutExternalFault(ExternalFault theExternalFault, uint ix, StringConverter theStringConverter)
        {
            // The fault number is the SSDIndex set by InitExternalFaults, cast to byte so only its
            // low 8 bits survive; ix chooses the row.
            _SSD.Block1.ExternalFaults[ix].FaultNumber = (byte)theExternalFault.SSDIndex;
            // The fault text is padded with blanks like every other control unit string, so it
            // must not be null.
            PutString(theStringConverter, theExternalFault.Text, ref _SSD.Block1.ExternalFaults[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
        }

        /// <summary>
        /// Put a list of external faults
        /// </summary>
        /// <param name="ExternalFaults"></param>
        /// <param name="theStringConverter"></param>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter)
        {
            // Rows follow list order. Because InitExternalFaults numbered the same, initially
            // empty list from 0, row and fault number are equal in WriteSSD.
            uint ix = 0;
            foreach (ExternalFault E in ExternalFaults)
            {
                PutExternalFault(E, ix++, theStringConverter);
            }
        }

        /// <summary>
        /// Put a single input on SSD
        /// </summary>
        /// <param name="theInput"></param>
        /// <param name="ix"></param>
        public void PutInput(Input theInput, uint ix)
        {
            // The stored type is Type.SSDValue, not Type.Id. The Id checks below only decide how
            // the parameters are filled.
            _SSD.Block1.Inputs[ix].Type = (ushort)theInput.Type.SSDValue;
            _SSD.Block1.Inputs[ix].Activation = theInput.Activation;
            // Only SupervisedInput instances set the supervision flag; for any other input it
            // keeps its previous value.
            if (theInput is SupervisedInput)
            {
                _SSD.Block1.Inputs[ix].Supervised = ((SupervisedInput)theInput).Supervised;
            }
            // Alarm and pre-alarm point inputs, and type Ids 9 and 28, store their trigger's
            // SSDIndex in Parameter1, or 0 when there is no trigger. Input types not covered by
            // any branch leave both parameters untouched.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType || theInput.Type.Id == 9 || theInput.Type.Id == 28)
            {
                if (theInput.Trigger != null)
                {
                    _SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else
                {
                    _SSD.Block1.Inputs[ix].Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 10) // RZU
            {
                // Uses the index that ArrangeInterlockingCombinations may have renumbered, so that
                // step must run before this one.
                _SSD.Block1.Inputs[ix].Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6) // SCP
            {
                // The SCP type stores the trigger's Id, not its SSDIndex; 0 when no trigger is set.
                _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19) // Trigger activate output
            {
                // The trigger must be a TriggerActivateOutput whose SelectedOutput belongs to a
                // LoopUnit. Otherwise an as cast yields null and the next lines throw
                // NullReferenceException.
                TriggerActivateOutput T = theInput.Trigger as TriggerActivateOutput;
                LoopUnit LU = T.SelectedOutput.Parent as LoopUnit;
                // Parameter0 holds the selected output's own Id, not its SSDIndex.
                _SSD.Block1.Inputs[ix].Parameter0 = (ushort)T.SelectedOutput.Id;
                // Shift binds tighter than |, so this is Id | (loop id << 8) | (control unit id <<
                // 10). Loop unit 5 on loop 2 of control unit 3 gives 5 | 512 | 3072 = 3589, and
                // the ushort cast keeps the low 16 bits.
                _SSD.Block1.Inputs[ix].Parameter1 = (ushort)(LU.Id | LU.Parent.Id << 8 | LU.ParentControlUnit.Id << 10);
            }
        }

        /// <summary>
        /// Put a list of inputs
        /// </summary>
        /// <param name="Inputs"></param>
        public void PutInputs(List<Input> Inputs)
        {
            // The row is the input's list position. After ArrangeInputsAndOutputs this equals each
            // input's SSDIndex, which other records point at.
            uint ix = 0;
            foreach (Input I in Inputs)
            {
                PutInput(I, ix);
                ix++;
            }
        }

        /// <summary>
        /// Put single output signal period on SSD
        /// </summary>
        /// <param name="theOutputSignalPeriod"></param>
        /// <param name="ix"></param>
        public void PutOutputSignalPeriod(OutputSignalPeriod theOutputSignalPeriod, uint ix)
        {
            // Each timing value is cast to byte, keeping only its low 8 bits, so 300 would be
            // stored as 44.
            _SSD.Block1.OutputSignalPeriods[ix].DelayTime = (byte)theOutputSignalPeriod.DelayTime;
            // The model and SSD names differ: PulseLength goes to PulseWidth, PulseOff to
            // RepeatTime, and DeActivation to OffDelayTime.
            _SSD.Block1.OutputSignalPeriods[ix].PulseWidth = (byte)theOutputSignalPeriod.PulseLength;
            _SSD.Block1.OutputSignalPeriods[ix].RepeatTime = (byte)theOutputSignalPeriod.PulseOff;
            _SSD.Block1.OutputSignalPeriods[ix].OffDelayTime = (byte)theOutputSignalPeriod.DeActivation;
        }

        /// <summary>
        /// Put list of output signal period
        /// </summary>
        /// <param name="OSPS"></param>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS)
        {
            uint ix = 0;
            foreach (OutputSignalPeriod OSP in OSPS)
            {
                // SSDIndex is set here, so this must run before PutOutputs, which writes
                // SignalPeriod.SSDIndex + 1.
                OSP.SSDIndex = (int)ix;
                PutOutputSignalPeriod(OSP, ix);
                ix++;
            }
        }

        /// <summary>
        /// Put a single output on SSD
        /// </summary>
        /// <param name="theOutput"></param>
        /// <param name="ix"></param>
        /// <param name="ControlExpressionIndex"></param>
        public void PutOutput(Output theOutput, uint ix, int ControlExpressionIndex)
        {
            // The model's Type is shifted up by one, so a Type of 0 is stored as 1.
            _SSD.Block1.Outputs[ix].Type = (uint)(theOutput.Type + 1);
            // 0 means the output has no control expression; an output with one gets a 1-based
            // expression number from PutOutputs.
            _SSD.Block1.Outputs[ix].ControlExpression = (uint)ControlExpressionIndex;
            _SSD.Block1.Outputs[ix].InterlockingIndex = (uint)theOutput.InterlockingIndex;
            // Also shifted by one, so the period in row 0 is referenced as 1. SignalPeriod must
            // not be null.
            _SSD.Block1.Outputs[ix].OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
            // Supervised comes from IsSupervised(), while VoltageOutput is true only for
            // SupervisedVoltageOutput instances.
            _SSD.Block1.Outputs[ix].Supervised = theOutput.IsSupervised();
            _SSD.Block1.Outputs[ix].VoltageOutput = theOutput is SupervisedVoltageOutput;
            _SSD.Block1.Outputs[ix].Activation = theOutput.Activation;
        }

        /// <summary>
        /// Put control expression
        /// </summary>
        /// <param name="theControlExpression"></param>
        /// <param name="ix"></param>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, uint ix)
        {
            // Works on a copy of the expression, so the caller's string is left as it was.
            string E = theControlExpression;
            // First replace quoted time channels with their numerical identifiers first
            foreach (EBLObject theTimeChannel in TimeChannels)
            {
                // Each time channel name enclosed in single quotes is replaced by its numeric Id.
                // For a channel whose ToString gives Office and whose Id is 12, 'Office' becomes
                // 12. The Ids must already be final when this runs.
                E = E.Replace("'" + theTimeChannel.ToString() + "'", theTimeChannel.Id.ToString());
            }

            Parser theParser = new Parser();
            // The parser's InfixToReversePolish list is encoded element by element into
            // consecutive rows of Block3.ControlExpressions, starting at ix.
            List<Identifier> L = theParser.InfixToReversePolish(E);

            // StartIndex is kept so the method can report how far ix moved.
            uint StartIndex = ix;

            for (int i = 0; i < L.Count; i++)
            {
                // Every element is treated as an Identifier; any other object would become null
                // through the as cast and throw on the next line.
                Identifier I = L[i] as Identifier;

                // An operator that does not directly follow an operand gets a row of its own. The
                // operators &, | and ! are coded 1, 2 and 3, and any other operator string leaves
                // Operator unchanged.
                if (I.IsOperator)
                {
                    if (I.IdentifierString == "&")
                    {
                        _SSD.Block3.ControlExpressions[ix].Operator = 1;
                    }
                    else if (I.IdentifierString == "|")
                    {
                        _SSD.Block3.ControlExpressions[ix].Operator = 2;
                    }
                    else if (I.IdentifierString == "!")
                    {
                        _SSD.Block3.ControlExpressions[ix].Operator = 3;
                    }
                }
                else
                {
                    // An operand stores its SSDConstant, truncated to a byte.
                    _SSD.Block3.ControlExpressions[ix].Identifier = (byte)I.SSDConstant;
                    // Read ahead to check for operator
                    if (i + 1 < L.Count)
                    {
                        Identifier N = L[i + 1] as Identifier;
                        if (N.IdentifierString == "&")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 1;
                            i++;
                        }
                        else if (N.IdentifierString == "|")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 2;
                            i++;
                        }
                        else if (N.IdentifierString == "!")
                        {
                            _SSD.Block3.ControlExpressions[ix].Operator = 3;
                            i++;
                        }
                    }
                    if (I.NumberOfParameters > 0)
                    {
                        // Up to five text parameters are parsed, the first three as ushort and the
                        // last two as byte. Out-of-range values throw OverflowException, and
                        // non-numeric text throws FormatException.
                        _SSD.Block3.ControlExpressions[ix].Parameter0 = ushort.Parse(I.Parameters[0]);
                    }
                    if (I.NumberOfParameters > 1)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter1 = ushort.Parse(I.Parameters[1]);
                    }
                    if (I.NumberOfParameters > 2)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter2 = ushort.Parse(I.Parameters[2]);
                    }
                    if (I.NumberOfParameters > 3)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter3 = byte.Parse(I.Parameters[3]);
                    }
                    if (I.NumberOfParameters > 4)
                    {
                        _SSD.Block3.ControlExpressions[ix].Parameter4 = byte.Parse(I.Parameters[4]);
                    }
                }
                // ix advances once per row, whether that row holds an operand or a standalone
                // operator.
                ix++;
            }
            // Returns the number of rows written plus one. In the A, B, & example, two rows are
            // written from StartIndex 0, ix ends at 2, and the method returns 3.
            return ix - StartIndex + 1;
        }

        /// <summary>
        /// Put list of outputs
        /// </summary>
        /// <param name="Outputs"></param>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels)
        {
            // ControlExpressionIndex is the next free row in Block3.ControlExpressions.
            // ExpressionIndex is the 1-based number stored in the output record.
            uint ControlExpressionIndex = 0;
            int ExpressionIndex = 1;
            uint Index = 0;
            foreach (Output O in Outputs)
            {
                // An output without an expression gets 0 and advances neither counter.
                if (!O.HasControlExpression)
                {
                    PutOutput(O, Index, 0);
                }
                else
                {
                    // Continuing the example, A & B is recorded as expression 1 and takes rows 0
                    // and 1; because 3 is returned, the next expression starts at row 3.
                    PutOutput(O, Index, ExpressionIndex++);
                    ControlExpressionIndex += PutControlExpression(O.ControlExpression, TimeChannels, ControlExpressionIndex);
                }
                // Index is the row and equals each output's SSDIndex from ArrangeInputsAndOutputs.
                Index++;
            }
        }

        /// <summary>
        /// Put smoke algorithm on SSD
        /// </summary>
        /// <param name="theAlgorithm"></param>
        /// <param name="theStringConverter"></param>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            if (i > _SSD.Block1.System.Algorithms.Length)
            {
                System.Diagnostics.Trace.WriteLine("Konstigt");
            }
            // Algorithm type codes are 1 for smoke, 2 for fixed, 3 for diff fixed, 4 for combined
            // and 5 for classic; each record then fills its own union view.
            _SSD.Block1.System.Algorithms[i].Type = 1;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            // LevelHeavySmoke is stored as MuchSmokeAlarmOffset. Every value is cast to byte,
            // keeping only its low 8 bits.
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Put fixed algorithm on SSD
        /// </summary>
        /// <param name="theAlgorithm"></param>
        /// <param name="theStringConverter"></param>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            // Fixed records carry three levels and nothing else; each is cut to a byte.
            _SSD.Block1.System.Algorithms[i].Type = 2;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Put diff fixed on SSD
        /// </summary>
        /// <param name="theAlgorithm"></param>
        /// <param name="theStringConverter"></param>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 3;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // DeltaValueForStepDown is stored as RiseTime, next to StepDown.
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            _SSD.Block1.System.Algorithms[i]._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Put combined decision on SSD
        /// </summary>
        /// <param name="theAlgorithm"></param>
        /// <param name="theStringConverter"></param>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 4;
            // Combined records take both smoke offsets and heat levels from the same model object.
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Put classic algorithm on SSD
        /// </summary>
        /// <param name="theAlgorithm"></param>
        /// <param name="theStringConverter"></param>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, StringConverter theStringConverter, int i)
        {
            _SSD.Block1.System.Algorithms[i].Type = 5;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            // SampleInterval is stored as SamplingsInterval.
            _SSD.Block1.System.Algorithms[i]._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Put list of algorithms
        /// </summary>
        /// <param name="Algorithms"></param>
        public void PutAlgorithms(List<Algorithm> Algorithms, StringConverter theStringConverter)
        {
            // The slot is the algorithm's position in the list, which WriteSSD fills from
            // Doc.Algorithms in document order.
            int i = 0;
            foreach (Algorithm A in Algorithms)
            {
                // The casts are tried in order: smoke, fixed, diff fixed, combined, classic. The
                // first non-null result wins, so an instance of a subclass of one of these is
                // written as that class.
                SmokeAlgorithm sa = A as SmokeAlgorithm;
                FixedAlgorithm fa = A as FixedAlgorithm;
                DiffFixedAlgorithm dfa = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm cda = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm ca = A as ClassicAlgorithm;
                if (sa != null)
                {
                    PutSmokeAlgorithm(sa, theStringConverter, i);
                }
                else
                {
                    if (fa != null)
                    {
                        PutFixedAlgorithm(fa, theStringConverter, i);
                    }
                    else
                    {
                        if (dfa != null)
                        {
                            PutDiffFixedAlgorithm(dfa, theStringConverter, i);
                        }
                        else
                        {
                            if (cda != null)
                            {
                                PutCombinedDecisionAlgorithm(cda, theStringConverter, i);
                            }
                            else
                            {
                                if (ca != null)
                                {
                                    PutClassicAlgorithm(ca, theStringConverter, i);
                                }
                            }
                        }
                    }
                }
                // The abbreviation is padded to six characters for every algorithm, including one
                // that none of the branches handled, which then has no type or values written.
                PutString(theStringConverter, A.Abbreviation, ref _SSD.Block1.System.Algorithms[i].Abbreviation, 6, true);
                i++;
            }
        }

        /// <summary>
        /// Put day of time channel
        /// </summary>
        /// <param name="Intervals"></param>
        /// <param name="T"></param>
        /// <param name="D"></param>
        public void PutTimeChannelDay(List<Interval> Intervals, int T, int D)
        {
            // Intervals fill slots 0, 1, 2 and so on for the day, so the list must not be longer
            // than the HourOn arrays. Slots beyond the count keep their previous values.
            for (int i = 0; i < Intervals.Count; i++)
            {
                Interval I = Intervals[i];
                // Each value counts 5-minute steps. Multiplying by 5 gives minutes, which are
                // split into hours (division by 60) and minutes (remainder). A value of 100 gives
                // 500 minutes, stored as hour 8 and minute 20; 207 gives hour 17 and minute 15.
                _SSD.Block1.System.TimeChannels[T].Day[D].HourOn[i] = (byte)((I.F * 5) / 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOn[i] = (byte)((I.F * 5) % 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].HourOff[i] = (byte)((I.T * 5) / 60);
                _SSD.Block1.System.TimeChannels[T].Day[D].MinuteOff[i] = (byte)((I.T * 5) % 60);
            }
        }

        /// <summary>
        /// Put one time channel
        /// </summary>
        /// <param name="T"></param>
        /// <param name="i"></param>
        public void PutTimeChannel(InternalTimeChannel T, int i)
        {
            // Day slots 0 to 6 take Monday to Sunday, and slot 7 takes NHIntervals.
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
        /// Put list of time channels on SSD
        /// </summary>
        /// <param name="InternalTimeChannels"></param>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels)
        {
            int i = 0;
            foreach (InternalTimeChannel T in InternalTimeChannels)
            {
                // Null entries are skipped without using a slot, so every channel after a null one
                // moves down one record.
                if (T != null)
                {
                    PutTimeChannel(T, i++);
                }
            }
        }

        /// <summary>
        /// Put MCP3333
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutMCP3333(MCP3333 LU, int i, int LUIndex)
        {
            // Loop unit records are indexed by the unit's Id within loop i, so every Id must be a
            // valid LoopUnits index. Each loop unit writer stores a type code, the Id as address,
            // and the fields of its own union view; this one uses type 2.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 2;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put ZI12821
        /// </summary>
        /// <param name="theZI1"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void PutZI12821(ZI12821 theZI1, int i, int LUIndex)
        {
            // Type 36, written through the ZoneInterface2335 view with a single alarm point.
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Type = 36;
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].Address = (ushort)theZI1.Id;
            _SSD.Block1.Loops[i].LoopUnits[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put OPT4301
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutOPT4301(OPT4301 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 9;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Algorithm references are the algorithms' Ids. AlgorithmData, its alternative
            // algorithm and its alternative time channel must all be non-null, or this throws.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Put AMD4300
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutAMD4300(AMD4300 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 8;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Functionality is stored as the view's Type field and also decides below which heat
            // fields are filled.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.Type = LU.Functionality;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlarmPoint = (ushort)LU.SmokeAlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.SmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithm = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltSmokeAlgorithmTC = (ushort)LU.SmokeAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // Only value 0 writes a heat alarm point, and only 0 or 1 write heat algorithms. For
            // any other value those fields keep whatever the record held before.
            if (LU.Functionality == 0) // Multisensor
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
            }
            if (LU.Functionality == 0 || LU.Functionality == 1) // Multisensor or optical module only
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.HeatAlgorithm = (ushort)LU.HeatAlgorithmData.RegularAlgorithm.Id;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithm = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithm.Id;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Multisensor4300.AltHeatAlgorithmTC = (ushort)LU.HeatAlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            }
        }

        /// <summary>
        /// Put AHD3308
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutAHD3308(AHD3308 LU, int i)
        {
            // Type 1; the layout is the same as the optical sensor: one alarm point, a regular and
            // an alternative algorithm, and a time channel.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 1;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.HeatSensor3308.AltTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Put AAFC 9914
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        private void PutIOUnitAAFC(AlarmAcknowledgeFacilityControl LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 26;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // AAFCZone and each address are cut to a byte, and zones to ushort. Exactly five
            // ZoneAddresses entries are read, so the list needs at least five.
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
        /// Put EPS3366
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutEPS3366(EPS3366 LU, int i)
        {
            // Only the type and address are written; the union keeps its previous contents.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 5;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
        }

        /// <summary>
        /// Put MIO3361
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutMIO3361(MIO3361 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 3;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Only the first short-circuit flag of the unit is read.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmWhenShortCircuit = LU.AlarmAtShortCircuit[0];
            // For an alarm-point type first input, type Id 16 makes the record point at the
            // input's trigger instead of the input, with AlarmPointIsInput false. In every other
            // case it points at the input itself with the flag true.
            if (LU.Inputs[0].IsAlarmPointType)
            {
                if (LU.Inputs[0].Type.Id != 16)
                {
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
                }
                else
                {
                    // The trigger must be non-null for type Id 16, or this line throws.
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].Trigger.SSDIndex;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = false;
                }
            }
            else
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPoint = (ushort)LU.Inputs[0].SSDIndex;
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.AlarmPointIsInput = true;
            }
            // The second input and both outputs are written by position.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Input = (ushort)LU.Inputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit3361.Output2 = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Put MIO3361 for fan control
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutIOUnit3361ForFanControl(MIO3361ForFanControl LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 25;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Without a fan control, FanNumber keeps its previous value instead of being cleared.
            if (LU.FanControl != null)
            {
                _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FanNumber = (ushort)LU.FanControl.GlobalFanControlId;
            };

            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.InputSupervised = LU.InputSupervised;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.OutputLatched = LU.OutputLatched;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.EnhancedFanControl = LU.EnhancedFanControl;
            // Activation is stored as NormallyStopped, and FaultDetectionTime is cut to a byte.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.NormallyStopped = LU.Activation;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.FaultDelayTime = (byte)LU.FaultDetectionTime;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.Output = (ushort)LU.Outputs[0].SSDIndex;
            // The first output drives Output and the second goes to StopRelayOutput, so Outputs
            // needs two entries.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._IOUnitForFanControl3361.StopRelayOutput = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Put SU2_3364
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutSU2_3364(SU23364 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 4;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // FireDoorClosing is stored as ABDL, followed by three outputs by position.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.ABDL = LU.FireDoorClosing;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.TwoVoltageOutputUnit3364.Output3 = (ushort)LU.Outputs[2].SSDIndex;
        }

        /// <summary>
        /// Put ASI3377
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutASI3377(ASI3377 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 6;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // High, medium and low priority map to slots 1, 2 and 3, for both the outputs and the
            // sound types.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Siren3377.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Put ASB3378
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutASB3378(ASB3378 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 7;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Same priority-to-slot layout as the siren record above, but written through the
            // sounder base view with type 7.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output1 = (ushort)LU.HighPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output2 = (ushort)LU.MediumPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.Output3 = (ushort)LU.LowPriorityOutput.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType1 = (ushort)LU.HighPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType2 = (ushort)LU.MediumPrioritySoundType;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.Sounderbase3378.SoundType3 = (ushort)LU.LowPrioritySoundType;
        }

        /// <summary>
        /// Put wireless base station
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 27;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = 0; // Not implemented
        }

        /// <summary>
        /// Put wireless smoke detector
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutWirelessSmokeDetector(WirelessPhotoelectricSmokeDetector4601 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 28;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Type 28 with a single alarm point reference.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._WirelessOpticalDetector4601.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put addressable beacon 4380
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 29;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Type 29 with one output, which must exist in Outputs.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (ushort)LU.Outputs[0].SSDIndex;
        }

        /// <summary>
        /// Put SCI4370
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        public void PutSCI4370(SCI4370 LU, int i)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 10;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // Type 10; the cast SequenceNumber is the only data stored.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Put 9901
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9901(TwoOutputs9901 LU, int i, int LUIndex)
        {
            // Types 11 to 23 cover these numbered units. Each copies its outputs and inputs by
            // list position, so the lists must be at least as long as the indices used.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 11;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9901.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9901.Output2 = (ushort)LU.Outputs[1].SSDIndex;
        }

        /// <summary>
        /// Put 9902
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9902(TwoInputs9902 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 12;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9902.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9902.Input2 = (ushort)LU.Inputs[1].SSDIndex;
        }

        /// <summary>
        /// Put 9903
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9903(ZoneInterface9903 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 13;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9903.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put 9904
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9904(TwoOutputsTwoInputs9904 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 14;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9904.Input2 = (ushort)LU.Inputs[1].SSDIndex;
        }

        /// <summary>
        /// Put 9905
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9905(ZoneInterfaceFor4Zones9905 LU, int i, int LUIndex)
        {
            // GetAlarmPoints must return at least four points, one for each record written below.
            AlarmPoint[] APS = LU.GetAlarmPoints();
            for (int j = 0; j < 4; j++)
            {
                // The unit takes four consecutive records starting at its own Id, and records at
                // 256 or above are skipped. A unit at Id 254 writes records 254 and 255 and drops
                // its last two points.
                if (LU.Id + j < 256)
                {
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id + j].Type = 15;
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id + j].Address = (ushort)(LU.Id + j);
                    _SSD.Block1.Loops[i].LoopUnits[LU.Id + j].LoopUnitUnion.IOUnit9905.AlarmPoint = (ushort)APS[j].SSDIndex;
                }
            }
        }

        /// <summary>
        /// Put 9906
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9906(AlarmDeviceUnit9906 LU, int i, int LUIndex)
        {
            // Type 16 with two outputs taken by position.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 16;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9906.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9906.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            LU.Outputs[0].IsSupervised();
        }

        /// <summary>
        /// Put 9907
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9907(IsolatorForPowerSupply9907 LU, int i, int LUIndex)
        {
            // Only the type and address are written.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 17;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
        }        

        /// <summary>
        /// Put 9909
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9909(OpticalSmokeDetector9909 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 18;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // The alarm point index and the three algorithm and channel Ids fill the record; all
            // three algorithm references must be non-null.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.AlarmPoint = (uint)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.Algorithm = LU.AlgorithmData.RegularAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.AltAlgorithm = LU.AlgorithmData.AlternativeAlgorithm.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9909.AltAlgorithmTC = LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Put 9910
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9910(AHD9910 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 19;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // The record's single alarm point is the heat alarm point.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9910.AlarmPoint = (ushort)LU.HeatAlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put 9911
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9911(MCP9911 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 20;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            // The record's single alarm point is MCPAlarmPoint.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9911.AlarmPoint = (ushort)LU.MCPAlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put AEI 9912
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        private void Put9912(FourOutputs9912 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 21;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output3 = (ushort)LU.Outputs[2].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9912.Output4 = (ushort)LU.Outputs[3].SSDIndex;
        }

        /// <summary>
        /// Put AEI 9913
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        private void Put9913(EightInputs9913 LU, int i, int LUIndex)
        {
            // Type 22 with eight inputs by position, so Inputs needs eight entries.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 22;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input3= (ushort)LU.Inputs[2].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input4 = (ushort)LU.Inputs[3].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input5 = (ushort)LU.Inputs[4].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input6 = (ushort)LU.Inputs[5].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input7 = (ushort)LU.Inputs[6].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9913.Input8 = (ushort)LU.Inputs[7].SSDIndex;
        }

        /// <summary>
        /// Put 9915
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void Put9915(TwoOutputsTwoInputs9915 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 23;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Output1 = (ushort)LU.Outputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Output2 = (ushort)LU.Outputs[1].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input1 = (ushort)LU.Inputs[0].SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input2 = (ushort)LU.Inputs[1].SSDIndex;
            // Supervision flags are read from each input in the unit's Inputs list.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input1Supervised = LU.Inputs[0].Supervised;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IOUnit9915.Input2Supervised = LU.Inputs[1].Supervised;
        }


        /// <summary>
        /// Put MCP2333
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void PutMCP2333(MCP2333 LU, int i, int LUIndex)
        {
            // Type 35 with one alarm point.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 35;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put MCP4433
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void PutMCP4333(MCP4433 LU, int i, int LUIndex)
        {
            // Type 30; like the record in PutSCI4370 it also stores SequenceNumber, next to the
            // alarm point.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 30;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Put AHD2340
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void PutAHD2340(AHD2340_2341 LU, int i, int LUIndex)
        {
            // Type 37 with one alarm point.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 37;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.AddressableHeatDetector2340.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Put ION2300
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void PutION2300(ION2300 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 33;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Only the regular algorithm Id is written for this sensor.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
        }

        /// <summary>
        /// Put OPT2304
        /// </summary>
        /// <param name="LU"></param>
        /// <param name="i"></param>
        /// <param name="LUIndex"></param>
        public void PutOPT2304(OPT2304 LU, int i, int LUIndex)
        {
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Type = 34;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].Address = (ushort)LU.Id;
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // As with the 2300 sensor, only the regular algorithm Id is written.
            _SSD.Block1.Loops[i].LoopUnits[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.Id;
        }

        /// <summary>
        /// Put loop
        /// </summary>
        /// <param name="L"></param>
        /// <param name="i"></param>
        public void PutLoop(Loop L, int i)
        {
            int j = 0;
            foreach (LoopUnit LU in L.LoopUnits)
            {
                // LU.Type chooses the writer. These model type numbers are not the codes stored in
                // the SSD; model 13, for example, is written as SSD type 11. If Type and class
                // disagree, the as cast yields null and the writer throws, while case 27 uses a
                // direct cast and throws InvalidCastException instead.
                switch (LU.Type)
                {
                    case 13: // 9901
                        Put9901(LU as TwoOutputs9901, i, j++);
                        break;
                    case 14: // 9902
                        Put9902(LU as TwoInputs9902, i, j++);
                        break;
                    case 15: // 9903
                        Put9903(LU as ZoneInterface9903, i, j++);
                        break;
                    case 16: // 9904
                        Put9904(LU as TwoOutputsTwoInputs9904, i, j++);
                        break;
                    case 17: // 9905
                        Put9905(LU as ZoneInterfaceFor4Zones9905, i, j++);
                        break;
                    case 18: // 9906
                        Put9906(LU as AlarmDeviceUnit9906, i, j++);
                        break;
                    case 19: // 9907
                        Put9907(LU as IsolatorForPowerSupply9907, i, j++);
                        break;
                    case 21: // 9909
                        Put9909(LU as OpticalSmokeDetector9909, i, j++);
                        break;
                    case 22: // 9910
                        Put9910(LU as AHD9910, i, j++);
                        break;
                    case 23: // 9911
                        Put9911(LU as MCP9911, i, j++);
                        break;
                    case 24: // 9912
                        Put9912(LU as FourOutputs9912, i, j++);
                        break;
                    case 25: // 9913
                        Put9913(LU as EightInputs9913, i, j++);
                        break;
                    case 26: // 9915
                        Put9915(LU as TwoOutputsTwoInputs9915, i, j++);
                        break;
                    case 2: // 4301
                        PutOPT4301(LU as OPT4301, i, j++);
                        break;
                    case 3: // 3308
                        PutAHD3308(LU as AHD3308, i);
                        break;
                    case 4: // 4300
                        PutAMD4300(LU as AMD4300, i);
                        break;
                    case 5: // 3333
                        PutMCP3333(LU as MCP3333, i, j);
                        break;
                    case 1: // 2335
                        PutZI12821(LU as ZI12821, i, j);
                        break;
                    case 6: // 3361
                        PutMIO3361(LU as MIO3361, i);
                        break;
                    case 27: // 3361 FC
                        PutIOUnit3361ForFanControl((MIO3361ForFanControl)LU, i);
                        break;
                    case 8: // SU//3364
                        PutSU2_3364(LU as SU23364, i);
                        break;
                    case 9: // 3366
                        PutEPS3366(LU as EPS3366, i);
                        break;
                    case 10: // 3377
                        PutASI3377(LU as ASI3377, i);
                        break;
                    case 11: // 3378
                        PutASB3378(LU as ASB3378, i);
                        break;
                    case 12: // 4370
                        PutSCI4370(LU as SCI4370, i);
                        break;
                    case 28: // 9914
                        PutIOUnitAAFC(LU as AlarmAcknowledgeFacilityControl, i);
                        break;
                    case 30: // 4610
                        PutWirelessBaseStation(LU as AddressableBaseStationForWirelessUnits4610, i);
                        break;
                    case 31: // 4601
                        PutWirelessSmokeDetector(LU as WirelessPhotoelectricSmokeDetector4601, i);
                        break;
                    case 70: // 4380
                        PutAddressableBeacon4380(LU as AddressableBeacon4380, i);
                        break;
                    case 73: // 2333
                        PutMCP2333(LU as MCP2333, i, j);
                        break;
                    case 72: // 4333
                        PutMCP4333(LU as MCP4433, i, j);
                        break;
                    case 74: // 2340
                        PutAHD2340(LU as AHD2340_2341, i, j);
                        break;
                    case 75: // 2300
                        PutION2300(LU as ION2300, i, j);
                        break;
                    case 76: // 2304
                        PutOPT2304(LU as OPT2304, i, j);
                        break;

                    /* Loop units not implemented */
                case 7: // 3375
                        // The types listed here, and any type not named in the switch, write
                        // nothing, so their records keep the structure's initial contents.
                        break;
                    case 20: // 3376
                        break;
                    case 29: // 3378
                        break;
                    case 71: // 2321
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Put fire door closing control unit to SSD (currently not implemented)
        /// </summary>
        /// <param name="CU"></param>
        private void PutFireDoorClosingControlUnit(ControlUnit CU)
        {
        }

        /// <summary>
        /// Put string
        /// </summary>
        /// <param name="SC"></param>
        /// <param name="S"></param>
        /// <param name="Dest"></param>
        /// <param name="Max"></param>
        /// <param name="fPadWithBlanks"></param>
        private void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            // Blanks are appended until S reaches Max characters. Longer strings are not shortened
            // here, and S must not be null.
            if (fPadWithBlanks)
                while (S.Length < Max)
                    S += " ";
            // The converter turns the text into the control unit's byte encoding, and the length
            // of that encoding decides how many bytes are copied.
            byte[] B = SC.ToControlUnitString(S);
            // CopyTo starts at offset 0 and throws ArgumentException if B is longer than Dest;
            // bytes beyond B's length keep their old values.
            B.CopyTo(Dest, 0);
        }

        /// <summary>
        /// Put H5A type of string i.e. "Name of document" + endl + "Download time stamp"
        /// </summary>
        /// <param name="theStringConverter"></param>
        public void PutH5A4String(string Name, DateTime DownloadTimeStamp, StringConverter theStringConverter)
        {
            // The name and the timestamp in yyyy-MM-dd HH:mm form are joined with
            // Environment.NewLine, whose characters depend on the platform. The whole string is
            // then padded to the control unit string length.
            string s = Name + Environment.NewLine + DownloadTimeStamp.ToString("yyyy-MM-dd HH:mm");
            PutString(theStringConverter, s, ref _SSD.Block1.H5A4String.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
        }

        /// <summary>
        /// Put control unit
        /// </summary>
        /// <param name="CU"></param>
        public void PutControlUnit(ControlUnit CU, StringConverter theStringConverter)
        {
            // The cast to byte keeps only the low 8 bits of the Id before it is widened to ushort.
            _SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
            // Voltage outputs, relay outputs and inputs are copied by position, using counts from
            // Constants, so the control unit's lists must be at least that long. The stored values
            // are SSDIndex numbers from ArrangeInputsAndOutputs.
            for (int i = 0; i < Constants.Instance.NumberOfControlUnitVoltageOutputs; i++)
            {
                _SSD.Block1.ControlUnit.SupervisedOutputs[i] = (ushort)CU.VoltageOutputs[i].SSDIndex;
            }
            for (int i = 0; i < Constants.Instance.NumberOfControlUnitRelayOutputs; i++)
            {
                _SSD.Block1.ControlUnit.RelayOutputs[i] = (ushort)CU.RelayOutputs[i].SSDIndex;
            }
            for (int i = 0; i < Constants.Instance.NumberOfControlUnitInputs; i++)
            {
                _SSD.Block1.ControlUnit.GeneralInputs[i] = (ushort)CU.Inputs[i].SSDIndex;
            }
            foreach (AlarmPresentationSelectedControlUnit SAPCU in CU.SelectiveAlarmPresentationControlUnits.Items)
            {
                // Presentation Ids of 30 or more are skipped, the same limit SetControlUnitType
                // applies.
                if (SAPCU.ContainedEBLObject.Id < 30)
                {
                    _SSD.Block1.ControlUnit.SelectedAlarmPresentationControlUnits[SAPCU.ContainedEBLObject.Id] = 1; // Always initially on
                }
            }
            _SSD.Block1.ControlUnit.ControlUnitId = (ushort)(byte)CU.Id;
            _SSD.Block1.ControlUnit.DataConverterInstalled = CU.DataConverter;
            _SSD.Block1.ControlUnit.MMIBoardMounted = CU.MMI;
            _SSD.Block1.ControlUnit.PrinterMounted = CU.Printer;
            _SSD.Block1.ControlUnit.UseSelectiveAlarmReset = CU.UseSelectiveAlarmReset;
            _SSD.Block1.ControlUnit.SuppressBuzzerDuringFault = CU.SuppressBuzzerDuringFault;
            _SSD.Block1.ControlUnit.Prewarning = CU.UsePreWarning;
            // Selective reset is enabled for this control unit's own Id and for each listed
            // control unit; when the feature is off, none of them is set.
            if (CU.UseSelectiveAlarmReset)
            { // It is itself if so
                _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.Id, true);
                for (int i = 0; i < CU.SelectiveAlarmResetControlUnits.Count; i++)
                {
                    _SSD.Block1.ControlUnit.SetSelectiveAlarmReset((int)CU.SelectiveAlarmResetControlUnits[i].Id, true);
                }
            }
        }

        /// <summary>
        /// Put system
        /// </summary>
        /// <param name="Sys"></param>
        public void PutSystem(EBLSystem Sys, bool fATRActivatedByInput, bool fFTRActivatedByInput, bool fExtinguishingActivatedByInput, bool fVentilationActivatedByInput, StringConverter theStringConverter)
        {
            // Copies system-wide settings field by field. The four ActivatedByInput flags come
            // from WriteSSD, which derives them from input counts.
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
            // Only the hour and minute of DoorClosingTime are kept.
            _SSD.Block1.System.FireDoorClosing.Hour = (ushort)Sys.DoorClosingTime.Hour;
            _SSD.Block1.System.FireDoorClosing.Minute = (ushort)Sys.DoorClosingTime.Minute;
            _SSD.Block1.System.DayLightSaving.UseDaylightSaving = Sys.UseDayLightSaving;
            _SSD.Block1.System.DelayedAlarmTime = Sys.AlarmPointDelayTime;
            _SSD.Block1.System.PowerSupplyFaultTime = Sys.MainPowerLossFaultDelayTime;
            _SSD.Block1.System.ATRActivatedByInput = fATRActivatedByInput;
            _SSD.Block1.System.ExtinguishingActivatedByInput = fExtinguishingActivatedByInput;
            _SSD.Block1.System.FTRActivatedByInput = fFTRActivatedByInput;
            _SSD.Block1.System.VentilationActivatedByInput = fVentilationActivatedByInput;
            // The user-definable text goes to the LCD bottom-row record, padded like the other
            // strings, so it must not be null.
            PutString(theStringConverter, Sys.UserDefinableText, ref _SSD.Block1.LCDBottomRow.Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
        }

        /// <summary>
        /// Find the loop unit with the given alarm point by searching in the entire control unit
        /// </summary>
        /// <param name="AP">Alarm point to look for</param>
        /// <param name="CU">Control unit to search</param>
        /// <returns>Loop unit found</returns>
        protected LoopUnit FindLoopUnitWithAlarmPoint(AlarmPoint AP, ControlUnit CU)
        {
            // Walks every loop and loop unit in order and returns the first unit whose
            // GetAlarmPoints contains AP, or null if none does. Units that return null are
            // skipped.
            foreach (Loop L in CU.Loops)
            {
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    AlarmPoint[] APS = LU.GetAlarmPoints();
                    if (APS != null)
                    {
                        foreach (AlarmPoint AP2 in APS)
                        {
                            // Compared with ==, which for a class without an overloaded operator
                            // means the very same object.
                            if (AP == AP2)
                            {
                                return LU;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Put tables for finding technical numbers from zone and address and vice versa on SSD
        /// </summary>
        /// <param name="AlarmPoints"></param>
        /// <param name="CU"></param>
        protected void PutZoneAddressToTechnicalNumberTable(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            int i = 0;

            // Entries are packed in AlarmPoints order. A point for which no loop unit is found
            // gets no entry and does not advance i.
            foreach (AlarmPoint AP in AlarmPoints)
            {
                // The search runs through the whole control unit for every point, so the cost
                // grows with the number of points times the number of units.
                LoopUnit found = FindLoopUnitWithAlarmPoint(AP, CU);
                if (found != null)
                {
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Zone = (ushort)AP.Zone;
                    // Address and both loop values are cut to a byte, and the zone to ushort.
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Address = (byte)(AP.Address);
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].Loop = (byte)found.Parent.Id;
                    _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN[i].LoopAddress = (byte)found.Id;
                    i++;
                }
            }
            // The size field tells the reader how many leading entries are valid.
            _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize = (ushort)i;
        }

        /// <summary>
        /// Builds the reverse table: one entry per alarm point of every loop unit, in loop, unit
        /// and point order. The entry count is stored as TechnicalNumberSize and also returned.
        /// </summary>
        protected int PutTechnicalNumberToZoneAddressTable(ControlUnit C)
        {
            int i = 0;
            foreach (Loop L in C.Loops)
            {
                foreach (LoopUnit U in L.LoopUnits)
                {
                    AlarmPoint[] AP = U.GetAlarmPoints();
                    if (AP != null)
                    {
                        int j = 1;
                        foreach (AlarmPoint A in AP)
                        {
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Loop = (byte)L.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].LoopAddress = (byte)U.Id;
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Zone = (ushort)A.Zone;
                            // The double cast keeps only the low 8 bits of the address.
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].Address = (ushort)(byte)A.Address;
                            // j runs from 1 over a unit's points, so the flag is true on every
                            // entry of a unit except its last. A unit with four points gives true,
                            // true, true, false, and a unit with one point gives false.
                            _SSD.Block1.ZoneAddressTechNoTable.TNtoZA[i].MoreOfSameTechnicalNumber = j < AP.Length;
                            j++;
                            i++;
                        }
                    }
                }
            }
            _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize = (ushort)i;

            return i;
        }

        /// <summary>
        /// The first table needs this control unit's sorted alarm point list, while the second
        /// walks the loops directly.
        /// </summary>
        public void PutZoneAddressTechnicalNumberTables(List<AlarmPoint> AlarmPoints, ControlUnit CU)
        {
            PutZoneAddressToTechnicalNumberTable(AlarmPoints, CU);
            PutTechnicalNumberToZoneAddressTable(CU);
        }

        /// <summary>
        /// Put display units
        /// </summary>
        /// <param name="Units"></param>
        public void PutDisplayUnits(DisplayUnitCollection Units)
        {
            foreach (DisplayUnit DU in Units)
            {
                // Each unit is placed by its Id and stores its Type plus one, so Type 0 is written
                // as 1. Slots without a unit keep their initial value.
                _SSD.Block1.DisplayUnits.Units[DU.Id] = (byte)(DU.Type + 1);
            }
        }

        /// <summary>
        /// Put interlocking combination
        /// </summary>
        /// <param name="IC"></param>
        /// <param name="ix"></param>
        protected void PutInterlockingCombination(InterlockingCombination IC, uint ix, StringConverter theStringConverter)
        {
            _SSD.Block1.Interlockings[ix].Area = (uint)IC.Area;
            _SSD.Block1.Interlockings[ix].Point = (uint)IC.Point;
            _SSD.Block1.Interlockings[ix].ActivateBuzzer = IC.ActivateBuzzer;
            _SSD.Block1.Interlockings[ix].Fault = IC.Fault;
            _SSD.Block1.Interlockings[ix].FaultDetectionTime = (uint)IC.FaultDetectionTime;
            _SSD.Block1.Interlockings[ix].LatchingOutput = IC.LatchingOutput;
            // A null text is written as an empty string padded with blanks, because PutString
            // would throw when padding null.
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref _SSD.Block1.Interlockings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref _SSD.Block1.Interlockings[ix].Text, (int)BRARINIA.ZENRELIA.G3.FixedConstants.MaxControlUnitStringLength, true);
            }
        }

        /// <summary>
        /// Put all interlocking combinations
        /// </summary>
        /// <param name="Interlockings"></param>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter)
        {
            // Row i is the position in the list, which after renumbering equals each combination's
            // InterlockingIndex.
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination(Interlockings[i], (uint)i, theStringConverter);
            }
        }

        /// <summary>
        /// Put version information, see file Version.h in SSDReader
        /// </summary>
        /// <param name="V"></param>
        public void PutVersion(ushort V)
        {
            _SSD.Block1.Version = V;
        }
        /// <summary>
        /// Stores the convention code; WriteSSD passes the convention's SSDConstant.
        /// </summary>
        public void PutConvention(ushort C)
        {
            _SSD.Block1.Convention = C;
        }

        public void PutBackupData(byte[] Buffer)
        {
            // Copies from offset 0 and throws if the buffer is longer than Data. Bytes past the
            // buffer's end keep their old values.
            Buffer.CopyTo(_SSD.Block4.Data, 0);
            // The CRC covers the whole Data array, not just the copied bytes. WriteSSD later
            // overwrites this checksum with one over the whole image.
            _SSD.Block4.Checksum = Tools.CRC16(_SSD.Block4.Data, 0, _SSD.Block4.Data.Length);
        }

        /// <summary>
        /// Write the SSD to a file.
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="FileName"></param>
        private void WriteToFile(string Path, string FileName)
        {
            try
            {
                // The whole structure is serialized first, so a failure in ToBytes leaves no file
                // behind.
                byte[] B = _SSD.ToBytes();

                // Path and FileName are simply joined, so Path has to end with a separator. Any
                // error while writing is passed on to the caller.
                using (FileStream F = new FileStream(Path + FileName, FileMode.Create))
                {
                    // FileMode.Create replaces an existing file of the same name.
                    F.Write(B, 0, B.Length);
                    F.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Main method for writing SSD
        /// </summary>
        /// <param name="Doc"></param>
        public bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            // Only a download stamps the control unit with the current time and marks the document
            // modified. Otherwise the previous LatestDownload value goes into the H5A4 string.
            if (ForDownload)
            {
                CU.LatestDownload = DateTime.Now;
                Doc.Modified = true;
            }
            // First we must add all the different representations we have for the source data
            Algorithms.AddRange(Doc.Algorithms.ToArray());

            // Time channels and signal periods are copied in document order, and their positions
            // later become their records.
            foreach (InternalTimeChannel IT in Doc.InternalTimeChannels.Items)
            {
                InternalTimeChannels.Add(IT);
            }
            foreach (OutputSignalPeriod OSP in Doc.OutputSignalPeriods.Items)
            {
                OutputSignalPeriods.Add(OSP);
            }

            // The Arrange steps keep only this control unit's items, sort them and assign SSDIndex
            // values, interlocking indices and external time channel Ids. Every Put call below
            // reads these, so they must run first.
            ArrangeInputsAndOutputs(Doc, CU);
            ArrangeInterlockingCombinations(Doc, CU.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeAlarmAndPreWarningPoints(Doc, CU);
            ArrangeExternalTimeChannels(Doc.ExternalTimeChannels.ToArray());

            // Internal and external channels are combined so PutControlExpression can replace both
            // kinds of quoted names.
            List<EBLObject> TimeChannels = new List<EBLObject>();
            TimeChannels.AddRange(Doc.InternalTimeChannels.ToArray());
            TimeChannels.AddRange(Doc.ExternalTimeChannels.ToArray());

            // Only an oversized backup turns this false; the image is still filled completely
            // either way.
            bool fFileIsOkForDownload = true;

            // Second init external faults for this CU
            InitExternalFaults(Doc, CU, ExternalFaults);

            // Then start writing to SSD table
            PutAlgorithms(Algorithms, theStringConverter);
            // External faults were numbered just before by InitExternalFaults. Alarm points are
            // put here, before the loops and expansion boards that read the SSDIndex values
            // assigned in this step.
            PutAlarmPoints(AlarmPoints, PreAlarmPoints, theStringConverter);
            PutExternalFaults(ExternalFaults, theStringConverter);
            PutInputs(Inputs);
            // Signal periods must be numbered before PutOutputs reads their SSDIndex.
            PutOutputSignalPeriods(OutputSignalPeriods);
            PutOutputs(Outputs, TimeChannels);
            // Exactly NumberOfLoopsPerControlUnit loops are written, so CU.Loops must hold at
            // least that many.
            for (int i = 0; i < Constants.Instance.NumberOfLoopsPerControlUnit; i++)
            {
                PutLoop(CU.Loops[i], i);
            }
            // Every control unit slot is first reset to 0, and then each control unit in the
            // document is set to 1, so slots with no control unit stay 0.
            for (uint i = 0; i < Constants.Instance.MaxNumberOfControlUnits; i++)
            {
                SetControlUnitType(i, 0);
            }
            foreach (ControlUnit MCU in Doc.ControlUnits)
            {
                SetControlUnitType(MCU.Id, 1);
            }
            // Each flag is true when the document has at least one input of the given type number.
            // Types 8, 15, 18 and 17 feed the ATR, FTR, extinguishing and ventilation flags, in
            // that order.
            PutSystem(Doc.FireAlarmSystem, Doc.GetNumberOfInputs(8) != 0,
                Doc.GetNumberOfInputs(15) != 0, Doc.GetNumberOfInputs(18) != 0,
                Doc.GetNumberOfInputs(17) != 0, theStringConverter);
            PutTwoZoneDependency(Doc.FireAlarmSystem.TwoZoneDependencies);
            // Uses the LatestDownload value stamped above when ForDownload is set.
            PutH5A4String(Doc.FireAlarmSystem.Name, CU.LatestDownload, theStringConverter);
            PutControlUnit(CU, theStringConverter);
            PutTimeChannels(InternalTimeChannels);
            // GetUpToDateList receives the maximum holiday count and the current time, and its
            // result fills the holiday slots in order.
            NationalHoliday[] Holidays = Doc.GetUpToDateList(Constants.Instance.MaxNumberOfNationalHolidays, DateTime.Now);
            PutNationalHolidays(Holidays);
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter);
            PutExpansionBoards(CU.ExpansionBoards);
            PutIOMatrixBoards(CU);
            PutDisplayUnits(CU.DisplayUnits);

            // The version field is written as the fixed value 110.
            PutVersion(110);

            // Backup data
            byte[] B;
            // A backup of more than 65532 bytes is not attached and makes WriteSSD return false; a
            // smaller one is copied into Block4.
            if (DownloadSSDBackup)
            {
                B = Doc.Zip(CU);

                if (B.Length <= 65532)
                {
                    PutBackupData(B);
                }
                else
                {
                    fFileIsOkForDownload = false;
                }
            }
            PutConvention((ushort)theConvention.SSDConstant);

            // The lookup tables use the sorted AlarmPoints list filled by
            // ArrangeAlarmAndPreWarningPoints.
            PutZoneAddressTechnicalNumberTables(AlarmPoints, CU);

            // Compute CRC
            byte[] Buffer = this.SSD.ToBytes();
            // The CRC covers the serialized image except its last two bytes. SetChecksum then
            // stores it in Block4, replacing the backup checksum, so any later change to the
            // structure would not be covered.
            ushort Checksum = ComputeChecksum(Buffer, 0, Buffer.Length - 2);
            SetChecksum(Checksum);

            return fFileIsOkForDownload;
        }

        /// <summary>
        /// Put two zone dependency group
        /// </summary>
        /// <param name="Group"></param>
        public void PutTwoZoneDependencyGroup(int Group, string Zones)
        {
            { // block to destroy temporary variables
                // Zones is a comma-separated list of single zones and from-to ranges, and every
                // zone index named gets the group number in ZoneDependency. For "1-3,7," with
                // group 2, entries 1, 2, 3 and 7 become 2, and the empty piece after the last
                // comma is skipped.
                foreach (string S in Zones.Split(','))
                {
                    if (S != string.Empty) // stop the insanity
                    {
                        string[] Parts = S.Split('-');
                        // Only the first two parts of a range are used, and a reversed range such
                        // as 5-3 writes nothing.
                        if (Parts.Length > 1)
                        {
                            // int.Parse throws FormatException on non-numeric text but accepts
                            // surrounding whitespace. Zone numbers are used directly as indices,
                            // so they must lie within ZoneDependency.
                            int IntFrom = int.Parse(Parts[0]);
                            int IntTo = int.Parse(Parts[1]);
                            {
                                for (int i = IntFrom; i <= IntTo; i++)
                                {
                                    // The cast to byte keeps only the low 8 bits of the group
                                    // number.
                                    _SSD.Block1.System.ZoneDependency[i] = (byte)Group;
                                }
                            }
                        }
                        else
                        {
                            // Split always returns at least one part, so a piece without a dash
                            // reaches this branch and is parsed as a single zone.
                            if (Parts.Length > 0)
                            {
                                int i = int.Parse(Parts[0]);
                                _SSD.Block1.System.ZoneDependency[i] = (byte)Group;
                            }
                        }
                    }
                }
            }
        }

        private void PutTwoZoneDependency(List<string> L)
        {
            // Group numbers start at 1 and follow list order, so a zone listed in several groups
            // ends up with the last group's number.
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i]);
            }
        }

        /// <summary>
        /// Get all alarm and pre warning points from the entire file source
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="CU"></param>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            // Both lists are filtered by ParentControlUnit and appended to, so calling this twice
            // would duplicate entries.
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
            // The default comparison of AlarmPoint sets the SSD row order for alarm points, and so
            // the indices that PutAlarmPoints hands out.
            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Collects this control unit's inputs and outputs, sorts both by EBL address and numbers
        /// each list from 0. Loop units, expansion boards and the control unit record point at
        /// these SSDIndex values.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU)
        {
            // First add all inputs, that can be separated based on control unit so sort them directly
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
            // Both comparers order items by EBLAddress through EBLObjectComparer.
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());
            // Then set their index
            int i = 0;
            foreach (EBLObject EO in Inputs)
            {
                // Inputs and outputs are numbered independently, each starting again at 0.
                EO.SSDIndex = i++;
            }
            i = 0;
            foreach (EBLObject EO in Outputs)
            {
                EO.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Exposes the structure being filled; WriteSSD reads it to serialize the image for the
        /// checksum.
        /// </summary>
        public BRARINIA.ZENRELIA.SSD.ISSD SSD
        {
            get
            {
                return _SSD;
            }
        }
        /// <summary>
        /// Comparator class used for storing EBL objects in the order thee will be output to SSD
        /// </summary>
        public class EBLObjectComparer : IComparer<EBLObject>
        {
            /// <summary>
            /// Compute a score for EBL object so we may sort them based on score
            /// </summary>
            /// <param name="Ob"></param>
            /// <returns></returns>
            private uint ComputeScore(EBLObject Ob)
            {
                // Scores rank an object by its parent. A control unit parent gives 1000000, a loop
                // unit parent gives 100000 times one more than its loop's Id, a 9908 parent gives
                // 1000 times one more than its own Id, and anything else gives 0. The object's Id
                // is then added, so Id 5 on a loop unit of loop 2 scores 300005.
                EBLObject P = Ob.Parent;
                uint i = 0;
                // We multiply by a factor based on the parent object
                // The round hard coding is a bit cumbersome, but fortunately the EBL addressing has taken care of this
                if (P is ControlUnit)
                {
                    i = 1000000;
                }
                else
                {
                    if (P is LoopUnit)
                    {
                        // A loop unit parent must itself have a non-null parent.
                        i = 100000 * (1 + P.Parent.Id); // Get the loop id times a factor taking preceeding loops into account
                    }
                    else
                    {
                        if (P is EightOutputsEightInputs9908) // 9908
                        {
                            i = 1000 * (1 + P.Id); // Get its id times a factor taking preceeding 9908s on the loop into account
                        }
                    }
                }
                // Add index to this score
                i += Ob.Id;
                // Every score is traced, so scoring many objects fills the trace output.
                System.Diagnostics.Trace.WriteLine(String.Format("Score for {0} is {1}", Ob, i));
                return i;
            }

            #region IComparer<EBLObject> Members
            int IComparer<EBLObject>.Compare(EBLObject x, EBLObject y)
            {
                // The order comes from comparing the two EBLAddress values, so both objects must
                // be non-null.
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }

            #endregion
        }

        /// <summary>
        /// Comparator for sorting inputs
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            #region IComparer<Input> Members
            int IComparer<Input>.Compare(Input x, Input y)
            {
                // A new EBLObjectComparer is created for each comparison, and inputs are ordered
                // by EBL address like any other EBL object.
                IComparer<EBLObject> EIC = new EBLObjectComparer();
                return EIC.Compare(x, y);
            }
            #endregion
        }

        /// <summary>
        /// Comparator for sorting outputs
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            #region IComparer<Output> Members

            int IComparer<Output>.Compare(Output x, Output y)
            {
                // Outputs are ordered the same way as inputs, through a fresh EBLObjectComparer
                // for each comparison.
                IComparer<EBLObject> EIC = new EBLObjectComparer();
                return EIC.Compare(x, y);
            }

            #endregion
        }
    }
}
