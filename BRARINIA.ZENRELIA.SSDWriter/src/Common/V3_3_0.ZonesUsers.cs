using System;
using System.Collections.Generic;


using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    /// <summary>
    /// Implements the methods that are common among ControlUnit versions v3.3.0.
    /// </summary>
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Put a byte array into the ssd, that represents the TwoZoneDependency of a certain Group
        /// </summary>
        /// <param name="Group">The number of the group, the TwoZoneDependency to put into the ssd</param>
        /// <param name="Zones">The list of Zones that belong together</param>
        /// <param name="ssd">The ssd to put all stuff into</param>
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            // Zones is a comma list of single numbers and dash ranges, e.g. "1,4-6". Each number
            // is used directly as an index into ssd, so it must lie inside the array. Empty
            // entries from doubled or trailing commas are skipped.
            string[] Params = Zones.Split(',');
            foreach (string S in Params)
            {
                if (S != string.Empty)
                {
                    string[] zones = S.Split('-');
                    if (zones.Length > 1)
                    {
                        // Only the first two parts of a dash split are read, so "1-3-9" is treated
                        // as "1-3". A non-numeric part throws FormatException.
                        int from = int.Parse(zones[0]);
                        int to_ = int.Parse(zones[1]);
                        // A range is inclusive at both ends: "5-8" writes the group number to
                        // indices 5, 6, 7 and 8. A reversed range such as "8-5" writes nothing.
                        for (int i = from; i <= to_; ++i)
                            ssd[i] = (byte)Group;
                    }
                    else if (zones.Length > 0)
                    {
                        int i = int.Parse(zones[0]);
                        ssd[i] = (byte)Group;
                    }
                }
            }
        }

        /// <summary>
        /// Put the whole List of Stings, representing TwoZoneDependencies into the ssd
        /// </summary>
        /// <param name="L">The list of Stings</param>
        /// <param name="ssd">The list to put all stuff into</param>
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            // Group numbers start at 1, so a zone byte never gets the group value 0 from this
            // method. The group number is cast to byte, so a list of more than 255 entries wraps
            // around.
            for (int i = 0; i < L.Count; ++i)
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
        }


        /// <summary>
        /// Put a string of ordered numbers into the ssd, that represents the order of the networks Ring
        /// </summary>
        /// <param name="order">The string of ordered numbers</param>
        /// <param name="ssd">The ssd to put all stuff into</param>
        protected void PutNetworkRingOrder(string order, ref byte[] ssd)
        {
            List<int> ints = Tools.GetIntsFromString(order);
            // Every slot is reset to 255 first so slots without a ring entry never keep an older
            // value.
            for (int i = 0; i < 30; ++i)
                ssd[i] = 255;

            // Entries past the thirtieth are dropped; fewer than thirty leave 255 in the remaining
            // slots, e.g. "3,1,2" gives 3,1,2 then 27 bytes of 255.
            for (int i = 0; i < 30 && i < ints.Count; ++i)
                ssd[i] = (byte)ints[i];
        }

        /// <summary>
        /// Put a byte array into the ssd, that represents the ZoneGroup of a certain Group
        /// </summary>
        /// <param name="Group">The number of the group, the ZoneGroup to put into the ssd</param>
        /// <param name="zg">The ZoneGroup</param>
        /// <param name="ssd">The ssd to put all stuff into</param>
        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {
            // A null or blank zone list leaves ssd unchanged for this group.
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                string[] Params = zg.Zones.Split(',');
                foreach (string S in Params)
                {
                    if (S != string.Empty)
                    {
                        string[] zones = S.Split('-');
                        if (zones.Length > 1)
                        {
                            int from = int.Parse(zones[0]);
                            int to_ = int.Parse(zones[1]);
                            for (int i = from; i <= to_; ++i)
                                ssd[i] = (byte)Group;
                        }
                        else if (zones.Length > 0)
                        {
                            int i = int.Parse(zones[0]);
                            ssd[i] = (byte)Group;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Put the whole List of ZoneGroups into the ssd
        /// </summary>
        /// <param name="L">The list of ZoneGroups</param>
        /// <param name="ssd">The list to put all stuff into</param>
        protected void PutZoneGroups(System.ComponentModel.BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            // Group numbers start at 1 and are cast to byte, as with the two-zone dependencies.
            for (int i = 0; i < L.Count; ++i)
                PutZoneGroup(i + 1, L[i], ref ssd);
        }


        /// <summary>
        /// Put all User-data into the users array
        /// </summary>
        /// <param name="theStringConverter">The StringConverter used to encode the Unicode-string</param>
        /// <param name="users">The List of Users</param>
        /// <param name="ssdusers">The Array of SSD-users to put all infos into</param>
        protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref BRARINIA.ZENRELIA.SSD.V3_3_0.User[] ssdusers)
        {
            // ssdusers must have at least as many entries as users; the user at index i fills slot
            // i.
            for (int i = 0; i < users.Count; ++i)
                PutUser(theStringConverter, users[i], ref ssdusers[i]);
        }

        /// <summary>
        /// Put all User-data into the users array
        /// </summary>
        /// <param name="theStringConverter">The StringConverter used to encode the Unicode-string</param>
        /// <param name="user">The User</param>
        /// <param name="ssduser">The SSD-user to put all infos into</param>
        protected void PutUser(StringConverter theStringConverter, UserData user, ref BRARINIA.ZENRELIA.SSD.V3_3_0.User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
            // The password string is parsed only for users with EBL access and must then be an
            // unsigned decimal number. Other users get the fixed value instead.
            if (user.AccessEBL)
                ssduser.Password = uint.Parse(user.Password);
            else
                ssduser.Password = 87654321;

            // Each access level takes its own three consecutive entries of _AccessCodes. For any
            // other level the Access fields keep their previous values.
            switch (user.AccessLevel)
            {
                case UserData.AccessType.InformationOnly:     
                    {
                        ssduser.Access1 = _AccessCodes[0];
                        ssduser.Access2 = _AccessCodes[1];
                        ssduser.Access3 = _AccessCodes[2];
                        break;
                    }
                case UserData.AccessType.BuildingOfficer:     
                    {
                        ssduser.Access1 = _AccessCodes[3];
                        ssduser.Access2 = _AccessCodes[4];
                        ssduser.Access3 = _AccessCodes[5];
                        break;
                    }
                case UserData.AccessType.ServicePersonnel:     
                    {
                        ssduser.Access1 = _AccessCodes[6];
                        ssduser.Access2 = _AccessCodes[7];
                        ssduser.Access3 = _AccessCodes[8];
                        break;
                    }
            }

            // Convert.ToByte on a bool gives 1 for true and 0 for false.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        /// <summary>
        /// Collects and sorts the AlarmPoints and PreAlarmPoints of a ControlUnit
        /// </summary>
        /// <param name="CU">The ControlUnit</param>
        /// <param name="Doc">The whole Document</param>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            // Only points whose ParentControlUnit is this unit are collected. Points are added to
            // the existing lists, so calling this twice on the same instance adds them twice.
            foreach (AlarmPoint P in Doc.AlarmPoints)
                if (P.ParentControlUnit == CU)
                    AlarmPoints.Add(P);

            foreach (AlarmPoint P in Doc.PreAlarmPoints)
                if (P.ParentControlUnit == CU)
                    PreAlarmPoints.Add(P);

            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        /// <summary>
        /// Sorts and acounts Inputs and Outputs
        /// </summary>
        /// <param name="Doc">The whole Document</param>
        /// <param name="CU">The ControlUnit</param>
        /// <param name="fRenumberInterlockingId">TRUE if Outpt.InterlockingIndex should be set to 1023</param>
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            foreach (Input I in Doc.Inputs)
                if (I.ParentControlUnit == CU)
                    Inputs.Add(I);

            foreach (Output O in Doc.Outputs)
                if (O.ParentControlUnit == CU)
                    Outputs.Add(O);

            // Sorting by EBLAddress comes before numbering, so SSDIndex follows address order.
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());

            // Every input gets a consecutive index from 0 in sorted order.
            int ssdIndex = 0;
            foreach (Input I in Inputs)
                I.SSDIndex = ssdIndex++;

            ssdIndex = 0;
            foreach (Output O in Outputs)
            {
                // When requested, every output's InterlockingIndex is set to 1023, whether or not
                // the output is used.
                if (fRenumberInterlockingId)
                    O.InterlockingIndex = 1023;

                // Only used outputs take an index, so the numbers stay consecutive with no gaps.
                // An unused output gets -1.
                if (O.IsUsed)
                    O.SSDIndex = ssdIndex++;
                else
                    O.SSDIndex = -1;
            }
        }

        /// <summary>
        /// Compares 2 EBLObjects based on the EBLAdress
        /// </summary>
        public class InputComparer : System.Collections.Generic.IComparer<Input>
        {
            int System.Collections.Generic.IComparer<Input>.Compare(Input x, Input y)
            {
                // Inputs with the same address have no defined relative order after List.Sort,
                // which is not stable.
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Compares 2 EBLObjects based on the EBLAdress
        /// </summary>
        public class OutputComparer : System.Collections.Generic.IComparer<Output>
        {
            int System.Collections.Generic.IComparer<Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Implements the ISSD interface
        /// </summary>
        /// <returns>ISSD interface</returns>
        protected virtual ISSD GetSSD()
        { return null; }
        /// <summary>
        /// Provides the ISSD interface for this ISSDWriter
        /// </summary>
        public ISSD SSD { get { return GetSSD(); } }
    }
}
