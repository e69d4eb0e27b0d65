/*
 * Models a loop unit whose only I/O is a fixed array of supervised voltage outputs. Each
 * constructor gives the base class the 7000-series unit type and then fills the array through
 * CreateOutputs. GetOutputs returns that array as the base Output[] type, and LUType8000 gives the
 * 8000-series type. Editing opens the 9906 property form as a modal dialog.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AlarmDeviceUnit9906 : LoopUnit
    {
        protected SupervisedVoltageOutput[] _outputs;

        public SupervisedVoltageOutput[] Outputs
        {
            get { return _outputs; }
        }

        public AlarmDeviceUnit9906()
            : base("", 0, null, (uint)eLoopUnitType7000.AlarmDeviceUnit, 2.2, 2.2)
        {
            // CreateOutputs is virtual and runs inside the constructor, so an override runs before
            // a derived class's constructor body has set any of its own fields.
            CreateOutputs();
        }

        public AlarmDeviceUnit9906(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.AlarmDeviceUnit, 2.2, 2.2)
        {
            CreateOutputs();
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateOutputs()
        {
            _outputs = new SupervisedVoltageOutput[Document.Constants.NumberOfOutputsOnAlarmDeviceUnit9906];
            for (uint i = 0; i < Document.Constants.NumberOfOutputsOnAlarmDeviceUnit9906; i++)
            {
                // Each output's id is its position in the array, starting at 0, and its parent is
                // this unit.
                _outputs[i] = new SupervisedVoltageOutput("", i, this);
            }
        }

        public override Output[] GetOutputs()
        {
            // Array covariance returns the same array object typed as Output[], so storing an
            // element that is not a SupervisedVoltageOutput through it throws
            // ArrayTypeMismatchException.
            Output[] Outputs = _outputs;
            return Outputs;
        }

        public override eLoopUnitType8000 LUType8000
        {
            get
            {
                return eLoopUnitType8000.AlarmDeviceUnit;
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.Create9906PropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }

}
