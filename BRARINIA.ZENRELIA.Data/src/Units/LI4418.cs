/*
 * Models a loop relay unit that holds its relay outputs in one array, reached through GetOutputs
 * and the public Outputs property. Both constructors run CreateOutputs, which by default makes one
 * relay parented to this unit. GetDGVRecords builds a grid record once and keeps it in R until
 * ClearDGVRecords sets R to null. CloneFromLoopUnitDGVRecord builds a new unit from the edited
 * name, id and serial number and hands it this unit's output array and cached record.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UIToDataBridge;

    /// <summary>
    /// Loop relay unit with one relay output and no inputs or alarm points.
    /// </summary>
    public class LI4418 : LoopUnit
    {
        /// <summary>
        /// Storage behind both Outputs and GetOutputs; it is protected so that a subclass
        /// overriding CreateOutputs can fill it.
        /// </summary>
        protected RelayOutput[] _Outputs;
        /// <summary>
        /// Cached grid record; null means the next GetDGVRecords call builds it again.
        /// </summary>
        private LoopUnitDGVRecord R;

        /// <summary>
        /// The (double) 5f cast gives exactly 5.0, the same value in both constructors.
        /// </summary>
        public LI4418() : base("", 0, null, 0x62, 1.6, (double) 5f)
        {
            // CreateOutputs is virtual, so an override runs here, before a derived class's own
            // constructor body.
            this.CreateOutputs();
        }

        public LI4418(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent, 0x62, 1.6, (double) 5f)
        {
            this.CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            // Exactly one output; the loops in CloneFromLoopUnitDGVRecord accept any length.
            this._Outputs = new RelayOutput[1];
            // The single relay gets an empty name and index 0, with this unit as its parent.
            this._Outputs[0] = new RelayOutput("", 0, this);
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateLI4418PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            // Only the cache is dropped; base.ClearDGVRecords is not called.
            this.R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (this.R == null)
            {
                LoopUnitDGVRecord.UIntRecord id = new LoopUnitDGVRecord.UIntRecord(base.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord name = new LoopUnitDGVRecord.StringRecord(base.Name, true, false, false);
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
                // Every cell except id, name and serial number gets the unused flag pattern,
                // because this unit has no alarm point.
                this.R = new LoopUnitDGVRecord(this, 0, id, name, zone, address, delayed, quiet, disableTC, alertAnnunciationTC, dependentTC, text, alg, altAlg, altAlgTC, serialNumber);
                // HausAlarm has no constructor slot, so it is set afterwards with the same
                // placeholder flags.
                this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { this.R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The output array is shared with this unit, not copied; re-parenting moves ownership
            // of the relay to the clone.
            LI4418 li = new LI4418(Rec.Name, Rec.Id, base.Parent) {
                Outputs = this.Outputs
            };
            // Every relay in the shared array now points to the clone as its parent, whatever the
            // array length.
            foreach (RelayOutput output in li.Outputs)
            {
                output.Parent = li;
            }
            // The cached record is carried over so the grid keeps using the same row object.
            li.R = this.R;
            // Name and id from the record go to the constructor; the serial number is parsed here
            // from its text form.
            li.SerialNumber.FromString(Rec.SerialNumber);
            return li;
        }

        public override Output[] GetOutputs()
        {
            // The RelayOutput array is returned as Output[] through array covariance, so storing
            // an Output that is not a RelayOutput into the result throws
            // ArrayTypeMismatchException.
            RelayOutput[] outputArray1 = this._Outputs;
            return outputArray1;
        }

        public override bool IsInterlockingLoopUnit
        {
            get
            {
                // Always false for this type.
                return false;
            }
        }

        /// <summary>
        /// The setter replaces the whole array, which is how the clone takes over this unit's
        /// relay; GetOutputs then returns the new array.
        /// </summary>
        public RelayOutput[] Outputs
        {
            get
            {
                return this._Outputs;
            }
            set
            {
                this._Outputs = value;
            }
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 0x20;
            }
        }
    }
}
