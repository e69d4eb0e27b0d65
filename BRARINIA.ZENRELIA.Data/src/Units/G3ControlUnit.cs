/*
 * Two control unit variants that customize ControlUnit through its construction hooks.
 * G3ControlUnit applies its own defaults after the base builds every collection, and its
 * CreateLoops gives the same loop layout as the base. G3ControlUnitWithMB5012 reports a fixed
 * _5012_ type and makes every control unit input supervised, with no separate plain set. It also
 * gives voltage outputs a different minimum voltage constant and a supervision mode from the
 * document convention, and uses its own property form and tree images.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
	using DotNetResources;
	using UIToDataBridge;
	using Types;

    public class G3ControlUnit : ControlUnit
    {
        public G3ControlUnit() : base() { }

        public G3ControlUnit(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent) { }

        /// <summary>
        /// Runs after all collections exist; CreateDefaultControlUnit then still resets
        /// NumberOfDownloads and the Windows placeholder names.
        /// </summary>
        protected override void SetDefaultValues()
        {
            base.SetDefaultValues();
            NumberOfProgrammedLoopUnits = 512;
            MMI = true;
            UsePreWarning = true;
        }

        protected override void CreateLoops()
        {
            uint NumberOfLoops = Document.Constants.NumberOfLoopsPerControlUnit;
            this._Loops = new EBLObjectCollection<Loop>("Loops", 0, this, 0, NumberOfLoops - 1, true, "A loop with id {0} exist already.", "Loop id must be between {0} and {1}");
            for (uint i = 0; i < NumberOfLoops; i++)
            {
                _Loops.Add(new Loop(string.Format(ResManager.GENERAL_LoopPattern, i), i, this));
            }
        }
    }

	public class G3ControlUnitWithMB5012 : G3ControlUnit
	{
		
		public G3ControlUnitWithMB5012() : base() {}

		public G3ControlUnitWithMB5012(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent) {}

		
		/// <summary>
		/// Fixed type regardless of loop count, so Is5012 is always true and the context menu is
		/// always the one for _5012_.
		/// </summary>
		public override eControlUnitType GetControlUnitType()
		{
            return eControlUnitType._5012_;
		}


		/// <summary>
		/// Unlike the base, the array holds only NumberOfControlUnitInputs entries, all
		/// SupervisedInput, and it stays null when Document is null.
		/// </summary>
		protected override void CreateInputs()
		{
			if (Document != null)
			{
				_Inputs = new Input[Document.Constants.NumberOfControlUnitInputs];
				for (uint i = 0; i < Document.Constants.NumberOfControlUnitInputs; i++)
				{
					_Inputs[(int)i] = new SupervisedInput(string.Format(ResManager.InputXPattern, i), i, this);
				}
			}
		}


		/// <summary>
		/// Same layout as the base, but MinVoltageConstant is 19000 instead of 20000 and
		/// SupervisionMode comes from Document.Convention.
		/// </summary>
		protected override void CreateOutputs()
		{
			relayOutputs = new RelayOutput[Document.Constants.NumberOfControlUnitRelayOutputs];
			for (uint i = 0; i < Document.Constants.NumberOfControlUnitRelayOutputs; i++)
			{
				relayOutputs[(int)i] = new RelayOutput(string.Format(ResManager.RelayOutputXPattern, i), i, this);
			}

			voltageOutputs = new SupervisedVoltageOutput[Document.Constants.NumberOfControlUnitVoltageOutputs];
			for (uint i = 0; i < Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
			{
				voltageOutputs[(int)i] = new SupervisedVoltageOutput(string.Format(ResManager.VoltageOutputXPattern, i), i, this);
				voltageOutputs[(int)i].MinVoltageConstant = 19000;
				voltageOutputs[(int)i].SupervisionMode = this.Document.Convention.S0S3SupervisionMode;
			}
		}


		//*********************  User Interface  ********************
		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateControlUnitPropertyFormV2_5(Document, this, Parameters).ShowDialog();
		}


        /// <summary>
        /// Overrides global method <see cref="ControlUnit.TreeViewImageListIndex"/>
        /// </summary>
		public override int TreeViewImageListIndex
		{
			get
			{
				// Uses its own image pair: 57 while a download is pending, 56 otherwise.
				if (_DownloadRequired)
					return 57;
				else
					return 56;
			}
		}
	}
}
