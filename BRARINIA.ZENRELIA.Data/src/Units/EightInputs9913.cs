/*
 * Models a loop unit with a fixed set of inputs whose count is read from Document.Constants. It
 * reports as alarm points the triggers of the inputs whose IsAlarmPointType is set. Both
 * constructors call CreateInputs, which numbers each input by its index and makes this unit its
 * parent.
 */
using Debug = BRARINIA.ZENRELIA.Debug;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class EightInputs9913 : LoopUnit
	{
        
        #region Getter/Setter
        #region Getter
        public Input[] Inputs => _inputs;
        #endregion
        #endregion
        #region Constructor
        public EightInputs9913() : 
            base("", 0U, null, 25U, 4d, 4d)
        {
           CreateInputs();
		}
		public EightInputs9913(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent, 25U, 4d, 4d)
		 {
			CreateInputs();
		}
		#endregion

		#region fields
		protected Input[] _inputs;


		#endregion
		#region OverrideCreate
		/// <summary>
		/// This method is virtual and called from the constructors. An override therefore runs
		/// before a subclass constructor body and cannot rely on fields that body sets.
		/// </summary>
		public virtual void CreateInputs()
		{
			_inputs = new Input[Document.Constants.NumberOfInputsOn9913];
			for (uint i = 0; i < (Document.Constants.NumberOfInputsOn9913); i++)
			{
				_inputs[i] = new Input(string.Empty, i, this);
			}
		}
		#endregion

		#region Overrides

		public override Input[] GetInputs() { return _inputs; }

        public override AlarmPoint[] GetAlarmPoints()
        {
            int n = 0;
            // Two passes over the first eight inputs: the first counts alarm-point inputs to size
            // the array exactly, and the second fills it. With no such input, the result is an
            // empty array, not null.
            for (int i = 0; i < 8; i++) { if (_inputs[i].IsAlarmPointType) n++; }
            AlarmPoint[] a = new AlarmPoint[n];
            n = 0;
            // The as cast stores null for any input whose Trigger is not an AlarmPoint.
            for (int i = 0; i < 8; i++) { if (_inputs[i].IsAlarmPointType) a[n++] = _inputs[i].Trigger as AlarmPoint; }
            return a;
        }

        public override eLoopUnitType8000 LUType8000 => eLoopUnitType8000.EightSingleInputs;
        #endregion

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.Create9913PropertyForm(Document, this, Parameters).ShowDialog();
		}
	}
}
