/*
 * Builds the SSD image for one control unit from a whole document. WriteSSD first filters the
 * document's inputs, outputs and alarm and pre-alarm points down to those whose parent is the
 * given control unit, then sorts them and numbers them. It then calls a fixed sequence of Put
 * methods, each filling one part of _SSD. Zone and group lists held as text such as "1,4-6" are
 * parsed into per-zone byte tables. The checksum is computed last, over the serialized bytes, and
 * the method returns false only when the backup archive does not fit its area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BRARINIA.ZENRELIA.SSD;
using Constants = BRARINIA.ZENRELIA.Constants;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD.V3_5_0;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        #region Interface Members

        /// <summary>
        /// The Arrange and Init calls must come before the Put calls, because they fill the
        /// filtered lists and set SSDIndex values on inputs and outputs. Algorithms, time channels,
        /// output signal periods, external faults and technical warnings are taken from the whole
        /// document, not filtered by control unit.
        /// </summary>
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {

            // Stays true unless the zipped backup is larger than the backup area.
            bool success = true;
            _Document = Doc;
            _ControlUnit = CU;

            // Filter lists of Document objects by parent control unit
            Algorithms.AddRange(_Document.Algorithms.ToArray());


            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            // Sorts this unit's inputs and outputs by EBLAddress and gives them SSD indexes. When
            // fRenumberInterlockingId is set, it also resets each output's InterlockingIndex
            // before interlocking combinations are arranged.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());
            // Internal channels come first, then external ones. The combined list is passed to
            // both PutOutputGroups and PutOutputs.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());


            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);

            AlarmPoints.Sort(); // must do this so that the indexes are placed in the index table in the correct order
            AlarmPointIndex = 0; // first is at 0

            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

            // Refreshes consumption records for every control unit in the document, not only the
            // one being written.
            UpdateConsumption();
        
            // Write Algorithms
            this.PutAlgorithms(this.Algorithms, ref this._SSD.System.Algorithms, theStringConverter);

            // Write AlarmPoints
            this.PutAlarmPoints(theStringConverter, ref this._SSD.AlarmPoints);
            this.UpdatePreAlarmPointSSDIndexes(this.PreAlarmPoints);

            // Write External Faults
            this.PutExternalFaults(this.ExternalFaults, theStringConverter, ref this._SSD.ExternalFaults);

            // Write Technical Warnings
            this.PutTechnicalWarnings(this.TechnicalWarnings, theStringConverter, ref this._SSD.TechnicalWarnings);

            // Write Inputs
            this.PutInputs(this.Inputs, ref this._SSD.Inputs);

            //Write Output Signal Periods
            this.PutOutputSignalPeriods(this.OutputSignalPeriods, ref this._SSD.OutputSignalPeriods);


            //Write OutputGroups
            this.PutOutputGroups(ref _SSD.ControlGroups, ref _SSD.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings);

            // Write Outputs
            PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Outputs, ref _SSD.ControlExpressions);


            this.PutHaspId(this._ControlUnit.HaspId, ref this._SSD.DownloadInformation);

            // The same index i addresses both _ControlUnit.Loops and _SSD.Loops, so both must hold
            // at least NumberOfLoopsPerControlUnit entries.
            for (int i = 0; i < Doc.Constants.NumberOfLoopsPerControlUnit; i++)
            {
                this.PutLoop(_ControlUnit.Loops[i], ref this._SSD.Loops[i]);
            }

            // Every slot is first set to 0, then the second loop overwrites the slots of units
            // present in the document with 1. For example, with units 0 and 2 in the document,
            // slots 0 and 2 end up as 1 and all others as 0.
            for (uint i = 0; i < Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                this.SetControlUnitType(i, ref this._SSD.System.ControlUnits, 0);
            }
            foreach (ControlUnit CUnit in Doc.ControlUnits)
            {
                this.SetControlUnitType(CUnit.Id, ref this._SSD.System.ControlUnits, 1);
            }

            // Each of the four flags is true when GetNumberOfInputs returns a nonzero count for
            // the argument 8, 15, 18 or 17, in that order.
            PutSystem(ref this._SSD.System,
                ref this._SSD.LCDBottomRow.Text,
                _Document.FireAlarmSystem,
                _Document.GetNumberOfInputs(8) != 0,
                _Document.GetNumberOfInputs(15) != 0,
                _Document.GetNumberOfInputs(18) != 0,
                _Document.GetNumberOfInputs(17) != 0,
                theStringConverter);

            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies,
                ref this._SSD.System.ZoneDependency);

            PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups,
                ref this._SSD.System.ZoneGroups);

            PutZones(_Document.Zones, ref this._SSD.Zones);

            PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.System.Users);

            this.PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref this._SSD.H5A4String.Text, ref this._SSD.DownloadInformation);

            this.PutEBLWinData(_Document, _ControlUnit, ref this._SSD.EBLWinData);

            this.PutControlUnit(_ControlUnit, theStringConverter, ref this._SSD.ControlUnit);

            this.PutTimeChannels(InternalTimeChannels, ref this._SSD.System.TimeChannels);

            NationalHoliday[] NatlHolidayList;
            // The list is built relative to the current clock and capped at
            // MaxNumberOfNationalHolidays, so the same document can produce different holiday data
            // on different runs.
            NatlHolidayList = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);

            this.PutNationalHolidays(NatlHolidayList, ref this._SSD.System.NationalHolidays);

            this.PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref this._SSD.Interlockings);

            this.PutIOMatrixBoards(theStringConverter, _ControlUnit, ref this._SSD.ExpansionBoards);

            this.PutDisplayUnits(_ControlUnit.DisplayUnits, ref this._SSD.DisplayUnits.Units);

            // if there is 2 display units and there is no display unit redundancy 
            if (!_ControlUnit.DisplayUnitRedundancy && _ControlUnit is G3ControlUnitWithMB5012)
            {
                // Without this branch, Units2 keeps whatever it already held.
                PutDisplayUnits(_ControlUnit.DisplayUnits2, ref _SSD.DisplayUnits.Units2);
            }

            this.PutVersion(350, ref this._SSD.Version);

            this.PutConvention((ushort)theConvention.SSDConstant, ref this._SSD.Convention);

            this.PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit,
                ref this._SSD.ZoneAddressTechNoTable.ZAtoTN, ref this._SSD.ZoneAddressTechNoTable.ZoneAddressSize,
                ref this._SSD.ZoneAddressTechNoTable.TNtoZA, ref this._SSD.ZoneAddressTechNoTable.TechnicalNumberSize);

            // if we are supposed to fill the backup up we do.  Else we just clear the backup area
            if (DownloadSSDBackup == true)
            {
                byte[] bytes;
                // If the archive is too large, success becomes false and the Data area is left as
                // it was, not cleared.
                bytes = _Document.Zip(_ControlUnit);

                if (bytes.Length <= Constants.Instance.SizeOfBackupArea)
                {
                    this.PutBackupData(bytes, ref this._SSD.Data);
                }
                else
                {
                    success = false;
                }
            }
            else
            {
                // Zeroes the whole backup area.
                Array.Clear(this._SSD.Data, 0, this._SSD.Data.Length);
            }
            // The checksum covers every byte except the last two, which hold the checksum itself.
            // This must stay the final write, because any field changed afterwards would not match
            // the stored checksum.
            byte[] ssdbytes = this.SSD.ToBytes();
            ushort checksum = this.ComputeChecksum(ssdbytes, 0, ssdbytes.Length - 2);
            this.SetChecksum(checksum, ref this._SSD.checksum);

            return (success);
        }
        /// <summary>
        /// Calls GetRecords on the consumption object of each control unit, each of its loops, and
        /// each Repeater4585 loop unit in those loops.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (ControlUnit CU in _Document.ControlUnits)
            {
                CU.Consumption.GetRecords(CU);

                foreach (Loop L in CU.Loops)
                {
                    L.Consumption.GetRecords((ILoop)L);

                    foreach (LoopUnit LU in L.LoopUnits)
                    {
                        // Only Repeater4585 units have their own consumption refreshed here,
                        // passing the repeater cast to ILoop.
                        if (LU is Repeater4585)
                        {
                            Repeater4585 r4585 = LU as Repeater4585;
                            r4585.Consumption.GetRecords((ILoop)r4585);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty string stores 0. Any other value must be a decimal number that fits in a uint;
        /// otherwise uint.Parse throws, and a null string throws ArgumentNullException.
        /// </summary>
        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            if (p == String.Empty)
            {
                ssd.HWLockSerialNumber = 0;
            }
            else
            {
                ssd.HWLockSerialNumber = uint.Parse(p);
            }
        }

        /// <summary>
        /// Splits on commas, skipping empty pieces such as the one between ",,". A piece like "4-6"
        /// sets ssd[4], ssd[5] and ssd[6] to Group, and a piece like "9" sets ssd[9]. Zone numbers
        /// are used directly as array indexes. A range whose start is greater than its end writes
        /// nothing.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            string[] ZoneSplit = Zones.Split(',');

            foreach (string zone in ZoneSplit)
            {
                if (zone != String.Empty)
                {
                    string[] rangesplit = zone.Split('-');
                    // A piece like "1-2-3" also takes this branch, and only its first two numbers
                    // are used.
                    if (rangesplit.Length > 1)
                    {
                        int start = int.Parse(rangesplit[0]);
                        int end = int.Parse(rangesplit[1]);
                        for (int i = start; i <= end; i ++)
                        {
                            ssd[i] = (byte)Group;
                        }
                    }
                    else if (rangesplit.Length == 1)
                    {
                        int n = int.Parse(rangesplit[0]);
                        ssd[n] = (byte)Group;
                    }
                }
            }
        }

        /// <summary>
        /// The group number is the list position plus one, so L[0] becomes group 1. A zone named in
        /// several groups keeps the number of the last group that names it.
        /// </summary>
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
            }
        }

        #region Zone SSD Methods

        /// <summary>
        /// Zones are stored in collection order into consecutive slots starting at 0, so ssd must
        /// have at least as many elements as there are zones.
        /// </summary>
        public void PutZones(BRARINIA.ZENRELIA.Data.Units.ZoneCollection zones, ref ZoneSSD[] ssd)
        {
            int i = 0;
            foreach (AlarmZone zone in zones)
            {
                this.PutZone(zone, ref ssd[i++]);
            }
        }

        private void PutZone(AlarmZone z, ref ZoneSSD ssd)
        {
            ssd.Zone = (ushort)z.Zone;
            // Uses the UTF8 converter member instead of a caller-supplied StringConverter, unlike
            // PutUser.
            this.PutString(UTF8, z.Name, ref ssd.Text, 40, true);
        }

        /// <summary>
        /// Parses the same comma-and-range syntax as PutTwoZoneDependencyGroup, but first returns
        /// without writing when Zones is null, empty or only whitespace.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {

            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                string[] ZoneSplit = zg.Zones.Split(',');

                foreach (string zone in ZoneSplit)
                {
                    if (zone != String.Empty)
                    {
                        string[] rangesplit = zone.Split('-');
                        if (rangesplit.Length > 1)
                        {
                            int start = int.Parse(rangesplit[0]);
                            int end = int.Parse(rangesplit[1]);
                            for (int i = start; i <= end; i++)
                            {
                                ssd[i] = (byte)Group;
                            }
                        }
                        else if (rangesplit.Length == 1)
                        {
                            int n = int.Parse(rangesplit[0]);
                            ssd[n] = (byte)Group;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Group numbers here are also one-based list positions, with later groups overwriting
        /// earlier ones for a shared zone.
        /// </summary>
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i] , ref ssd);
            }
        }

        #endregion


        #region User Section SSD Methods

        /// <summary>
        /// User i goes into ssdusers[i], so the array must hold at least users.Count entries.
        /// </summary>
        protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref User[] ssdusers)
        {
            for (int i = 0; i < users.Count; i++)
            {
                PutUser(theStringConverter, users[i], ref ssdusers[i]);
            }
        }

        protected void PutUser(StringConverter theStringConverter, UserData user, ref User ssduser)
        {
            this.PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            this.PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
            // A user with EBL access must have a purely numeric password that fits a uint. Users
            // without EBL access get a fixed constant instead of their own password.
            if (user.AccessEBL)
            {
                ssduser.Password = uint.Parse(user.Password);
            }
            else
            {
                ssduser.Password = 87654321;
            }

            // Each access level selects three consecutive entries of _AccessCodes. For example,
            // ServicePersonnel uses indexes 6, 7 and 8. A level not listed here leaves Access1 to
            // Access3 unchanged.
            switch (user.AccessLevel)
            {
                case UserData.AccessType.InformationOnly:
                    ssduser.Access1 = _AccessCodes[0];
                    ssduser.Access2 = _AccessCodes[1];
                    ssduser.Access3 = _AccessCodes[2];
                    break;
                case UserData.AccessType.BuildingOfficer:
                    ssduser.Access1 = _AccessCodes[3];
                    ssduser.Access2 = _AccessCodes[4];
                    ssduser.Access3 = _AccessCodes[5];
                    break;
                case UserData.AccessType.ServicePersonnel:
                    ssduser.Access1 = _AccessCodes[6];
                    ssduser.Access2 = _AccessCodes[7];
                    ssduser.Access3 = _AccessCodes[8];
                    break;
            }

            // Convert.ToByte on a bool stores 1 for true and 0 for false.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        #endregion


        #region Arrange Members

        /// <summary>
        /// Adds points whose ParentControlUnit compares equal to CU with ==, then sorts both lists
        /// with AlarmPoint's default ordering. The lists are appended to, not cleared, before
        /// filling.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint al in Doc.AlarmPoints)
            {
                if (al.ParentControlUnit == CU)
                {
                    this.AlarmPoints.Add(al);
                }
            }
            foreach (AlarmPoint al in Doc.PreAlarmPoints)
            {
                if (al.ParentControlUnit == CU)
                {
                    this.PreAlarmPoints.Add(al);
                }
            }
            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Inputs get consecutive indexes from 0 in EBLAddress order. Outputs get consecutive
        /// indexes only when used, and unused ones get -1. For example, used, unused and used
        /// outputs at rising addresses get 0, -1 and 1.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            int i;
            foreach (Input l in Doc.Inputs)
            {
                if (l.ParentControlUnit == CU)
                {
                    this.Inputs.Add(l);
                }
            }
            foreach (Output l in Doc.Outputs)
            {
                if (l.ParentControlUnit == CU)
                {
                    this.Outputs.Add(l);
                }
            }
            this.Inputs.Sort(new InputComparer());
            this.Outputs.Sort(new OutputComparer());

            // Renumber the inputs
            i = 0;
            foreach (Input L in this.Inputs)
            {
                L.SSDIndex = i++;
            }

            // Renumber the outputs
            i = 0;
            foreach (Output L in this.Outputs)
            {
                if (fRenumberInterlockingId == true)
                {
                    L.InterlockingIndex = 1023;
                }
                if (L.IsUsed == true)
                {
                    L.SSDIndex = (int)i++;
                }
                else
                {
                    L.SSDIndex = -1; // Unused outputs have a -1 SSD index
                }
            }
        }
        #endregion

        /// <summary>
        /// Calls GetSSD on every access; WriteSSD reads it once to serialize for the checksum.
        /// </summary>
        public ISSD SSD
        {
            get { return this.GetSSD(); }
        }
        #endregion


        /// <summary>
        /// Orders inputs by ascending EBLAddress. List.Sort is not stable, so inputs with equal
        /// addresses may end up in any relative order.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            #region IComparer<Input> Members

            int IComparer<Input>.Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }

            #endregion
        }
        /// <summary>
        /// Orders outputs by ascending EBLAddress, as InputComparer does for inputs.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            #region IComparer<Output> Members

            int IComparer<Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }

            #endregion
        }
    }
}
