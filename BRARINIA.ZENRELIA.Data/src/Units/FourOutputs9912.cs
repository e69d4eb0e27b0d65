/*
 * Models a loop unit with relay outputs whose count is read from Document.Constants. Both
 * constructors call CreateOutputs, which numbers each output by index and makes this unit its
 * parent. GetOutputs hands the array to callers typed as the base Output class.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class FourOutputs9912 : LoopUnit
	{
        #region Getter/Setter
        #region Getter
        public RelayOutput[] Outputs => _outputs;
        #endregion
        #endregion
        #region Constructor
        public FourOutputs9912() : 
            base("", 0U, null, 24U, 4d, 4d)
        { CreateOutputs(); }
		public FourOutputs9912(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent, 24U, 4d, 4d)
		{ CreateOutputs(); }
        #endregion

        #region fields

        protected RelayOutput[] _outputs;
        #endregion
        #region OverrideCreate
        /// <summary>
        /// This method is virtual and called from the constructors, so an override runs before any
        /// subclass constructor body.
        /// </summary>
        public virtual void CreateOutputs()
		{
			_outputs = new RelayOutput[Document.Constants.NumberOfOutputsOn9912];
			for (uint i = 0; i < (Document.Constants.NumberOfOutputsOn9912); i++)
			{
				_outputs[i] = new RelayOutput(string.Empty, i, this);
			}
		}
        #endregion
        #region Overrides
        public override Output[] GetOutputs()
        {
            // Array covariance returns the same RelayOutput array typed as Output[], without
            // copying it. Storing an element that is not a RelayOutput through it throws
            // ArrayTypeMismatchException.
            Output[] o = _outputs;
            return o;
        }

        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.FourRelayOutputs;
        #endregion

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.Create9912PropertyForm(Document, this, Parameters).ShowDialog();
		}
	}
}
