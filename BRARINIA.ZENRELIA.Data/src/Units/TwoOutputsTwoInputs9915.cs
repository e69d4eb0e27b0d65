/*
 * Models a loop unit with supervised voltage outputs and supervised inputs, each array sized from
 * Document.Constants. Both constructors create the arrays, outputs first. GetOutputs and GetInputs
 * hand the arrays to callers typed as the base classes. GetAlarmPoints reports the triggers of
 * whichever of the first two inputs are marked as alarm point type.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using Resources = BRARINIA.ZENRELIA.Resources;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class TwoOutputsTwoInputs9915 : LoopUnit
	{
        #region Getter/Setter
        #region Getter
        public SupervisedVoltageOutput[] Outputs => _outputs;
        public SupervisedInput[] Inputs => _inputs;
        #endregion
        #endregion
        #region Constructor
        public TwoOutputsTwoInputs9915() : 
            base("", 0U, null, 26U, 4d, 4d)
        {
			CreateOutputs();
			CreateInputs();
		}
		public TwoOutputsTwoInputs9915(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent, 26U, 4d, 4d)
		 {
			CreateOutputs();
			CreateInputs();
		}
		#endregion

		#region fields
		protected SupervisedVoltageOutput[] _outputs;
		protected SupervisedInput[] _inputs;
        #endregion

        #region OverrideCreate
        /// <summary>
        /// This method is virtual and called from the constructors, so an override runs before a
        /// subclass constructor body. Both create methods number elements by index and make this
        /// unit their parent.
        /// </summary>
        public virtual void CreateOutputs()
		{
			_outputs = new SupervisedVoltageOutput[Document.Constants.NumberOfOutputsOnTwoOutputsTwoInputs9915];
			for (uint i = 0; i < (Document.Constants.NumberOfOutputsOnTwoOutputsTwoInputs9915); i++)
			{
				_outputs[i] = new SupervisedVoltageOutput(string.Empty, i, this);
			}
		}

        public virtual void CreateInputs()
        {
            _inputs = new SupervisedInput[Document.Constants.NumberOfInputsOnTwoOutputsTwoInputs9915];
            for (uint i = 0; i < (Document.Constants.NumberOfInputsOnTwoOutputsTwoInputs9915); i++)
            {
                _inputs[i] = new SupervisedInput(string.Empty, i, this);
            }
        }

        #endregion
        #region Overrides
        
        /// <summary>
        /// Array covariance returns the same arrays under the base element types, without copying.
        /// Stored elements must keep the derived types, or the store throws
        /// ArrayTypeMismatchException.
        /// </summary>
        public override Output[] GetOutputs() { Output[] o = _outputs; return o; }
        public override Input[] GetInputs() { Input[] i = _inputs; return i; }

        /// <summary>
        /// Checks only the first two inputs. If both are alarm-point typed, the result has two
        /// entries in input order. If one is, it has that one. If neither is, the result is null
        /// rather than an empty array, so callers must test for null.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            if(Inputs[0].IsAlarmPointType && Inputs[1].IsAlarmPointType)
            {
                // The as casts yield a null entry for any trigger that is not an AlarmPoint.
                AlarmPoint[] a = { Inputs[0].Trigger as AlarmPoint, Inputs[1].Trigger as AlarmPoint };
                return a;
            }
            else if (Inputs[0].IsAlarmPointType)
            {
                AlarmPoint[] a = { Inputs[0].Trigger as AlarmPoint };
                return a;
            }
            else if (Inputs[1].IsAlarmPointType)
            {
                AlarmPoint[] a = { Inputs[1].Trigger as AlarmPoint };
                return a;
            }
            else
            {
                return null;
            }
        }
        public override int NumberOfAutoAddedInterlockingCombinations => 2;
        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.DualOutputDualInputModule;
        #endregion

        #region No Overrides

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.Create9915PropertyForm(Document, this, Parameters).ShowDialog();
		}
        #endregion
    }
}
