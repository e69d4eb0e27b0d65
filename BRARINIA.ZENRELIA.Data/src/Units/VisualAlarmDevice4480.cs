/*
 * Models a loop unit with one supervised voltage output whose active consumption depends on two
 * flags, Frequency and VolumeCoverage, and shows it in a grid editor through one cached row.
 * GetDGVRecords builds the row on first use, UpdateDGVRecords writes the sequence number into it,
 * and ClearDGVRecords drops it. CloneFromLoopUnitDGVRecord builds a new unit from an edited row,
 * and that unit takes over this unit's output and row.
 */
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class VisualAlarmDevice4480 : LoopUnit, IShortCircuitIsolator
    {
        private SupervisedVoltageOutput _Output;
        public const bool Low = false;
        public const bool High = true;
        LoopUnitDGVRecord DGVRecord;

        public SupervisedVoltageOutput VADOutput
        {
            get { return _Output; }
        }

        public bool Frequency { get; set; }

        public bool VolumeCoverage { get; set; }

        /// <summary>
        /// Overrides the 0 passed to the base constructor with a value chosen by the two flags:
        /// both true gives 65, Frequency alone 35, VolumeCoverage alone 34, neither 23.
        /// </summary>
        public override double ActiveConsumption
        {
            get
            {
                if (this.Frequency)
                {
                    if (this.VolumeCoverage)
                    {
                        return 65;
                    }
                    return 35;
                }
                if (this.VolumeCoverage)
                {
                    return 34;
                }
                return 23;
            }
        }

        public override bool IsInterlockingLoopUnit
        {
            get { return false; }
        }

        /// <summary>
        /// Type 89, with 2.5 normal and 0 active consumption; the ActiveConsumption override above
        /// supplies the active figure.
        /// </summary>
        public VisualAlarmDevice4480()
            : base("", 0u, null, 89, 2.5, 0)
        {
            this.CreateOutputs();
        }

        public VisualAlarmDevice4480(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 89, 2.5, 0)
        {
            this.CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            this._Output = new SupervisedVoltageOutput("VAD Output", 0u, this);
        }

        public override Output[] GetOutputs()
        {
            return new Output[] { this._Output };
        }

        /// <summary>
        /// The index of associated image in TreeView
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                return 41;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateVisualAlarmDevice4480PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            this.DGVRecord = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (this.DGVRecord == null)
            {
                // Uses the overload that takes id, name and sequence number directly, and stores
                // the serial number as text so the row can carry it.
                this.DGVRecord = new LoopUnitDGVRecord(this, 0u, this.Id, this.Name, this.SequenceNumber);
                this.DGVRecord.SerialNumber = this.SerialNumber.ToString();
                this.DGVRecord.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { this.DGVRecord };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord R)
        {
            // Name and id come from the edited row; the parent comes from this unit.
            VisualAlarmDevice4480 temp = new VisualAlarmDevice4480(R.Name, R.Id, this.Parent);
            temp.SequenceNumber = R.SCINo;
            // The output is handed over, not copied: after it is reparented to the clone, this
            // unit still holds an output whose Parent is the clone.
            temp._Output = this._Output;
            temp._Output.Parent = temp;
            temp.DGVRecord = this.DGVRecord;
            // Parses the serial number back from the row's text, the reverse of the ToString call
            // in GetDGVRecords.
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

        public override bool EBLEquals(EBLObject obj)
        {
            VisualAlarmDevice4480 visualAlarmDevice4480 = obj as VisualAlarmDevice4480;
            // Frequency, VolumeCoverage and SequenceNumber must all match before the base
            // comparison is checked.
            return visualAlarmDevice4480 != null && ((this.Frequency == visualAlarmDevice4480.Frequency) && (this.VolumeCoverage == visualAlarmDevice4480.VolumeCoverage)) && (this.SequenceNumber == visualAlarmDevice4480.SequenceNumber) && base.EBLEquals(obj);
        }

        /// <summary>
        /// Sequence Number of the Unit itself. Check EBL 500 equipment guidance.
        /// </summary>
        public uint SequenceNumber { get; set; }
    }
}
