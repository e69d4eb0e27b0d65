/*
 * Converts a project document into the fields of an SSD image for one control unit: display units,
 * interlocking combinations, zones, zone groups, users and header values. WriteSSD runs first; it
 * collects the control unit's inputs, outputs and alarm points into this writer's lists, sorts
 * them and gives them SSD indices, and later writes depend on those indices. The Put methods then
 * copy values into structures and arrays that the caller passes by ref and has already sized.
 * WriteToFile saves whatever GetSSD returns as bytes.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Each display unit is written at position du.Id, not at its place in the collection, so
        /// every Id must be a valid index into ssd.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSD[] ssd)
        {
            foreach (var du in Units)
            {
                // The stored type is shifted by one, so an enum value of 0 is written as 1.
                ssd[du.Id].Type = (byte)(du.Type + 1);
                PutString(UTF8, du.Name, ref ssd[du.Id].Text, 40, true);

                if (du is DisplayUnit5054GeneralControlPanel dis5054)
                {
                    ssd[du.Id].ChangeCounter = (byte)dis5054.ChangeCounter;
                    // Sub-panel slots are filled in enumeration order starting at 0; i also
                    // advances for sub-panel types that fall to the default case, so those slots
                    // keep only their Type and their Number is left as it was.
                    int i = 0;
                    foreach (DU5054SubPanel subpanel in dis5054.SubPanels)
                    {
                        ssd[du.Id].Panel[i].Type = (ushort)subpanel.Type;

                        switch (subpanel.Type)
                        {
                            case eSubPanel.Input:
                            case eSubPanel.VoiceEvacuation:
                                // This reads the SSDIndex of the input linked to the sub-panel, so
                                // the value is only meaningful once indices have been assigned.
                                ssd[du.Id].Panel[i].Number = (ushort)subpanel.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                ssd[du.Id].Panel[i].Number = subpanel.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                                ssd[du.Id].Panel[i].Number = (ushort)subpanel.SubPanelOutputGroup.Id;
                                break;
                            default:
                                break;
                        }
                        i++;

                    }
                }
            }
        }

        protected void PutInterlockingCombination(InterlockingCombination IC, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, ref Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;
            // A null Text is replaced by an empty string, so PutString always receives a non-null
            // value.
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }

        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, ref Interlocking[] ssd)
        {
            // Combinations are written by list position, so ssd must hold at least
            // Interlockings.Count entries.
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
            }
        }

        public void PutVersion(ushort V, ref ushort ssd)
        {
            ssd = V;
        }

        public void PutConvention(ushort C, ref ushort ssd)
        {
            ssd = C;
        }

        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            // Array.CopyTo throws if ssd is shorter than Buffer; a longer ssd keeps its trailing
            // bytes unchanged.
            Buffer.CopyTo(ssd, 0);
        }

        /// <summary>
        /// Path and FileName are joined without a separator, so Path must end with one. Any
        /// failure, including GetSSD returning null, is passed on to the caller and no file is
        /// written.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                // The whole image is serialized before the file is opened, so a failure here
                // leaves any existing file untouched.
                byte[] ssd = GetSSD().ToBytes();

                using (var fs = new FileStream(Path + FileName, FileMode.Create))
                {
                    fs.Write(ssd, 0, ssd.Length);
                    fs.Close();
                }
            }
            catch { throw; }
        }

        public void SetChecksum(ushort theChecksum, ref ushort ssd)
        {
            ssd = theChecksum;
        }

        public ushort GetChecksumFromData()
        {
            // This reads the checksum from the current GetSSD result, so it does not compute
            // anything from the data.
            return GetSSD().Checksum;
        }

        /// <summary>
        /// The lists are appended to and never cleared, so calling this twice on the same writer
        /// duplicates every entry. It returns true on every path that does not throw.
        /// </summary>
        public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            _Document = Doc;
            _ControlUnit = CU;

            //the order of the collection items define their index / id
            //therefore insert / remove etc is not allowed after this function

            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);
            // This must run before anything that reads Input.SSDIndex or Output.SSDIndex, because
            // this call assigns those values.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());
            // Internal channels come before external ones, so an external channel's position in
            // _AllTimeChannels is offset by the internal count.
            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());
            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
            InitMLAR(_Document);


            // AlarmPoints has already been sorted in ArrangeAlarmAndPreWarningPoints. Here
            // AlarmPointIndex is reset so that reading starts from the first sorted point.
            AlarmPoints.Sort();
            AlarmPointIndex = 0;

            _AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();
            UpdateConsumption();

            return true;
        }


        /// <summary>
        /// Recalculates consumption for every control unit in the document, not just the one being
        /// written, and for each loop and each Repeater4585 loop unit.
        /// </summary>
        private void UpdateConsumption()
        {
            //component consumtion is not saved in ebl, therefore it has to be recalculated

            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop loop in cu.Loops)
                {
                    loop.Consumption.GetRecords(loop);
                    foreach (LoopUnit luo in loop.LoopUnits)
                    {
                        if (luo is Repeater4585 repeater)
                        {
                            repeater.Consumption.GetRecords(repeater);
                        }
                    }
                }
            }
        }

        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            // An empty string stores 0. A null is not equal to empty, so it reaches uint.Parse,
            // which throws, as it also does for non-numeric text.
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
        /// Zones is a comma list of single zones and inclusive ranges, and each zone number is used
        /// directly as an index into ssd. For example, Group 2 with "3,5-7" sets ssd[3], ssd[5],
        /// ssd[6] and ssd[7] to 2. Empty entries such as a trailing comma are skipped. A reversed
        /// range like "7-5" writes nothing, parts after the second dash are ignored, and Group is
        /// truncated to a byte.
        /// </summary>
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            string[] zones = Zones.Split(',');
            foreach (string x in zones)
            {
                if (x != string.Empty)
                {
                    string[] range = x.Split('-');

                    if (range.Length > 1)
                    {
                        int z0 = int.Parse(range[0]);
                        int z1 = int.Parse(range[1]);

                        for (int z = z0; z <= z1; z++)
                        {
                            ssd[z] = (byte)Group;
                        }
                    }
                    else if (range.Length > 0)
                    {
                        int z = int.Parse(range[0]);
                        ssd[z] = (byte)Group;
                    }
                }
            }
        }

        /// <summary>
        /// Groups are numbered from 1 by list position. When a zone appears in more than one entry,
        /// the later group overwrites the earlier one.
        /// </summary>
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
            }
        }

        public void PutZones(ZoneCollection zones, ref ZoneSSD[] ssd)
        {
            int i = 0;
            // Zones go into consecutive slots in enumeration order, and the zone number itself is
            // stored inside each slot, so the slot index and the zone number can differ.
            foreach (AlarmZone z in zones)
            {
                PutZone(z, ref ssd[i++]);
            }
        }

        private void PutZone(AlarmZone z, ref ZoneSSD ssd)
        {
            ssd.Zone = (ushort)z.Zone;
            PutString(UTF8, z.Name, ref ssd.Text, 40, true);
        }

        public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
        {
            // A null or whitespace-only Zones string leaves ssd unchanged. Otherwise parsing
            // matches PutTwoZoneDependencyGroup, including skipping empty entries and using each
            // zone number as an array index.
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                string[] zones = zg.Zones.Split(',');
                foreach (string x in zones)
                {
                    if (x != string.Empty)
                    {
                        string[] range = x.Split('-');

                        if (range.Length > 1)
                        {
                            int z0 = int.Parse(range[0]);
                            int z1 = int.Parse(range[1]);

                            for (int z = z0; z <= z1; z++)
                            {
                                ssd[z] = (byte)Group;
                            }
                        }
                        else if (range.Length > 0)
                        {
                            int z = int.Parse(range[0]);
                            ssd[z] = (byte)Group;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Group numbers start at 1 from list position, so index 0 of the list becomes group 1;
        /// later groups win where zones overlap.
        /// </summary>
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            for (int i = 0; i < L.Count; i++)
            {
                PutZoneGroup(i + 1, L[i], ref ssd);
            }
        }

        protected void PutUserData(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, List<UserData> users, ref User[] ssdusers)
        {
            for (int i = 0; i < users.Count; i++)
            {
                PutUser(theStringConverter, users[i], ref ssdusers[i]);
            }
        }

        protected void PutUser(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, UserData user, ref User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
            // The password is parsed as a number only for users with EBL access, and a non-numeric
            // password throws here. Users without that access get a fixed constant instead.
            if (user.AccessEBL)
            {
                ssduser.Password = uint.Parse(user.Password);
            }
            else
            {
                ssduser.Password = 87654321;
            }

            // Each access level takes three consecutive entries from _AccessCodes: 0–2 for
            // InformationOnly, 3–5 for BuildingOfficer and 6–8 for ServicePersonnel. Any other
            // level leaves Access1–3 as they were.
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
                default:
                    break;
            }
            // Convert.ToByte on a bool yields 1 for true and 0 for false.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint p in Doc.AlarmPoints)
            {
                // Points are kept only when their parent is the same control unit as CU according
                // to ==; points belonging to other control units are ignored.
                if (p.ParentControlUnit == CU)
                {
                    AlarmPoints.Add(p);
                }
            }

            foreach (AlarmPoint p in Doc.PreAlarmPoints)
            {
                if (p.ParentControlUnit == CU)
                {
                    PreAlarmPoints.Add(p);
                }
            }

            AlarmPoints.Sort();
            PreAlarmPoints.Sort();
        }

        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            int i;

            foreach (Input x in Doc.Inputs)
            {
                if (x.ParentControlUnit == CU)
                {
                    Inputs.Add(x);
                }
            }

            foreach (Output y in Doc.Outputs)
            {
                if (y.ParentControlUnit == CU)
                {
                    Outputs.Add(y);
                }
            }

            // Both lists are ordered by EBLAddress before numbering. List.Sort is not stable, so
            // items with equal addresses may come out in any order.
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());

            i = 0;
            // Inputs are numbered 0 to Count-1 in address order.
            foreach (Input x in Inputs)
            {
                x.SSDIndex = i;
                i++;
            }

            i = 0;
            foreach (Output y in Outputs)
            {
                if (fRenumberInterlockingId)
                {
                    // When renumbering is requested, every output of this unit, whether used or
                    // not, has its InterlockingIndex reset to 1023 here.
                    y.InterlockingIndex = 1023;
                }
                // Only used outputs take consecutive indices, and unused ones get -1. For example,
                // sorted outputs A (used), B (unused) and C (used) get 0, -1 and 1.
                if (y.IsUsed)
                {
                    y.SSDIndex = i;
                    i++;
                }
                else
                {
                    y.SSDIndex = -1;
                }
            }
        }

        public class InputComparer : IComparer<Input>
        {
            int IComparer<Input>.Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        public class OutputComparer : IComparer<Output>
        {
            int IComparer<Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Returns null unless a derived writer overrides it; WriteToFile, GetChecksumFromData and
        /// SSD all go through this call.
        /// </summary>
        protected virtual ISSD GetSSD()
        {
            return null;
        }

        public ISSD SSD
        {
            get
            {
                // Each read calls GetSSD again rather than caching the result.
                return GetSSD();
            }
        }
    }
}
