/*
 * Fills fixed-layout SSD structures for one control unit from a document model. WriteSSD stores
 * the document and control unit and copies that unit's inputs, outputs, interlockings, alarm
 * points, time channels, faults and warnings into the class's lists. It sorts them and gives them
 * SSD indexes, then refreshes consumption records across the document. The Put methods copy
 * display units, interlockings, zones, zone groups, users and scalar values into arrays and
 * structs the caller passes by ref. PutDisplayUnits reads the input SSDIndex values that WriteSSD
 * assigns, so WriteSSD should run first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
	//------------------------------------------------------------------------------------------
    public partial class V3_2_0 : BRARINIA.ZENRELIA.ISSDWriter
    { 
        //------------------------------------------------------------------------------------------
        #region classes to compare elements ( for sorting )
        
        public class InputComparer : IComparer<Input>
        {
            /// <summary>
            /// Orders inputs by EBLAddress, ascending; List.Sort is not stable, so inputs with
            /// equal addresses may come out in either order.
            /// </summary>
            int IComparer<Input>.Compare(Input x, Input y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        /// <summary>
        /// Same ordering for outputs, used by ArrangeInputsAndOutputs before output indexes are
        /// handed out.
        /// </summary>
        public class OutputComparer : IComparer<Output>
        {
            int IComparer<Output>.Compare(Output x, Output y)
            {
                return x.EBLAddress.CompareTo(y.EBLAddress);
            }
        }

        #endregion

        #region SETTERS
        /// <summary>
        /// Each display unit is written to the slot at its own Id, not in collection order, so ssd
        /// must be longer than the largest Id.
        /// </summary>
        public void PutDisplayUnits(DisplayUnitCollection Units, ref DUUnitSSD[] ssd)
        {
            foreach (DisplayUnit du in Units)
            {
                ssd[du.Id].Type = (byte)(du.Type + 1); // type of DU in EBLOne used from 1 to 63. In CDS used from 0 to 62.
                
                // The name always goes through the UTF8 converter into the 40-sized Text field,
                // whatever converter the caller uses elsewhere.
                PutString(UTF8, du.Name, ref ssd[du.Id].Text, 40, true); // utf8 encode

                // Only general control panels carry a change counter and subpanels; other display
                // units get just Type and Text.
                if (du is DisplayUnit5054GeneralControlPanel)
                {
                    var dpanel = (DisplayUnit5054GeneralControlPanel)du;
                    ssd[du.Id].ChangeCounter = (byte)dpanel.ChangeCounter;
                    // j is the subpanel slot; the loop stops after slot 19, so a panel with more
                    // than 20 subpanels writes only its first 20.
                    int j = 0;
                    foreach (DU5054SubPanel sp in dpanel.SubPanels)
                    {
                        ssd[du.Id].Panel[j].Type = (ushort)sp.Type;

                        // For subpanel types not listed here, Number keeps whatever the slot
                        // already held.
                        switch (sp.Type)
                        {
                            case eSubPanel.Input:
                                // Uses the index from ArrangeInputsAndOutputs, that is, the
                                // input's position in EBLAddress order.
                                ssd[du.Id].Panel[j].Number = (ushort)sp.SubPanelInput.SSDIndex;
                                break;
                            case eSubPanel.FanControl:
                                ssd[du.Id].Panel[j].Number = sp.SubPanelFanControl.SystemGlobalFanControlId;
                                break;
                            case eSubPanel.OutputGroup:
                            // Voice alarm subpanels share the output group branch and store the
                            // group Id.
                            case eSubPanel.VoiceAlarm:
                                ssd[du.Id].Panel[j].Number = (ushort)sp.SubPanelOutputGroup.Id;
                                break;
                        }
                        j++;
                        if (j == 20)
                        {
                            break;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// A null Text is passed as an empty string, so PutString always gets a string to encode.
        /// </summary>
        protected void PutInterlockingCombination(InterlockingCombination IC,
                                                  BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, 
                                                  ref Interlocking ssd)
        {
            ssd.Area = (uint)IC.Area;
            ssd.Point = (uint)IC.Point;
            ssd.ActivateBuzzer = IC.ActivateBuzzer;
            ssd.Fault = IC.Fault;    
            ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
            ssd.LatchingOutput = IC.LatchingOutput;
            if (IC.Text == null)
            {
                PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
            }
            else
            {
                PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
            }
        }

        /// <summary>
        /// Combination i goes to slot i, so ssd needs at least Interlockings.Count entries.
        /// </summary>
        public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings,
                                                BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, 
                                                ref Interlocking[] ssd)
        {
            for (int i = 0; i < Interlockings.Count; i++)
            {
                PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
            }
        }
        /// <summary>
        /// PutVersion, PutConvention and SetChecksum only assign the value through the ref
        /// parameter.
        /// </summary>
        public void PutVersion(ushort V, ref ushort ssd)
        {
            ssd = V;
        }

        public void PutConvention(ushort C, ref ushort ssd)
        {
            ssd = C;
        }
        /// <summary>
        /// Copies the whole Buffer to the start of ssd; ssd must be at least as long, and bytes
        /// beyond Buffer's length keep their values.
        /// </summary>
        public void PutBackupData(byte[] Buffer, ref byte[] ssd)
        {
            Buffer.CopyTo(ssd, 0);
        }

        #region For Testing
        /// <summary>
        /// Path and FileName are joined by plain concatenation, so Path needs its own trailing
        /// separator; FileMode.Create overwrites an existing file.
        /// </summary>
        protected void WriteToFile(string Path, string FileName)
        {
            try
            {
                // Any failure, including GetSSD returning null in this class, is passed on to the
                // caller, and no file is written.
                byte[] arr = GetSSD().ToBytes();
                using (FileStream sw = new FileStream(Path + FileName, FileMode.Create))
                {
                    sw.Write(arr, 0, arr.Length);
                    sw.Close();
                }
            }
            catch
            {
                throw;
            }
       }
        #endregion


        //------------------------------------------------------------------------------------------
        public void SetChecksum(ushort theChecksum, ref ushort ssd)
        {
            ssd = theChecksum;
        }
        /// <summary>
        /// Reads the checksum from whatever SSD object the GetSSD override returns.
        /// </summary>
        public ushort GetChecksumFromData()
        {
         return GetSSD().Checksum;
        }
        //------------------------------------------------------------------------------------------
        public virtual bool WriteSSD( IDocument Doc, 
                                      ControlUnit CU, 
                                      bool fordownload, 
                                      BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter,
                                      Convention theConvention,
                                      bool fRenumberInterlockingId)
        {            
            // These fields are read by the Arrange and Init helpers and by UpdateConsumption, so
            // they must be set first.
            _Document = Doc;
            _ControlUnit = CU;
            
            // These lists are appended to, not replaced, so they keep entries from any earlier
            // call on the same instance.
            Algorithms.AddRange(_Document.Algorithms.ToArray());
            InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
            OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);
            
            // Passes the renumbering flag to both inputs and outputs and to the interlocking
            // combinations.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
            ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
            ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
            
            ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

            _AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());

            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

            InitExternalFaults(_Document, _ControlUnit, ExternalFaults);            
            InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);

            InitMLAR(_Document);

            AlarmPoints.Sort();

            AlarmPointIndex = 0;

            _AlarmFromCUInputs = _Document.GetAlarmFromCUInputs();

            UpdateConsumption();

            // Returns true whenever it finishes; any failure reaches the caller as an exception.
            return true;
        }
        /// <summary>
        /// updates the time consumption and memory consumption for all the CU's in the control system
        /// </summary>
        private void UpdateConsumption()
        {
            // Walks every control unit in the document, not just the one being written.
            foreach (ControlUnit cu in _Document.ControlUnits)
            {
                cu.Consumption.GetRecords(cu);
                foreach (Loop lp in cu.Loops)
                {
                    lp.Consumption.GetRecords((ILoop)lp);
                    foreach (LoopUnit lu in lp.LoopUnits)
                    {
                        // Among loop units, only Repeater4585 has its own consumption records,
                        // read through its ILoop interface.
                        if (lu is Repeater4585)
                        {
                            ((Repeater4585)lu).Consumption.GetRecords((ILoop)((Repeater4585)lu));
                        }
                    }
                }
            }
        }
        //------------------------------------------------------------------------------------------
        protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
        {
            // An empty string stores 0; any other value must be a decimal number that fits in a
            // UInt32, or UInt32.Parse throws.
            if (p == string.Empty)
            {
                ssd.HWLockSerialNumber = 0;
            }
            else
            {
                ssd.HWLockSerialNumber = UInt32.Parse(p);
            }
        }
        //------------------------------------------------------------------------------------------
        public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
        {
            // Example: Group 2 with "1-3, 7" splits to "1-3" and " 7"; the first sets ssd[1] to
            // ssd[3] to 2, the second trims to "7" and sets ssd[7] to 2. A range whose start is
            // above its end writes nothing. Group is cast to byte, so values above 255 wrap. Every
            // zone number must be a valid index in ssd.
            string[] zones = Zones.Split(new char[] { ',' });

            foreach (string S in zones)
            {
                if (S != string.Empty)
                {
                    string SS = S.Trim();

                    string[] D = SS.Split(new char[] { '-' });
                    // With more than one dash, as in "4-6-9", only the first two parts are used.
                    if (D.Length > 1)
                    {
                        int Begin = int.Parse(D[0]);
                        int End = int.Parse(D[1]);
                        for (int i = Begin; i <= End; i++)
                        {
                            ssd[i] = (byte)Group;
                        }
                    }
                    else if (D.Length > 0)
                    {
                        int Valor = int.Parse(D[0]);
                        ssd[Valor] = (byte)Group;
                    }
                }
            }
        }
        //------------------------------------------------------------------------------------------
        protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
        {
            // Groups are numbered from 1 by list position; a zone named in several strings keeps
            // the number of the last one.
            for (int j = 0; j < L.Count; j++)
            {
                PutTwoZoneDependencyGroup(j + 1, (string)L[j], ref ssd);
            }
        }
        //------------------------------------------------------------------------------------------
        public void PutZones(ZoneCollection zones, ref ZoneSSD[] ssd)
        {
            // Zones fill ssd from slot 0 in collection order, not by zone number, so ssd needs at
            // least one slot per zone.
            int nn = 0;
            foreach (AlarmZone z in zones)
            {
                PutZone(z, ref ssd[nn++]);
            }
        }

        private void PutZone(AlarmZone z, ref ZoneSSD ssd)
        {
            ssd.Zone=(ushort)z.Zone;
            // Zone names, like display unit names, always use the UTF8 converter.
            PutString(UTF8, z.Name, ref ssd.Text, 40, true);
        }

        /// <summary>
        /// Same parsing as PutTwoZoneDependencyGroup, except that a null or blank Zones string
        /// writes nothing.
        /// </summary>
        public void PutZoneGroup(int Group, ZoneGroup zg,  ref byte[] ssd)
        {
            if (zg.Zones != null && zg.Zones.Trim() != string.Empty)
            {
                string[] zones = zg.Zones.Split(new char[] { ',' });

                foreach (string S in zones)
                {
                    if (S!=string.Empty)
                    {
                        string SS = S.Trim();

                        string[] D = SS.Split(new char[] { '-' });
                        if (D.Length>1)
                        {
                            int Begin = int.Parse(D[0]);
                            int End = int.Parse(D[1]);
                            for (int i=Begin; i<=End; i++)
                            {
                                ssd[i]=(byte)Group;
                            }
                        }
                        else if (D.Length > 0)
                        {
                            int Valor = int.Parse(D[0]);
                            ssd[Valor]=(byte)Group;
                        }
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------
        protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
        {
            // Zone groups are numbered from 1 by list position; a later group overwrites an
            // earlier one for the same zone.
            for (int j=0; j<L.Count; j++)
            {
               PutZoneGroup(j+1, (ZoneGroup)L[j], ref ssd);
            }
        }
        //------------------------------------------------------------------------------------------
        protected void PutUserData(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, List<UserData> users, ref SSD.Common.EBLOneV3_2_0.User[] ssdusers)
        {
            // User j goes to slot j, so ssdusers needs at least users.Count entries.
            for (int j = 0; j < users.Count; j++)
            {
                PutUser(theStringConverter, users[j], ref ssdusers[j]);
            }

        }
        //------------------------------------------------------------------------------------------
        protected void PutUser(BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter theStringConverter, UserData user, ref SSD.Common.EBLOneV3_2_0.User ssduser)
        {
            PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
            PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);

            if (user.AccessEBL)
            {
                // For users with EBL access the password string must parse as a UInt32, or an
                // exception ends the write.
                ssduser.Password = (uint)UInt32.Parse(user.Password);
            }
            else
            {
                ssduser.Password = 87654321; // password for those who are not allowed access to the EBL
            }

            // _AccessCodes holds three codes per level: entries 0-2, 3-5 and 6-8. Any other level
            // leaves Access1 to Access3 as they were.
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

            // Convert.ToByte of a bool gives 1 for true and 0 for false.
            ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
            ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
        }

        /// <summary>
        /// Keeps only points whose ParentControlUnit equals CU by the == operator. Sort uses
        /// AlarmPoint's default comparison, which must exist or Sort throws.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            // Arrange Alarm Points which have the same parent CU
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
        //------------------------------------------------------------------------------------------
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            // Keeps only the inputs and outputs of this control unit, by the == operator.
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

            // Inputs are numbered 0, 1, 2 in EBLAddress order, so an input's SSDIndex is its place
            // in that order.
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());
            int index = 0;
            foreach (Input I in Inputs)
            {
                I.SSDIndex = index++;
            }
            index = 0;
            foreach (Output O in Outputs)
            {
                // When renumbering is asked for, every output of this unit, used or not, has
                // InterlockingIndex set to 1023 before ArrangeInterlockingCombinations runs.
                if (fRenumberInterlockingId)
                {
                    O.InterlockingIndex = 1023;
                }

                // Only used outputs take an index, so used, unused, used in address order gives 0,
                // -1, 1.
                if (O.IsUsed) // if is used we assign an index
                {
                    O.SSDIndex = index++;
                }

                else // In the event that is unoccupied no index is ascribed.
                {
                    O.SSDIndex = -1;
                }
            }
        }
        //------------------------------------------------------------------------------------------
        protected virtual ISSD GetSSD()
        {
            // Subclasses override this to supply the SSD image that the SSD property, WriteToFile
            // and GetChecksumFromData read.
            return null;
        }

        /// <summary>
        /// Each get calls GetSSD again and keeps no copy.
        /// </summary>
        public ISSD SSD
        {
            get
            {
                return GetSSD();
            }
        }
        #endregion
       
       //------------------------------------------------------------------------------------------
    }
    //------------------------------------------------------------------------------------------
}
