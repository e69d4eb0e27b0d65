/*
 * Models a loop unit with two relay outputs in a public array, whose size of 2 is written into the
 * code rather than taken from a constant. Both constructors fill it through CreateOutputs.
 * GetOutputs returns that same array as Output[]. This class does not override LUType8000.
 */
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class TwoOutputs9901 : LoopUnit
    {
        public RelayOutput[] Outputs;

        public TwoOutputs9901()
            : base("", 0, null, (uint)eLoopUnitType7000.TwoOutputs, 2.2, 2.2)
        {
            CreateOutputs();
        }

        public TwoOutputs9901(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.TwoOutputs, 2.2, 2.2)
        {
            CreateOutputs();
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateOutputs()
        {
            Outputs = new RelayOutput[2];

            for (uint i = 0; i < 2; i++)
            {
                Outputs[i] = new RelayOutput("", i, this);
            }
        }

        public override Output[] GetOutputs()
        {
            // The local variable hides the field of the same name, so this.Outputs is needed to
            // read the field. The same array object comes back, typed by covariance.
            Output[] Outputs = this.Outputs;
            return Outputs;
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateTwoOutputs9901PropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }
}
