/*
 * Models an exit light on a loop with one input and one relay output, created by both constructors
 * and owned through their Parent links. LightType defaults to four-wire and selects both the tree
 * icon and the code returned by GetCheckLoopTypeCode. The first input's trigger serves as the
 * alarm point and also holds the technical warning text. The grid row is cached in R, and
 * CloneFromLoopUnitDGVRecord moves the inputs and outputs to a new unit that shares this row.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ExitLight : LoopUnit
    {
        public Input[] Inputs;
        public Output[] Outputs;

        public ExitLight()
          : base("", 0, null, 86, 2.3, 2.3)
        {
            // Outputs are created before inputs. Both methods are virtual, so a subclass can
            // change how many of each exist, but GetAlarmPoints and TechncialWarning still read
            // Inputs[0].
            CreateOutputs();
            CreateInputs();
            this.LightType = Types.ExitLightType.eFourWire;
        }

        public ExitLight(string theName, uint theId, EBLObject theParent)
          : base(theName, theId, theParent, 86, 2.3, 2.3)
        {
            CreateOutputs();
            CreateInputs();
            this.LightType = Types.ExitLightType.eFourWire;
        }

        public virtual void CreateInputs()
        {
            Inputs = new Input[1];
            // GetAlarmPoints and TechncialWarning read index 0 of this array, so at least one
            // input must exist.
            Inputs[0] = new Input("Input 0", 0, this);
        }

        public virtual void CreateOutputs()
        {
            Outputs = new Output[1];
            Outputs[0] = new RelayOutput("Output 0", 0, this);
        }

        public Types.ExitLightType LightType { get; set; }


        public override Input[] GetInputs()
        {
            return Inputs;
        }

        public override Output[] GetOutputs()
        {
            return Outputs;
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
            // Returns null, not an empty array, when the input's trigger is not an alarm point, so
            // callers must check for null.
            if (Inputs[0].IsAlarmPointType)
            {
                return new AlarmPoint[1] { Inputs[0].Trigger as AlarmPoint };
            }
            else return null;
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                // Two-wire and its LED status variant share one icon, as do the two four-wire
                // kinds. The caret variant has its own icon, and unknown values fall back to the
                // two-wire icon; for example, eFourWireLedStatus gives 59.
                switch (LightType)
                {
                    case Types.ExitLightType.eTwoWire:
                    case Types.ExitLightType.eTwoWireLedStatus:
                        return 39;
                    case Types.ExitLightType.eFourWire:
                    case Types.ExitLightType.eFourWireLedStatus:
                        return 59;
                    case Types.ExitLightType.eFourWireLedStatusCaret:
                        return 62;
                    default:
                        return 39;
                }
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateExitLightPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            // Children are traced two spaces deeper than the unit itself.
            foreach (Input I in Inputs) I.Trace(Indent + "  ");
            foreach (Output O in Outputs) O.Trace(Indent + "  ");
        }

        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built once and reused until ClearDGVRecords. The exit light shows no
            // zone, address, algorithm or time channel data here, so those columns hold fixed
            // zero, false, null or empty values.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord IdRec = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false); // Id may never be changed from the DGV.
                LoopUnitDGVRecord.StringRecord NameRec = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord ZoneRec = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord AddressRec = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord DelayedRec = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord QuietRec = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DependentTCRec = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTCRec = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AlertAnnunciationTCRec = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord Alg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlg = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                R = new LoopUnitDGVRecord(this, 0, IdRec, NameRec, ZoneRec, AddressRec, DelayedRec, QuietRec,
                  DisableTCRec, AlertAnnunciationTCRec, DependentTCRec,
                  Text, Alg, AltAlg, AltAlgTC);
                // HausAlarm is not among the constructor arguments, so it is assigned on
                // RecordData afterwards.
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[1] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            ExitLight U = new ExitLight(Rec.Name, Rec.Id, Parent);
            // The existing input and output arrays are handed to the clone, not copied, and each
            // element's Parent is moved to the clone. Afterwards this unit and the clone share the
            // same arrays, whose items point to the clone.
            U.Inputs = Inputs; foreach (Input I in U.Inputs) I.Parent = U;
            U.Outputs = Outputs; foreach (Output O in U.Outputs) O.Parent = U;
            // AlarmAtShortCircuit is an array, so the clone receives the same array object and
            // changes to either unit's flags affect both.
            U.AlarmAtShortCircuit = this.AlarmAtShortCircuit;
            U.LightType = this.LightType;
            U.UseTechnicalWarningForFault = this.UseTechnicalWarningForFault;

            // The clone keeps this unit's cached row rather than Rec, so both units share one
            // record object.
            U.R = R;

            return U;
        }

        public override int GetCheckLoopTypeCode()
        {
            // Unlike the icon choice, each LED status variant has its own code while plain
            // two-wire and four-wire share one. For example, eTwoWireLedStatus gives 67, and an
            // unknown type gives 45.
            switch (LightType)
            {
                case Types.ExitLightType.eTwoWire:
                case Types.ExitLightType.eFourWire:
                    return 45;
                case Types.ExitLightType.eTwoWireLedStatus:
                    return 67;
                case Types.ExitLightType.eFourWireLedStatus:
                    return 66;
                case Types.ExitLightType.eFourWireLedStatusCaret:
                    return 68;
                default:
                    return 45;
            }
        }
        /// <summary>
        /// Reads and writes the Name of the first input's trigger, so Inputs[0].Trigger must be set
        /// before either accessor is used.
        /// </summary>
        public string TechncialWarning {
            get
            {
                return this.Inputs[0].Trigger.Name;
            }
            set
            {
                this.Inputs[0].Trigger.Name = value;
            }
        }

        public bool UseTechnicalWarningForFault {get;set;}
        /// <summary>
        /// Two flags, allocated with every instance and both false until set.
        /// </summary>
        public bool[] AlarmAtShortCircuit = new bool[2];
    }
}
