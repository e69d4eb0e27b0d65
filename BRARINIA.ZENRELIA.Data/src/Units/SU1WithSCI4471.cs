/*
 * Models a loop unit with one supervised voltage output and an isolator sequence number, and shows
 * it in a grid editor. GetDGVRecords builds one cached grid row, UpdateDGVRecords writes the
 * current sequence number into it, and ClearDGVRecords drops it so the next GetDGVRecords builds a
 * new one. CloneFromLoopUnitDGVRecord turns an edited row into a new unit that takes over this
 * unit's output and row.
 */
using System.Windows.Forms;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SU1WithSCI4471 : LoopUnit, IShortCircuitIsolator
    {
        public SupervisedVoltageOutput Output;
        LoopUnitDGVRecord R;

        /// <summary>
        /// Type 87, with 5.7 passed for both normal and active consumption.
        /// </summary>
        public SU1WithSCI4471()
            : base("", 0u, null, 87, 5.7, 5.7)
        {

            this.CreateOutputs();
        }

        public SU1WithSCI4471(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 87, 5.7, 5.7)
        {
            this.CreateOutputs();
        }

        /// <summary>
        /// Called from both constructors; because it is virtual, an override in a subclass runs
        /// before that subclass's constructor body.
        /// </summary>
        public virtual void CreateOutputs()
        {
            this.Output = new SupervisedVoltageOutput("SU1", 0, this);
            this.Output.MinVoltageConstant = 22000; // 22V
        }

        public override Output[] GetOutputs()
        {
            return new Output[] { this.Output };
        }

        /// <summary>
        /// The index of associated image in TreeView
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                return 40;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateOutputUnit4471PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            this.R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // Only the first call after construction or after ClearDGVRecords builds the row;
            // later calls return that same instance.
            if (this.R == null)
            {
                #region BeginNew
                // Only id and name carry this unit's values, with one flag pattern; every other
                // cell holds a placeholder with a different pattern.
                LoopUnitDGVRecord.UIntRecord id = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord name = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zone = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord address = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord disableAtStartUp = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord hausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord dependentTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord disableTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alertAnnunciationTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord text = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord type = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alarmPointIndication = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alarmPointPriority = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                this.R = new LoopUnitDGVRecord(this, 0, id, name, zone, address, disableAtStartUp, hausAlarm, alarmPointIndication, alertAnnunciationTC, dependentTC, text, disableTC, alarmPointPriority, type);
                // The sequence number cell starts from SequenceNumber here; UpdateDGVRecords later
                // writes the current value through R.SCINo.
                this.R.RecordData.SCINo = new LoopUnitDGVRecord.UIntRecord(SequenceNumber, true, false, false);
                this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                #endregion
            }
            return new LoopUnitDGVRecord[] { this.R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            SU1WithSCI4471 unit = new SU1WithSCI4471(Rec.Name, Rec.Id, base.Parent);
            // The output object is shared, not copied. After the loop below its Parent is the new
            // unit, so this unit's Output also reports the clone as its parent.
            unit.Output = this.Output;
            foreach (Output output in unit.GetOutputs())
                output.Parent = unit;
            unit.SequenceNumber = Rec.SCINo;
            // The clone keeps this unit's cached row, so UpdateDGVRecords on the clone writes into
            // the same record.
            unit.R = this.R;
            return unit;
        }

        public override void UpdateDGVRecords()
        {
            if (this.R != null)
            {
                this.R.SCINo = this.SequenceNumber;
            }
        }

        public override bool EBLEquals(EBLObject obj)
        {
            // Equal only when obj is also this type, has the same sequence number, and the base
            // comparison holds.
            SU1WithSCI4471 sequenceNumber = obj as SU1WithSCI4471;
            return ((sequenceNumber != null) && (this.SequenceNumber == sequenceNumber.SequenceNumber)) && base.EBLEquals(obj);
        }

        /// <summary>
        /// Sequence Number of this object.
        /// </summary>
        public uint SequenceNumber { get; set; }

        public override ContextMenuStrip GetContextMenuStrip(UIToDataBridge.IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }
    }
}
