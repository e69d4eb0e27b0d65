/*
 * Models one loop of a control unit: it holds an ID-bounded collection of loop units, an
 * ID-bounded collection of I/O matrix boards and a Consumption tally. AddLoopUnit, RemoveLoopUnit
 * and the board methods change the collections and the tally together, and AddLoopUnit also
 * records the unit that later ID suggestions start from. ID and sequence-number lookups check each
 * unit and then search inside units that are themselves loops, while address lookups parse an EBL
 * address one part at a time. The per-type counts are read from the tally, and the current draw is
 * summed from the units themselves. Clear removes everything through the Document and then resets
 * the tally and the latest unit.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class Loop : EBLObject, IEnumerable, ILoop
    {
        /// <summary>
        /// Loop units on this loop, bounded by MinLoopUnitId and MaxLoopUnitId and created with the
        /// loop's own name and id.
        /// </summary>
        protected LoopUnitCollection _LoopUnits;
        protected EBLObjectCollection<IOMatrixBoard> _IOMatrixBoards;

        /// <summary>
        /// Per-type counters. Only AddLoopUnit, RemoveLoopUnit, AddIOMatrixBoard,
        /// RemoveIOMatrixBoard and Clear change it, so changes made straight through LoopUnits or
        /// IOMatrixBoards are not counted here.
        /// </summary>
        Consumption _Consumption;
        bool _DisableAtStartup;
        /// <summary>
        /// Set by AddLoopUnit and reset only by Clear, so after RemoveLoopUnit the ID suggestions
        /// can still start from the id of a unit that is no longer on the loop.
        /// </summary>
        private LoopUnit _LatestAddedLoopUnit;

        public Consumption Consumption
        {
            get { return _Consumption; }
            set { _Consumption = value; }
        }

        public bool Disabled { get; set; }

        public bool DisableAtStartup
        {
            get => _DisableAtStartup;
            set => _DisableAtStartup = value;
        }

        public float CableResistance
        {
            get => _CableResistance;
            set => _CableResistance = value;
        }

        /// <summary>
        /// Creates an unnamed loop with id 0 and no parent.
        /// </summary>
        public Loop() : this("", 0, null) { }

        /// <summary>
        /// This field initializer runs before any constructor body, so every loop starts at 24.5
        /// unless the property is set later.
        /// </summary>
        public float _CableResistance = 24.5f;
        public Loop(string theName, uint theId, EBLObject theParent)
          : base(theName, theId, theParent)
        {
            InitLoop(theName, theId);
        }

        /// <summary>
        /// Both collections are created before any unit can be added. Resistance monitoring starts
        /// switched on and disable-at-startup starts off.
        /// </summary>
        void InitLoop(string theName, uint theId)
        {
            CreateLoopUnitList(theName, theId);
            CreateIOMatrixBoardList();
            _Consumption = new Consumption();
            _DisableAtStartup = false;
            MonitorLoopResistance = true;
        }

        /// <summary>
        /// Virtual, so a derived loop can give its boards other id bounds or messages.
        /// </summary>
        protected virtual void CreateIOMatrixBoardList()
        {
            _IOMatrixBoards = new EBLObjectCollection<IOMatrixBoard>("I/O Matrix Boards", 0, this,
                                                      Document.Constants.MinIOMatrixBoardId,
                                                      Document.Constants.MaxIOMatrixBoardId,
                                                      true, Resources.IdExistsIOMatrixBoardPattern,
                                                      Resources.IOMatrixBoardIdMustBeBetween);
        }

        protected void CreateLoopUnitList(string theName, uint theId)
        {
            _LoopUnits = new LoopUnitCollection(theName, theId, this,
                                                Document.Constants.MinLoopUnitId,
                                                Document.Constants.MaxLoopUnitId,
                                                true, Resources.LoopUnitAddressExistAlready,
                                                Resources.LoopUnitAddressMustBeBetween);
        }

        /// <summary>
        /// The collection is sorted again after each add, so its items stay in the order LoopUnit
        /// defines. The unit's Type is counted in the tally, and the unit becomes the start point
        /// for SuggestLoopUnitId.
        /// </summary>
        public void AddLoopUnit(LoopUnit theLoopUnit)
        {
            _LoopUnits.Add(theLoopUnit);
            _LoopUnits.Items.Sort();
            _Consumption.Increase(theLoopUnit.Type);
            _LatestAddedLoopUnit = theLoopUnit;
        }

        public void RemoveLoopUnit(LoopUnit theLoopUnit)
        {
            _LoopUnits.Remove(theLoopUnit);
            _Consumption.Decrease(theLoopUnit.Type);
        }

        /// <summary>
        /// Boards are counted under type 71 in the tally. GetQuiescentConsumption and
        /// GetActiveConsumption treat that same type as "all boards".
        /// </summary>
        public void AddIOMatrixBoard(IOMatrixBoard B)
        {
            _IOMatrixBoards.Add(B);
            _IOMatrixBoards.Items.Sort();
            _Consumption.Increase(71);
        }

        public void RemoveIOMatrixBoard(IOMatrixBoard B)
        {
            _IOMatrixBoards.Remove(B);
            _Consumption.Decrease(71);
        }

        /// <summary>
        /// Each element is removed through Document.Remove, not through RemoveLoopUnit. The loops
        /// end only if each such call takes element 0 out of this loop's collection. The tally is
        /// cleared at the end so it starts from zero, whatever the document's removal did to it.
        /// </summary>
        public void Clear(object source)
        {
            while (_LoopUnits.Count > 0)
            {
                Document.Remove(source, _LoopUnits[0]);
            }
            while (_IOMatrixBoards.Count > 0)
            {
                Document.Remove(source, _IOMatrixBoards[0]);
            }
            _Consumption.Clear();
            _LatestAddedLoopUnit = null;
        }
        [Browsable(true)]
        public LoopUnitCollection LoopUnits { get { return _LoopUnits; } }

        [Browsable(true)]
        public LoopUnitCollection AllLoopUnits
        {
            // A new collection with bounds 0 to 255 is built on each read. It goes one level deep:
            // each direct unit is followed by the units inside it when it is a Repeater4585.
            get
            {
                var all = new LoopUnitCollection(0, 255);

                foreach (LoopUnit lu in _LoopUnits)
                {
                    all.Add(lu);

                    if (lu is Repeater4585 r)
                    {
                        foreach (LoopUnit sublu in r.LoopUnits)
                        {
                            all.Add(sublu);
                        }
                    }
                }

                return all;
            }
        }

        [Browsable(true)]
        public EBLObjectCollection<IOMatrixBoard> IOMatrixBoards { get { return _IOMatrixBoards; } }

        public override string IdName
        {
            get
            {
                return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.IdNameLoop, Id);
            }
        }

        public override string ShortIdName { get { return string.Format(Resources.LoopShortName, Id); } }

        /// <summary>
        /// Appends "L" and the id to the parent's address. For example, a loop with id 3 gives the
        /// parent's address followed by "L3".
        /// </summary>
        public override string EBLAddress { get { return _Parent.EBLAddress + "L" + Id.ToString(); } }

        public override uint TreeNodeId
        {
            get
            {
                // The fixed offset of 1500 keeps loop tree node ids apart from those of other
                // object kinds that use the same base id.
                return 1500 + base.TreeNodeId;
            }
        }

        /// <summary>
        /// An empty address means the walk has reached this loop. Otherwise NextFromEBLAddress
        /// takes the next letter and number off the front of Address, which is passed by ref. Only
        /// 'U' is handled: the unit with that id is found and gets the shortened rest of the
        /// address. Any other letter gives null.
        /// </summary>
        public override EBLObject FindEBLObjectWithEBLAddress(string Address)
        {
            if (Address == string.Empty)
            {
                return this;
            }

            char c;
            int index;
            Tools.NextFromEBLAddress(ref Address, out c, out index);

            if (c == 'U')
            {
                return LoopUnits.Find((uint)index).FindEBLObjectWithEBLAddress(Address);
            }

            return null;
        }

        /// <summary>
        /// Searches depth first and checks each unit's own id before looking inside it when it is
        /// an ILoop. The first match in collection order wins.
        /// </summary>
        public LoopUnit FindLoopUnitWithId(uint id)
        {
            foreach (LoopUnit LU in _LoopUnits)
            {
                if (LU.Id == id)
                {
                    return LU;
                }

                if (LU is ILoop l)
                {
                    LoopUnit r = l.FindLoopUnitWithId(id);

                    if (r != null)
                    {
                        return r;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Goes through the collection's address lookup, not the nested search of
        /// FindLoopUnitWithId.
        /// </summary>
        public bool LoopUnitIdExist(uint id)
        {
            return GetLoopUnitWithAddress(id) != null;
        }

        public bool IOMatrixBoardIdExist(uint id)
        {
            return _IOMatrixBoards.IdExist(id);
        }

        public LoopUnit GetLoopUnitWithAddress(uint Address)
        {
            return _LoopUnits.GetLoopUnitWithAddress(Address);
        }

        /// <summary>
        /// Maps a hardware address to a board id by subtracting 0x100 and dividing by 8 in integer
        /// arithmetic. For example, 0x110 gives 16 / 8 = 2, and the addresses 0x110 to 0x117 all
        /// map to board 2. An address below 0x100 wraps around in unsigned arithmetic to a very
        /// large id.
        /// </summary>
        public IOMatrixBoard GetIOMatrixBoardWithAddress(uint Address)
        {
            foreach (IOMatrixBoard B in _IOMatrixBoards)
            {
                if (B.Id == ((Address - 0x100) / 8))
                {
                    return B;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts from the id of the latest added unit, or from MinLoopUnitId when none has been
        /// added since construction or Clear. The collection then picks an id after that start
        /// point.
        /// </summary>
        public uint SuggestLoopUnitId(LoopUnit LU)
        {
            uint Start = _LatestAddedLoopUnit != null ? _LatestAddedLoopUnit.Id : Document.Constants.MinLoopUnitId; 

            return _LoopUnits.SuggestIdAfter(LU, Start);
        }

        public uint SuggestLoopUnitIdAfter(LoopUnit LU, uint id)
        {
            return _LoopUnits.SuggestIdAfter(LU, id);
        }

        public uint SuggestLoopUnitId()
        {
            uint Start = _LatestAddedLoopUnit != null ? _LatestAddedLoopUnit.Id : Document.Constants.MinLoopUnitId;

            return _LoopUnits.SuggestIdAfter(Start);
        }

        public uint SuggestLoopUnitIdAfter(uint id)
        {
            return _LoopUnits.SuggestIdAfter(id);
        }

        /// <summary>
        /// For the loop with Id 0, the parent is cast to ControlUnit, which suggests an id shared
        /// between expansion boards and I/O matrix boards. Other loops pick the next free board id
        /// from the minimum up.
        /// </summary>
        public uint SuggestIOMatrixBoardId()
        {
            if (Id == 0)
            {
                return (_Parent as ControlUnit).SuggestExpansionBoardOrIOMatrixId();
            }

            return _IOMatrixBoards.SuggestIdAfter(Document.Constants.MinIOMatrixBoardId);
        }

        public uint SuggestIOMatrixBoardIdAfter(uint id)
        {
            if (Id == 0)
            {
                return (_Parent as ControlUnit).SuggestExpansionBoardOrIOMatrixId();
            }

            return _IOMatrixBoards.SuggestIdAfter(id);
        }

        /// <summary>
        /// An isolator with a different number is skipped with continue and is not searched as an
        /// ILoop. Units that are not isolators but are loops are searched recursively, and the
        /// first match is returned.
        /// </summary>
        public IShortCircuitIsolator FindLoopUnitWithSequenceNumber(uint S)
        {
            foreach (object o in LoopUnits)
            {
                if (o is IShortCircuitIsolator l)
                {
                    if (l.SequenceNumber != S)
                    {
                        continue;
                    }

                    return l;
                }

                if (o is ILoop ll)
                {
                    IShortCircuitIsolator r = ll.FindLoopUnitWithSequenceNumber(S);
                    if (r != null)
                    {
                        return r;
                    }
                }
            }

            return null;
        }

        public bool SequenceNumberExist(uint S)
        {
            return FindLoopUnitWithSequenceNumber(S) != null;
        }

        public IAlarmAcknowledgeFacilityControl FindAAFZone(uint z)
        {
            foreach (object o in LoopUnits)
            {
                if (o is IAlarmAcknowledgeFacilityControl aaf)
                {
                    if (aaf.AAFCZone == z)
                    {
                        return aaf;
                    }
                }
            }

            return null;
        }

        public uint SuggestSCISequenceNumber()
        {
            // An entry stays true while no isolator directly on this loop uses that number; the
            // isolators in a repeater are numbered within that repeater, as the validation of
            // consecutive numbers checks each loop on its own. Only numbers 0 to 127 are tracked.
            var Used = new bool[128];
            for (int i = 0; i < 128; i++)
            {
                Used[i] = true;
            }

            foreach (object o in LoopUnits)
            {
                if (o is IShortCircuitIsolator l)
                {
                    // A sequence number of 128 or more lies outside the array and makes this
                    // indexing throw.
                    Used[l.SequenceNumber] = false;
                }
            }

            // When any number is still free, the lowest free number is returned. 128 is returned
            // only when all numbers are taken.
            for (int i = 0; i < 128; i++)
            {
                if (Used[i])
                {
                    return (uint)i;
                }
            }

            return 128;
        }

        public int Count { get { return _LoopUnits.Count; } }

        public int NMASTAddressCount { get { return _Consumption.NMASTAddressCount; } }

        /// <summary>
        /// Counts come from the Consumption tally, not from walking the collection.
        /// </summary>
        public uint GetNumberOfLoopUnits(uint Type) { return _Consumption.GetNumberOfLoopUnits(Type); }

        /// <summary>
        /// Number of loop units of one type on this loop, named after the unit.
        /// </summary>
        public uint NumberOf4300 => GetNumberOfLoopUnits(LoopUnit.MultiSensor4300);
        public uint NumberOf4301 => GetNumberOfLoopUnits(LoopUnit.OpticalSensor4301);
        public uint NumberOf3308 => GetNumberOfLoopUnits(LoopUnit.HeatSensor3308);
        public uint NumberOf3333 => GetNumberOfLoopUnits(LoopUnit.ManualCallPoint3333);
        public uint NumberOf4370 => GetNumberOfLoopUnits(LoopUnit.ShortCircuitIsolator4370);
        public uint NumberOf3366 => GetNumberOfLoopUnits(LoopUnit.AddressableExternalPowerSupply3366);
        public uint NumberOf3364 => GetNumberOfLoopUnits(LoopUnit.Addressable2VoltageOutputUnit3364);
        public uint NumberOf3361 => GetNumberOfLoopUnits(LoopUnit.IOUnit3361);
        public uint NumberOf3377 => GetNumberOfLoopUnits(LoopUnit.AddressableSiren3377);
        public uint NumberOf3378 => GetNumberOfLoopUnits(LoopUnit.AddressableSounderBase3378);
        public uint NumberOf4401 => GetNumberOfLoopUnits(LoopUnit.AnalogPhotoelectricSmokeDetector4401);
        public uint NumberOf4400 => GetNumberOfLoopUnits(LoopUnit.AnalogMultiDetector4400);
        public uint NumberOf2821 => GetNumberOfLoopUnits(LoopUnit.ZoneInterface2821);
        public uint NumberOf2300 => GetNumberOfLoopUnits(LoopUnit.SmokeDetector2300);
        public uint NumberOf2304 => GetNumberOfLoopUnits(LoopUnit.SmokeDetector2304);
        public uint NumberOf2330 => GetNumberOfLoopUnits(LoopUnit.AddressableDetectorBase2330);
        public uint NumberOf2333 => GetNumberOfLoopUnits(LoopUnit.ManualCallPoint2333);

        /// <summary>
        /// Static, so one setting applies to the ToString of every Loop.
        /// </summary>
        static bool showIdInToString = false;
        public static bool ShowIdInToString
        {
            get => showIdInToString;
            set => showIdInToString = value;
        }

        public override ILoop ParentLoop
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// For example, id 3 and name "Main" give "03: Main".
        /// </summary>
        public override string ToString()
        {
            if (showIdInToString)
            {
                return string.Format("{0:00}: {1}", Id, Name);
            }

            return base.ToString();
        }

        public override int TreeViewImageListIndex
        {
            get { return 2; }
        }

        /// <summary>
        /// The menu depends on the type of the owning control unit. Any other control unit type
        /// gets no menu.
        /// </summary>
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            if (ParentControlUnit is EBLOneControlUnit)
            {
                return F.GetEBLOneMainLoopContextMenu(this);
            }

            if (ParentControlUnit is G3ControlUnitWithMB5012)
            {
                return F.GetMainLoopContextMenu(this);
            }

            return null;
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            var P = F.CreateNMASTLoopPropertyForm(Document, this, Parameters);
            P.ShowDialog();
        }

        /// <summary>
        /// A loop can never be deleted by the user.
        /// </summary>
        public override bool OKToDeleteByUser()
        {
            return false;
        }

        #region IEnumerable Members

        /// <summary>
        /// Enumerates only the direct loop units. I/O matrix boards are not included.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return LoopUnits.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Traces this loop, then its units, then its boards, each indented two more spaces.
        /// </summary>
        public override void Trace(string Indent)
        {
            base.Trace(Indent);

            foreach (LoopUnit A in LoopUnits)
            {
                A.Trace(Indent + "  ");
            }

            foreach (IOMatrixBoard B in _IOMatrixBoards)
            {
                B.Trace(Indent + "  ");
            }
        }

        /// <summary>
        /// True when the tally has any unit of one of the listed types, or when a direct unit is an
        /// MIO3361 whose first input is a zone line input.
        /// </summary>
        public bool HasOldLoopUnits
        {
            get
            {
                return GetNumberOfLoopUnits(80) != 0 ||
                  GetNumberOfLoopUnits(75) != 0 ||
                  GetNumberOfLoopUnits(76) != 0 ||
                  GetNumberOfLoopUnits(73) != 0 ||
                  GetNumberOfLoopUnits(74) != 0 ||
                  GetNumberOfLoopUnits(1) != 0 ||
                  loopHasMIOWithOldType;
            }
        }

        /// <summary>
        /// Checks only direct units, and only the first input of each MIO3361.
        /// </summary>
        bool loopHasMIOWithOldType
        {
            get
            {
                foreach (LoopUnit lu in _LoopUnits)
                {
                    if (lu is MIO3361 mio && mio.Inputs[0].Type.IsZoneLineInput)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool MonitorLoopResistance { get; set; }

        /// <summary>
        /// Type 71 sums the quiescent draw of every I/O matrix board. Any other type sums the
        /// direct loop units whose Type matches. A type that matches no unit gives 0.
        /// </summary>
        public double GetQuiescentConsumption(uint lutype)
        {
            var totalConsumption = 0d;

            if (lutype == 71)
            {
                foreach (IOMatrixBoard iomb in _IOMatrixBoards)
                {
                    totalConsumption += iomb.QuiescentConsumption;
                }
            }
            else
            {
                foreach (LoopUnit lu in _LoopUnits)
                {
                    if (lu.Type == lutype)
                    {
                        totalConsumption += lu.QuiescentConsumption;
                    }
                }
            }

            return totalConsumption;
        }

        /// <summary>
        /// Same selection as GetQuiescentConsumption, but sums the active draw.
        /// </summary>
        public double GetActiveConsumption(uint lutype)
        {
            var totalConsumption = 0d;

            if (lutype == 71)
            {
                foreach (IOMatrixBoard iomb in _IOMatrixBoards)
                {
                    totalConsumption += iomb.ActiveConsumption;
                }
            }
            else
            {
                foreach (LoopUnit lu in _LoopUnits)
                {
                    if (lu.Type == lutype)
                    {
                        totalConsumption += lu.ActiveConsumption;
                    }
                }
            }

            return totalConsumption;
        }

        /// <summary>
        /// Returns the first direct Repeater4585 with the given sub-loop number, or null.
        /// </summary>
        public LoopUnit GetRepeaterWithSubLoopNumber(uint subloop)
        {
            foreach (LoopUnit lu in LoopUnits)
                if (lu is Repeater4585 repeater && repeater.SubLoopNumber == subloop)
                    return lu;

            return null;
        }

        public string LatestScanData { get; set; }
    }
}
