/*
 * Builds the SSD image for one control unit out of the document and stores it in the _SSD blocks,
 * returning false only when a requested zipped backup is too large to store. WriteSSD first
 * gathers this unit's objects into the class's shared lists and gives them their SSD indexes. It
 * then calls the Put methods one by one to fill Block1 to Block5, and computes the checksum last.
 * The Arrange steps have to run before the Put steps, because the Put steps read the SSDIndex
 * values and sorted lists that the Arrange steps leave behind. The helpers below convert
 * zone-group strings, user records and inputs and outputs into the byte arrays and structs of the
 * SSD.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using BRARINIA.ZENRELIA.Data;
using System.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Data.Units;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0 : ISSDWriter
    {
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU,
            bool fordownload, UnicodeCharacterTable.StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            // Store the document and unit in fields before anything else, because helpers such as
            // UpdateConsumption read _Document rather than taking it as a parameter.
            _Document = Doc;
            _ControlUnit = CU;

            // START PHASE 1: COLLECT AND RENUMBER ALL CU FUNCTION OBJECTS 
            // COLLECT DATA FROM DOCUMENT SO THAT ALL CU FUNCTION 
            // OBJECTS INITIALIZED WITH CORRECT INDEX
            Algorithms.AddRange(_Document.Algorithms.ToArray());
            // Internal time channels and output signal periods are taken from the whole document,
            // not filtered by control unit.
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            // arrange inputs and outputs of this control unit
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);

            // arrange interlocking combinations of this control unit
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);


            // arrange fan phase faults and INVALID_SIGNALs
            ArrangeFanPhaseFaults(_Document, CU);

            // arrange output group and zones of this control unit
            ArrangeOutputGroups(_Document);
            // END PHASE 1: COLLECT AND RENUMBER ALL CU FUNCTION OBJECTS 

            // START PHASE 2: INITIALISE SSD EXCEPT SOME FUNCTION OBJECT LISTS
            // ARRANGE ALARM POINTS, TECHNICAL WARNINGS, AND EXTERNAL FAULTS SO THAT SSD STORAGE
            // ORDER MATCHES USAGE ORDER IN CU Program ROM
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            // _AllTimeChannels holds the internal channels first and the external ones after them,
            // and PutOutputGroups and PutOutputs receive the list in that order.
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            // These fill the ExternalFaults and TechnicalWarnings lists for this unit only, while
            // _AllExternalFaults and _AllTechnicalWarnings above hold every entry in the document.
            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);

            // AlarmPointIndex is reset to zero here, after the sort and before PutAlarmPoints
            // writes Block2 and Block3.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;

            // The result is kept in a field and read by later steps instead of being passed as an
            // argument.
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

            // UPDATE CONSUMPTION AND MEASUREMENT OBJECTS
            UpdateConsumption();

            // Stays true unless the backup step below finds that the zipped document does not fit;
            // this value is what the method returns.
            bool fLargeBackupData = true;
            // write algorithms
            PutAlgorithms(Algorithms, ref _SSD.Block1.System.Algorithms, theStringConverter);

            // write alarm points and pre alarm points
            PutAlarmPoints(theStringConverter, ref _SSD.Block2.AlarmPoints, ref _SSD.Block3.AlarmPoints);
            UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);

            // write external faults and external zone numbers
            PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.Block1.ExternalFaults);

            // write technical warnings
            PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.Block4.TechnicalWarnings);
            // write inputs
            PutInputs(Inputs, ref _SSD.Block1.Inputs);

            // write output signal periods
            PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.Block1.OutputSignalPeriods);

            // write output groups
            PutOutputGroups(ref _SSD.Block1.ControlGroups, ref _SSD.Block4.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, theStringConverter);

            // write outputs
            PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings,
                ref _SSD.Block1.Outputs, ref _SSD.Block3.ControlExpressions);

            // write hasp-id
            PutHaspId(_ControlUnit.HaspId, ref _SSD.Block1.DownloadInformation);

            // write loops
            for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; i++)
            {
                // Reads Loops[i] for every i up to NumberOfLoopsPerControlUnit, so the unit must
                // have at least that many loops or the indexer fails.
                PutLoop(_ControlUnit.Loops[i], ref _SSD.Block1.Loops[i]);
            }


            // initialize control unit types to excluded
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; ++i)
            {
                // Every slot is first cleared to 0, then the next loop sets 1 for each control
                // unit in the document, so ids that are not in the document stay 0.
                SetControlUnitType(i, ref _SSD.Block1.System.ControlUnits, 0);
            }
            // set included control unit types
            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                // cu.Id is used directly as the slot number, so every id must be below
                // MaxNumberOfControlUnits.
                SetControlUnitType(cu.Id, ref _SSD.Block1.System.ControlUnits, 1);
            }
            // write system
            PutSystem(ref _SSD.Block1.System,
                      ref _SSD.Block1.LCDBottomRow.Text,
                      _Document.FireAlarmSystem,
                      _Document.GetNumberOfInputs(8) != 0,
                      _Document.GetNumberOfInputs(15) != 0,
                      _Document.GetNumberOfInputs(18) != 0,
                      _Document.GetNumberOfInputs(17) != 0, theStringConverter);

            // write 2 zone dependency groups
            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.Block1.System.ZoneDependency);

            // write zone groups
            PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.Block1.System.ZoneGroups);

            // write users
            PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.Block1.System.Users);

            // write download information
            PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.Block1.H5A4String.Text, ref _SSD.Block1.DownloadInformation);

            // write EBL windata
            PutEBLWinData(_Document, _ControlUnit, ref _SSD.Block1.EBLWinData);

            // write control unit
            PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.Block1.ControlUnit);

            // write time channels
            PutTimeChannels(InternalTimeChannels, ref _SSD.Block1.System.TimeChannels);

            // write national holidays
            NationalHoliday[] today = _Document.GetUpToDateList(
                _Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
            // The list is built from DateTime.Now, so the holidays written depend on the day the
            // SSD is produced.
            PutNationalHolidays(today, ref _SSD.Block1.System.NationalHolidays);

            // write interlocking combinations
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Block4.Interlockings);

            // write expansion boards
            PutExpansionBoards(_ControlUnit.ExpansionBoards, ref _SSD.Block3.ExpansionBoards);

            // write IO matrix boards
            PutIOMatrixBoards(_ControlUnit, ref _SSD.Block3.ExpansionBoards);

            // write display units
            PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.Block1.DisplayUnits.Units,
                ref _SSD.Block1.ControlGroups);

            // write display unit redendancy units
            if (!_ControlUnit.DisplayUnitRedundancy)
            {
                // Units2 is written only when redundancy is off and the unit is a
                // G3ControlUnitWithMB5012; otherwise Units2 is left untouched.
                if (_ControlUnit is G3ControlUnitWithMB5012)
                    PutDisplayUnits(_ControlUnit.DisplayUnits2, ref _SSD.Block1.DisplayUnits.Units2,
                                    ref _SSD.Block1.ControlGroups);
            }

            // write version number
            PutVersion(370, ref _SSD.Block1.Version);

            // write convention
            PutConvention((UInt16)theConvention.SSDConstant, ref _SSD.Block1.Convention);

            // write tag zone nubmer conversion table
            PutZoneAddressTechnicalNumberTables(
                AlarmPoints,
                _ControlUnit,
                ref _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN,
                ref _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize,
                ref _SSD.Block1.ZoneAddressTechNoTable.TNtoZA,
                ref _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize);

            // The network ring order comes from the system-wide settings, so every control unit
            // gets the same order.
            PutNetworkRingOrder(_Document.FireAlarmSystem.NetworkRingOrder, ref _SSD.Block1.NetworkRingOrder);

            // When a backup is requested but the zip is larger than SizeOfBackupArea, Block5.Data
            // is left as it was and the method returns false.
            if (DownloadSSDBackup)
            {
                Byte[] m = _Document.Zip(_ControlUnit);
                if (m.Length <= Constants.Instance.SizeOfBackupArea)
                {
                    PutBackupData(m, ref _SSD.Block5.Data);
                }
                else
                {
                    fLargeBackupData = false;
                }
            }
            else
            {
                // Without a backup, the backup area is set to all zeros so that no data from an
                // earlier run stays in it.
                Array.Clear(
                    _SSD.Block5.Data,
                    0,
                    _SSD.Block5.Data.Length);
            }

            // The bytes are taken before the checksum is stored. The sum covers every byte except
            // the last two, and the result goes into Block5.Checksum.
            Byte[] ssdBytes = this.SSD.ToBytes();

            UInt16 checksum = ComputeChecksum(ssdBytes, 0, ssdBytes.Length - 2);
            SetChecksum(checksum, ref _SSD.Block5.Checksum);

            return fLargeBackupData;
        }

        // update the consumption and measurement objects
        private void UpdateConsumption()
        {
            //CALCULATE POWER CONSUMPTION
            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop l in cu.Loops)
                {
                    l.Consumption.GetRecords(l);
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        Repeater4585 r485 = lu as Repeater4585;
                        if (r485 != null)
                            r485.Consumption.GetRecords(r485);
                    }
                }
            }
        }

        /// <summary>
        /// An empty id writes 0; any other text must parse as an unsigned integer, or uint.Parse
        /// throws.
        /// </summary>
        protected void PutHaspId(String p, ref DownloadInformationSSD ssd)
        {
            if (p == string.Empty)
                ssd.HWLockSerialNumber = 0;
            else
                ssd.HWLockSerialNumber = uint.Parse(p);
        }

        /// <summary>
        /// Zones is a comma list of single zone numbers or "a-b" ranges, and each number is used
        /// directly as an index into ssd. For example, Group 2 with "1,3-5" sets ssd[1], ssd[3],
        /// ssd[4] and ssd[5] to 2. Empty pieces, such as those left by a trailing comma, are
        /// skipped. A reversed range like "5-3" writes nothing.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, String Zones, ref Byte[] ssd)
        {
            String[] whole = Zones.Split(new char[] { ',' });
            foreach (String s in whole)
            {
                if (s != string.Empty)
                {
                    String[] range = s.Split(new char[] { '-' });
                    if (range.Length > 1)
                    {
                        int i = int.Parse(range[0]);
                        int j = int.Parse(range[1]);
                        for (; i <= j; ++i)
                            ssd[i] = (Byte)Group;
                    }
                    else if (range.Length >= 1)
                    {
                        int i = int.Parse(range[0]);
                        ssd[i] = (Byte)Group;
                    }
                }
            }
        }

        /// <summary>
        /// Groups are numbered from 1 in list order. If a zone appears in several groups, the group
        /// written last wins.
        /// </summary>
        protected void PutTwoZoneDependency(List<String> L, ref Byte[] ssd)
        {
            for (int i = 0; i < L.Count; ++i)
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
        }

        /// <summary>
        /// All 30 entries are first set to 0xFF, then the integers from the string fill the front.
        /// For example, "3,1,2" gives 3,1,2 followed by 27 bytes of 0xFF. Integers after the
        /// thirtieth are ignored.
        /// </summary>
        protected void PutNetworkRingOrder(String order, ref Byte[] ssd)
        {
            List<int> l = BRARINIA.ZENRELIA.Common.Tools.Tools.GetIntsFromString(order);
            for (int i = 0; i < 30; i++)
                ssd[i] = unchecked((Byte)(-1));
            for (int i = 0; i < 30 && i < l.Count; i++)
                ssd[i] = (byte)l[i];
        }

        /// <summary>
        /// Parses the same way as PutTwoZoneDependencyGroup, but a null or blank Zones string
        /// writes nothing.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg, ref Byte[] ssd)
        {
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                String[] whole = zg.Zones.Split(new char[] { ',' });
                foreach (String s in whole)
                {
                    if (s != string.Empty)
                    {
                        String[] range = s.Split(new char[] { '-' });
                        if (range.Length > 1)
                        {
                            int i = int.Parse(range[0]);
                            int j = int.Parse(range[1]);
                            for (; i <= j; ++i)
                                ssd[i] = (Byte)Group;
                        }
                        else if (range.Length != 0)
                        {
                            int i = int.Parse(range[0]);
                            ssd[i] = (Byte)Group;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Group numbers start at 1, so a 0 left in ssd means no group was set for that zone here.
        /// </summary>
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref Byte[] ssd)
        {
            for (int i = 0; i < L.Count; ++i)
                PutZoneGroup(i + 1, L[i], ref ssd);
        }


        /// <summary>
        /// users[n] goes to ssdusers[n], so the SSD array must have at least users.Count entries.
        /// </summary>
        protected void PutUserData(UnicodeCharacterTable.StringConverter theStringConverter,
            List<UserData> users, ref User[] ssdusers)
        {
            for (int n = 0; n < users.Count; ++n)
            {
                PutUser(theStringConverter, users[n], ref ssdusers[n]);
            }
        }

        /// <summary>
        /// The user name is written with a length of 40 and the initials with 4, and both are
        /// converted through theStringConverter.
        /// </summary>
        protected void PutUser(UnicodeCharacterTable.StringConverter theStringConverter, UserData user, ref User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);

            // The stored password is parsed as a number only for users with EBL access; every
            // other user gets the fixed value 87654321.
            if (user.AccessEBL)
                ssduser.Password = uint.Parse(user.Password);
            else
                ssduser.Password = 87654321;

            // Each access level takes three consecutive entries of _AccessCodes: entries 0 to 2, 3
            // to 5, or 6 to 8. Any other level leaves the three Access fields unchanged.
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

            // Convert.ToByte turns the booleans into 1 or 0.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        // ARRANGE ALARM POINTS, TECHNICAL WARNINGS, AND EXTERNAL FAULTS SO THAT SSD STORAGE
        // ORDER MATCHES USAGE ORDER IN CU Program ROM
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            // collect the alarm points of this control unit
            foreach (AlarmPoint a in Doc.AlarmPoints)
                if (a.ParentControlUnit == CU)
                    AlarmPoints.Add(a);

            // Only points whose ParentControlUnit equals CU are collected, and both lists are
            // sorted with their own default ordering.
            foreach (AlarmPoint a in Doc.PreAlarmPoints)
                if (a.ParentControlUnit == CU)
                    PreAlarmPoints.Add(a);

            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Inputs get consecutive SSDIndex values from 0 in EBLAddress order. Outputs are sorted
        /// the same way, but only used outputs are numbered: used, unused, used gives 0, -1, 1.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            foreach (Input i in Doc.Inputs)
                if (i.ParentControlUnit == CU)
                    Inputs.Add(i);

            foreach (Output o in Doc.Outputs)
                if (o.ParentControlUnit == CU)
                    Outputs.Add(o);

            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());

            int index = 0;
            foreach (Input input in Inputs)
                input.SSDIndex = index++;

            index = 0;
            foreach (Output output in Outputs)
            {
                // When renumbering is asked for, every output of this unit has its
                // InterlockingIndex reset to 1023. This happens before WriteSSD calls
                // ArrangeInterlockingCombinations.
                if( fRenumberInterlockingId ) 
                    output.InterlockingIndex = 1023;
                if (output.IsUsed)
                    output.SSDIndex = index++;
                else
                    output.SSDIndex = -1;
            }
        }

        /// <summary>
        /// Orders inputs by EBLAddress, ascending, using CompareTo.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            int IComparer<Input>.Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Orders outputs by EBLAddress, ascending, just as InputComparer does for inputs.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            int IComparer<Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// The SSD property returns whatever this method returns, so an override changes the object
        /// that WriteSSD serializes for the checksum.
        /// </summary>
        protected virtual ISSD GetSSD()
        {
            return (ISSD)_SSD;
        }

        public ISSD SSD { get { return this.GetSSD(); } }
    }
}
