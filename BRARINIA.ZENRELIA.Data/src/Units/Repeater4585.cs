using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public partial class Repeater4585 : LoopUnit, ILoop
    {
        /// <summary>
        /// Checks whether this loop is disabled or not.
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// Checks whether this loop is disabled or not at start up.
        /// </summary>
        public bool DisableAtStartup { get; set; }

        /// <summary>
        /// Consumption informations of Loop.
        /// </summary>
        public Consumption Consumption { get; set; }

        /// <summary>
        /// Sub loop numbers run from 0 to MAX_SUB_LOOPS - 1; 7 itself marks a unit on no sub loop.
        /// </summary>
        public const uint MAX_SUB_LOOPS = 7;

        /// <summary>
        /// Sub loop number of this sub loop.
        /// </summary>
        public uint SubLoopNumber { get; set; }

        /// <summary>
        /// List of I/O Matrix Board.
        /// </summary>
        public EBLObjectCollection<IOMatrixBoard> IOMatrixBoards { get; set; }

        /// <summary>
        /// List of loop units in this loop.
        /// </summary>
        public LoopUnitCollection LoopUnits { get; set; }

        /// <summary>
        /// Indicates cable resistance of this loop, if necessary.
        /// </summary>
        public float CableResistance { get; set; }

        /// <summary>
        /// Number of all addresses 
        /// </summary>
        public int Count
        {
            get
            {
                // Count and NMASTAddressCount both read the consumption tally, not
                // LoopUnits.Count. They stay right only if every add and remove goes through the
                // methods below.
                return Consumption.NMASTAddressCount;
            }
        }

        /// <summary>
        /// Checks whether given sequence number exists before.
        /// </summary>
        /// <param name="sn">Sequence number</param>
        /// <returns></returns>
        public bool SequenceNumberExist(uint sn)
        {
            return FindLoopUnitWithSequenceNumber(sn) != null;
        }

        public override bool EBLEquals(EBLObject obj)
        {
            Repeater4585 r = obj as Repeater4585;
            if (r == null) return false;
            return Consumption.EBLEquals(r.Consumption) && SubLoopNumber == r.SubLoopNumber && base.EBLEquals(obj);
        }

        /// <summary>
        /// See EBLObject.HierarchicalName
        /// </summary>
        public override string HierarchicalName
        {
            get
            {
                return string.Format("{0}, {1} {2}", base.HierarchicalName, Resources.SubLoopNumber, SubLoopNumber.ToString());
            }
        }

        /// <summary>
        /// See EBLObject.IdName
        /// </summary>
        public override string IdName
        {
            get
            {
                return string.Format("{0} {1}", Resources.SubLoopNumber, SubLoopNumber.ToString());
            }
        }

        /// <summary>
        /// See EBLObject.ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString() + " [" + string.Format(Resources.SubLoopPattern, SubLoopNumber) + "]";
        }

        /// <summary>
        /// Parent loop unit which is Loop.
        /// </summary>
        public override ILoop ParentLoop
        {
            get { return this; }
        }

        /// <summary>
        /// Number of addresses used in this loop.
        /// </summary>
        public int NMASTAddressCount
        {
            get
            {
                return Consumption.NMASTAddressCount;
            }
        }

        /// <summary>
        /// Technical number of this ILoop
        /// </summary>
        public override TechnicalNumber TechnicalNumber
        {
            get
            {
                // Each id is cast to byte, so any id above 255 wraps. This assumes
                // ParentControlUnit and Parent are set.
                return new TechnicalNumber((byte)this.ParentControlUnit.Id, (byte)this.Parent.Id, (byte)this.Id);
            }
        }

        /// <summary>
        /// See EBLObject.ShortIdName
        /// </summary>
        public override string ShortIdName
        {
            get
            {
                return IdName;
            }
        }

        /// <summary>
        /// Returns the loop unit that have the given address.
        /// </summary>
        /// <param name="Address">Address of the loop unit.</param>
        /// <returns></returns>
        public LoopUnit GetLoopUnitWithAddress(uint Address)
        {
            return this.LoopUnits.GetLoopUnitWithAddress(Address);
        }

        /// <summary>
        /// The index of associated image in TreeView
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                return 2;
            }
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // Only the two control unit kinds named here get a menu. Any other parent gets null.
            if (this.ParentControlUnit is EBLOneControlUnit)
                return F.GetEBLOneRepeater4585LoopContextMenu(this);
            if (this.ParentControlUnit is G3ControlUnitWithMB5012)
                return F.GetRepeater4585LoopContextMenu(this);
            return null;
        }

        public Repeater4585()
            : base("", 0, null, 88, 5.7, 5.7)
        {
            this.InitLoop(null);
        }

        public Repeater4585(IDocument doc)
            : base("", 0, null, 88, 5.7, 5.7)
        {
            this.InitLoop(doc);
        }

        public Repeater4585(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 88, 5.7, 5.7)
        {
            // theParent must not be null here, because its Document is read.
            this.InitLoop(theParent.Document);
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateRepeater4585PropertyForm(Document, this, Parameters).ShowDialog();
        }

        protected void InitLoop(IDocument doc)
        {
            // Loop unit addresses must be 1 to 255 and unique. Board ids must be 0 to 5.
            this.LoopUnits = new LoopUnitCollection("", 0, this, 1, 255, true, Resources.LoopUnitAddressExistAlready, Resources.LoopUnitAddressMustBeBetween);
            this.Consumption = new Consumption();
            CreateIOMatrixBoardList();
            this.MonitorLoopResistance = true;
        }

        protected virtual void CreateIOMatrixBoardList()
        {
            IOMatrixBoards = new EBLObjectCollection<IOMatrixBoard>("I/O Matrix Boards", 0, this, 0, 5, true, Resources.IdExistsIOMatrixBoardPattern, Resources.IOMatrixBoardIdMustBeBetween);
        }

        public void AddIOMatrixBoard(IOMatrixBoard B)
        {
            // Every add or remove must be mirrored in Consumption. Otherwise the address count and
            // draw totals drift from the collections.
            this.IOMatrixBoards.Add(B);
            this.IOMatrixBoards.Items.Sort();
            // An I/O matrix board is counted under type 71 in the consumption tally.
            this.Consumption.Increase(71);
        }

        public void RemoveIOMatrixBoard(IOMatrixBoard B)
        {
            this.IOMatrixBoards.Remove(B);
            this.Consumption.Decrease(71);
        }

        public void AddLoopUnit(LoopUnit theLoopUnit)
        {
            this.LoopUnits.Add(theLoopUnit);
            this.LoopUnits.Items.Sort();
            this.Consumption.Increase(theLoopUnit.Type);
        }

        public uint GetNumberOfLoopUnits(uint Type)
        {
            return this.Consumption.GetNumberOfLoopUnits(Type);
        }

        public void RemoveLoopUnit(LoopUnit theLoopUnit)
        {
            this.LoopUnits.Remove(theLoopUnit);
            this.Consumption.Decrease(theLoopUnit.Type);
        }

        /// <summary>
        /// Suggesting a sequence number.
        /// </summary>
        /// <returns>Lowest free sequence number in this loop, or 128 if every sequence number is used.</returns>
        public uint SuggestSCISequenceNumber()
        {
            // One flag per sequence number 0 to 127. Any sequence number of 128 or more indexes
            // past the end and throws.
            bool[] flagArray = new bool[0x80];
            for (int i = 0; i < 0x80L; i++)
            {
                flagArray[i] = true;
            }
            // Direct isolators are marked, and so are those on nested repeaters one level down.
            foreach (object unit in this.LoopUnits)
            {
                IShortCircuitIsolator isolator = unit as IShortCircuitIsolator;
                if (isolator != null)
                {
                    flagArray[(int)isolator.SequenceNumber] = false;
                }
                if (unit is Repeater4585)
                {
                    foreach (object repeaterUnit in (unit as Repeater4585).LoopUnits)
                    {
                        IShortCircuitIsolator isolator2 = repeaterUnit as IShortCircuitIsolator;
                        if (isolator2 != null)
                        {
                            flagArray[(int)isolator2.SequenceNumber] = false;
                        }
                    }
                }
            }
            // When a free number exists, the result is the lowest free sequence number.
            // Example: isolators numbered 0, 1, 5 give 2. The
            // result is 128 only when all 128 are taken.
            for (int j = 0; j < 0x80L; j++)
            {
                if (flagArray[j])
                {
                    return (uint)j;
                }
            }
            return 0x80;
        }

        public void Clear(object source)
        {
            // Document.Remove is expected to take the unit out of LoopUnits. If it does not, this
            // loop never ends.
            while (this.LoopUnits.Count > 0)
            {
                this.Document.Remove(source, this.LoopUnits[0]);
            }
            // Reset afterwards in case the removals left counts behind.
            this.Consumption.Clear();
        }

        public LoopUnit FindLoopUnitWithId(uint id)
        {
            foreach (LoopUnit unit in this.LoopUnits)
            {
                if (unit.Id == id)
                {
                    return unit;
                }
            }
            return null;
        }

        public double GetQuiescentConsumption(uint lutype)
        {
            double quiescentConsumption = 0.0;
            foreach (LoopUnit unit in this.LoopUnits)
            {
                if (unit.Type == lutype)
                {
                    quiescentConsumption += unit.QuiescentConsumption;
                }
            }
            return quiescentConsumption;
        }

        public double GetActiveConsumption(uint lutype)
        {
            double activeConsumption = 0.0;
            foreach (LoopUnit unit in this.LoopUnits)
            {
                if (unit.Type == lutype)
                {
                    activeConsumption += unit.ActiveConsumption;
                }
            }
            return activeConsumption;
        }

        public bool HasOldLoopUnits
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Loop resistance monitoring feature which described at B-500 EQUI guidance. Normally other loop units aren't able to monitor that 
        /// feature. If it is true after scan phase, loop resistances may not be calculated.
        /// </summary>
        public bool MonitorLoopResistance { get; set; }

        /// <summary>
        /// Latest scan data ni text format.
        /// </summary>
        public string LatestScanData { get; set; }

        /// <summary>
        /// Returns the loop unit with given sequence number.
        /// </summary>
        /// <param name="S">Sequence number.</param>
        /// <returns></returns>
        public IShortCircuitIsolator FindLoopUnitWithSequenceNumber(uint S)
        {
            IShortCircuitIsolator isolator;
            foreach (object unit in this.LoopUnits)
            {
                // Returns the first match only. Duplicate sequence numbers are not reported.
                if ((unit is IShortCircuitIsolator) && (((IShortCircuitIsolator)unit).SequenceNumber == S))
                {
                    isolator = (IShortCircuitIsolator)unit;
                }
                else continue;
                return isolator;
            }
            return null;
        }

        public void Assign(Repeater4585 r)
        {
            this.Id = r.Id;
            this.Name = r.Name;
            this.SubLoopNumber = r.SubLoopNumber;
            // Shares the same Consumption instance with r rather than copying it.
            this.Consumption = r.Consumption;
        }

        public LoopUnit GetRepeaterWithSubLoopNumber(uint subloop)
        {
            return null;
        }
    }
}
