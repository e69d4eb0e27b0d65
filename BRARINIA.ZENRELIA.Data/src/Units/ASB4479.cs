/*
 * Models a sounder loop unit with three supervised voltage outputs in fixed array slots: high
 * priority in 0, medium in 1 and low in 2. Each slot has its own integer sound type. The priority
 * properties read and write those slots directly, so assigning one of them replaces the output
 * object. LowPowerMode selects between two ActiveConsumption values and is compared in EBLEquals
 * together with the three sound types. The grid record holds mostly placeholder cells and is
 * cached in R until ClearDGVRecords. A clone moves this unit's output objects over to itself.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.UIToDataBridge;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;

    public class ASB4479 : LoopUnit, ISounderLoopUnit
    {
        protected SupervisedVoltageOutput[] _Outputs;
        private bool _LowPowerMode;
        private LoopUnitDGVRecord R;

        /// <summary>
        /// Casting 0.75f to double gives exactly 0.75, so both constructors pass the same
        /// consumption values.
        /// </summary>
        public ASB4479() : base("", 0, null, 0x63, (double) 0.75f, (double) 3.5)
        {
            this._LowPowerMode = false;
            // _LowPowerMode must be set and the outputs created before any property or record
            // method runs, because the priority properties index _Outputs directly.
            this.CreateOutputs();
        }

        public ASB4479(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent, 0x63, (double) 0.75, (double) 3.5)
        {
            this._LowPowerMode = false;
            this.CreateOutputs();
        }

        /// <summary>
        /// Both constructors call this virtual method. An override in a derived class therefore
        /// runs before that class's constructor body, so it cannot rely on fields set there.
        /// </summary>
        public virtual void CreateOutputs()
        {
            this._Outputs = new SupervisedVoltageOutput[3];
            this._Outputs[0] = new SupervisedVoltageOutput("High Priority Output", 0, this);
            this._Outputs[1] = new SupervisedVoltageOutput("Medium Priority Output", 1, this);
            this._Outputs[2] = new SupervisedVoltageOutput("Low Priority Output", 2, this);
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateASB4479PropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// The internal array itself is returned, so changing its elements changes this unit's
        /// outputs.
        /// </summary>
        public override Output[] GetOutputs()
        {
            SupervisedVoltageOutput[] outputArray1 = this._Outputs;
            return outputArray1;
        }

        /// <summary>
        /// Only outputs with IsUsed set take part in the check. For example, if high is used with
        /// type 2, medium is unused with type 2, and low is used with type 2, the list is [2],
        /// medium is skipped and low matches, so the result is false. With no outputs in use the
        /// result is true.
        /// </summary>
        public bool HasUniqueSoundTypes()
        {
            List<int> list = new List<int>();
            if (this.HighPriorityOutput.IsUsed)
            {
                list.Add(this.HighPrioritySoundType);
            }
            if (this.MediumPriorityOutput.IsUsed)
            {
                foreach (int num in list)
                {
                    if (num == this.MediumPrioritySoundType)
                    {
                        return false;
                    }
                }
                list.Add(this.MediumPrioritySoundType);
            }
            if (this.LowPriorityOutput.IsUsed)
            {
                foreach (int soundType in list)
                {
                    if (soundType == this.LowPrioritySoundType)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override bool EBLEquals(EBLObject obj)
        {
            ASB4479 ied = obj as ASB4479;
            // LowPowerMode is compared first, then the three sound types, and base.EBLEquals runs
            // only if both match.
            return ((ied != null) && ((this.LowPowerMode == ied.LowPowerMode) && (this.EqualSoundTypes(ied) && base.EBLEquals(obj))));
        }
        

        private bool EqualSoundTypes(ASB4479 sir)
        {
            return ((this.LowPrioritySoundType == sir.LowPrioritySoundType) && ((this.MediumPrioritySoundType == sir.MediumPrioritySoundType) && (this.HighPrioritySoundType == sir.HighPrioritySoundType)));
        }

        public override void ClearDGVRecords()
        {
            // Dropping the cache makes the next GetDGVRecords call build a new record.
            this.R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (this.R == null)
            {
                // Only id, name and serial number are built with true as the second argument.
                // Every other cell holds a zero, false, empty or null value, with false second and
                // true third.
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
                LoopUnitDGVRecord.StringRecord serialNumber = new LoopUnitDGVRecord.StringRecord(this.SerialNumber.ToString(), true, true, false);
                // This record is built without the disable, learning and sequence-number cells
                // that AMD4400i passes, so it uses the shorter constructor argument list.
                this.R = new LoopUnitDGVRecord(this, 0, id, name, zone, address, delayed, quiet, disableTC, alertAnnunciationTC, dependentTC, text, alg, altAlg, altAlgTC, serialNumber);
                this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { this.R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Name, id and serial number come from the record. The outputs, sound types and low
            // power mode come from this unit.
            ASB4479 sib = new ASB4479(Rec.Name, Rec.Id, base.Parent);
            sib.HighPriorityOutput = this.HighPriorityOutput;
            // Each output object moves to the clone by reference and its Parent is repointed. This
            // unit's slots still hold the same objects, which now name the clone as parent.
            sib.HighPriorityOutput.Parent = sib;
            sib.MediumPriorityOutput = this.MediumPriorityOutput;
            sib.MediumPriorityOutput.Parent = sib;
            sib.LowPriorityOutput = this.LowPriorityOutput;
            sib.LowPriorityOutput.Parent = sib;
            sib.HighPrioritySoundType = this.HighPrioritySoundType;
            sib.MediumPrioritySoundType = this.MediumPrioritySoundType;
            sib.LowPrioritySoundType = this.LowPrioritySoundType;
            // The clone shares this unit's cached record object.
            sib.R = this.R;
            sib.LowPowerMode = this.LowPowerMode;
            sib.SerialNumber.FromString(Rec.SerialNumber);
            return sib;
        }

        /// <summary>
        /// Low power gives 1.5; otherwise the result is 3.5, the same value passed to the base
        /// constructor.
        /// </summary>
        public override double ActiveConsumption
        {
            get
            {
                if (this._LowPowerMode)
                {
                    return 1.5;
                }
                return 3.5;
            }
        }

        public int HighPrioritySoundType { get; set; }

        public SupervisedVoltageOutput HighPriorityOutput
        {
            get
            {
                return this._Outputs[0];
            }
            set
            {
                this._Outputs[0] = value;
            }
        }

        public override bool IsSounderOrSirenType
        {
            get
            {
                return true;
            }
        }

        public int LowPrioritySoundType { get; set; }

        public SupervisedVoltageOutput LowPriorityOutput
        {
            get
            {
                return this._Outputs[2];
            }
            set
            {
                this._Outputs[2] = value;
            }
        }

        public bool LowPowerMode
        {
            get
            {
                return this._LowPowerMode;
            }
            set
            {
                this._LowPowerMode = value;
            }
        }

        public int MediumPrioritySoundType { get; set; }

        public SupervisedVoltageOutput MediumPriorityOutput
        {
            get
            {
                return this._Outputs[1];
            }
            set
            {
                this._Outputs[1] = value;
            }
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 0x11;
            }
        }
    }
}
