/*
 * Loop unit with two supervised voltage outputs. Both constructors create them through the virtual
 * CreateOutputs, and they are exposed through Outputs and through the GetOutputs override.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class IOUnit4364 : LoopUnit
    {
        public SupervisedVoltageOutput[] Outputs {
            get { return _outputs; }
        }
        protected SupervisedVoltageOutput[] _outputs;

        public IOUnit4364()
            : base(string.Empty, 0U, null, 29U, 2.2, 2.2)
        {
            CreateOutputs();
        }

        public IOUnit4364(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, 29U, 2.2, 2.2)
        {
            CreateOutputs();
        }

        /// <summary>
        /// Virtual and called from the constructors, so an override runs before the derived class's
        /// own constructor body. The outputs get indexes 0 and 1 and empty names.
        /// </summary>
        public virtual void CreateOutputs()
        {
            _outputs = new SupervisedVoltageOutput[2];
            for (uint index = 0U; index < 2U; ++index)
                _outputs[(int)index] = new SupervisedVoltageOutput(string.Empty, index, this);
        }

        /// <summary>
        /// Returns the stored array itself rather than a copy. Through this Output[] view, storing
        /// an element that is not a SupervisedVoltageOutput throws ArrayTypeMismatchException.
        /// </summary>
        public override Output[] GetOutputs()
        {
            return _outputs;
        }

        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.MIOFC;

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.Create4364PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override int TreeViewImageListIndex => (int)eImageIndex.MIOFC;
    }
}
