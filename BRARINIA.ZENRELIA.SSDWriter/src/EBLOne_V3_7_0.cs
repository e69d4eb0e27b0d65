/*
 * Fills the structures of a V3.7.0 EBL One SSD from the document's data-unit model. The Arrange
 * and Init methods collect objects into the list fields or into caller lists, sort them and give
 * them Id, SSDIndex, MLARId or InterlockingIndex numbers. The Put methods copy fields into SSD
 * structs or arrays passed by ref and write those numbers for referenced objects. Because of that,
 * the numbering steps and PutAlarmPoints need to run before the methods that read their results.
 * AlarmPointIndex keeps counting across calls, and ArrangeExternalTimeChannels needs _Document to
 * be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ExternalFault = BRARINIA.ZENRELIA.Data.Units.ExternalFault;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using ExpansionBoard = BRARINIA.ZENRELIA.Data.Units.ExpansionBoard;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        /// <summary>
        /// The SSD being built. GetSSD exposes it through the ISSD interface.
        /// </summary>
        private EBLOneSSD _SSD = new EBLOneSSD(0);
        /// <summary>
        /// Starts as true and is read and written only through the DownloadSSDBackup property.
        /// </summary>
        private bool _DownloadSSDBackup = true;
        /// <summary>
        /// Converter that PutExpansionBoards and PutInput use for names. The other Put methods take
        /// their converter as an argument.
        /// </summary>
        private StringConverter UTF8 = new EBL512G3StringConverter("");

        /// <summary>
        /// Nine 16-bit codes in a fixed order, whose meaning per position is given by the comments
        /// beside each entry. Moving an entry moves its value to another meaning.
        /// </summary>
        protected ushort[] _AccessCodes = new ushort[] { 
            0xFE00,    //Level 0 look access userCode
            0x0001,    //Level 1 look access userCode
            0x0730,    //Level 2 look access userCode
            0xFFFF,    //Level 3 look Access userCode
            0x0601,    //Level 1 default installerCode
            0x05F0,    //Level 2 default installerCode
            0xFFFF,    //Same for level 3
            0xFFFF,    //CommunicationsWrite
            0x1DFF     //CommunicationsRead
        };

        /// <summary>
        /// Returns the SSD field typed as ISSD.
        /// </summary>
        protected ISSD GetSSD()
        {
            return (ISSD)_SSD;
        }

        /// <summary>
        /// The list fields are created empty by the constructor and filled by the Arrange methods
        /// or by callers. Several Put methods iterate them.
        /// </summary>
        protected List<Input> Inputs;
        protected List<Output> Outputs;
        protected List<Algorithm> Algorithms;
        protected List<AlarmPoint> AlarmPoints;
        /// <summary>
        /// Receives no SSDIndex numbering of its own. UpdatePreAlarmPointSSDIndexes copies indexes
        /// onto pre-alarm points from matching entries in AlarmPoints.
        /// </summary>
        protected List<AlarmPoint> PreAlarmPoints;
        protected List<ExternalFault> ExternalFaults;
        protected List<TechnicalWarning> TechnicalWarnings;
        protected List<OutputSignalPeriod> OutputSignalPeriods;
        protected List<InternalTimeChannel> InternalTimeChannels;
        protected List<ExternalTimeChannel> ExternalTimeChannels;
        protected List<InterlockingCombination> InterlockingCombinations;
        protected List<EBLObject> FanPhaseFaults;
        protected List<OutputGroup> OutputGroups;

        protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
        protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
        protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();

        /// <summary>
        /// ArrangeExternalTimeChannels reads _Document.Constants, so _Document must be non-null
        /// before that call.
        /// </summary>
        protected ControlUnit _ControlUnit;
        protected IDocument _Document;
        /// <summary>
        /// Running SSD index for alarm points. PutAlarmPoints never resets it, so a second call
        /// continues the numbering: three points give 0..2 first and 3..5 the next time.
        /// </summary>
        protected Int32 AlarmPointIndex = 0;

        public bool DownloadSSDBackup
        {
            get { return _DownloadSSDBackup; }
            set { _DownloadSSDBackup = value; }
        }

        protected List<DETLine> _AlarmFromCUInputs;

        /// <summary>
        /// Creates every list field empty so the Arrange methods can call AddRange without null
        /// checks. _ControlUnit, _Document and _AlarmFromCUInputs stay null here.
        /// </summary>
        public EBLOne_V3_7_0()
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
        /// Appends the collection's items to the existing list without clearing it, then sorts with
        /// InterlockingCombinationAreaPointComparer. When renumbering is requested, each
        /// combination gets its position in sorted order (0, 1, 2…). The same index is copied to
        /// its selected input and output, and PutInput writes that value as Parameter1 for
        /// interlocking inputs.
        /// </summary>
        public void ArrangeInterlockingCombinations(IDocument Doc, EBLObjectCollection<InterlockingCombination> ICC, bool fRenumberInterlockingId)
        {
            InterlockingCombinations.AddRange(ICC.Items);
            InterlockingCombinations.Sort(new InterlockingCombinationAreaPointComparer());
            if (fRenumberInterlockingId)
            {
                ushort i = 0;
                foreach (InterlockingCombination x in InterlockingCombinations)
                {
                    x.InterlockingIndex = i;
                    if (x.SelectedInput != null)
                    {
                        x.SelectedInput.InterlockingIndex = i;
                    }
                    if (x.SelectedOutput != null)
                    {
                        x.SelectedOutput.InterlockingIndex = i;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Keeps only the document's fan phase faults whose parent control unit is cu, sorts them
        /// with their default ordering and numbers them from 1. The list is not cleared first, so a
        /// repeated call appends and renumbers the whole list.
        /// </summary>
        public void ArrangeFanPhaseFaults(IDocument Doc, ControlUnit cu)
        {
            foreach (EBLObject EBLObject in Doc.FanPhaseFaults)
            {
                if (EBLObject.ParentControlUnit == cu)
                {
                    FanPhaseFaults.Add(EBLObject);
                }
            }
            FanPhaseFaults.Sort();

            uint id = 1;
            foreach (EBLObject EBLObject in FanPhaseFaults)
            {
                EBLObject.Id = id++;
            }
        }

        /// <summary>
        /// Takes every output group in the document without filtering by control unit, sorts them
        /// and assigns Ids 1, 2, 3… in sorted order.
        /// </summary>
        public void ArrangeOutputGroups(IDocument doc)
        {
            OutputGroups.AddRange(doc.OutputGroups);
            OutputGroups.Sort();
            UInt32 Id = 1;
            foreach (OutputGroup o in OutputGroups)
            {
                o.Id = Id++;
            }
        }

        /// <summary>
        /// Unlike the other Arrange methods, this one clears the list first, so each call replaces
        /// its contents. Ids start at the document's MinExternalTimeChannelId. For example, with a
        /// minimum of 10, three sorted channels get 10, 11 and 12.
        /// </summary>
        public void ArrangeExternalTimeChannels(ExternalTimeChannel[] TCL)
        {
            UInt32 Id = 0;
            ExternalTimeChannels.Clear();
            ExternalTimeChannels.AddRange(TCL);
            ExternalTimeChannels.Sort();
            foreach (ExternalTimeChannel TC in ExternalTimeChannels)
            {
                TC.Id = _Document.Constants.MinExternalTimeChannelId + Id++;
            }
        }

        /// <summary>
        /// Appends the control unit's faults to the caller's list and then numbers the whole list
        /// from 0. Entries already in EFS are therefore renumbered too, ahead of the new ones.
        /// </summary>
        public void InitExternalFaults(IDocument Doc, ControlUnit CU, List<ExternalFault> EFS)
        {
            foreach (ExternalFault o in Doc.ExternalFaults)
            {
                if (o.ParentControlUnit == CU)
                {
                    EFS.Add(o);
                }
            }

            Int32 i = 0;
            foreach (ExternalFault o in EFS)
            {
                o.SSDIndex = i++;
            }
        }

        /// <summary>
        /// Works the same way as InitExternalFaults: it appends the warnings of CU to TWS, then
        /// sets SSDIndex 0, 1, 2… over the whole list.
        /// </summary>
        public void InitTechnicalWarnings(IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS)
        {
            foreach (TechnicalWarning o in Doc.TechnicalWarnings)
            {
                if (o.ParentControlUnit == CU)
                {
                    TWS.Add(o);
                }
            }

            Int32 i = 0;
            foreach (TechnicalWarning o in TWS)
            {
                o.SSDIndex = i++;
            }
        }

        /// <summary>
        /// MLAR ids restart at 1 on every loop and follow the units' sequence numbers. Loop
        /// units flagged MLAR that are not IShortCircuitIsolator are left out.
        /// </summary>
        public void InitMLAR(IDocument Doc)
        {
            foreach (ControlUnit cu in Doc.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    // A new list per loop is what makes the numbering restart at 1 on each loop.
                    List<IShortCircuitIsolator> units = new List<IShortCircuitIsolator>();
                    foreach (LoopUnit u in l.LoopUnits)
                    {
                        if (u.MLAR && u is IShortCircuitIsolator)
                        {
                            units.Add(u as IShortCircuitIsolator);
                        }
                    }

                    // OrderBy is a stable sort, so units with equal sequence numbers keep their
                    // order in LoopUnits.
                    units = units.OrderBy(x => x.SequenceNumber).ToList();

                    // For example, isolators with sequence numbers 7, 3 and 5 get MLARId 3, 1 and
                    // 2 respectively.
                    int i = 1;
                    foreach (IShortCircuitIsolator u in units)
                    {
                        ((LoopUnit)u).MLARId = i++;
                    }
                }
            }
        }

        void Debug(object o)
        {
        }

        /// <summary>
        /// Returns the result of Tools.CRC16 unchanged.
        /// </summary>
        public UInt16 ComputeChecksum(Byte[] D, Int32 StartIndex, Int32 Length)
        {
            // The CRC covers Length bytes of D starting at StartIndex.
            UInt16 Checksum = Tools.CRC16(D, StartIndex, Length);
            // X4 prints four upper-case hex digits, so 0x1A2B appears as 1A2B.
            Debug(string.Format("Computed checksum: {0:X4}", (Int32)Checksum));
            return Checksum;
        }


        /// <summary>
        /// Month and Day are always written. A recurring holiday only sets the flag and leaves Year
        /// untouched. Otherwise Year keeps two digits, so 2031 is stored as 31. Recurring is never
        /// set to false here.
        /// </summary>
        protected void PutNationalHoliday(NationalHoliday N, ref SSD.V3_7_0.NationalHoliday h)
        {
            h.Month = (UInt16)N.Date.Month;
            h.Day = (UInt16)N.Date.Day;
            if (N.Recurring)
            {
                h.Recurring = true;
            }
            else
            {
                h.Year = (UInt16)(N.Date.Year % 100);
            }
        }

        /// <summary>
        /// Walks L and holidays in parallel from index 0, so holidays needs at least as many
        /// entries as L or an index exception is thrown.
        /// </summary>
        public void PutNationalHolidays(NationalHoliday[] L, ref SSD.V3_7_0.NationalHoliday[] holidays)
        {
            UInt32 index = 0;
            foreach (NationalHoliday o in L)
            {
                PutNationalHoliday(o, ref holidays[index++]);
            }
        }

        /// <summary>
        /// An Unspecified line writes only InputType 0 and leaves the other fields as they were. A
        /// line type outside the four cases leaves InputType unchanged but still gets the alarm
        /// point fields. Every specified line needs a non-null DETAlarmPoint.
        /// </summary>
        protected void PutDETLine(DETLine D, ref SSD.V3_7_0.ZoneLineInput ssd)
        {
            if (D.LineType == eDETLineType.Unspecified)
            {
                ssd.InputType = 0;
            }
            else
            {
                switch (D.LineType)
                {
                    case eDETLineType.AlarmWithResistor: ssd.InputType = 1; break;
                    case eDETLineType.AlarmSynchronous: ssd.InputType = 2; break;
                    case eDETLineType.FaultLineSupervised: ssd.InputType = 3; break;
                    case eDETLineType.FaultLineNotSupervised: ssd.InputType = 4; break;
                }
                // Uses the SSDIndex already given to the line's alarm point.
                ssd.AlarmPoint = (UInt32)D.DETAlarmPoint.SSDIndex;
                ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
                ssd.Delayed = D.DETAlarmPoint.Delayed;
            }
        }

        /// <summary>
        /// Writes the board as a 4580 with NMASTLoop 0. D.DETLines must hold at least eight lines,
        /// which map in order to zone line inputs 1 to 8.
        /// </summary>
        protected void PutDET4580(DET4580 D, ref ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (ushort)D.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (ushort)ExpansionBoardEBLOne.tType.DetectorExpansionBoard4580;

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
        /// Copies the SSDIndex of the first eight outputs, so R.Outputs must hold at least eight.
        /// Each index is cast to ushort, keeping only its low 16 bits.
        /// </summary>
        protected void PutRE4581(RE4581 R, ref ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (ushort)ExpansionBoardEBLOne.tType.ReleaseExpansionBoard4581;

            for (Int32 i = 0; i < 8; i++)
            {
                ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (ushort)R.Outputs[i].SSDIndex;
            }
        }

        /// <summary>
        /// Maps inputs 0 to 4 to Input1 to Input5, outputs 0 and 1 to the two voltage outputs and
        /// output 2 to the relay output. This needs at least five inputs and three outputs.
        /// </summary>
        protected void PutGFBP4583(GFBP4583 R, ref ExpansionBoardEBLOne ssd)
        {
            ssd.Address = (ushort)R.Id;
            ssd.NMASTLoop = 0;
            ssd.Type = (ushort)ExpansionBoardEBLOne.tType.GasDetectionExpansionBoard;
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
        /// Fills the SSD board array from slot 0 in collection order. index advances only when a
        /// board is a DET4580, RE4581 or GFBP4583.
        /// </summary>
        public void PutExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, ref ExpansionBoardEBLOne[] ssd)
        {
            // index for l.21-Card
            Int32 index = 0;
            foreach (ExpansionBoard b in Boards)
            {
                // Each board's name is written into the current slot before its type is checked,
                // truncated or padded to 40 units by PutString.
                PutString(UTF8, b.Name, ref ssd[index].Text, 40, true);

                // l.21.a - Look for boards
                if (b is DET4580)
                {
                    PutDET4580(b as DET4580, ref ssd[index++]);
                }
                else if (b is RE4581)
                {
                    PutRE4581(b as RE4581, ref ssd[index++]);
                }
                else if (b is GFBP4583)
                {
                    PutGFBP4583(b as GFBP4583, ref ssd[index++]);
                }
            }
        }

        /// <summary>
        /// Starts after the slots used by the control unit's expansion boards, so IO matrix boards
        /// follow them in the same array. For example, three expansion boards put the first IO
        /// matrix board in slot 3. Boards are taken loop by loop in order.
        /// </summary>
        public void PutIOMatrixBoards(StringConverter sc,ControlUnit CU,ref ExpansionBoardEBLOne[] ssd)
        {
            Int32 index = CU.ExpansionBoards.Count;
            foreach (Loop l in CU.Loops)
            {
                foreach (IOMatrixBoard B in l.IOMatrixBoards)
                {
                    PutIOMatrixBoard(sc,B, ref ssd[index++]);
                }
            }
        }


        /// <summary>
        /// Unlike the other board writers, NMASTLoop gets the parent loop's Id. The content layout
        /// depends on BoardType, and the name is written last with the caller's converter.
        /// </summary>
        public void PutIOMatrixBoard(StringConverter sc,IOMatrixBoard B, ref ExpansionBoardEBLOne ssd)
        {
            ssd.Type = IOMatrixBoardTypeToSSDType(B);
            ssd.Address = (ushort)B.Id;
            ssd.NMASTLoop = (ushort)B.Parent.Id;

            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                // The as cast yields null if Device is not the matching type, and the next access
                // then throws. A Generic board therefore needs an IOMatrixBoardGeneric device.
                IOMatrixBoardGeneric P = B.Device as IOMatrixBoardGeneric;

                ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput;

                for (int i = 0; i < P.Outputs.Count; i++)
                {
                    // Each output goes into the slot given by its own Id, not by its position in
                    // the list. Inputs below work the same way.
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[(int)P.Outputs[i].Id] = (ushort)P.Outputs[i].SSDIndex;
                }

                for (int i = 0; i < P.Inputs.Count; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[(int)P.Inputs[i].Id] = (ushort)P.Inputs[i].SSDIndex;
                }
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                IOMatrixBoardFanControl P = B.Device as IOMatrixBoardFanControl;
                ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                for (int i = 0; i < P.FanControls.Count; i++)
                {
                    // Each fan slot is chosen by the fan control's Id and holds its system-wide
                    // fan control id.
                    ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[(int)P.FanControls[i].Id] = P.FanControls[i].SystemGlobalFanControlId;
                }
            }
            else   //ZONA
            {
                IOMatrixBoardZoneControl P = B.Device as IOMatrixBoardZoneControl;
                ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput;
                // Always copies exactly 16 zones, so P.Zones needs at least 16 entries.
                for (int i = 0; i < 16; i++)
                {
                    ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (ushort)P.Zones[i];
                }
            }

            PutString(sc, B.Name, ref ssd.Text, 40, true);
        }

        /// <summary>
        /// Any board type other than Generic or FanControl maps to zone control, which matches the
        /// final else in PutIOMatrixBoard.
        /// </summary>
        protected UInt16 IOMatrixBoardTypeToSSDType(IOMatrixBoard B)
        {
            if (B.BoardType == IOMatrixBoard.eBoardType.Generic)
            {
                return (UInt16)ExpansionBoardEBLOne.tType.IOMatrixExpansionBoardGeneric;
            }
            else if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                return (UInt16)ExpansionBoardEBLOne.tType.IOMatrixExpansionBoardFanControl;
            }
            else
            {
                return (UInt16)ExpansionBoardEBLOne.tType.IOMatrixExpansionBoardZoneControl;
            }
        }

        /// <summary>
        /// Writes only for control unit numbers 0 to 29, and larger numbers are ignored. Type is
        /// cast to Byte, keeping its low 8 bits, so 300 is stored as 44.
        /// </summary>
        public void SetControlUnitType(UInt32 CU, ref Byte[] arr, Int32 Type)
        {
            if (CU < 30)
            {
                arr[CU] = (Byte)Type;
            }
        }

        /// <summary>
        /// Each of the three time channel references is written as its Id, or as 0 when absent. The
        /// free text is limited to 40 units.
        /// </summary>
        protected void PutAlarmPoint(AlarmPoint theAlarmPoint, ref SSD.V3_7_0.AlarmPoint SSDAP, StringConverter theStringConverter)
        {
            SSDAP.Address = theAlarmPoint.Address;
            SSDAP.Zone = theAlarmPoint.Zone;
            SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
            SSDAP.Delayed = theAlarmPoint.Delayed;
            SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
            // Always written as false, whatever the source alarm point holds.
            SSDAP.HausAlarm = false;
            SSDAP.AlarmSource = (UInt16)theAlarmPoint.AlarmSource;
            SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;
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
                SSDAP.DependentTimeChannel = (UInt16)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
            }
            else
            {
                SSDAP.DependentTimeChannel = 0;
            }
            PutString(theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true);
        }

        /// <summary>
        /// Reads the AlarmPoints field, not an argument, and numbers points from the shared
        /// AlarmPointIndex.
        /// </summary>
        public void PutAlarmPoints(StringConverter theStringConverter, ref SSD.V3_7_0.AlarmPoint[] ssdaps)
        {

            foreach (AlarmPoint theAlarmPoint in AlarmPoints)
            {
                // SSDIndex is assigned even when the array is full, so references to the point
                // stay numbered.
                theAlarmPoint.SSDIndex = AlarmPointIndex;
                // Points beyond the array end are counted but not written. With an array of length
                // 2 and three points, the third gets SSDIndex 2 and no SSD entry.
                if (AlarmPointIndex < ssdaps.Length)
                {
                    PutAlarmPoint(theAlarmPoint, ref ssdaps[AlarmPointIndex], theStringConverter);
                }
                AlarmPointIndex++;
            }
        }

        /// <summary>
        /// Must run after PutAlarmPoints, because it copies indexes that PutAlarmPoints assigns.
        /// Pre-alarm points with no match keep their previous SSDIndex.
        /// </summary>
        protected void UpdatePreAlarmPointSSDIndexes(List<AlarmPoint> PreAPS)
        {
            foreach (AlarmPoint preAP in PreAPS)
            {
                AlarmPoint refAP = null;
                foreach (AlarmPoint AP in AlarmPoints)
                {
                    // A match needs both Zone and Address to be equal. The first matching alarm
                    // point wins, and the search is linear over AlarmPoints for each pre-alarm
                    // point.
                    if (preAP.Zone == AP.Zone && preAP.Address == AP.Address)
                    {
                        refAP = AP;
                        break;
                    }
                }
                if (refAP != null)
                {
                    preAP.SSDIndex = refAP.SSDIndex;
                }
            }
        }

        /// <summary>
        /// FaultNumber is the fault's Id plus one, so Id 0 is written as 1. ssdfaults needs at
        /// least as many entries as the list.
        /// </summary>
        public void PutExternalFaults(List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref SSD.V3_7_0.ExternalFault[] ssdfaults)
        {
            UInt32 index = 0;
            foreach (ExternalFault F in ExternalFaults)
            {
                ssdfaults[index].FaultNumber = (UInt16)(F.Id + 1);
                PutString(theStringConverter, F.Text, ref ssdfaults[index].Text, 40, true);
                index++;
            }
        }

        /// <summary>
        /// Same layout as PutExternalFaults: the number is Id plus one and the text is limited to
        /// 40 units. The three flags are copied as they are.
        /// </summary>
        public void PutTechnicalWarnings(List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref SSD.V3_7_0.TechnicalWarning[] ssdtw)
        {
            UInt32 index = 0;
            foreach (TechnicalWarning TW in TechnicalWarnings)
            {
                ssdtw[index].TechnicalWarningNumber = (UInt16)(TW.Id + 1);
                PutString(theStringConverter, TW.Text, ref ssdtw[index].Text, 40, true);
                ssdtw[index].DisplayOnMainScreen = TW.DisplayOnMainScreen;
                ssdtw[index].Latched = TW.Latched;
                ssdtw[index].Buzzer = TW.Buzzer;
                index++;
            }
        }

        /// <summary>
        /// Writes the name and type and sets Parameter1 according to the input type. Parameter0 is
        /// written only for activate-output inputs. Types not listed below leave both parameters
        /// unchanged.
        /// </summary>
        public void PutInput(Input theInput, ref SSD.V3_7_0.GeneralInputEBLOne ssdinp)
        {
            PutString(UTF8, theInput.Name, ref ssdinp.Text, 40, true);
            ssdinp.Type = (UInt16)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            // Inputs that are not SupervisedInput leave both supervision fields unchanged.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }
            //N.B. these types can be configured from BLU as well as FST-E
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                // Writes the trigger's SSDIndex, so the trigger must already be numbered. 0 is
                // written when there is none.
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == Input.TypeInterlockingInput)
            {
                // Holds the value ArrangeInterlockingCombinations copied onto this input when
                // renumbering was requested.
                ssdinp.Parameter1 = (UInt16)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == Input.TypeExternalTimeChannelInput)
            {
                // Like the AlarmPoint branch, 0 is written when no trigger is set.
                ssdinp.Parameter1 = (UInt16)(theInput.Trigger?.Id ?? 0);    //Note this is not a unique output ID; it is just a counter both the EBLGen1SSD and EBLOneSSD generated, so it is valid
            }
            else if (theInput.Type.Id == Input.TypeActivateOutputInput)
            {
                // Type 19 - VistaPro
                TriggerActivateOutput t = theInput.Trigger as TriggerActivateOutput;
                // Requires the trigger to be a TriggerActivateOutput whose selected output's
                // parent is a LoopUnit, otherwise a null reference is dereferenced.
                LoopUnit p = t.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (UInt16)t.SelectedOutput.Id;
                // Packs the unit Id into the low bits, the loop Id from bit 8 and the control unit
                // Id from bit 10. For example, unit 5 on loop 1 of control unit 2 gives 5 + 256 +
                // 2048 = 2309. The fields do not overlap only while the unit Id is below 256 and
                // the loop Id below 4.
                ssdinp.Parameter1 = (UInt16)(p.Id | p.Parent.Id << 8 | p.ParentControlUnit.Id << 10);
            }
            else if (theInput.Type.Id == Input.TypeExternalProgrammableTextFaultInput)
            {
                if (theInput.Trigger != null)
                {
                    // Uses the same Id plus one numbering that PutExternalFaults writes as
                    // FaultNumber.
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);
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
                    ssdinp.Parameter1 = (UInt16)(theInput.Trigger.Id + 1);         ////Same like Type 9, see blutrap.bas 1,121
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
                    // The trigger's Tag must be a FanControl, otherwise the as cast yields null
                    // and the next line throws.
                    FanControl l = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 =  l.SystemGlobalFanControlId;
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
                    // Unlike the fault types above, this writes the trigger's Id without adding
                    // one.
                    ssdinp.Parameter1 = (UInt16)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
        }

        /// <summary>
        /// Fills ssdinp from slot 0 in list order, so the array needs at least as many entries as
        /// Inputs.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSD.V3_7_0.GeneralInputEBLOne[] ssdinp)
        {
            UInt32 index = 0;
            foreach (Input theInput in Inputs)
            {
                PutInput(theInput, ref ssdinp[index++]);
            }
        }
    }
}
