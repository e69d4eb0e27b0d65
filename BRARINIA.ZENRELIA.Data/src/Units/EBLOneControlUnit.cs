/*
 * Describes a one-channel control unit by overriding ControlUnit hooks that build its fixed
 * hardware: one loop, two inputs, no relay outputs, one supervised voltage output and two display
 * unit collections. The constants below set the size of each array. The overrides also set
 * defaults, report the unit and memory type, open the unit's property form and pick a tree view
 * image by download state.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class EBLOneControlUnit : ControlUnit
    {
        /// <summary>
        /// These counts size the arrays in CreateInputs and CreateOutputs. A count of zero gives an
        /// empty array, and its fill loop never runs.
        /// </summary>
        public const int NumberOfInputs = 2;

        public const int NumberOfRelayOutputs = 0;

        public const int NumberOfSupervisedOutputs = 1;

        
        public EBLOneControlUnit() : base()
        {
        }

        public EBLOneControlUnit(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent)
        {
        }

        #region Overrides

        protected override void SetDefaultValues()
        {
            // The base defaults are applied first, so the three values below replace any base
            // values for the same properties.
            base.SetDefaultValues();
            // Default setting for a 1-channel control unit
            this.NumberOfProgrammedLoopUnits = 512;
            this.MMI = true;
            this.UsePreWarning = true;
        }

        protected override void CreateLoops()
        {
            this._Loops = new EBLObjectCollection<Loop>("Loops", 0, this, 0, 0, true, "A loop with id {0} exist already.", "Loop id must be between {0} and {1}");
            // The pattern is formatted with an empty string and then trimmed, so no trailing space
            // is left. The single loop has id 0.
            this._Loops.Add(new Loop(string.Format(Resources.GENERAL_LoopPattern, "").Trim(), 0, this));
        }

        public override eMemoryType EMEXLogType
        {
            get { return eMemoryType.EBLOne; }
        }

        public override eControlUnitType GetControlUnitType()
        {
            return eControlUnitType.EBLOne;
        }

        protected override void CreateInputs()
        {
            this._Inputs = new Input[EBLOneControlUnit.NumberOfInputs];
            // Ids run 0 and 1, while display names add Constants.Instance.AddToIdForLogicalNames
            // to the id.
            for (uint i = 0; i < EBLOneControlUnit.NumberOfInputs; i++)
                this._Inputs[i] = new Input(string.Format(Resources.InputXPattern, i + Constants.Instance.AddToIdForLogicalNames), i, this);
        }

        protected override void CreateDisplayUnits()
        {
            this._DisplayUnits = new DisplayUnitCollection(string.Format(Resources.DisplayUnitsCollectionName, 0), 0, this, 0, 0, 0, true, Resources.ADisplayUnitWithAddressExistAlready, Resources.DisplayUnitAddressMustBeBetween);
            // The second collection is formatted with index 1 instead of 0 and is stored in
            // DisplayUnits2 rather than _DisplayUnits.
            DisplayUnits2 = new DisplayUnitCollection(string.Format(Resources.DisplayUnitsCollectionName, 1), 1, this, 0, 0, 0, true, Resources.ADisplayUnitWithAddressExistAlready, Resources.DisplayUnitAddressMustBeBetween);
        }

        protected override void CreateOutputs()
        {
            // This is a zero-length array rather than null, so code that loops over relay outputs
            // sees none.
            this.relayOutputs = new RelayOutput[EBLOneControlUnit.NumberOfRelayOutputs];
            for (uint i = 0; i < EBLOneControlUnit.NumberOfRelayOutputs; i++)
                this.relayOutputs[i] = new RelayOutput(string.Format(Resources.RelayOutputXPattern, i + Constants.Instance.AddToIdForLogicalNames), i, this);

            this.voltageOutputs = new SupervisedVoltageOutput[EBLOneControlUnit.NumberOfSupervisedOutputs];
            // The output id is i + 1, so the single output gets id 1. Its name uses i plus the
            // logical-name offset. It is created unsupervised, in bipolar mode, with
            // MinVoltageConstant 22000.
            for (uint i = 0; i < EBLOneControlUnit.NumberOfSupervisedOutputs; i++)
                this.voltageOutputs[i] = new SupervisedVoltageOutput(string.Format(Resources.VoltageOutputXPattern, i + Constants.Instance.AddToIdForLogicalNames), i + 1, this)
                {
                    Supervised = false,
                    SupervisionMode = eSupervisionMode.BiPolar,
                    MinVoltageConstant = 22000
                };
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            Form form = F.CreateControlUnitEBLOneForm(Document, this, Parameters);
            // ShowDialog blocks until the user closes the form, and its result is not read.
            form.ShowDialog();
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                // _DownloadRequired selects between the two image list entries.
                if (this._DownloadRequired)
                    return 67;
                else
                    return 66;
            }
        }
        #endregion Overrides
    }
}
