/*
 * Models a loop unit with one supervised input, three supervised voltage outputs and a
 * fire-door-closing flag. Both constructors create the input before the outputs, and GetInputs and
 * GetOutputs expose them. One grid record is built lazily, mostly from fixed values, and stays
 * cached until ClearDGVRecords runs. Cloning from an edited record moves this unit's input and
 * outputs over to the new unit.
 */
using BRARINIA.ZENRELIA.Types;
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SU24464 : LoopUnit
    {

        /// <summary>
        /// Has no cell in the grid record; only cloning carries it across and only EBLEquals checks
        /// it.
        /// </summary>
        public bool FireDoorClosing;
        /// <summary>
        /// Three outputs; CreateOutputs sets a minimum voltage on the first two only, and the third
        /// keeps SupervisedVoltageOutput's initial value.
        /// </summary>
        public SupervisedVoltageOutput[] Outputs;
        public SupervisedInput Input;
        private LoopUnitDGVRecord R;

        public SU24464()
            : base("", 0, null, 94, 5.3, 5.3)
        {
            CreateInputs();
            CreateOutputs();
        }

        public SU24464(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 94, 5.3, 5.3)
        {
            CreateInputs();
            CreateOutputs();
        }

        public virtual void CreateInputs()
        {
            Input = new SupervisedInput("Input 0", 0, this);
        }

        public virtual void CreateOutputs()
        {
            Outputs = new SupervisedVoltageOutput[3];
            Outputs[0] = new SupervisedVoltageOutput("SU1", 0, this);
            Outputs[1] = new SupervisedVoltageOutput("SU2", 1, this);
            Outputs[2] = new SupervisedVoltageOutput("Out", 2, this);
            Outputs[0].MinVoltageConstant = (uint)16000;  // Set the minimum for the output voltage to 16V.
            Outputs[1].MinVoltageConstant = (uint)16000; // Set the minimum for the output voltage to 16V.
        }


        /// <summary>
        /// Wraps the single input in a new one-element array on each call.
        /// </summary>
        public override Input[] GetInputs()
        {
            return new Input[] { Input };
        }

        public override Output[] GetOutputs()
        {
            return Outputs;
        }


        public override int TreeViewImageListIndex
        {
            get { return (int)TreeViewImageList24464.Unit; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateSU24464PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        /// <summary>
        /// Built only when R is null. Apart from id, name and serial number, every cell holds a
        /// fixed zero, false, null or empty value. No sequence-number cell is attached, and this
        /// class has no SequenceNumber property. The call returns exactly one record.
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
                LoopUnitDGVRecord.StringRecord TextRec            = new LoopUnitDGVRecord.StringRecord(String.Empty, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AlgRec          = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgRec       = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTimeCRec  = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord SNRec              = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);

                R = new LoopUnitDGVRecord(this, 0, ZoneRec, NameRec, AdrRec, RulesRec, DelayRec, QuietRec,
                                         DependantTCRec, AlertTCRec, DisableTCRec, TextRec, AlgRec, AltAlgRec,
                                         AltAlgTimeCRec, SNRec);  
                R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false); 
            }
            return new LoopUnitDGVRecord[] { R };
        }


        /// <summary>
        /// The clone receives this unit's own Input and Outputs objects, each reparented to it,
        /// together with the fire-door flag and the cached record. Name, id and serial number come
        /// from the edited record. The input and outputs built by the clone's constructor are
        /// replaced.
        /// </summary>
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            SU24464 DocRep = new SU24464(Rec.Name, Rec.Id, Parent);
            DocRep.Outputs = Outputs;
            DocRep.Input = Input;
            DocRep.Input.Parent = DocRep;
            foreach (SupervisedVoltageOutput o in DocRep.Outputs)
            {
                o.Parent = DocRep;
            }
            DocRep.FireDoorClosing = FireDoorClosing;
            DocRep.SerialNumber.FromString(Rec.SerialNumber);
            DocRep.R = R;
            return DocRep;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

        /// <summary>
        /// Any argument that is not an SU24464 is unequal. Otherwise the base comparison runs first
        /// and the fire-door flag decides last.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            SU24464 dst = obj as SU24464;

            if (dst == null)
            {
                return false;
            }

            if (!base.EBLEquals(obj))
            {
                return false;
            }

            if (!FireDoorClosing.Equals(dst.FireDoorClosing))
            {
                return false;
            }

            return true;

        }
    }
}
