/*
 * Models a fan-control loop unit with two inputs and two relay outputs, created in the
 * constructor. Slot 0 holds a plain input and slot 1 a supervised input. SuggestInitialValues
 * fills in default names, types and timings from resources and the document. ActiveConsumption
 * depends on InputSupervised. The grid record holds placeholder cells cached in R. A clone takes
 * this unit's Outputs array and fan settings, and EBLEquals compares the sequence number plus the
 * base comparison.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using Resources = BRARINIA.ZENRELIA.Resources;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UIToDataBridge;
    using System;

    public class MIO4461ForFanControl : LoopUnit, IFanController, IShortCircuitIsolator
    {
        /// <summary>
        /// CreateOutputs and SuggestInitialValues loop to a literal 2 rather than this constant, so
        /// changing the constant alone does not resize the outputs.
        /// </summary>
        public const int NumberOfOutputs = 2;
        protected Output[] _Outputs;
        protected Input[] _Inputs;
        private LoopUnitDGVRecord R;

        public MIO4461ForFanControl() : this("", 0, null)
        {
        }

        /// <summary>
        /// ActiveConsumption also returns the 2.2 passed here whenever the input is not supervised.
        /// </summary>
        public MIO4461ForFanControl(string Name, uint Id, EBLObject theParent) : base(Name, Id, theParent, 110, 2.2, 2.2)
        {
            this.CreateInputs();
            this.CreateOutputs();
        }

        private void CreateInputs()
        {
            this._Inputs = new Input[2];
            this._Inputs[0] = new Input("Input 1", 1, this);
            // Slot 1 must hold a SupervisedInput, because the Input2 property and
            // SuggestInitialValues cast it and would throw InvalidCastException otherwise. Input
            // ids start at 1, while output ids start at 0.
            this._Inputs[1] = new SupervisedInput("Input 2", 2, this);
        }

        private void CreateOutputs()
        {
            this._Outputs = new Output[2];
            for (int i = 0; i < 2; i++)
            {
                // The outputs get ids 0 and 1 with empty names, and SuggestInitialValues later
                // gives them resource names.
                this._Outputs[i] = new RelayOutput("", (uint) i, this);
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMIO4461ForFanControlPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override bool EBLEquals(EBLObject obj)
        {
            MIO4461ForFanControl lfc = obj as MIO4461ForFanControl;
            // A different type yields null and false, without calling base.EBLEquals.
            return ((lfc != null) && ((this.SequenceNumber == lfc.SequenceNumber) && base.EBLEquals(obj)));
        }

        public override void ClearDGVRecords()
        {
            this.R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // Only id and name are built with true as the second argument. All other cells are
            // zero, false, empty or null placeholders.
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
                this.R = new LoopUnitDGVRecord(this, 0, id, name, zone, address, delayed, quiet, disableTC, alertAnnunciationTC, dependentTC, text, alg, altAlg, altAlgTC);
                this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
            }
            return new LoopUnitDGVRecord[] { this.R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The Outputs array is shared with this unit, and the loop repoints every output's
            // Parent to the clone. The inputs are the clone's own new objects.
            MIO4461ForFanControl lfc = new MIO4461ForFanControl(Rec.Name, Rec.Id, base.Parent) {
                Outputs = this.Outputs
            };
            foreach (Output output in lfc.Outputs)
            {
                output.Parent = lfc;
            }
            // FanPhaseFault, FanControlSystemGlobalId, SupplyAirFan and SequenceNumber are not
            // copied here, so they keep the new unit's defaults.
            lfc.OutputLatched = this.OutputLatched;
            lfc.OutputStopRelayLatched = this.OutputStopRelayLatched;
            lfc.EnhancedFanControl = this.EnhancedFanControl;
            lfc.FanControl = this.FanControl;
            lfc.InputSupervised = this.InputSupervised;
            lfc.FaultDetectionTime = this.FaultDetectionTime;
            lfc.Activation = this.Activation;
            lfc.R = this.R;
            return lfc;
        }

        public override Input[] GetInputs()
        {
            Input[] inputArray1 = this._Inputs;
            return inputArray1;
        }

        public override Output[] GetOutputs()
        {
            return this._Outputs;
        }

        public override bool IsCheckLoopCompatible(LoopUnit lu)
        {
            // Besides whatever the base accepts, any MIO4461 counts as compatible.
            return (base.IsCheckLoopCompatible(lu) || (lu is MIO4461));
        }

        public override void SuggestInitialValues(IDocument doc)
        {
            // The base defaults are applied first, so the name and settings below overwrite any
            // values the base sets.
            base.SuggestInitialValues(doc);
            this.Name = Resources.DefaultName4461FC;
            this.Activation = true;
            for (int i = 0; i < 2; i++)
            {
                this.Outputs[i].Id = (uint) i;
                this.Outputs[i].Name = string.Empty;
                this.Outputs[i].Type = 1;
                this.Outputs[i].Activation = true;
                // Every output takes the first signal period in the document's list, so that list
                // must not be empty.
                this.Outputs[i].SignalPeriod = doc.OutputSignalPeriods[0];
            }
            this.Outputs[0].Name = Resources.FANCONTROL_OutputNameRe0;
            this.Outputs[1].Name = Resources.FANCONTROL_OutputNameRe1;
            // FanControl is reset to null, leaving the unit with no fan control assigned.
            this.FaultDetectionTime = 30;
            this.FanControl = null;
            this._Inputs[0].Name = string.Format(Resources.InputXPattern, 1);
            this._Inputs[0].Id = 1;
            this._Inputs[0].Type = Application.Instance.InputTypeNotProgrammedInput;
            this._Inputs[0].Activation = true;
            // After these values are set, the input is marked as supervised through a cast to
            // SupervisedInput.
            this._Inputs[1].Name = string.Format(Resources.InputXPattern, 2);
            this._Inputs[1].Id = 2;
            this._Inputs[1].Type = Application.Instance.InputTypeNotProgrammedInput;
            this._Inputs[1].Activation = true;
            ((SupervisedInput) this._Inputs[1]).Supervised = true;
        }

        public override double ActiveConsumption
        {
            get
            {
                // A supervised input raises consumption from 2.2 to 12.0.
                if (this.InputSupervised)
                {
                    return 12.0;
                }
                return 2.2;
            }
        }

        public Input Input1
        {
            get
            {
                return this._Inputs[0];
            }
        }

        public SupervisedInput Input2
        {
            get
            {
                return (SupervisedInput)this._Inputs[1];
            }
        }

        public bool OutputLatched { get; set; }

        public bool OutputStopRelayLatched { get; set; }

        public bool EnhancedFanControl { get; set; }

        public uint FaultDetectionTime { get; set; }

        public bool InputSupervised { get; set; }

        public bool Activation { get; set; }

        public FanControl FanControl { get; set; }

        public EBLObject FanPhaseFault { get; set; }

        public Output[] Outputs
        {
            get
            {
                return this._Outputs;
            }
            // The given array is stored as is. SuggestInitialValues then indexes elements 0 and 1
            // of it.
            set
            {
                this._Outputs = value;
            }
        }

        public ushort FanControlSystemGlobalId { get; set; }

        public bool SupplyAirFan { get; set; }

        public uint SequenceNumber { get; set; }

        public override int TreeViewImageListIndex
        {
            get
            {
                // 0x18 is 24.
                return 0x18;
            }
        }
    }
}
