/*
 * Multipurpose input/output unit with two inputs and two relay outputs, created outputs first and
 * then inputs by both constructors. Alarm points come from whichever inputs currently have an
 * alarm-point type. Power consumption and IsLimitedActive depend only on whether input 0 is a
 * zone-line input. Cloning hands this unit's input and output objects to the clone and repoints
 * their Parent at it.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class MIO3361 : LoopUnit
    {
        /// <summary>
        /// One flag per input, all false at first. A clone receives the same array, so changes
        /// through either unit are visible to both.
        /// </summary>
        public bool[] AlarmAtShortCircuit = new bool[2];
        public Input[] Inputs;
        public Output[] Outputs;

        public MIO3361()
            : base(string.Empty, 0U, null, 6U, 2.2, 2.2)
        {
            CreateOutputs();
            CreateInputs();
        }

        public MIO3361(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 6U, 2.2, 2.2)
        {
            CreateOutputs();
            CreateInputs();
        }
        /// <summary>
        /// Virtual and called from the constructors, so an override runs before any derived
        /// constructor body.
        /// </summary>
        public virtual void CreateInputs()
        {
            Inputs = new Input[2];
            Inputs[0] = new Input("Input 0", 0U, this);
            Inputs[1] = new Input("Input 1", 1U, this);
        }

        public virtual void CreateOutputs()
        {
            Outputs = new Output[2];
            Outputs[0] = new RelayOutput("Output 0", 0U, this);
            Outputs[1] = new RelayOutput("Output 1", 1U, this);
        }
        public override bool AddingAlarmPointsByInputs { get { return true; } }

        public override Input[] GetInputs() { return Inputs; }
        public override Output[] GetOutputs() { return Outputs; }

        /// <summary>
        /// Returns zero, one or two alarm points in input order. For example, if only input 1 has
        /// an alarm-point type, the result is a one-element array holding input 1's trigger. If a
        /// Trigger is not an AlarmPoint, the as-cast puts null in that slot.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            if (Inputs[0].IsAlarmPointType && Inputs[1].IsAlarmPointType)
                return new AlarmPoint[2]
                {
                    Inputs[0].Trigger as AlarmPoint,
                    Inputs[1].Trigger as AlarmPoint
                };
            if (Inputs[0].IsAlarmPointType)
                return new AlarmPoint[1] { Inputs[0].Trigger as AlarmPoint };
            return Inputs[1].IsAlarmPointType ? new AlarmPoint[1] { Inputs[1].Trigger as AlarmPoint } : new AlarmPoint[0];
        }

        /// <summary>
        /// Only input 0 is examined: 12.0 when it is a zone-line input, otherwise 2.2, whatever
        /// input 1 is.
        /// </summary>
        public override double ActiveConsumption
        {
            get
            {
                if (Inputs[0].Type.IsZoneLineInput)
                    return 12.0;
                return 2.2;
            }
        }

        /// <summary>
        /// Same condition as ActiveConsumption, so the two change together with input 0's type.
        /// </summary>
        public override bool IsLimitedActive { get { return Inputs[0].Type.IsZoneLineInput; } }

        public override int TreeViewImageListIndex => (int)eImageIndex.MIO;

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMIO3361PropertyForm(Document, this, Parameters).ShowDialog();
        }
        /// <summary>
        /// Each input, then each output, is traced two spaces deeper than the unit itself.
        /// </summary>
        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            foreach (Input input in Inputs)
                input.Trace(Indent + "  ");
            foreach (Output output in Outputs)
                output.Trace(Indent + "  ");
        }

        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }
        /// <summary>
        /// Every cell except Id and Name is a placeholder, so inputs and outputs are not edited
        /// through this row.
        /// </summary>
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                var cellId = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                var cellName = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                var cellZone = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                var cellAddress = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                var cellDelay = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var cellQuiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var cellDependentTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAlertAnnunciationTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellDisableTimeChannel = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellText = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                var cellAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAltAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                var cellAltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

                R = new LoopUnitDGVRecord(this, 0, cellId, cellName, cellZone, cellAddress, cellDelay, cellQuiet, cellDisableTimeChannel, cellAlertAnnunciationTimeChannel, cellDependentTimeChannel, cellText, cellAlg, cellAltAlg, cellAltAlgTC)
                {
                    RecordData = { HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false) }
                };
            }
            return new LoopUnitDGVRecord[1] { R };
        }
        /// <summary>
        /// The object initializer runs after the constructor, so the clone's freshly created inputs
        /// and outputs are replaced by this unit's arrays. The same Input and Output objects then
        /// belong to both units, with Parent now pointing at the clone.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            var loopUnitDgvRecord = new MIO3361(Rec.Name, Rec.Id, Parent)
            {
                Inputs = Inputs,
                Outputs = Outputs
            };
            foreach (Input input in loopUnitDgvRecord.Inputs)
                input.Parent = loopUnitDgvRecord;
            foreach (Output output in loopUnitDgvRecord.Outputs)
                output.Parent = loopUnitDgvRecord;
            loopUnitDgvRecord.AlarmAtShortCircuit = AlarmAtShortCircuit;
            loopUnitDgvRecord.R = R;
            return loopUnitDgvRecord;
        }
    }
}
