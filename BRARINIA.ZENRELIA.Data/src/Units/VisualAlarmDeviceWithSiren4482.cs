/*
 * Models a loop unit that is both a visual alarm and a siren, with four supervised voltage outputs
 * held in one array and a sound type for each of three priorities. The priority properties are
 * fixed views onto array slots, and GetOutputs hands out the array in slot order. One grid row is
 * built and cached by GetDGVRecords, synced by UpdateDGVRecords and dropped by ClearDGVRecords.
 * CloneFromLoopUnitDGVRecord passes the row and all four outputs to the new unit it builds.
 */
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class VisualAlarmDeviceWithSiren4482 : LoopUnit, IShortCircuitIsolator
    {
        /// <summary>
        /// Slot layout set by CreateOutputs is 0 high, 1 medium, 2 low, 3 VAD. The properties below
        /// index these slots, so reordering CreateOutputs changes what each property returns.
        /// </summary>
        protected SupervisedVoltageOutput[] _Outputs;
        public const bool Low = false;
        public const bool High = true;
        LoopUnitDGVRecord DGVRecord;

        public int HighPrioritySoundType { get; set; }

        public SupervisedVoltageOutput HighPriorityOutput
        {
            get { return _Outputs[0]; }
            set { _Outputs[0] = value; }
        }

        public int LowPrioritySoundType { get; set; }

        /// <summary>
        /// Reads slot 2: low priority comes after medium in the array, even though its property is
        /// declared before medium.
        /// </summary>
        public SupervisedVoltageOutput LowPriorityOutput
        {
            get { return _Outputs[2]; }
            set { _Outputs[2] = value; }
        }

        public int MediumPrioritySoundType { get; set; }

        public SupervisedVoltageOutput MediumPriorityOutput
        {
            get { return _Outputs[1]; }
            set { _Outputs[1] = value; }
        }

        public SupervisedVoltageOutput VADOutput
        {
            get { return _Outputs[3]; }
            set { _Outputs[3] = value; }
        }

        public override bool IsSounderOrSirenType
        {
            get
            {
                return true;
            }
        }

        public bool Frequency { get; set; }

        public bool VolumeCoverage { get; set; }

        /// <summary>
        /// Same flag table as the 4480 device, with each value 4 higher: both flags 69, Frequency
        /// only 39, VolumeCoverage only 38, neither 27. It overrides the 0 passed to the base
        /// constructor.
        /// </summary>
        public override double ActiveConsumption
        {
            get
            {
                if (this.Frequency)
                {
                    if (this.VolumeCoverage)
                    {
                        return 69;
                    }
                    return 39;
                }
                if (this.VolumeCoverage)
                {
                    return 38;
                }
                return 27;
            }
        }

        public VisualAlarmDeviceWithSiren4482()
            : base("", 0, null, 90, 2.5, 0)
        {
            this.CreateOutputs();
        }

        public VisualAlarmDeviceWithSiren4482(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 90, 2.5, 0)
        {
            this.CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            // Each output's id matches its array index. An override must fill all four slots,
            // because the properties and the clone's reparenting loop read every slot directly.
            this._Outputs = new SupervisedVoltageOutput[4];
            this._Outputs[0] = new SupervisedVoltageOutput("High Priority Output", 0, this);
            this._Outputs[1] = new SupervisedVoltageOutput("Medium Priority Output", 1, this);
            this._Outputs[2] = new SupervisedVoltageOutput("Low Priority Output", 2, this);
            this._Outputs[3] = new SupervisedVoltageOutput("VAD Output", 3, this);
        }

        public override Output[] GetOutputs()
        {
            // Returns the array itself, so a caller writing into it replaces this unit's outputs.
            Output[] outputArray = this._Outputs;
            return outputArray;
        }

        /// <summary>
        /// The index of associated image in TreeView
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                return 43;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateVisualAlarmDevice4482PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            this.DGVRecord = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (this.DGVRecord == null)
            {
                this.DGVRecord = new LoopUnitDGVRecord(this, 0u, this.Id, this.Name, this.SequenceNumber);
                this.DGVRecord.SerialNumber = this.SerialNumber.ToString();
                this.DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { this.DGVRecord };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            VisualAlarmDeviceWithSiren4482 temp = new VisualAlarmDeviceWithSiren4482(R.Name, R.Id, this.Parent);
            temp.SequenceNumber = R.SCINo;
            // These four assignments replace the fresh outputs the clone's constructor just
            // created, so the clone and this unit share the same output objects. The loop then
            // sets each output's Parent to the clone.
            temp.VADOutput = this.VADOutput;
            temp.HighPriorityOutput = this.HighPriorityOutput;
            temp.MediumPriorityOutput = this.MediumPriorityOutput;
            temp.LowPriorityOutput = this.LowPriorityOutput;

            foreach (SupervisedVoltageOutput output in temp._Outputs)
                output.Parent = temp;
            // Sharing the cached row means UpdateDGVRecords on the clone writes into the record
            // this unit already handed out.
            temp.DGVRecord = this.DGVRecord;
            temp.SerialNumber.FromString(R.SerialNumber);
            return temp;
        }

        public override void UpdateDGVRecords()
        {
            if (this.DGVRecord != null)
            {
                this.DGVRecord.SCINo = this.SequenceNumber;
            }
        }

        private bool EqualSoundTypes(VisualAlarmDeviceWithSiren4482 sir)
        {
            // Compares the low, medium and high priority sound types pairwise.
            return (this.LowPrioritySoundType == sir.LowPrioritySoundType) && (this.MediumPrioritySoundType == sir.MediumPrioritySoundType) && (this.HighPrioritySoundType == sir.HighPrioritySoundType);
        }

        public override bool EBLEquals(EBLObject obj)
        {
            VisualAlarmDeviceWithSiren4482 sir = obj as VisualAlarmDeviceWithSiren4482;
            // Requires the same type, equal sound types, VolumeCoverage, Frequency and
            // SequenceNumber, and then the base comparison.
            return ((((sir != null) && this.EqualSoundTypes(sir)) && ((this.VolumeCoverage == sir.VolumeCoverage) && (this.Frequency == sir.Frequency))) && (this.SequenceNumber == sir.SequenceNumber)) && base.EBLEquals(obj);
        }

        /// <summary>
        /// Sequence Number of the Unit itself. Check EBL 500 equipment guidance.
        /// </summary>
        public uint SequenceNumber { get; set; }
    }
}
