/*
 * Models a loop unit with two supervised inputs, whose alarm points are those triggers that are
 * alarm points, and adapts it to the editing grid. CreateInputs runs in both constructors and
 * fills the Inputs array that GetAlarmPoints, GetInputs, Trace and the clone all read.
 * GetDGVRecords builds one grid record and keeps it in R until ClearDGVRecords sets R back to
 * null. CloneFromLoopUnitDGVRecord turns an edited record into a new unit that takes over this
 * unit's inputs and cached record.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UIToDataBridge;
    using System.Windows.Forms;

    /// <summary>
    /// Loop input unit with two supervised inputs whose triggers can become alarm points.
    /// </summary>
    public class IOUnit4462 : LoopUnit, IShortCircuitIsolator
    {
        /// <summary>
        /// Public and assignable, so the clone can be handed this array; GetAlarmPoints reads
        /// indexes 0 and 1 of whatever array is stored here.
        /// </summary>
        public SupervisedInput[] Inputs;
        /// <summary>
        /// Cached grid record; null means it was never built or was cleared, and the next
        /// GetDGVRecords call rebuilds it.
        /// </summary>
        private LoopUnitDGVRecord R;

        /// <summary>
        /// The blank unit passes the same base values as the named constructor; each (double) 3f
        /// cast gives exactly 3.0.
        /// </summary>
        public IOUnit4462() : base("", 0, null, 100, (double) 3f, (double) 3f)
        {
            // CreateInputs is virtual, so an override runs here, before a derived class's own
            // constructor body.
            this.CreateInputs();
        }

        public IOUnit4462(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent, 100, (double) 3f, (double) 3f)
        {
            this.CreateInputs();
        }

        public virtual void CreateInputs()
        {
            // GetAlarmPoints reads indexes 0 and 1 directly, so at least two inputs must exist.
            this.Inputs = new SupervisedInput[2];
            this.Inputs[0] = new SupervisedInput("Input 0", 0, this);
            this.Inputs[1] = new SupervisedInput("Input 1", 1, this);
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateIOUnit4462PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// Returns only the inputs whose trigger is an alarm point, in input order, and null rather
        /// than an empty array when neither is.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            // Both inputs are tested first so that two alarm points come back together. For
            // example, if only input 1 has an alarm-point trigger, the first two tests fail and a
            // one-element array holding its trigger is returned.
            if (this.Inputs[0].IsAlarmPointType && this.Inputs[1].IsAlarmPointType)
            {
                // The as casts give null if a trigger marked as an alarm-point type is not an
                // AlarmPoint.
                return new AlarmPoint[] { this.Inputs[0].Trigger as AlarmPoint, this.Inputs[1].Trigger as AlarmPoint };
            }
            if (this.Inputs[0].IsAlarmPointType)
            {
                return new AlarmPoint[] { this.Inputs[0].Trigger as AlarmPoint };
            }
            if (this.Inputs[1].IsAlarmPointType)
            {
                return new AlarmPoint[] { this.Inputs[1].Trigger as AlarmPoint };
            }
            // A caller that loops over the result has to test for null first.
            return null;
        }

        public override bool EBLEquals(EBLObject obj)
        {
            IOUnit4462 iunit = obj as IOUnit4462;
            // Any object that is not an IOUnit4462 gives false before the base comparison runs;
            // the inputs themselves are not compared here.
            return ((iunit != null) && ((this.SequenceNumber == iunit.SequenceNumber) && base.EBLEquals(obj)));
        }

        public override void ClearDGVRecords()
        {
            // base.ClearDGVRecords is not called; the next GetDGVRecords builds a fresh record
            // from the current id, name, serial number and sequence number.
            this.R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (this.R == null)
            {
                LoopUnitDGVRecord.UIntRecord id = new LoopUnitDGVRecord.UIntRecord(base.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord name = new LoopUnitDGVRecord.StringRecord(base.Name, true, false, false);
                // The cells from zone to altAlgTC use the flags false, true where id and name use
                // true, false, and get zero, null or empty values.
                LoopUnitDGVRecord.UIntRecord zone = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord address = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord delayed = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord quiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord dependentTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alertAnnunciationTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord disableTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord text = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord altAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord altAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                // Unlike id and name, the serial number cell gets true for both of its first two
                // flags.
                LoopUnitDGVRecord.StringRecord serialNumber = new LoopUnitDGVRecord.StringRecord(this.SerialNumber.ToString(), true, true, false);
                this.R = new LoopUnitDGVRecord(this, 0, id, name, zone, address, delayed, quiet, disableTC, alertAnnunciationTC, dependentTC, text, alg, altAlg, altAlgTC, serialNumber);
                // The sequence number cell is added after construction because this record
                // overload has no slot for it.
                this.R.RecordData.SCINo = new LoopUnitDGVRecord.UIntRecord(this.SequenceNumber, true, false, false);
                this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { this.R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The clone shares this unit's input array, so the loop below re-parents those same
            // inputs to the clone.
            IOUnit4462 iunit = new IOUnit4462(Rec.Name, Rec.Id, base.Parent) {
                Inputs = this.Inputs
            };
            foreach (SupervisedInput input in iunit.Inputs)
            {
                input.Parent = iunit;
            }
            // Only name, id, sequence number and serial number come from the edited record; the
            // inputs come from this unit.
            iunit.SequenceNumber = Rec.SCINo;
            // Both the original and the clone hold the same record object after this, so the grid
            // keeps the same row.
            iunit.R = this.R;
            // The serial number is parsed back from the record's text form.
            iunit.SerialNumber.FromString(Rec.SerialNumber);
            return iunit;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

        public override Input[] GetInputs()
        {
            // The live array is returned, not a copy, so changing an element changes this unit's
            // inputs.
            Input[] inputArray1 = this.Inputs;
            return inputArray1;
        }

        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            // Inputs are traced one level deeper than the unit.
            foreach (SupervisedInput input in this.Inputs)
            {
                input.Trace(Indent + "  ");
            }
        }

        /// <summary>
        /// Always true for this type.
        /// </summary>
        public override bool AddingAlarmPointsByInputs
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Compared in EBLEquals and shown in the grid through the SCINo cell.
        /// </summary>
        public uint SequenceNumber { get; set; }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 0x2c;
            }
        }
    }
}
