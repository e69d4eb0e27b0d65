/*
 * Models a loop unit that has three inputs and two relay outputs and also isolates short circuits.
 * Both constructors build the outputs and then the inputs. Alarm points, current consumption and
 * the limited-active flag are all derived from those inputs, and input 0's type switches the
 * consumption figures. One grid record is built lazily and cached in R until ClearDGVRecords drops
 * it. CloneFromLoopUnitDGVRecord builds a new unit from an edited record and hands over this
 * unit's inputs, outputs, short-circuit flags and cached record.
 */
using BRARINIA.ZENRELIA.Types;
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Collections;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data.Units
{
    using BRARINIA.ZENRELIA.Compiling;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using Debug = BRARINIA.ZENRELIA.Debug;
    public class MIO4461 : LoopUnit, IShortCircuitIsolator
    {
        public Input[] Inputs;
        public Output[] Outputs;
        /// <summary>
        /// Holds two flags. CloneFromLoopUnitDGVRecord passes this array object itself to the
        /// clone, and EBLEquals compares it element by element.
        /// </summary>
        public bool[] AlarmAtShortCircuit = new bool[2];
        /// <summary>
        /// Cached grid record, built on the first GetDGVRecords call and dropped by
        /// ClearDGVRecords; null means it must be rebuilt.
        /// </summary>
        private LoopUnitDGVRecord R;

        public MIO4461()
            : base("", 0, null, 97, 4.3, 4.3)
        {
            CreateOutputs();
            CreateInputs();
        }

        public MIO4461(string theName, uint theId, EBLObject theParent)
           : base(theName, theId, theParent, 97, 4.3, 4.3)
        {
            CreateOutputs();
            CreateInputs();
        }

        /// <summary>
        /// Inputs 0 and 2 are supervised and input 1 is plain. A subclass may replace this set, but
        /// the consumption properties and IsLimitedActive read Inputs[0], so index 0 must exist.
        /// </summary>
        public virtual void CreateInputs()
        {
            Inputs = new Input[3];
            Inputs[0] = new SupervisedInput("Input 0", 0, this);
            Inputs[1] = new Input("Input 1", 1, this);
            Inputs[2] = new SupervisedInput("Input 2", 2, this);
        }
        public virtual void CreateOutputs()
        {
            Outputs = new Output[2];
            Outputs[0] = new RelayOutput("Output 0", 0, this);
            Outputs[1] = new RelayOutput("Output 1", 1, this);
        }

        public override bool AddingAlarmPointsByInputs
        {
            get { return true; }
        }

        public override Input[] GetInputs()
        {
            return Inputs;
        }

        public override Output[] GetOutputs()
        {
            return Outputs;
        }

        /// <summary>
        /// Collects the trigger of each input whose IsAlarmPointType is set, in input order. If
        /// only inputs 0 and 2 qualify, the result has two entries; if none do, it is an empty
        /// array, not null.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            List<AlarmPoint> L = new List<AlarmPoint>();
            foreach (Input i in Inputs)
            {
                if (i.IsAlarmPointType)
                {
                    L.Add(i.Trigger as AlarmPoint);
                }
            }
            return L.ToArray();
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)TreeViewImageList4461.Unit; }
        }

        /// <summary>
        /// Depends only on input 0: 15 when its type is a zone line input, otherwise 4.3, the same
        /// figure given to the base constructor.
        /// </summary>
        public override double ActiveConsumption
        {
            get 
            {
                if (Inputs[0].Type.IsZoneLineInput)
                {
                    return 15;
                }
                return 4.3;
            }
        }

        /// <summary>
        /// Uses the same switch as ActiveConsumption: the AlternativeQuiescentConcumption4461
        /// constant for a zone-line input 0, otherwise 4.3.
        /// </summary>
        public override double QuiescentConsumption
        {
            get 
            {
                if (Inputs[0].Type.IsZoneLineInput)
                {
                    return AlternativeQuiescentConcumption4461;
                }
                return 4.3;
            }
        }


        /// <summary>
        /// True exactly when input 0 is a zone line input, so it changes together with the two
        /// consumption figures.
        /// </summary>
        public override bool IsLimitedActive
        {
            get 
            {
                return Inputs[0].Type.IsZoneLineInput;
            }
        }

        /// <summary>
        /// Widens the base check so that an MIO4461ForFanControl unit is also accepted, whatever
        /// the base result.
        /// </summary>
        public override bool IsCheckLoopCompatible(LoopUnit lu)
        {
            return base.IsCheckLoopCompatible(lu) || lu is MIO4461ForFanControl;
        }


        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMIO4461PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void EditPropertiesReadOnly(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateReadOnlyMIO4461PropertyForm(Document, this, Parameters).Show();
        }

        /// <summary>
        /// Writes the unit's own trace first, then each input and each output two spaces deeper, so
        /// the children appear nested under the unit.
        /// </summary>
        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            foreach (Input i in Inputs)
            {
                i.Trace(Indent + "  ");
            }
            foreach (Output o in Outputs)
            {
                o.Trace(Indent + "  ");
            }
        }

        public uint SequenceNumber { get; set; }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        /// <summary>
        /// The record is built only when none is cached, so later changes to Name, Id, SerialNumber
        /// or SequenceNumber stay hidden until ClearDGVRecords runs. The address, rules, timing,
        /// text and algorithm cells hold fixed zero, false, null or empty values and are not read
        /// from the unit. The call returns exactly one record.
        /// </summary>
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord ZoneRec              = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord NameRec            = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord AdrRec               = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.UIntRecord RulesRec             = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
                LoopUnitDGVRecord.BoolRecord DelayRec             = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord QuietRec             = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTCRec    = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AlertTCRec      = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DependantTCRec  = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord TextRec            = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AlgRec          = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgRec       = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTimeCRec  = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord SNRec              = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);

                R = new LoopUnitDGVRecord(this, 0, ZoneRec, NameRec, AdrRec, RulesRec, DelayRec, QuietRec,
                                          DependantTCRec, AlertTCRec, DisableTCRec, TextRec, AlgRec, AltAlgRec,
                                          AltAlgTimeCRec, SNRec);
                // The sequence-number and HausAlarm cells are attached to RecordData after the
                // main constructor, not passed to it.
                R.RecordData.SCINo = new LoopUnitDGVRecord.UIntRecord(SequenceNumber, true, false, false);
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, true, true, false);
            }
            return new LoopUnitDGVRecord[] { R };
        }


        /// <summary>
        /// Creates a unit from the record's name and id under this unit's parent. It then gives the
        /// clone this unit's own Input and Output objects and reparents each one, so those children
        /// belong to the new unit afterward. The short-circuit flag array and the cached record are
        /// shared, not copied; the sequence and serial numbers come from the edited record.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            MIO4461 MU = new MIO4461(Rec.Name, Rec.Id, Parent);
            MU.Inputs = this.Inputs;
            MU.Outputs = this.Outputs;
            foreach (Input i in MU.Inputs)
            {
                i.Parent = MU;
            }
            foreach (Output o in MU.Outputs)
            {
                o.Parent = MU;
            }
            MU.SequenceNumber = Rec.SCINo;
            MU.AlarmAtShortCircuit = this.AlarmAtShortCircuit;
            MU.R = R;
            MU.SerialNumber.FromString(Rec.SerialNumber);
            return MU;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }


        /// <summary>
        /// An argument that is not an MIO4461 falls through to the base comparison alone. A
        /// matching type must also agree on the short-circuit flags and the sequence number.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            MIO4461 dst = obj as MIO4461;
            if (dst != null)
            {
                // The arrays are compared element by element, so two units with equal but separate
                // arrays are equal on this test.
                return (StructuralComparisons.StructuralEqualityComparer.Equals(AlarmAtShortCircuit, dst.AlarmAtShortCircuit)
                    && (SequenceNumber == dst.SequenceNumber)
                    && base.EBLEquals(obj));
            }
            return base.EBLEquals(obj);
        }
    }
}
