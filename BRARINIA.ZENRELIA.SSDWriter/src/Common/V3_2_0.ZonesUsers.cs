/*
 * Fills byte buffers and user records of an SSD image from document data. Comma-separated zone
 * lists such as "1-4,7" are parsed so that each listed index of a byte array receives a group
 * number, with groups numbered from 1 by their position in a list. A ring order string is written
 * into the first 30 bytes, with 0xFF left in unused slots. Inputs, outputs, alarm points and
 * pre-alarm points of one control unit are gathered into shared lists and sorted, and inputs and
 * used outputs get consecutive SSD indexes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data;
using System;
using BRARINIA.ZENRELIA.Common;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.SSD.V3_2_0;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_2_0 : ISSDWriter
    {
        #region Configuration
        /// <summary>
        /// Each comma-separated item is either a single index or an inclusive range "a-b", and
        /// Group is written at every index it covers; e.g. "2-4,9" with Group 3 sets ssd[2],
        /// ssd[3], ssd[4] and ssd[9] to 3. Non-numeric text makes int.Parse throw, and an index
        /// past the array end throws IndexOutOfRangeException.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            foreach (string zoneString in Zones.Split(','))
            {
                // Empty items from doubled or trailing commas are skipped rather than parsed.
                if (zoneString != string.Empty)
                {
                    string[] toks = zoneString.Split('-');
                    if (toks.Length > 1)
                    {
                        int zone1 = int.Parse(toks[0]);
                        int zone2 = int.Parse(toks[1]);
                        // When the first number is larger than the second, the loop body never
                        // runs and nothing is written.
                        for (int Idx = zone1; Idx <= zone2; Idx++)
                        {
                            // The byte cast keeps only the low 8 bits of Group.
                            ssd[Idx] = (byte)Group;
                        }
                    }
                    else if (toks.Length == 1)
                    {
                        int zone = int.Parse(toks[0]);
                        ssd[zone] = (byte)Group;
                    }
                }
            }
        }
        /// <summary>
        /// The group number is the list position plus one, so this method never writes 0 and
        /// untouched indexes keep their earlier content. Because strings are handled in list order,
        /// a later entry overwrites an earlier one where their zones overlap.
        /// </summary>
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            for (int Idx = 0; Idx < L.Count; Idx++)
            {
                PutTwoZoneDependencyGroup(Idx + 1, L[Idx], ref ssd);
            }
        }
        /// <summary>
        /// All 30 slots are set to 0xFF first, then slot Idx takes the Idx-th parsed value; e.g.
        /// three values leave slots 3 to 29 at 0xFF. Values beyond the 30th are ignored.
        /// </summary>
        protected void PutNetworkRingOrder(string order, ref byte[] ssd)
        {
            List<int> order_list = Tools.GetIntsFromString(order);
            for (int Idx = 0; Idx < 30; Idx++)
            {
                ssd[Idx] = 0xFF;
            }
            for (int Idx = 0; Idx < 30; Idx++)
            {
                if (Idx < order_list.Count)
                {
                    ssd[Idx] = (byte)order_list[Idx];
                }
            }
        }
        #endregion

        #region Zones
        /// <summary>
        /// Works like PutTwoZoneDependencyGroup, but reads the list from zg.Zones.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {
            // A null or whitespace-only list writes nothing, and the null check keeps Split from
            // being called on null.
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                foreach (string zoneString in zg.Zones.Split(','))
                {
                    if (zoneString != string.Empty)
                    {
                        string[] toks = zoneString.Split('-');
                        if (toks.Length > 1)
                        {
                            int zone1 = int.Parse(toks[0]);
                            int zone2 = int.Parse(toks[1]);
                            for (int Idx = zone1; Idx <= zone2; Idx++)
                            {
                                ssd[Idx] = (byte)Group;
                            }
                        }
                        else if (toks.Length == 1)
                        {
                            int zone = int.Parse(toks[0]);
                            ssd[zone] = (byte)Group;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Groups are numbered from 1 by position, so the zone group at index 0 writes the value 1.
        /// </summary>
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            for (int Idx = 0; Idx < L.Count; Idx++)
            {
                PutZoneGroup(Idx + 1, L[Idx], ref ssd);
            }
        }
        #endregion

        #region User
        /// <summary>
        /// users[Idx] is written into ssdusers[Idx], so ssdusers needs at least users.Count
        /// entries.
        /// </summary>
        protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref User[] ssdusers)
        {
            for (int Idx = 0; Idx < users.Count; Idx++)
            {
                PutUser(theStringConverter, users[Idx], ref ssdusers[Idx]);
            }
        }

        protected void PutUser(StringConverter theStringConverter, UserData user, ref User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
            // The password is parsed only for users with EBL access, and non-numeric or negative
            // text makes uint.Parse throw. Other users get a fixed constant.
            if (user.AccessEBL)
                ssduser.Password = uint.Parse(user.Password);
            else
                ssduser.Password = 87654321;

            // Each level takes a consecutive triple from _AccessCodes: indexes 0 to 2, 3 to 5 or 6
            // to 8. Any other level leaves Access1 to Access3 unchanged.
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

            // Convert.ToByte turns true into 1 and false into 0.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        #endregion

        #region inputs and outputs
        /// <summary>
        /// Orders inputs by ascending EBLAddress. ArrangeInputsAndOutputs uses it before numbering
        /// them.
        /// </summary>
        public class InputComparer : IComparer<BRARINIA.ZENRELIA.Data.Units.Input>
        {
            int IComparer<BRARINIA.ZENRELIA.Data.Units.Input>.Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        public class OutputComparer : IComparer<BRARINIA.ZENRELIA.Data.Units.Output>
        {
            int IComparer<BRARINIA.ZENRELIA.Data.Units.Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }
        #endregion

        #region AlarmPoints and PreAlarmPoints
        /// <summary>
        /// Appends to the AlarmPoints and PreAlarmPoints lists without clearing them, so repeated
        /// calls add duplicates. Sort() without a comparer relies on AlarmPoint's default ordering.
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
        #endregion
        #region Arrange Inputs and Outputs
        /// <summary>
        /// After sorting by EBLAddress, inputs are numbered from 0. Only used outputs get
        /// consecutive indexes, and unused ones get -1. For example, outputs at addresses 5, 2 and
        /// 8, with address 5 unused, get indexes 2→0, 5→-1 and 8→1.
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
            foreach (Output o in Doc.Outputs)
            {
                if (o.ParentControlUnit == CU)
                {
                    Outputs.Add(o);
                }
            }

            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());
            int k = 0;
            foreach (Input i in Inputs)
            {
                i.SSDIndex = k++;
            }
            k = 0;
            foreach (Output o in Outputs)
            {
                // With the flag set, every output of the unit gets InterlockingIndex 1023, whether
                // it is used or not.
                if (fRenumberInterlockingId)
                {
                    o.InterlockingIndex = 1023;
                }
                if (o.IsUsed)
                {
                    o.SSDIndex = k++;
                }
                else
                {
                    o.SSDIndex = -1;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns null here, so SSD yields null unless a derived class overrides this.
        /// </summary>
        protected virtual ISSD GetSSD()
        {
            return null;
        }

        /// <summary>
        /// GetSSD is called on every read, and nothing is cached here.
        /// </summary>
        public ISSD SSD
        {
            get
            {
                return GetSSD();
            }
        }

    }
}
