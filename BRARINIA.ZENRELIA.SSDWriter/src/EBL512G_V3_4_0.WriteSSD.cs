/*
 * Builds the binary setup image for one control unit of a document. WriteSSD first gathers that
 * unit's algorithms, inputs, outputs, alarm points, time channels, faults and warnings into the
 * writer's lists and assigns their SSD indexes. It then refreshes consumption records and calls a
 * fixed series of Put methods that fill the blocks of _SSD, optionally stores a zipped backup, and
 * ends by writing a checksum over the serialized bytes. The Arrange and Init calls come before the
 * Put calls because the Put calls read the lists they fill. A second class fills a loop tester's
 * production record with serial number, calibration values, dates and a checksum.
 */
using BRARINIA.ZENRELIA.SSD;

using CU = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using Input = BRARINIA.ZENRELIA.Data.Units.Input;
using Output = BRARINIA.ZENRELIA.Data.Units.Output;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ExternalFault = BRARINIA.ZENRELIA.Data.Units.ExternalFault;
using TechnicalWarning = BRARINIA.ZENRELIA.Data.Units.TechnicalWarning;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using InternalTimeChannel = BRARINIA.ZENRELIA.Data.Units.InternalTimeChannel;
using ExternalTimeChannel = BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using IntCmb = BRARINIA.ZENRELIA.Data.Units.InterlockingCombination;
using CSSDWriter_EBL432_EBL512_v3_4_0 = BRARINIA.ZENRELIA.SSDWriter.EBL512G_V3_4_0;
using BRARINIA.ZENRELIA.SSDWriter;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Returns false in one case only: backup is enabled and the zipped document is larger than
        /// the backup area. Even then, every other block and the checksum are still written. Parse
        /// errors from the helpers below propagate as exceptions.
        /// </summary>
        public virtual bool WriteSSD(BRARINIA.ZENRELIA.Data.IDocument Doc, CU CU, bool fordownload, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, BRARINIA.ZENRELIA.Data.Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            _ControlUnit = CU;

            // These three lists are copied from the whole document and are not filtered by control
            // unit, unlike the inputs, outputs and alarm points arranged next.
            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            // Keeps only this unit's inputs and outputs and numbers them. With the renumber flag
            // set, each output's interlocking index is also reset here, before
            // ArrangeInterlockingCombinations receives the same flag.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

            // The combined list holds internal channels first, then external ones. It is passed to
            // both PutOutputGroups and PutOutputs.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());

            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);

            // Sorted again after the Init steps, and the index is reset to 0, before
            // PutAlarmPoints runs.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;

            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

            UpdateConsumption();

            bool fOk = true;

            PutAlgorithms(Algorithms, ref _SSD.Block1.System.Algorithms, theStringConverter);
            PutAlarmPoints(theStringConverter, ref _SSD.Block2.AlarmPoints, ref _SSD.Block3.AlarmPoints);
            // Runs right after PutAlarmPoints, so the pre-alarm point indexes are updated once
            // alarm points have been placed.
            UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);
            PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.Block1.ExternalFaults);
            PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.Block4.TechnicalWarnings);
            PutInputs(Inputs, ref _SSD.Block1.Inputs);
            PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.Block1.OutputSignalPeriods);
            PutOutputGroups(ref _SSD.Block1.ControlGroups, ref _SSD.Block4.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, theStringConverter);
            PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Block1.Outputs, ref _SSD.Block3.ControlExpressions);
            PutHaspId(_ControlUnit.HaspId, ref _SSD.Block1.DownloadInformation);
            // The loop count comes from the document constants, so _ControlUnit.Loops must have at
            // least that many entries.
            for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; i++)
            {
                PutLoop(_ControlUnit.Loops[i], ref _SSD.Block1.Loops[i]);
            }

            // All control unit slots are first set to 0; the next loop then sets 1 for each unit
            // present. For example, with units 0 and 3 in the document, only slots 0 and 3 end up
            // as 1.
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
            {
                SetControlUnitType(i, ref _SSD.Block1.System.ControlUnits, 0);
            }

            foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in _Document.ControlUnits)
            {
                SetControlUnitType(cu.Id, ref _SSD.Block1.System.ControlUnits, 1);
            }

            // The four flags are true when GetNumberOfInputs returns a nonzero count for the given
            // argument.
            PutSystem(ref _SSD.Block1.System, ref _SSD.Block1.LCDBottomRow.Text,
                _Document.FireAlarmSystem, 
                _Document.GetNumberOfInputs(8) != 0, 
                _Document.GetNumberOfInputs(15) != 0, 
                _Document.GetNumberOfInputs(18) != 0, 
                _Document.GetNumberOfInputs(17) != 0, 
                theStringConverter);
            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.Block1.System.ZoneDependency);
            PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.Block1.System.ZoneGroups);
            PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.Block1.System.Users);
            PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.Block1.H5A4String.Text, ref _SSD.Block1.DownloadInformation);
            PutEBLWinData(_Document, _ControlUnit, ref _SSD.Block1.EBLWinData);
            PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.Block1.ControlUnit);
            PutTimeChannels(InternalTimeChannels, ref _SSD.Block1.System.TimeChannels);
            // The holiday list is built relative to the clock at the moment of writing, so the
            // same document can produce different bytes on different days.
            BRARINIA.ZENRELIA.Data.Units.NationalHoliday[] theNationalHolidays = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, System.DateTime.Now);
            PutNationalHolidays(theNationalHolidays, ref _SSD.Block1.System.NationalHolidays);
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Block4.Interlockings);
            PutExpansionBoards(_ControlUnit.ExpansionBoards, ref _SSD.Block3.ExpansionBoards);
            PutIOMatrixBoards(_ControlUnit, ref _SSD.Block3.ExpansionBoards);
            PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.Block1.DisplayUnits.Units, ref _SSD.Block1.ControlGroups);
            // The second display unit set is written only when redundancy is off and the unit is a
            // G3ControlUnitWithMB5012. Both calls also receive the control groups array.
            if(!_ControlUnit.DisplayUnitRedundancy && _ControlUnit is BRARINIA.ZENRELIA.Data.Units.G3ControlUnitWithMB5012)
            {
                PutDisplayUnits(_ControlUnit.DisplayUnits2, ref _SSD.Block1.DisplayUnits.Units2, ref _SSD.Block1.ControlGroups);
            }
            PutVersion(340, ref _SSD.Block1.Version);
            PutConvention((ushort)theConvention.SSDConstant, ref _SSD.Block1.Convention);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, ref _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN, ref _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize, ref _SSD.Block1.ZoneAddressTechNoTable.TNtoZA, ref _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize);
            PutNetworkRingOrder(_Document.FireAlarmSystem.NetworkRingOrder, ref _SSD.Block1.NetworkRingOrder);
            // When the backup does not fit, Block5 data is left untouched and fOk becomes false.
            // When backup is off, the area is zeroed.
            if (DownloadSSDBackup)
            {
                var b = _Document.Zip(_ControlUnit);
                if (b.Length <= Constants.Instance.SizeOfBackupArea)
                {
                    PutBackupData(b, ref _SSD.Block5.Data);
                }
                else
                {
                    fOk = false;
                }
            }
            else
            {
                System.Array.Clear(_SSD.Block5.Data, 0, _SSD.Block5.Data.Length);
            }
            // Serialization goes through the virtual SSD property, while the checksum is stored
            // into _SSD. The checksum covers the range 0 to Length - 2.
            var byteSSD = SSD.ToBytes();

            var checksum = ComputeChecksum(byteSSD, 0, byteSSD.Length - 2);
            SetChecksum(checksum, ref _SSD.Block5.Checksum);

            return fOk;
        }

        /// <summary>
        /// Refreshes records for every control unit in the document, not only the one being
        /// written. This covers each unit's loops and any Repeater4585 loop units on them.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (CU cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop l in cu.Loops)
                {
                    l.Consumption.GetRecords(l);
                    foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in l.LoopUnits)
                    {
                        if (lu is BRARINIA.ZENRELIA.Data.Units.Repeater4585)
                        {
                            var r = lu as BRARINIA.ZENRELIA.Data.Units.Repeater4585;
                            r.Consumption.GetRecords(r);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty string writes 0. Any other value goes to UInt32.Parse, which throws on null, on
        /// non-numeric text, and on values above 4294967295.
        /// </summary>
        protected void PutHaspId(string p, ref SSD.V3_4_0.DownloadInformationSSD ssd)
        {
            if (p == string.Empty)
            {
                ssd.HWLockSerialNumber = 0;
            }
            else
            {
                ssd.HWLockSerialNumber = System.UInt32.Parse(p);
            }
        }

        /// <summary>
        /// Fills the input array using information in the Zone field
        /// </summary>
        /// <param name="Group">group number</param>
        /// <param name="Zones">string of all the zones separated by commas</param>
        /// <param name="ssd">reference to array to be filled</param>
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            // Example: Group 2 with "3,5-7" sets entries 3, 5, 6 and 7 to 2. Empty tokens such as
            // those from ",," are skipped. A range whose start exceeds its end writes nothing. In
            // "5-6-7" only the first two numbers are used. A zone beyond the array bounds throws
            // IndexOutOfRangeException. A null Zones string fails at Split.
            string[] zg = Zones.Split(',');

            foreach (string z in zg)
            {
                // check to see if empty
                if (z != string.Empty)
                {
                    // check if it is a range
                    string[] r = z.Split('-');
                    if (r.Length > 1)
                    {
                        int start = int.Parse(r[0]);
                        int end = int.Parse(r[1]);

                        for (int i = start; i <= end; i++)
                        {
                            ssd[i] = (byte)Group;
                        }
                    }
                    else if (r.Length > 0)
                    {
                        int zone = int.Parse(r[0]);
                        ssd[zone] = (byte)Group;
                    }
                }
            }
        }

        /// <summary>
        /// Group numbers are the list position plus one, so L[0] is group 1. A zone named in a
        /// later group overwrites an earlier one. Zones that are not named keep whatever value the
        /// array already held.
        /// </summary>
        protected void PutTwoZoneDependency(System.Collections.Generic.List<string> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
            }
        }
        /// <summary>
        /// The first 30 entries are set to 255, then overwritten by up to 30 parsed numbers. For
        /// example, numbers [3, 1, 2] give 3, 1, 2 followed by 27 entries of 255. Each number is
        /// cast to byte, and the array needs at least 30 entries.
        /// </summary>
        protected void PutNetworkRingOrder(string order, ref byte[] ssd)
        {
            List<int> numbers = Tools.GetIntsFromString(order);

            for (int i = 0; i < 30; i++)
            {
                ssd[i] = 255;
            }

            for (int i = 0; i < 30 && i < numbers.Count; i++)
            {
                ssd[i] = (byte)numbers[i];
            }
        }

        /// <summary>
        /// Parses the same way as PutTwoZoneDependencyGroup. A null or whitespace-only Zones string
        /// leaves the array unchanged.
        /// </summary>
        public void PutZoneGroup(int Group, BRARINIA.ZENRELIA.Data.Units.ZoneGroup zg, ref byte[] ssd)
        {
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                string[] zones = zg.Zones.Split(',');

                foreach (string z in zones)
                {
                    // check to see if empty
                    if (z != string.Empty)
                    {
                        // check if it is a range
                        string[] r = z.Split('-');
                        if (r.Length > 1)
                        {
                            int start = int.Parse(r[0]);
                            int end = int.Parse(r[1]);

                            for (int i = start; i <= end; i++)
                            {
                                ssd[i] = (byte)Group;
                            }
                        }
                        else if (r.Length > 0)
                        {
                            int zone = int.Parse(r[0]);
                            ssd[zone] = (byte)Group;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Group numbers are one-based list positions. Later groups overwrite earlier ones for any
        /// shared zone.
        /// </summary>
        protected void PutZoneGroups(System.ComponentModel.BindingList<BRARINIA.ZENRELIA.Data.Units.ZoneGroup> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i], ref ssd);
            }
        }

        /// <summary>
        /// Users are written by position, so ssdusers must be at least as long as users. Slots past
        /// users.Count keep their previous contents.
        /// </summary>
        protected void PutUserData(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, List<BRARINIA.ZENRELIA.Data.UserData> users, ref BRARINIA.ZENRELIA.SSD.V3_4_0.User[] ssdusers)
        {
            for (int i = 0; i < users.Count; i++)
            {
                PutUser(theStringConverter, users[i], ref ssdusers[i]);
            }
        }

        /// <summary>
        /// The name is limited to 40 and the initials to 4 in the PutString calls. The password is
        /// parsed as UInt32 only for users with EBL access; all others get the fixed value shown.
        /// Each access level takes three consecutive _AccessCodes entries: 0-2, 3-5 or 6-8. Any
        /// other level leaves Access1 to Access3 unchanged. Convert.ToByte turns the two flags into
        /// 1 or 0.
        /// </summary>
        protected void PutUser(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, BRARINIA.ZENRELIA.Data.UserData user, ref BRARINIA.ZENRELIA.SSD.V3_4_0.User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
            if (user.AccessEBL)
            {
                ssduser.Password = System.UInt32.Parse(user.Password);
            }
            else
            {
                ssduser.Password = 87654321;
            }

            switch (user.AccessLevel)
            {
                case BRARINIA.ZENRELIA.Data.UserData.AccessType.InformationOnly:
                    ssduser.Access1 = _AccessCodes[0];
                    ssduser.Access2 = _AccessCodes[1];
                    ssduser.Access3 = _AccessCodes[2];
                    break;
                case BRARINIA.ZENRELIA.Data.UserData.AccessType.BuildingOfficer:
                    ssduser.Access1 = _AccessCodes[3];
                    ssduser.Access2 = _AccessCodes[4];
                    ssduser.Access3 = _AccessCodes[5];
                    break;
                case BRARINIA.ZENRELIA.Data.UserData.AccessType.ServicePersonnel:
                    ssduser.Access1 = _AccessCodes[6];
                    ssduser.Access2 = _AccessCodes[7];
                    ssduser.Access3 = _AccessCodes[8];
                    break;
                default:
                    break;
            }
            ssduser.AccessToEBL = System.Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = System.Convert.ToByte(user.AccessWEB);
        }

        /// <summary>
        /// Selects the points whose ParentControlUnit compares equal to CU, then sorts both lists
        /// with the points' default ordering.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(BRARINIA.ZENRELIA.Data.IDocument Doc, CU CU)
        {
            foreach (AlarmPoint ap in Doc.AlarmPoints)
            {
                if (ap.ParentControlUnit == CU)
                {
                    AlarmPoints.Add(ap);
                }
            }
            foreach (AlarmPoint ap in Doc.PreAlarmPoints)
            {
                if (ap.ParentControlUnit == CU)
                {
                    PreAlarmPoints.Add(ap);
                }
            }
            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Inputs get consecutive indexes from 0 in EBLAddress order. Outputs are indexed the same
        /// way, but only used ones count, and unused ones get -1. For example, outputs at addresses
        /// A &lt; B &lt; C with B unused get 0, -1 and 1. With the renumber flag, every output's
        /// InterlockingIndex becomes 1023, used or not.
        /// </summary>
        private void ArrangeInputsAndOutputs(BRARINIA.ZENRELIA.Data.IDocument Doc, CU CU, bool fRenumberInterlockingId)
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

            int i = 0;
            foreach (Input I in Inputs)
            {
                I.SSDIndex = i++;
            }
            i = 0;
            foreach (Output O in Outputs)
            {
                if (fRenumberInterlockingId)
                {
                    O.InterlockingIndex = 1023;
                }
                if (O.IsUsed)
                {
                    O.SSDIndex = i++;
                }
                else
                {
                    O.SSDIndex = -1;
                }
            }
        }

        /// <summary>
        /// Orders inputs by EBLAddress alone. List.Sort is not stable, so inputs with equal
        /// addresses may come out in any order.
        /// </summary>
        public class InputComparer : System.Collections.Generic.IComparer<Input>
        {
            int System.Collections.Generic.IComparer<Input>.Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Orders outputs by EBLAddress alone. Equal addresses have no fixed order after sorting.
        /// </summary>
        public class OutputComparer : System.Collections.Generic.IComparer<Output>
        {
            int System.Collections.Generic.IComparer<Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// An override that returns another object changes what WriteSSD serializes and checksums,
        /// while the Put calls still fill _SSD.
        /// </summary>
        protected virtual BRARINIA.ZENRELIA.SSD.ISSD GetSSD()
        {
            return _SSD;
        }
        public BRARINIA.ZENRELIA.SSD.ISSD SSD
        {
            get { return GetSSD(); }
        }
    }

}

namespace BRARINIA.ZENRELIA.SSDWriter
{
    /// <summary>
    /// Fills a ProductionSSD for a loop tester. Each overload finishes with the record's own
    /// checksum computation.
    /// </summary>
    public class LoopTesterProductionSSDWriter : IProductionSSDWriter
    {
        /// <summary>
        /// The year is kept as the year modulo 100, so a four-digit year keeps its last two digits.
        /// The other fields are cast to byte unchanged.
        /// </summary>
        private void ToDateAndTimeSSD(System.DateTime dt, ref BRARINIA.ZENRELIA.SSD.DateAndTimeSSD ssd)
        {
            ssd.Year = (byte)(dt.Year % 100);
            ssd.Month = (byte)dt.Month;
            ssd.Date = (byte)dt.Day;
            ssd.Hour = (byte)dt.Hour;
            ssd.Minute = (byte)dt.Minute;
            ssd.Second = (byte)dt.Second;
        }

        public void WriteSSD(ref BRARINIA.ZENRELIA.SSD.ProductionSSD ssd, string sn, int nTests, int nLoopUnits, BRARINIA.ZENRELIA.SSD.ProductionSSD.MainBoardType mbType, System.DateTime prodDate, List<System.DateTime> repDates)
        {
            // The counts are cast to ushort, so values above 65535 wrap. The serial number must
            // parse as UInt32, or an exception is thrown.
            ssd.NumberOfTest = (ushort)nTests;
            ssd.SerialNumber = System.UInt32.Parse(sn);
            ssd.MaxNoOfLoopUnits = (ushort)nLoopUnits;

            // Each reversed value is the 16-bit complement of its calibrated value: 65535 - 1105 =
            // 64430.
            ssd.CalibratedBatteryVoltage27V3 = 1105;
            ssd.ReversedCalibratedBatteryVoltage27V3 = 64430;

            ssd.CalibratedChargeVoltage27V3 = 1105;
            ssd.ReversedCalibratedChargeVoltage27V3 = 64430;
            ssd.ControlUnitId = 255;

            // Any main board type other than MainBoardType6 gives version 7. The short overload
            // below instead casts the enum value directly.
            if (mbType == BRARINIA.ZENRELIA.SSD.ProductionSSD.MainBoardType.MainBoardType6)
            {
                ssd.Version = 6;
            }
            else
            {
                ssd.Version = 7;
            }

            // Repair dates are cleared when no list is given; a given list fills the slots from the
            // first, in its order, like the production date.
            if (repDates == null)
            {
                // A null list clears exactly 10 slots. A given list writes only repDates.Count
                // slots and leaves the later ones as they were. A list longer than RepairDates
                // throws IndexOutOfRangeException.
                for (int i = 0; i < 10; i++)
                {
                    ssd.RepairDates[i].Year = ssd.RepairDates[i].Month = ssd.RepairDates[i].Date = ssd.RepairDates[i].Hour = ssd.RepairDates[i].Minute = ssd.RepairDates[i].Second = 0;
                }
            }
            else
            {
                for (int i = 0; i < repDates.Count; i++)
                {
                    ToDateAndTimeSSD(repDates[i], ref ssd.RepairDates[i]);
                }
            }

            ToDateAndTimeSSD(prodDate, ref ssd.ProductionDate);
            // The checksum is computed after every field is set, so any later field change would
            // leave it stale.
            ssd.ComputeChecksum();
        }

        /// <summary>
        /// Sets only the loop unit count, version, control unit id and checksum. Every other field,
        /// including serial number and dates, keeps its current value.
        /// </summary>
        public void WriteSSD(ref BRARINIA.ZENRELIA.SSD.ProductionSSD ssd, int nLoopUnits, BRARINIA.ZENRELIA.SSD.ProductionSSD.MainBoardType mbType)
        {
            ssd.MaxNoOfLoopUnits = (ushort)nLoopUnits;
            ssd.Version = (ushort)mbType;
            ssd.ControlUnitId = 255;
            ssd.ComputeChecksum();
        }
    }
}
