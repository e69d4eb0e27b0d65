/*
 * Holds a block of supervised voltage outputs and a block of plain inputs, each sized by its own
 * constant and created at construction, outputs first. Unlike the loop units, it derives straight
 * from EBLObject, and its outputs and inputs take this object's Parent as their parent rather than
 * this object. GetOutputNumber maps an output back to its position in the output array.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class EightOutputsEightInputs9908 : EBLObject
    {
        protected SupervisedVoltageOutput[] _outputs;
        protected Input[] _inputs;

        public SupervisedVoltageOutput[] Outputs
        {
            get { return _outputs; }
        }

        public Input[] Inputs
        {
            get { return _inputs; }
        }

        public EightOutputsEightInputs9908(EBLObject theParent)
            : base("", 0, theParent)
        {
            CreateOutputs();
            CreateInputs();
        }

        public EightOutputsEightInputs9908(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent)
        {
            CreateOutputs();
            CreateInputs();
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateOutputs()
        {
            _outputs = new SupervisedVoltageOutput[Document.Constants.NumberOfOutputsOn9908];
            for (uint i = 0; i < Document.Constants.NumberOfOutputsOn9908; i++)
            {
                // The parent passed is this.Parent, so each output's parent is the enclosing
                // object and not this block.
                _outputs[i] = new SupervisedVoltageOutput("", i, this.Parent);
            }
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateInputs()
        {
            _inputs = new Input[Document.Constants.NumberOfInputsOn9908];
            for (uint i = 0; i < Document.Constants.NumberOfInputsOn9908; i++)
            {
                // Inputs are also parented to this.Parent, and each input's id is its array index.
                _inputs[i] = new Input("", i, this.Parent);
            }
        }

        public Output[] GetOutputs()
        {
            Output[] Outputs = _outputs;
            return Outputs;
        }

        public Input[] GetInputs()
        {
            return _inputs;
        }

        /// <summary>
        /// Scans the outputs in order and returns the index of the first element that compares
        /// equal with ==. For example, the third output returns 2. The result is -1 when nothing
        /// matches.
        /// </summary>
        public int GetOutputNumber(Output theOutput)
        {
            Output[] Outputs = GetOutputs();

            for (int i = 0; i < Outputs.Length; i++)
            {
                if (theOutput == Outputs[i])
                {
                    return i;
                }
            }

            return -1;
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateIOUnit9908Form(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }
}
