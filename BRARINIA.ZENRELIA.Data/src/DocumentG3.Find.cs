/*
 * Read-only lookups over the document's collections: control units, their loops and loop units,
 * alarm and pre-alarm points, channels, faults, warnings, algorithms, interlocking combinations
 * and fan controls. Nearly every method is a linear scan in collection order that returns the
 * first match or null, so when several objects share a key the earliest one wins. Several
 * overloads nest, walking control units, then loops, then loop units and, for repeaters, one more
 * level of children. Find gathers most object kinds into one flat list and filters it with each
 * object's own Matches test. The few properties carry cloud-site settings, and no lookup changes
 * any of them.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        /// Walks every control unit, loop and entry of AllLoopUnits, and returns the first unit
        /// implementing IFanController whose fan control carries the given system-wide id, or null
        /// when there is none.
        /// </summary>
        public IFanController FindFanController(int globalid)
        {
            foreach (ControlUnit cu in this.ControlUnits)
            {
                foreach (Loop l in cu.Loops)
                {
                    foreach (LoopUnit u in l.AllLoopUnits)
                    {
                        IFanController fc = u as IFanController;
                        if (fc != null && fc.FanControl.SystemGlobalFanControlId == globalid)
                            return fc;
                    }
                }
            }
            return null;
        }
        public Guid OrganizationId { get; set; }
        public Guid SystemId { get; set; }
        public Int32 EBLCloudVersion { get; set; }

        /// <summary>
        /// The site counts as cloud-linked whenever SystemId differs from Guid.Empty, so an unset
        /// default Guid reads as not linked.
        /// </summary>
        public bool IsEBLCloudSite => SystemId != Guid.Empty;

        public bool NeedToSaveToEBLCloud { get; set; }
        /// <summary>
        /// Gathers the display units from both DisplayUnits and DisplayUnits2 of every control
        /// unit. It returns the first one that is not the excluded instance and is a
        /// DisplayUnit5054 or DisplayUnit5054_V2_11 with that DeviceName. Display units of any
        /// other type never match. Passing exclude lets a caller ask whether a unit other than a
        /// given one already uses the name.
        /// </summary>
        private DisplayUnit GetDisplayUnitWithDeviceName(string devname, DisplayUnit exclude = null)
        {
            List<DisplayUnit> dus = new List<DisplayUnit>();
            foreach (ControlUnit cu in ControlUnits)
            {
                dus.AddRange(cu.DisplayUnits.Items);
                dus.AddRange(cu.DisplayUnits2.Items);
            }
            return dus.FirstOrDefault(du=> (du!=exclude) &&  ((du is DisplayUnit5054 && ((DisplayUnit5054)du).DeviceName == devname) || (du is DisplayUnit5054_V2_11 && ((DisplayUnit5054_V2_11)du).DeviceName == devname)));
        }
        /// <summary>
        /// Looks only at the main alarm point list, so a source used only by a pre-alarm point is
        /// not reported.
        /// </summary>
        public bool HasAlarmSource(eAlarmSource src)
        {
            foreach (AlarmPoint p in AlarmPoints)
            {
                if (p.AlarmSource == src)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Probes addresses 0 to MaxAddress - 1 of the zone one at a time, and each probe is itself
        /// a scan of all alarm points, so the cost is MaxAddress times the number of points.
        /// </summary>
        public bool HasAlarmSource(eAlarmSource src, UInt32 zone)
        {
            for (UInt32 i = 0; i < Constants.Instance.MaxAddress; i++)
            {
                if (IsAlarmSource(src, zone, i))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false both when no alarm point sits at that zone and address and when one does
        /// but has another source.
        /// </summary>
        public bool IsAlarmSource(eAlarmSource src, UInt32 zone, UInt32 address)
        {
            AlarmPoint p = FindAlarmPoint(zone, address);
            return (p != null && p.AlarmSource == src);
        }

        /// <summary>
        /// Counts points of the source within an inclusive range, using the key zone * 1000 +
        /// address so that zone and address compare as one number. From zone 2 address 5 to zone 3
        /// address 10 gives start 2005 and end 3010: zone 2 address 999 (2999) is counted, zone 3
        /// address 11 (3011) is not. The key keeps this order only while addresses stay below 1000.
        /// A start after the end yields 0.
        /// </summary>
        public int CountAlarmSource(eAlarmSource src, UInt32 fromzone, UInt32 fromaddress, UInt32 tozone, UInt32 toaddress)
        {
            int count = 0;
            UInt32 start = fromzone * 1000 + fromaddress;
            UInt32 end = tozone * 1000 + toaddress;
            foreach (AlarmPoint p in AlarmPoints)
            {
                if (p.AlarmSource == src)
                {
                    UInt32 curr = p.Zone * 1000 + p.Address;
                    if (start <= curr && curr <= end)
                        ++count;
                }
            }
            return count;
        }

        public EBLObject FindEBLObjectWithEBLAddress(string SubAddress)
        {
            char c;
            int i;
            // The address string is passed by reference to both calls, and the second call's
            // values overwrite the first's. Only the second segment's number therefore picks the
            // control unit, and the text left after both calls goes to that unit's own lookup.
            Tools.NextFromEBLAddress(ref SubAddress, out c, out i);
            Tools.NextFromEBLAddress(ref SubAddress, out c, out i);
            ControlUnit CU = _ControlUnits.Find((UInt32)i);
            if (CU != null)
                return CU.FindEBLObjectWithEBLAddress(SubAddress);
            else return null;
        }

        /// <summary>
        /// The foreach casts each element to EBLObject, so the list must hold only EBLObjects.
        /// Names are compared exactly with string equality.
        /// </summary>
        public EBLObject FindEBLObject(System.Collections.ArrayList L, string Name)
        {
            foreach (EBLObject E in L)
            {
                if (E.Name == Name)
                    return E;
            }
            return null;
        }

        /// <summary>
        /// Collects the document-level collections, the fire alarm system, and for each control
        /// unit its loops, both display unit lists, expansion boards, interlocking combinations,
        /// the webserver unit when present and the LoopUnits of each loop. It then keeps only the
        /// objects for which Matches(args) is true. The first list is a scratch buffer; the caller
        /// gets a fresh list.
        /// </summary>
        public PropertySortedBindingList<EBLObject> Find(FindArgs args)
        {
            PropertySortedBindingList<EBLObject> L = new PropertySortedBindingList<EBLObject>();
            L.AddRange(_Inputs.Items);
            L.AddRange(_Outputs.Items);
            L.AddRange(_OutputSignalPeriods.Items);
            L.AddRange(_InternalTimeChannels.Items);
            L.AddRange(_ExternalTimeChannels.Items);
            L.AddRange(_AlarmPoints.Items);
            L.AddRange(_PreAlarmPoints.Items);
            L.AddRange(_Algorithms.Items);
            L.AddRange(_ControlUnits.Items);
            L.AddRange(_ExternalFaults.Items);
            L.AddRange(_NationalHolidays.Items);
            L.Add(FireAlarmSystem);
            L.AddRange(_TechnicalWarnings.Items);
            foreach (ControlUnit CU in _ControlUnits)
            {
                L.AddRange(CU.Loops.Items);
                L.AddRange(CU.DisplayUnits.Items);
                L.AddRange(CU.DisplayUnits2.Items);
                L.AddRange(CU.ExpansionBoards.Items);
                L.AddRange(CU.InterlockingCombinations.Items);
                if (CU.WebserverUnit != null)
                    L.Add(CU.WebserverUnit);
                foreach (Loop lp in CU.Loops)
                    L.AddRange(lp.LoopUnits.Items);
            }
            return new PropertySortedBindingList<EBLObject>(L.Where(x => x.Matches(args)).ToList());
        }

        /// <summary>
        /// Both zone and address must match. If two points share them, the one earlier in the list
        /// is returned.
        /// </summary>
        private AlarmPoint FindAlarmPoint(UInt32 Zone, UInt32 Address, EBLObjectCollection<AlarmPoint> List)
        {
            foreach (AlarmPoint AP in List)
            {
                if (AP.Zone == Zone && AP.Address == Address)
                    return AP;
            }
            return null;
        }

        public AlarmPoint FindAlarmPoint(UInt32 Zone, UInt32 Address)
        {
            // Searches only the main alarm points; pre-alarm points at the same zone and address
            // are not seen here.
            return FindAlarmPoint(Zone, Address, _AlarmPoints);
        }

        public AlarmPoint FindPreAlarmPoint(UInt32 Zone, UInt32 Address)
        {
            return FindAlarmPoint(Zone, Address, _PreAlarmPoints);
        }

        public OutputSignalPeriod FindOutputSignalPeriod(string Name)
        {
            foreach (OutputSignalPeriod O in _OutputSignalPeriods)
                if (O.Name == Name)
                    return O;
            return null;
        }

        public OutputSignalPeriod FindOutputSignalPeriod(UInt32 id)
        {
            foreach (OutputSignalPeriod O in _OutputSignalPeriods)
                if (O.Id == id)
                    return O;
            return null;
        }

        /// <summary>
        /// All three of name, algorithm type and loop unit type must match, so the same name may
        /// appear under different types.
        /// </summary>
        public Algorithm FindAlgorithm(string Name, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            foreach (Algorithm A in Algorithms)
            {
                if (A.Name == Name && A.AlgorithmType == AlgorithmType && A.LoopUnitType == LoopUnitType)
                    return A;
            }
            return null;
        }

        public Algorithm FindAlgorithm(UInt32 AlgorithmId)
        {
            foreach (Algorithm A in Algorithms)
            {
                if (A.Id == AlgorithmId)
                    return A;
            }
            return null;
        }

        /// <summary>
        /// Internal channels are searched before external ones, so when both kinds share a name the
        /// internal channel is returned.
        /// </summary>
        public EBLObject FindTimeChannel(string Name)
        {
            foreach (InternalTimeChannel T in _InternalTimeChannels)
                if (T.Name == Name)
                    return T;
            foreach (ExternalTimeChannel T in _ExternalTimeChannels)
                if (T.Name == Name)
                    return T;
            return null;
        }

        public EBLObject FindTimeChannel(UInt32 id)
        {
            // Same order as the name lookup: an internal channel with the id hides an external one
            // with the same id.
            foreach (InternalTimeChannel T in _InternalTimeChannels)
                if (T.Id == id)
                    return T;
            foreach (ExternalTimeChannel T in _ExternalTimeChannels)
                if (T.Id == id)
                    return T;
            return null;
        }
        
        public ControlUnit FindControlUnit(UInt32 Id)
        {
            foreach (ControlUnit CU in _ControlUnits)
            {
                if (CU.Id == Id)
                    return CU;
            }
            return null;
        }

        public EBLObject FindEBLObject(System.Collections.ArrayList L, UInt32 Id)
        {
            foreach (EBLObject E in L)
            {
                if (E.Id == Id)
                    return E;
            }
            return null;
        }

        /// <summary>
        /// Matches on Area alone, returning the first combination of that area in control unit
        /// order whatever its point.
        /// </summary>
        public InterlockingCombination FindInterlockingWithArea(UInt32 Area)
        {
            foreach (ControlUnit Unit in _ControlUnits)
            {
                foreach (InterlockingCombination I in Unit.InterlockingCombinations)
                {
                    if (I.Area == Area)
                        return I;
                }
            }
            return null;
        }

        public InterlockingCombination FindInterlockingWithAreaPoint(UInt32 Area, UInt32 Point)
        {
            foreach (ControlUnit Unit in _ControlUnits)
            {
                // Each control unit's own collection does the area-and-point match. The first
                // non-null result in control unit order is returned.
                InterlockingCombination I = Unit.InterlockingCombinations.Find(Area, Point);
                if (I != null)
                    return I;
            }
            return null;
        }

        public InterlockingCombination FindInterlockingCombinationWithInput(Input I)
        {
            foreach (ControlUnit Unit in _ControlUnits)
            {
                foreach (InterlockingCombination IC in Unit.InterlockingCombinations)
                {
                    // Returns the first combination in any control unit whose selected input is
                    // this input.
                    if (IC.SelectedInput == I)
                        return IC;
                }
            }
            return null;
        }

        public InterlockingCombination FindInterlockingCombinationWithOutput(Output O)
        {
            foreach (ControlUnit Unit in _ControlUnits)
            {
                foreach (InterlockingCombination IC in Unit.InterlockingCombinations)
                {
                    if (IC.SelectedOutput == O)
                        return IC;
                }
            }
            return null;
        }

        public Input FindInputWithInterlockingIndex(ControlUnit C, int Ix)
        {
            foreach (Input I in _Inputs)
            {
                // Both conditions must hold: the input belongs to this control unit and carries
                // this interlocking index.
                if (I.ParentControlUnit == C && I.InterlockingIndex == Ix)
                    return I;
            }
            return null;
        }

        public Output FindOutputWithInterlockingIndex(ControlUnit C, int Ix)
        {
            foreach (Output O in _Outputs)
            {
                if (O.ParentControlUnit == C && O.InterlockingIndex == Ix)
                    return O;
            }
            return null;
        }

        /// <summary>
        /// Reads the alarm point at address 0 of the zone. A zone line point gives its
        /// DependentZone. UInt32.MaxValue is returned both when the point is of another type and
        /// when there is none, since `is` is false for null.
        /// </summary>
        public UInt32 FindTwoDependentZone(UInt32 Z)
        {
            AlarmPoint AP;
            AP = FindAlarmPoint(Z, 0);
            if (AP is ZoneLineAlarmPoint)
                return (AP as ZoneLineAlarmPoint).DependentZone;
            else return UInt32.MaxValue;
        }

        public ExternalFault FindExternalFault(string theText)
        {
            // Faults are matched on their Text, not on a Name.
            foreach (ExternalFault F in _ExternalFaults)
            {
                if (F.Text == theText)
                    return F;
            }
            return null;
        }

        public ExternalFault FindExternalFault(UInt32 Id)
        {
            foreach (ExternalFault F in _ExternalFaults)
                if (F.Id == Id)
                    return F;
            return null;
        }

        public TechnicalWarning FindTechnicalWarning(string theText)
        {
            // Warnings, like external faults, are matched on their Text.
            foreach (TechnicalWarning F in _TechnicalWarnings)
            {
                if (F.Text == theText)
                    return F;
            }
            return null;
        }

        public TechnicalWarning FindTechnicalWarning(UInt32 Id)
        {
            foreach (TechnicalWarning F in _TechnicalWarnings)
                if (F.Id == Id)
                    return F;
            return null;
        }

        public ExternalTimeChannel FindExternalTimeChannel(string name)
        {
            // Unlike FindTimeChannel, this looks only at external channels.
            foreach (ExternalTimeChannel E in _ExternalTimeChannels)
            {
                if (E.Name == name)
                    return E;
            }
            return null;
        }


        /// <summary>
        /// Scans the direct loop units of each loop in this control unit. An MIO3361 or MIO4461 for
        /// fan control is returned if its FanControl equals fc; otherwise `continue` moves to the
        /// next unit. A Repeater4585 has its own loop units checked for the same two types, one
        /// level deep only.
        /// </summary>
        public LoopUnit FindMIOWithFanControl(ControlUnit cu, FanControl fc)
        {
            foreach (Loop l in cu.Loops)
            {
                foreach (LoopUnit lu in l.LoopUnits)
                {
                    MIO3361ForFanControl mio3361 = lu as MIO3361ForFanControl;
                    if (mio3361 != null)
                        if (mio3361.FanControl == fc)
                            return mio3361;
                        else
                            continue;
                    MIO4461ForFanControl mio4461 = lu as MIO4461ForFanControl;
                    if (mio4461 != null)
                        if (mio4461.FanControl == fc)
                            return mio4461;
                        else
                            continue;
                    Repeater4585 rep4585 = lu as Repeater4585;
                    if (rep4585 != null)
                    {
                        foreach (LoopUnit rep_lu in rep4585.LoopUnits)
                        {
                            MIO3361ForFanControl rep_mio3361 = rep_lu as MIO3361ForFanControl;
                            if (rep_mio3361 != null)
                                if (rep_mio3361.FanControl == fc)
                                    return rep_mio3361;
                                else
                                    continue;
                            MIO4461ForFanControl rep_mio4461 = rep_lu as MIO4461ForFanControl;
                            if (rep_mio4461 != null && rep_mio4461.FanControl == fc)
                                return rep_mio4461;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tries each control unit in order and stops at the first one holding a matching module.
        /// </summary>
        public LoopUnit FindMIOWithFanControl(FanControl fc)
        {
            foreach (ControlUnit cu in this.ControlUnits)
            {
                LoopUnit lu = this.FindMIOWithFanControl(cu, fc);
                if (lu != null)
                    return lu;
            }
            return null;
        }

        /// <summary>
        /// Only MIO4461 modules are considered here, directly on a loop or one level under a
        /// Repeater4585; MIO3361 modules are never returned for a phase fault.
        /// </summary>
        public LoopUnit FindMIOWithFanPhaseFault(ControlUnit cu, EBLObject ff)
        {
            foreach (Loop l in cu.Loops)
            {
                foreach (LoopUnit lu in l.LoopUnits)
                {
                    MIO4461ForFanControl mio4461 = lu as MIO4461ForFanControl;
                    if (mio4461 != null)
                        if (mio4461.FanPhaseFault == ff)
                            return mio4461;
                        else
                            continue;
                    Repeater4585 rep4585 = lu as Repeater4585;
                    if (rep4585 != null)
                    {
                        foreach (LoopUnit rep_lu in rep4585.LoopUnits)
                        {
                            MIO4461ForFanControl rep_mio4461 = rep_lu as MIO4461ForFanControl;
                            if (rep_mio4461 != null && rep_mio4461.FanPhaseFault == ff)
                                return rep_mio4461;
                        }
                    }
                }
            }
            return null;
        }

        public LoopUnit FindMIOWithFanPhaseFault(EBLObject ff)
        {
            foreach (ControlUnit cu in this.ControlUnits)
            {
                LoopUnit lu = this.FindMIOWithFanPhaseFault(cu, ff);
                if (lu != null)
                    return lu;
            }
            return null;
        }

        /// <summary>
        /// Searches the FanPhaseFaults collection by exact name.
        /// </summary>
        public EBLObject FindFanPhaseFault(string name)
        {
            foreach (EBLObject ff in this.FanPhaseFaults)
            {
                if (ff.Name == name)
                    return ff;
            }
            return null;
        }

        public LoopUnit FindLoopUnit(TechnicalNumber t)
        {
            ControlUnit cu = FindControlUnit(t.ControlUnit);
            // Only a missing control unit yields null here; Loops is indexed by position with
            // t.Loop, so the loop number must be a valid index before the address lookup runs.
            return cu == null ? null : cu.Loops[(int)t.Loop].FindLoopUnitWithId((uint)t.Address);
        }

        public FanControl FindFanControlWithSystemGlobalId(UInt16 Id)
        {
            // Compares the 16-bit id against each fan control's system-wide id and returns the
            // first match.
            foreach (FanControl fc in this.FanControls.Items)
            {
                if (fc.SystemGlobalFanControlId == Id)
                    return fc;
            }
            return null;
        }

        public EBLObject FindEBLObject(EBLObject[] obs, uint id)
        {
            foreach (EBLObject o in obs)
            {
                if (o.Id == id)
                    return o;
            }
            return null;
        }

        public EBLObject FindEBLObject(EBLObject[] obs, string name)
        {
            foreach (EBLObject o in obs)
            {
                if (o.Name == name)
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Returns the parent control unit of the first main alarm point in the zone, or null if no
        /// alarm point uses that zone.
        /// </summary>
        private ControlUnit FindControlUnitWithZone(uint Zone)
        {
            foreach (AlarmPoint AP in _AlarmPoints)
            {
                if (AP.Zone == Zone)
                    return AP.ParentControlUnit;
            }
            return null;
        }

        /// <summary>
        /// The parameter is typed object, so == here compares references and only the same instance
        /// matches.
        /// </summary>
        public object FindInterlockingCombinationWithInput(object I)
        {
            foreach (ControlUnit Unit in _ControlUnits)
            {
                foreach (InterlockingCombination IC in Unit.InterlockingCombinations)
                {
                    if (IC.SelectedInput == I)
                        return IC;
                }
            }
            return null;
        }

        /// <summary>
        /// As with the input overload, object-typed == means only the identical output instance
        /// matches.
        /// </summary>
        public object FindInterlockingCombinationWithOutput(object O)
        {
            foreach (ControlUnit Unit in _ControlUnits)
            {
                foreach (InterlockingCombination IC in Unit.InterlockingCombinations)
                {
                    if (IC.SelectedOutput == O)
                        return IC;
                }
            }
            return null;
        }


        public FanControl FindFanControl(UInt32 Id, IOMatrixBoard B)
        {
            // Only fan control boards are searched; any other board type returns null at once.
            if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
            {
                foreach (FanControl F in (B.Device as IOMatrixBoardFanControl).FanControls.Items)
                {
                    if (F.Id == Id)
                        return F;
                }
            }
            return null;
        }



        /// <summary>
        /// Returns true for every call without reading any document state.
        /// </summary>
        public bool EvaluateControlExpression()
        {
            return true;
        }
    }
}
