/*
 * Models a Dalrinor keypad/LED loop unit whose type code selects how many key inputs and relay
 * outputs it has. The static switches map each code to a default name and to input and output
 * counts; the constructor passes those counts to CreateInputs and CreateOutputs. Alarm points come
 * from the key inputs that are flagged as alarm-point types. The grid record is kept in R, which
 * ClearDGVRecords drops and CloneFromLoopUnitDGVRecord hands on to the clone together with the
 * input and output arrays.
 */
using BRARINIA.ZENRELIA.Common;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data.Units.Dalrinor
{
    /// <summary>
    /// Dalrinor keypad/LED loop unit; the type code (105 to 108) fixes how many key inputs and LED
    /// outputs it gets.
    /// </summary>
    public class KeyLEDUnit : LoopUnit
    {
        /// <summary>
        /// Filled by CreateInputs during construction; for types 107 and 108 and unknown codes it
        /// is an empty array, not null.
        /// </summary>
        public KeyInput[] Inputs;
        public Output[] Outputs;

        /// <summary>
        /// Per-model counts; the switches below map type 105 to 1207, 106 to 1208, 107 to 1209 and
        /// 108 to 1210.
        /// </summary>
        public const int NumInput1207 = 8;
        public const int NumOutput1207 = 8;

        public const int NumInput1208 = 4;
        public const int NumOutput1208 = 8;

        public const int NumInput1209 = 0;
        public const int NumOutput1209 = 8;

        public const int NumInput1210 = 0;
        public const int NumOutput1210 = 6;

        /// <summary>
        /// Grid record built on the first GetDGVRecords call, reset by ClearDGVRecords and shared
        /// with clones.
        /// </summary>
        private LoopUnitDGVRecord R;

        /// <summary>
        /// Any code outside 105 to 108 gets the fallback text instead of an exception.
        /// </summary>
        public static string GetDefaultName(uint lutype)
        {
            switch (lutype)
            {
                case 105: return "1207 Eight Key / Eight LED";
                case 106: return "1208 Four Key / Eight LED";
                case 107: return "1209 Eight LED";
                case 108: return "1210 Six LED";
                default: return "Unknown Dalrinor loop unit";
            }
        }

        /// <summary>
        /// Unknown codes give 0, so a unit of such a type gets empty arrays rather than a failure.
        /// </summary>
        public static int GetNumInputs(uint lutype)
        {
            switch (lutype)
            {
                case 105: return NumInput1207;
                case 106: return NumInput1208;
                case 107: return NumInput1209;
                case 108: return NumInput1210;
                default: return 0;
            }
        }

        public static int GetNumOutputs(uint lutype)
        {
            switch (lutype)
            {
                case 105: return NumOutput1207;
                case 106: return NumOutput1208;
                case 107: return NumOutput1209;
                case 108: return NumOutput1210;
                default: return 0;
            }
        }

        /// <summary>
        /// Type 0 is not one of the known codes, so this unit starts with no inputs and no outputs.
        /// </summary>
        public KeyLEDUnit()
            : this(0, string.Empty, 0, null)
        {
        }

        public KeyLEDUnit(uint lutype)
            : this(lutype, string.Empty, 0, null)
        {
        }

        public KeyLEDUnit(uint lutype, string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, lutype, 0.0, 0.0)
        {
            // CreateInputs and CreateOutputs are virtual, so an override in a subclass runs here,
            // before that subclass's own constructor body has run.
            this.CreateInputs(GetNumInputs(lutype));
            this.CreateOutputs(GetNumOutputs(lutype));
        }

        public virtual void CreateInputs(int numInputs)
        {
            this.Inputs = new KeyInput[numInputs];
            for (int i = 0; i < numInputs; i++)
            {
                // The id is the zero-based index, and the name is built from the resource pattern
                // with that index; for example, the fourth key gets id 3.
                this.Inputs[i] = new KeyInput(string.Format(Resources.InputXPattern, i), (uint)i, this);
            }
        }

        public virtual void CreateOutputs(int numOutputs)
        {
            this.Outputs = new Output[numOutputs];
            for (int i = 0; i < numOutputs; i++)
            {
                // The array is typed Output but is filled with RelayOutput objects.
                this.Outputs[i] = new RelayOutput(string.Format(Resources.OutputXPattern, i), (uint)i, this);
            }
        }

        public override bool AddingAlarmPointsByInputs
        {
            get
            {
                // Matches GetAlarmPoints, which builds the unit's alarm points from its inputs.
                return true;
            }
        }

        public override Input[] GetInputs()
        {
            // Array covariance returns the KeyInput[] itself, so storing any element that is not a
            // KeyInput in the returned array throws ArrayTypeMismatchException.
            Input[] inputs = this.Inputs;
            return inputs;
        }

        public override Output[] GetOutputs()
        {
            // Returns the live array, so changes made by the caller change this unit.
            return this.Outputs;
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
          // Only inputs whose IsAlarmPointType is set add their Trigger, cast with as.
          List<AlarmPoint> L = new List<AlarmPoint>();
          foreach (KeyInput input in this.Inputs)
          {
            if (input.IsAlarmPointType)
              L.Add(input.Trigger as AlarmPoint);
          }
          // Returns null, not an empty array, when nothing qualifies; for example, type 107 has no
          // inputs and always returns null, so callers must check for null.
          if (L.Count > 0)
            return L.ToArray();
          else
            return null;
        }

        public override double QuiescentConsumption
        {
            get
            {
                // Fixed at the same value as ActiveConsumption, whatever the type code.
                return 4.0;
            }
        }

        public override double ActiveConsumption
        {
            get
            {
                return 4.0;
            }
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                // Each known model has its own tree icon, and any other code falls back to a
                // shared one.
                switch (this.Type)
                {
                    case 105: return 51;
                    case 106: return 52;
                    case 107: return 53;
                    case 108: return 54;
                    default: return 37;
                }
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            // Opens the property form as a modal dialog; the dialog result is not used.
            F.CreateDalrinorKeyLEDUnitPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void Trace(string Indent)
        {
            // The unit's own line comes first, then every input and then every output, each
            // indented two more spaces.
            base.Trace(Indent);
            foreach (KeyInput input in this.Inputs)
            {
                input.Trace(Indent + "  ");
            }
            foreach (Output output in this.Outputs)
            {
                output.Trace(Indent + "  ");
            }
        }

        protected override uint[] GetAdresses()
        {
            // The two models with keys take two consecutive addresses; for example, Id 20 gives
            // {20, 21}.
            if ((this.Type == 105) || (this.Type == 106))
            {
                return new uint[] { this.Id, this.Id + 1 };
            }
            else
            {
                return base.GetAdresses();
            }
        }

        public override void ClearDGVRecords()
        {
            this.R = null;
        }

        /// <summary>
        /// The grid record is built once and cached; later calls return the same record even if
        /// Name or Id have changed since, until ClearDGVRecords drops it.
        /// </summary>
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (this.R == null)
            {
                // Only the address and name records take the unit's values; every other record
                // starts from a fixed default.
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord directMapZoneRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord directMapAddressRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord silenceSoundersRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord disableDirectMappingRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord managementIDRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord city1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord gene1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord hausBibraNrRecord = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord гаус1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord гаус2Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord гаус3Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                this.R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord,
                directMapZoneRecord,
                directMapAddressRecord,
                silenceSoundersRecord,
                disableDirectMappingRecord, managementIDRecord, city1Record, gene1Record, hausBibraNrRecord, гаус1Record, гаус2Record, гаус3Record);
            }
            // The array is new on each call, but it always holds the same cached record.
            return new LoopUnitDGVRecord[] { this.R };
        }
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The constructor builds fresh inputs and outputs for the type, but the next two lines
            // replace them with this unit's arrays.
            KeyLEDUnit result = new KeyLEDUnit(this.Type, Rec.Name, Rec.Id, Parent);
          // The arrays are shared, not copied, so the clone and this unit hold the same input and
          // output objects.
          result.Inputs = this.Inputs;
          result.Outputs = this.Outputs;
          // The clone takes over the cached grid record too, so the record still carries the Id
          // and Name it was built from.
          result.R = R;
          return result;
        }
    }
}
