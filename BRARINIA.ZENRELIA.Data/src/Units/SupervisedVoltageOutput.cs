/*
 * Extends Output with supervision settings: a flag, a supervision mode and voltage, current and
 * resistance limits. It overrides the supervision checks, address letter 'S', id name, edit form
 * and tree node id, the last offset by 1000. Assign and EBLEquals take in the added fields on top
 * of the base Output ones.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;

// ReSharper disable CheckNamespace

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SupervisedVoltageOutput : Output
    {
        public bool Supervised;
        public eSupervisionMode SupervisionMode { set; get; }
        public uint MinVoltage;
        public uint MinCurrent;
        public uint MaxCurrent;
        public uint MaxResistance;

        public uint MinVoltageConstant;

        public SupervisedVoltageOutput():base("",0,null)
        {
            
        }

        public SupervisedVoltageOutput(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
        {
        }

        /// <summary>
        /// Counts as supervised if the flag is set, or if the mode is Voltage, Both or EOL whatever
        /// the flag; any other mode needs the flag.
        /// </summary>
        public override bool IsSupervised()
        {
            return Supervised || SupervisionMode == eSupervisionMode.Voltage ||
                   SupervisionMode == eSupervisionMode.Both || SupervisionMode == eSupervisionMode.EOL;
        }
        /// <summary>
        /// Only EOL mode counts, and the Supervised flag is ignored here.
        /// </summary>
        public override bool IsSupervisedByEOL()
        {
            return SupervisionMode == eSupervisionMode.EOL;
        }
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateVoltageOutputPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override string EBLAddress
        {
            // Parent address "P" and Id 4 give "PS4".
            get { return _Parent.EBLAddress + 'S' + Id; }
        }

        public override string IdName
        {
            get { return string.Format(Resources.IdNameVoltageOutput, Id); }
        }

        public override uint TreeNodeId
        {
            get { return 1000 + base.TreeNodeId; }
        }

        /// <inheritdoc />
        public override void Assign(EBLObject O)
        {
            // The cast comes before base.Assign, so an object of another type throws before
            // anything is copied.
            var o = (SupervisedVoltageOutput) O;
            base.Assign(O);
            Supervised = o.Supervised;
            SupervisionMode = o.SupervisionMode;
            MinVoltage = o.MinVoltage;
            MinCurrent = o.MinCurrent;
            MaxCurrent = o.MaxCurrent;
            MaxResistance = o.MaxResistance;
            MinVoltageConstant = o.MinVoltageConstant;
        }

        /// <inheritdoc />
        public override bool EBLEquals(EBLObject ob)
        {
            var o = ob as SupervisedVoltageOutput;
            // Requires every base Output field to match as well as each supervision field and
            // limit.
            return o != null && (base.EBLEquals(ob) && Supervised == o.Supervised &&
                   SupervisionMode == o.SupervisionMode && MinVoltage == o.MinVoltage && MinCurrent == o.MinCurrent &&
                   MaxCurrent == o.MaxCurrent && MaxResistance == o.MaxResistance && MinVoltageConstant == o.MinVoltageConstant);
        }
    }
}
