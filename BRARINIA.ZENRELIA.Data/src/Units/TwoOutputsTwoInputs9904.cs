/*
 * Models a loop unit with relay outputs and plain inputs, both parented to the unit and both sized
 * by constants. Each constructor creates the outputs first, then the inputs. GetAlarmPoints
 * reports the alarm-point triggers of inputs 0 and 1, returning null when neither has one. The
 * unit reports 2 auto-added interlocking combinations and its own 8000-series type, and editing
 * opens the 9904 I/O form.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class TwoOutputsTwoInputs9904 : LoopUnit
    {
        protected RelayOutput[] _outputs;
        protected Input[] _inputs;

        public RelayOutput[] Outputs
        {
            get { return _outputs; }
        }

        public Input[] Inputs
        {
            get { return _inputs; }
        }

        public TwoOutputsTwoInputs9904()
            : base("", 0, null, (uint)eLoopUnitType7000.TwoOutputsTwoInputs, 2.2, 2.2)
        {
            CreateOutputs();
            CreateInputs();
        }

        public TwoOutputsTwoInputs9904(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.TwoOutputsTwoInputs, 2.2, 2.2)
        {
            CreateOutputs();
            CreateInputs();
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateOutputs()
        {
            _outputs = new RelayOutput[Document.Constants.NumberOfOutputsOnTwoOutputsTwoInputs9904];
            for (uint i = 0; i < Document.Constants.NumberOfOutputsOnTwoOutputsTwoInputs9904; i++)
            {
                // Relay output ids run from 0 upwards and match their array positions.
                _outputs[i] = new RelayOutput("", i, this);
            }
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateInputs()
        {
            _inputs = new Input[Document.Constants.NumberOfInputsOnTwoOutputsTwoInputs9904];
            for (uint i = 0; i < Document.Constants.NumberOfInputsOnTwoOutputsTwoInputs9904; i++)
            {
                // Input ids also start at 0, matching their array positions.
                _inputs[i] = new Input("", i, this);
            }
        }

        public override Output[] GetOutputs()
        {
            Output[] Outputs = _outputs;
            return Outputs;
        }

        public override Input[] GetInputs()
        {
            return _inputs;
        }

        /// <summary>
        /// Uses the same logic as the 9902 unit: it needs at least two inputs and returns a
        /// one-element array, a two-element array in index order, or null when neither input is an
        /// alarm point.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            if (Inputs[0].IsAlarmPointType && Inputs[1].IsAlarmPointType)
            {
                return new AlarmPoint[] { Inputs[0].Trigger as AlarmPoint, Inputs[1].Trigger as AlarmPoint };
            }

            if (Inputs[0].IsAlarmPointType)
            {
                return new AlarmPoint[] { Inputs[0].Trigger as AlarmPoint };
            }

            if (Inputs[1].IsAlarmPointType)
            {
                return new AlarmPoint[] { Inputs[1].Trigger as AlarmPoint };
            }
            return null;
        }

        public override int NumberOfAutoAddedInterlockingCombinations
        {
            get
            {
                // A fixed count passed to the base class, whatever the inputs and outputs are set
                // to.
                return 2;
            }
        }

        public override eLoopUnitType8000 LUType8000
        {
            get
            {
                return eLoopUnitType8000.TwoOutputsTwoInputs9904;
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateIOUnit9904Form(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }

}
