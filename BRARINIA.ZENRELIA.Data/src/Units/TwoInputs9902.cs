/*
 * Models a loop unit with an array of plain inputs, created in each constructor by CreateInputs
 * and parented to the unit. GetAlarmPoints reads only inputs 0 and 1 and reports the triggers of
 * those whose type is an alarm point. This class does not override LUType8000.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class TwoInputs9902 : LoopUnit
    {
        protected Input[] _inputs;

        public Input[] Inputs
        {
            get { return _inputs; }
        }

        public TwoInputs9902()
            : base("", 0, null, (uint)eLoopUnitType7000.TwoInputs, 2.2, 2.2)
        {
            CreateInputs();
        }

        public TwoInputs9902(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.TwoInputs, 2.2, 2.2)
        {
            CreateInputs();
        }

        /// <summary>
        /// Create class instances
        /// </summary>
        public virtual void CreateInputs()
        {
            _inputs = new Input[Document.Constants.NumberOfInputsOnTwoInputs9902];
            for (uint i = 0; i < Document.Constants.NumberOfInputsOnTwoInputs9902; i++)
            {
                // Each input's id is its array index, and its parent is this unit.
                _inputs[i] = new Input("", i, this);
            }
        }

        public override Input[] GetInputs()
        {
            return _inputs;
        }

        /// <summary>
        /// Reads indexes 0 and 1 directly, so at least two inputs must exist. The result keeps
        /// index order. If only input 1 is an alarm point, the result holds just its trigger. If
        /// neither is, the result is null, not an empty array.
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

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.Create9902PropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }

}
