/*
 * Builds the SSD image for one control unit of a document. WriteSSD first gathers that unit's
 * inputs, outputs, alarm points and other items into the writer's own lists and assigns their SSD
 * indexes. It then fills each block of the shared _SSD structure through the Put helpers, which
 * write into fields passed by ref. Last, it stamps a checksum over the serialized bytes. The
 * Arrange and Init steps must run before the Put steps, because they fill the lists and set the
 * SSDIndex values that those helpers read.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using System.ComponentModel;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBL512G_V3_6_0 : ISSDWriter
	{
        /// <summary>
        /// Returns false only when a backup was requested and the zipped document is larger than
        /// the backup area. In every other case it returns true.
        /// </summary>
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            _ControlUnit = CU;

            // Copies the document's algorithms, internal time channels and output signal periods
            // into the writer's lists, which PutAlgorithms, PutTimeChannels and
            // PutOutputSignalPeriods read later.
            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            // Must come first: it assigns the SSDIndex of every input and output. When
            // fRenumberInterlockingId is set, it also resets each output's InterlockingIndex to
            // 1023 before interlocking combinations are arranged with the same flag.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());
            // _AllTimeChannels holds the internal channels followed by the external ones, and it
            // is passed to both PutOutputGroups and PutOutputs.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);

            // Sorted again after the Init steps, just before PutAlarmPoints writes the points.
            AlarmPoints.Sort();

            // Reset to 0 before PutAlarmPoints starts writing alarm points.
            AlarmPointIndex = 0;
            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

            // Refreshes the consumption records of all units before any block is written.
            UpdateConsumption();
            bool ssdHasEnoughPlaceForBackup = true;
            PutAlgorithms                  (Algorithms                                                  , ref _SSD.Block1.System.Algorithms           , theStringConverter);
            PutAlarmPoints                 (theStringConverter                                          , ref _SSD.Block2.AlarmPoints                 , ref _SSD.Block3.AlarmPoints);
            UpdatePreAlarmPointSSDIndexes  (PreAlarmPoints);
            PutExternalFaults              (ExternalFaults                                              , theStringConverter                          , ref _SSD.Block1.ExternalFaults);
            PutTechnicalWarnings           (TechnicalWarnings                                           , theStringConverter                          , ref _SSD.Block4.TechnicalWarnings);
            PutInputs                      (Inputs                                                      , ref _SSD.Block1.Inputs);
            PutOutputSignalPeriods         (OutputSignalPeriods                                         , ref _SSD.Block1.OutputSignalPeriods);
            PutOutputGroups                (ref _SSD.Block1.ControlGroups, ref _SSD.Block4.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, theStringConverter);
            PutOutputs                     (Outputs                     , _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Block1.Outputs, ref _SSD.Block3.ControlExpressions);
            PutHaspId                      (_ControlUnit.HaspId                                         , ref _SSD.Block1.DownloadInformation);

            // Loops are written by position from 0 to NumberOfLoopsPerControlUnit - 1, so
            // _ControlUnit.Loops needs at least that many entries.
            for (int l = 0; l < _Document.Constants.NumberOfLoopsPerControlUnit; l++)
            {
                PutLoop(_ControlUnit.Loops[l], ref _SSD.Block1.Loops[l]);
            }

            // Every possible control unit id is first set to type 0, then each unit present in the
            // document is set to 1, so ids the document does not use stay at 0.
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
            {
                SetControlUnitType(i, ref _SSD.Block1.System.ControlUnits, 0);
            }
            foreach (ControlUnit ecu in _Document.ControlUnits)
            {
                SetControlUnitType(ecu.Id, ref _SSD.Block1.System.ControlUnits, 1);
            }

            // Each of the four flags is true when the document has at least one input of the given
            // kind number.
            PutSystem                      (ref _SSD.Block1.System                                      /*block*/, ref _SSD.Block1.LCDBottomRow.Text                    /*LCDBottomRow*/
                                            , _Document.FireAlarmSystem, _Document.GetNumberOfInputs(8) > 0
                                            , _Document.GetNumberOfInputs(15) > 0
                                            , _Document.GetNumberOfInputs(18) > 0
                                            , _Document.GetNumberOfInputs(17) > 0
                                            , theStringConverter);
            PutTwoZoneDependency           (_Document.FireAlarmSystem.TwoZoneDependencies               , ref _SSD.Block1.System.ZoneDependency);
            PutZoneGroups                  (_Document.FireAlarmSystem.ZoneGroups                        , ref _SSD.Block1.System.ZoneGroups);
            PutUserData                    (theStringConverter                                          , _Document.FireAlarmSystem.UserDataList                      , ref _SSD.Block1.System.Users);
            PutDownloadInformation         (_Document                                                   , _ControlUnit            , theStringConverter                , ref _SSD.Block1.H5A4String.Text, ref _SSD.Block1.DownloadInformation);
            PutEBLWinData                  (_Document                                                   , _ControlUnit, ref _SSD.Block1.EBLWinData);
            PutControlUnit                 (_ControlUnit                                                , theStringConverter                                          , ref _SSD.Block1.ControlUnit);
            PutTimeChannels                (InternalTimeChannels                                        , ref _SSD.Block1.System.TimeChannels);
            // Holidays come from the document's list, capped at MaxNumberOfNationalHolidays and
            // taken relative to the current time.
            var nationalHolidays = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
            PutNationalHolidays            (nationalHolidays                                            , ref _SSD.Block1.System.NationalHolidays);
            PutInterlockingCombinations    (InterlockingCombinations                                    , theStringConverter, ref _SSD.Block4.Interlockings);
            PutExpansionBoards             (_ControlUnit.ExpansionBoards                                , ref _SSD.Block3.ExpansionBoards);
            PutIOMatrixBoards              (_ControlUnit                                                , ref _SSD.Block3.ExpansionBoards);
            PutDisplayUnits                (_ControlUnit.DisplayUnits                                   , ref _SSD.Block1.DisplayUnits.Units, ref _SSD.Block1.ControlGroups);
            // The second display unit list is written only for a G3ControlUnitWithMB5012 that has
            // no display unit redundancy.
            if (!_ControlUnit.DisplayUnitRedundancy && _ControlUnit is G3ControlUnitWithMB5012)
                PutDisplayUnits                (_ControlUnit.DisplayUnits2                              , ref _SSD.Block1.DisplayUnits.Units2, ref _SSD.Block1.ControlGroups);
            PutVersion                     (360                                                         , ref _SSD.Block1.Version);
            PutConvention                  ((ushort)theConvention.SSDConstant                           , ref _SSD.Block1.Convention);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, ref _SSD.Block1.ZoneAddressTechNoTable.ZAtoTN, ref _SSD.Block1.ZoneAddressTechNoTable.ZoneAddressSize, ref _SSD.Block1.ZoneAddressTechNoTable.TNtoZA, ref _SSD.Block1.ZoneAddressTechNoTable.TechnicalNumberSize);
            PutNetworkRingOrder            (_Document.FireAlarmSystem.NetworkRingOrder                  , ref _SSD.Block1.NetworkRingOrder);
            // When the zipped backup does not fit, Block5.Data is left as it is and the method
            // returns false. When no backup is requested, the area is zeroed.
            if (DownloadSSDBackup)
            {
                byte[] backup = _Document.Zip(_ControlUnit);
                if (backup.Length <= Constants.Instance.SizeOfBackupArea)
                    PutBackupData(backup, ref _SSD.Block5.Data);
                else
                    ssdHasEnoughPlaceForBackup = false;
            }
            else
                Array.Clear(_SSD.Block5.Data, 0, _SSD.Block5.Data.Length);

            // Must stay the last step, because any later change to _SSD would invalidate the
            // checksum. The checksum covers every byte of the image except the last two.
            byte[] toto = SSD.ToBytes();
            ushort crc = ComputeChecksum(toto, 0, toto.Length - 2);
            SetChecksum(crc, ref _SSD.Block5.Checksum);

            return ssdHasEnoughPlaceForBackup;
        }

        /// <summary>
        /// Walks every control unit in the document, not only _ControlUnit. For each one it
        /// refreshes the records of the unit, of each of its loops and of each Repeater4585 on
        /// those loops.
        /// </summary>
        void UpdateConsumption()
        {
            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop l in cu.Loops)
                {
                    l.Consumption.GetRecords(l);
                    foreach (LoopUnit lu in l.LoopUnits)
                    {
                        Repeater4585 r4585 = (lu as Repeater4585);
                        if (r4585 != null)
                            r4585.Consumption.GetRecords(r4585);
                    }
                }
            }
        }

        /// <summary>
        /// An empty string gives serial number 0. Any other value must be a decimal number that
        /// fits in a uint, or uint.Parse throws; a null value also throws.
        /// </summary>
        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            if (p == string.Empty)
            {
                ssd.HWLockSerialNumber = 0;
            }
            else
            {
                ssd.HWLockSerialNumber = uint.Parse(p);
            }
        }

        /// <summary>
        /// Zones is a comma list of single zones and ranges. For example, "3,5-7" sets ssd[3],
        /// ssd[5], ssd[6] and ssd[7] to Group. Empty items, such as the one after a trailing comma,
        /// are skipped. A range whose start is greater than its end writes nothing. In "5-7-9" only
        /// the first two numbers are used. A zone number outside the array throws, and Group is
        /// truncated to a byte.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            string[] S = (string[])Zones.Split(new char[] { ',' });
            string s;
            for (int i = 0; i < S.Length; i++)
            {
                s = (string)S[i];

                if (s != string.Empty)
                {
                    string[] S2 = (string[])s.Split(new char[] { '-' });
                    if (S2.Length > 1)
                    {
                        int Begin = int.Parse(S2[0]);
                        int End = int.Parse(S2[1]);
                        for (int j = Begin; j <= End; j++)
                        {
                            ssd[j] = (byte)(Group);
                        }
                    }
                    else if (S2.Length == 1)
                    {
                        int Added = int.Parse(S2[0]);
                        ssd[Added] = (byte)(Group);
                    }
                }
            }
        }
        /// <summary>
        /// Groups are numbered from 1 by their list position. A zone named in several groups ends
        /// up with the last group's number. Zones that no group names keep their existing values.
        /// </summary>
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
            }
        }

        /// <summary>
        /// The first 30 bytes are set to 255, then overwritten in order by the numbers parsed from
        /// order. For example, three parsed numbers 2, 1 and 3 give 2, 1, 3, 255, 255 and so on.
        /// Numbers beyond the thirtieth are ignored, and each value is truncated to a byte.
        /// </summary>
        protected void PutNetworkRingOrder(string order, ref byte[] ssd)
        {
            List<int> list = Tools.GetIntsFromString(order);

            for (int i = 0; i < 30; i++) ssd[i] = 255;
            for (int i=0;i<30 && i<list.Count; i++) ssd[i] = (byte)list[i];
        }

        /// <summary>
        /// Parses Zones the same way as PutTwoZoneDependencyGroup, but a null or whitespace-only
        /// Zones writes nothing.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {
            if (zg.Zones != null)
                if (zg.Zones.Trim() != string.Empty)
                {
                    string[] S = (string[])zg.Zones.Split(new char[] { ',' });
                    string s;
                    for (int i = 0; i < S.Length; i++)
                    {
                        s = (string)S[i];

                        if (s != string.Empty)
                        {
                            string[] S2 = (string[])s.Split(new char[] { '-' });
                            if (S2.Length > 1)
                            {
                                int Begin = int.Parse(S2[0]);
                                int End = int.Parse(S2[1]);
                                for (int j = Begin; j <= End; j++)
                                {
                                    ssd[j] = (byte)(Group);
                                }
                            }
                            else if (S2.Length == 1)
                            {
                                int Added = int.Parse(S2[0]);
                                ssd[Added] = (byte)(Group);
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// Group numbers start at 1. A zone named by several groups keeps the number of the last
        /// one.
        /// </summary>
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i], ref ssd);
            }
        }

        /// <summary>
        /// Each user goes to the same index in ssdusers, so a list longer than that array throws.
        /// </summary>
        protected void PutUserData(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, List<UserData> users, ref User[] ssdusers)
        {
            for (int i = 0; i < users.Count; i++)
            {
                PutUser(theStringConverter, (UserData)users[i], ref ssdusers[i]);
            }
        }
        protected void PutUser(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, UserData user, ref User ssduser)
        {
            // Name and initials are written with limits of 40 and 4.
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
            // The password is parsed as a uint only for users with EBL access. A non-numeric
            // password throws here. Users without EBL access get the fixed value below.
            if (user.AccessEBL)
            {
                ssduser.Password = uint.Parse(user.Password);
            }
            else
            {
                ssduser.Password = 87654321;
            }
            // Each access level takes three consecutive entries of _AccessCodes: 0 to 2, 3 to 5 or
            // 6 to 8. Any other level leaves Access1 to Access3 unchanged.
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
            // Each flag is stored as 1 for true and 0 for false.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        /// <summary>
        /// Orders outputs by ascending EBLAddress. List.Sort is not stable, so outputs with equal
        /// addresses may end up in either order.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            public int Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Orders inputs by ascending EBLAddress, which fixes the order in which they are numbered.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            public int Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Keeps only the points whose ParentControlUnit equals CU, then sorts both lists with the
        /// point type's own ordering.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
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
        /// Takes only the inputs and outputs that belong to CU and sorts them by EBLAddress. Inputs
        /// are then numbered 0, 1, 2 and so on.
        /// </summary>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            foreach (Input i in Doc.Inputs)
            {
                if (i.ParentControlUnit == CU)
                {
                    Inputs.Add(i);
                }
            }

            foreach (Output op in Doc.Outputs)
            {
                if (op.ParentControlUnit == CU)
                {
                    Outputs.Add(op);
                }
            }

            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());

            int index = 0;
            foreach (Input i in Inputs)
                i.SSDIndex = index++;

            index = 0;
            // Only used outputs take consecutive indexes, and unused ones get -1. For example,
            // sorted outputs A (used), B (unused) and C (used) get 0, -1 and 1.
            foreach (Output op in Outputs)
            {
                if(fRenumberInterlockingId)
                    op.InterlockingIndex = 1023;
                if (op.IsUsed)
                    op.SSDIndex = index++;
                else
                    op.SSDIndex = -1;
            }
        }

        /// <summary>
        /// The SSD property reads the image through this virtual method, and WriteSSD's checksum is
        /// computed from that image.
        /// </summary>
        protected virtual ISSD GetSSD()
        {
            return _SSD;
        }

        public ISSD SSD { get { return GetSSD(); } }
    }
}
