/*
 * Builds the SSD image for one control unit out of a document. WriteSSD first copies and filters
 * the document's algorithms, time channels, inputs, outputs, alarm points and faults into instance
 * lists, then sorts them and gives them SSD indexes. It then writes each section into the _SSD
 * structure through ref parameters, in an order where later steps read indexes set by earlier
 * ones. It adds the zipped document as backup data if that is enabled, and it computes the
 * checksum last over the finished bytes. The zone-dependency and zone-group helpers turn text
 * lists such as "1,3-5" into per-zone group numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        #region ISSDWriter Members
        /// <summary>
        /// Returns true unless backup data is enabled and the zipped document is larger than the
        /// backup area. The AddRange calls append to instance lists, and the later Put steps read
        /// those lists.
        /// </summary>
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {


            bool retval = true;
            _Document = Doc;
            _ControlUnit = CU;
            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);
            // This must run before PutInputs and PutOutputs, because it sets the SSDIndex values
            // those steps rely on. It must also run before ArrangeInterlockingCombinations, since
            // it can reset every output's InterlockingIndex.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document,CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());
            // _AllTimeChannels holds internal and external channels together and is passed to the
            // output and output-group writers. PutTimeChannels further down receives only the
            // internal ones.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);


            InitMLAR(_Document);
            // The alarm points were already sorted in ArrangeAlarmAndPreWarningPoints.
            // AlarmPointIndex is set back to zero before the alarm points are written below.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();
            #region Step 1: Update the control unit consumption
            // UpdateConsumption refreshes the consumption records of every control unit in the
            // document, not only the one being written.
            UpdateConsumption();
            #endregion

            #region Step 3: Put the algorithms in the SSD
            PutAlgorithms(Algorithms, ref this._SSD.System.Algorithms, theStringConverter);
            #endregion

            #region Step 4: Put the Alarm points in the SSD
            PutAlarmPoints(theStringConverter, ref this._SSD.AlarmPoints);
            UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);
            #endregion

            #region step 5: External faults
            PutExternalFaults(ExternalFaults, theStringConverter, ref this._SSD.ExternalFaults);
            #endregion

            #region step 6: technical warnings
            PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref this._SSD.TechnicalWarnings);
            #endregion

            PutInputs(Inputs, ref this._SSD.Inputs);
            PutOutputSignalPeriods(OutputSignalPeriods, ref this._SSD.OutputSignalPeriods);
            PutOutputGroups(ref this._SSD.ControlGroups, ref this._SSD.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings);
            PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref this._SSD.Outputs, ref this._SSD.ControlExpressions);
            PutHaspId(_ControlUnit.HaspId, ref this._SSD.DownloadInformation);

            // Put external repeater data
            for (int i = 0; i < _Document.Constants.NumberOfLoopsPerControlUnit; i++)
            {
                // Loops are written by position for NumberOfLoopsPerControlUnit entries. Both
                // _ControlUnit.Loops and _SSD.Loops need at least that many elements, or indexing
                // throws.
                PutLoop(_ControlUnit.Loops[i], ref this._SSD.Loops[i]);
            }
            // Clear Control Unit list
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
            {
                // Every slot up to MaxNumberOfControlUnits is first set to 0. The loop below then
                // sets 1 for each control unit Id in the document, so the table covers the whole
                // system and not just this unit.
                SetControlUnitType(i, ref this._SSD.System.ControlUnits, 0);
            }
            // Re-populate the Control Unit list
            foreach (ControlUnit CUnit in _Document.ControlUnits)
            {
                SetControlUnitType(CUnit.Id, ref this._SSD.System.ControlUnits, 1);
            }

            // Each of the four flags is true when the document has at least one input of that
            // activated type. For example, a single extinguishing input makes the third flag true.
            PutSystem(ref this._SSD.System, ref this._SSD.LCDBottomRow.Text, _Document.FireAlarmSystem, _Document.GetNumberOfInputs((byte)Input.TypeActivatedAlarmTransmitterInput) != 0, _Document.GetNumberOfInputs((byte)Input.TypeActivatedFaultTransmitterInput) != 0, _Document.GetNumberOfInputs((byte)Input.TypeActivatedExtinguishingInput) != 0, _Document.GetNumberOfInputs((byte)Input.TypeActivatedVentilationInput) != 0, theStringConverter);
            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref this._SSD.System.ZoneDependency);
            PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref this._SSD.System.ZoneGroups);
            PutZones(_Document.Zones, ref this._SSD.Zones);

            PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref this._SSD.System.Users);
            PutDownloadInformation(_Document, _ControlUnit, theStringConverter,ref this._SSD.H5A4String.Text,ref this._SSD.DownloadInformation);
            #region Put EBLWinData
            PutEBLWinData(_Document, _ControlUnit, ref this._SSD.EBLWinData);
            #endregion
            PutControlUnit(_ControlUnit, theStringConverter, ref this._SSD.ControlUnit);


            PutTimeChannels(InternalTimeChannels, ref this._SSD.System.TimeChannels);
            // The holiday list is taken relative to DateTime.Now and capped at
            // MaxNumberOfNationalHolidays, so the same document can give different holiday data on
            // different days.
            NationalHoliday[] upToDateList = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);

            PutNationalHolidays(upToDateList, ref this._SSD.System.NationalHolidays);
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref this._SSD.Interlockings);
            PutIOMatrixBoards(theStringConverter, _ControlUnit, ref this._SSD.ExpansionBoards);
            PutDisplayUnits(_ControlUnit.DisplayUnits, ref this._SSD.DisplayUnits.Units);

            // The second display unit table is filled only for a G3ControlUnitWithMB5012 without
            // display-unit redundancy. In every other case Units2 keeps its earlier content.
            if (!this._ControlUnit.DisplayUnitRedundancy && this._ControlUnit is G3ControlUnitWithMB5012)
            {
                PutDisplayUnits(_ControlUnit.DisplayUnits2, ref this._SSD.DisplayUnits.Units2);
            }

            PutVersion(370, ref this._SSD.Version);
            PutConvention((ushort)theConvention.SSDConstant, ref this._SSD.Convention);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, ref this._SSD.ZoneAddressTechNoTable.ZAtoTN, ref this._SSD.ZoneAddressTechNoTable.ZoneAddressSize, ref this._SSD.ZoneAddressTechNoTable.TNtoZA, ref this._SSD.ZoneAddressTechNoTable.TechnicalNumberSize);


            #region Compute the backup area
            if (DownloadSSDBackup)
            {
                // The backup is the document zipped for this control unit.
                byte[] backup = _Document.Zip(_ControlUnit);
                // If the zipped data is larger than SizeOfBackupArea, nothing is written.
                // _SSD.Data keeps its previous content and the method returns false, but it still
                // goes on to compute the checksum.
                if (backup.Length <= Constants.Instance.SizeOfBackupArea)
                {
                    PutBackupData(backup, ref _SSD.Data);
                }
                else
                {
                    retval = false;
                }
            }
            else // Clear backup data
            {
                // Without a backup, the whole data area is zeroed.
                Array.Clear(_SSD.Data, 0, _SSD.Data.Length);
            }
            #endregion


            #region Checksum
            // The SSD property calls GetSSD, so the checksum has to come after every Put step for
            // the bytes to include them. The last two bytes are left out of the sum. For a
            // 1000-byte image, bytes 0 to 997 are summed.
            byte[] data = this.SSD.ToBytes();
            ushort checksum = this.ComputeChecksum(data, 0, data.Length - 2);
            SetChecksum(checksum, ref _SSD.checksum);
            #endregion

            return retval;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Calls GetRecords on each control unit, on each of its loops, and on each loop unit that
        /// is a Repeater4585. Other loop unit types are skipped.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (ControlUnit CU in _Document.ControlUnits)
            {
                /// Update the consumption for the CU
                CU.Consumption.GetRecords(CU);

                /// Update the consumption for all loops of the CU
                foreach (Loop theLoop in CU.Loops)
                {
                    theLoop.Consumption.GetRecords(theLoop);

                    /// Update the consumption for all repeaters of the Loop
                    foreach (LoopUnit theLoopUnit in theLoop.LoopUnits)
                    {
                        Repeater4585 theRepeater = theLoopUnit as Repeater4585;
                        if (theRepeater != null)
                        {
                            theRepeater.Consumption.GetRecords(theRepeater);
                        }
                    }
                }
            }
        }
        #endregion
        #region SSD abstract
        /// <summary>
        /// Describes the HASP Id in the structre of the ssd here is the order
        /// (1) if no haspid is specified then no hasp id is avalaible
        /// </summary>
        /// <param name="p">The Id of the hasp as string</param>
        /// <param name="ssd">The ssd structure on the bytes</param>
        protected void PutHaspId(string p,ref SSD.V3_7_0.DownloadInformationSSD ssd)
        {
            // An empty string stores serial number 0. Any other text must parse as an unsigned
            // integer, or uint.Parse throws; a null string also throws there.
            if (p == string.Empty)
            {
                ssd.HWLockSerialNumber = 0;
                return;
            }
            ssd.HWLockSerialNumber = uint.Parse(p);
        }
        /// <summary>
        /// Splits Zones on commas. Each item is either a single zone number or a "from-to" range,
        /// and Group is stored as a byte at every listed zone index. For example, Group 2 with
        /// "1,3-5" sets ssd[1], ssd[3], ssd[4] and ssd[5] to 2. Empty items such as those from ",,"
        /// are skipped. A reversed range like "5-3" writes nothing, any part after the second dash
        /// is ignored, and a zone past the array end throws.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group,string Zones,ref byte[] ssd)
        {
            int i;
            int s;
            string[] theDependency;
            string[] L = Zones.Split(new char[] { ',' });

            foreach (string item in L)
            {
                if (item != string.Empty)
                {
                    theDependency = item.Split(new char[] { '-' });
                    if (theDependency.Length > 1)
                    {
                        for (i = int.Parse(theDependency[0]), s = int.Parse(theDependency[1]); i <= s;i++ )
                        {
                            ssd[i] = (byte)Group;
                        }        

                    }
                    else if (theDependency.Length > 0)
                    {
                        int temp = int.Parse(theDependency[0]);
                        ssd[temp] = (byte)Group;
                    }
                }
            }
        }
        /// <summary>
        /// Groups are numbered from 1 in list order. A zone listed under several groups ends up
        /// with the last group's number. Zones that no list mentions keep whatever value the array
        /// already held.
        /// </summary>
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
            }
        }
        /// <summary>
        /// Zones are written in collection order into consecutive slots starting at 0, so the array
        /// must be at least as long as the collection.
        /// </summary>
        public void PutZones(ZoneCollection zones, ref SSD.V3_7_0.ZoneSSD[] ssd)
        {
            int i = 0;
            foreach (AlarmZone zone in zones)
            {
                PutZone(zone, ref ssd[i++]);
            }
        }
        private void PutZone(AlarmZone z,ref SSD.V3_7_0.ZoneSSD ssd)
        {
            ssd.Zone = (ushort)z.Zone;
            // The name is written with the UTF8 member, at length 40, rather than with the
            // converter the caller passes to WriteSSD.
            PutString(UTF8, z.Name, ref ssd.Text, 40, true);
        }
        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {
            int i;
            int s;
            string[] theDependency;
            string[] L;
            // A null, empty or whitespace-only zone list leaves the array untouched. Otherwise
            // parsing follows the same comma and range rules as PutTwoZoneDependencyGroup, and
            // int.Parse accepts spaces around each number.
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                L = zg.Zones.Split(new char[] { ',' });

                foreach (string item in L)
                {
                    if (item != string.Empty)
                    {
                        theDependency = item.Split(new char[] { '-' });
                        if (theDependency.Length > 1)
                        {
                            for (i = int.Parse(theDependency[0]), s = int.Parse(theDependency[1]); i <= s; i++)
                            {
                                ssd[i] = (byte)Group;
                            }

                        }
                        else if (theDependency.Length > 0)
                        {
                            int temp = int.Parse(theDependency[0]);
                            ssd[temp] = (byte)Group;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Zone groups are numbered from 1 in BindingList order, and a later group overwrites an
        /// earlier one on shared zones.
        /// </summary>
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            int i;
            for (i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i], ref ssd);
            }
        }
        /// <summary>
        /// Users are copied by index, so ssdusers must have at least users.Count elements.
        /// </summary>
        protected void PutUserData(StringConverter theStringConverter,System.Collections.Generic.List<UserData> users,ref SSD.V3_7_0.User[] ssdusers)
        {
             for (int i = 0; i < users.Count; i++)
             {
                 PutUser(theStringConverter, users[i], ref ssdusers[i]);
             }
        }
        protected void PutUser(StringConverter theStringConverter,UserData user, ref SSD.V3_7_0.User ssduser)
        {
            PutString(theStringConverter,user.UserName,ref ssduser.UserName,40,false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4,false);
            // The stored password is parsed from the text only when EBL access is granted.
            // Otherwise the fixed constant 87654321 is stored, and a non-numeric password throws
            // only for EBL users.
            if(user.AccessEBL)
            {
                ssduser.Password = uint.Parse(user.Password);
            }
            else
            {
                ssduser.Password = 87654321u;
            }

            // Each access level picks its own triple from _AccessCodes: 0 to 2, 3 to 5 or 6 to 8.
            // Any other level leaves Access1 to Access3 unchanged.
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

            // Convert.ToByte turns each flag into 1 for true and 0 for false.
            ssduser.AccessToEBL =Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB =Convert.ToByte(user.AccessWEB);
        }
        #endregion




        /// <summary>
        /// Keeps only the alarm and pre-alarm points whose ParentControlUnit equals CU, and sorts
        /// both lists with AlarmPoint's default ordering.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint Point in Doc.AlarmPoints)
            {
                if (Point.ParentControlUnit == CU)
                {
                    AlarmPoints.Add(Point);

                }
            }
            foreach (AlarmPoint Point in Doc.PreAlarmPoints)
            {
                if (Point.ParentControlUnit == CU)
                {
                    PreAlarmPoints.Add(Point);

                }
            }
            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }
        /// <summary>
        /// Inputs and outputs belonging to CU are collected and sorted by EBLAddress. Inputs get
        /// SSDIndex 0 to n-1 in address order. Only used outputs get consecutive indexes, and
        /// unused ones get -1; for example, outputs at addresses 10 (used), 11 (unused) and 12
        /// (used) get 0, -1 and 1. When renumbering is requested, every output of CU, used or not,
        /// gets InterlockingIndex 1023.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            foreach (Input item in Doc.Inputs)
            {
                if (item.ParentControlUnit == CU)
                {
                    Inputs.Add(item);
                }
            }
            foreach (Output item in Doc.Outputs)
            {
                if (item.ParentControlUnit == CU)
                {
                    Outputs.Add(item);
                }
            }
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());
            int i = 0;
            foreach (Input item in Inputs)
            {
                item.SSDIndex = i++;
            }
            i = 0;
            foreach (Output item in Outputs)
            {
                if (fRenumberInterlockingId)
                {
                    item.InterlockingIndex = 1023;
                }
                if (item.IsUsed)
                {
                    item.SSDIndex = i++;
                }
                else
                {
                    item.SSDIndex = -1;
                }
            }
        }

        /// <summary>
        /// Orders inputs by ascending EBLAddress. This order fixes the input SSD indexes.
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
        /// Orders outputs by ascending EBLAddress. This order fixes the output SSD indexes.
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
        #region ISSD Members
        /// <summary>
        /// Gets the ssd that should be placed on the disk. This property is used by 
        /// external entities like the scheduler to download the ssd to the controller
        /// </summary>
        public BRARINIA.ZENRELIA.SSD.ISSD SSD
        {
            // Each read calls GetSSD again instead of returning a stored value.
            get
            {
                return GetSSD();
            }
        }
        #endregion
    }
}
