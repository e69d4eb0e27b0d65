/*
 * Holds the generic matrix-board configuration as two collections, inputs and outputs. The
 * collections take the constructor's parent as their parent. They are bounded by 0 and MaxInputs-1
 * (15) and by 0 and MaxOutputs-1 (47), the last valid ids when counting from 0. IdName uses the
 * loop-unit name pattern.
 */
using System;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class IOMatrixBoardGeneric : EBLObject
	{
        private const int   MaxInputs   = 16;
        private const int   MaxOutputs  = 48;

        private EBLObjectCollection<Input> _Inputs;
        private EBLObjectCollection<Output> _Outputs;

        public override string IdName
        {
            get { return String.Format(Resources.IdNameLoopUnit, Id); }
        }

        public EBLObjectCollection<Input> Inputs
		{
            get { return _Inputs; }
            set { _Inputs = value; }
		}

        public EBLObjectCollection<Output> Outputs
		{
            get { return _Outputs; }
            set { _Outputs = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
        public IOMatrixBoardGeneric(EBLObject theParent)
            : base("", 0, theParent)
		{
            _Inputs = new EBLObjectCollection<Input>("Inputs", 0, theParent, 0, MaxInputs-1, true, "An input with id {0} exist already.", "Input id must be between {0} and {1}.");
            _Outputs = new EBLObjectCollection<Output>("Outputs", 1, theParent, 0, MaxOutputs-1, true, "An output with id {0} exist already.", "Output id must be between {0} and {1}.");
		}
	}
}
