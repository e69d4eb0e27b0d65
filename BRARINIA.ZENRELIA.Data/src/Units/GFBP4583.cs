/*
 * Models an expansion board with two supervised voltage outputs, one relay output and five
 * supervised inputs. Every constructor creates these together with a consumption record. The
 * voltage outputs carry Ids 0 and 1, the relay Id 2, and the inputs 0 to 4. Alarm points are
 * derived from inputs whose trigger is an alarm point, and the dialog and menu calls go to the
 * passed-in factories.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class GFBP4583 : ExpansionBoard
    {
        /// <summary>
        /// Created in each constructor; the setter lets callers replace it.
        /// </summary>
        private ExpansionBoardOutputConsumption _Consumption;
        public ExpansionBoardOutputConsumption Consumption
        {
            get
            {
                return _Consumption;
            }
            set
            {
                _Consumption = value;
            }
        }
        protected SupervisedVoltageOutput[] _SupervisedVoltageOutputs;
        protected SupervisedInput[] _SupervisedInputs;
        protected RelayOutput _RelayOutput;
        public GFBP4583() : base("", 0, null)
        {
            CreateOutputs();
            CreateInputs();
            _Consumption = new ExpansionBoardOutputConsumption();
        }

        public GFBP4583(EBLObject theParent) : base("", 0, theParent)
        {
            CreateOutputs();
            CreateInputs();
            _Consumption = new ExpansionBoardOutputConsumption();
        }

        public GFBP4583(string name, UInt32 id, EBLObject theParent) : base(name, id, theParent)
        {
            CreateOutputs();
            CreateInputs();
            _Consumption = new ExpansionBoardOutputConsumption();
        }
        public SupervisedVoltageOutput[] SupervisedVoltageOutputs
        {
            get
            {
                return _SupervisedVoltageOutputs;
            }
        }
        public SupervisedInput[] SupervisedInputs
        {
            get
            {
                return _SupervisedInputs;
            }
        }
        public RelayOutput RelayOutput
        {
            get
            {
                return _RelayOutput;
            }
        }
        /// <summary>
        /// Builds a new three-element array on each read, in the fixed order voltage output 0,
        /// voltage output 1, relay; GetOutputs returns the same shape.
        /// </summary>
        public Output[] Outputs
        {
            get
            {
                return new Output[]
            {
                _SupervisedVoltageOutputs[0],
                _SupervisedVoltageOutputs[1],
                _RelayOutput
            };
            }
        }
        /// <summary>
        /// Also a new array per read, whereas GetInputs returns the internal array itself, so
        /// writes into that result change this board's inputs.
        /// </summary>
        public Input[] Inputs
        {
            get
            {
                return new Input[]
            {
                _SupervisedInputs[0],
                _SupervisedInputs[1],
                _SupervisedInputs[2],
                _SupervisedInputs[3],
                _SupervisedInputs[4],
            };
            }
        }
        /// <summary>
        /// This is virtual and called from the constructors, so an override runs before a derived
        /// constructor body. The relay gets Id 2 so it follows the two voltage outputs.
        /// </summary>
        public virtual void CreateOutputs()
        {
            _SupervisedVoltageOutputs = new SupervisedVoltageOutput[2];
            for (uint i = 0; i < 2; ++i)
            {
                _SupervisedVoltageOutputs[i] = new SupervisedVoltageOutput("", i, this);
            }
            _RelayOutput = new RelayOutput("", 2, this);
        }

        public virtual void CreateInputs()
        {
            _SupervisedInputs = new SupervisedInput[5];
            for (uint i = 0; i < 5; ++i)
            {
                _SupervisedInputs[i] = new SupervisedInput("", i, this);
            }
        }

        /// <summary>
        /// Casts Trigger to AlarmPoint only for inputs reporting IsAlarmPointType. Returns null
        /// instead of an empty array when none qualify.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            var Result = new System.Collections.Generic.List<AlarmPoint>();
            foreach (Input I in Inputs)
            {
                if (I.IsAlarmPointType)
                    Result.Add((AlarmPoint)I.Trigger);
            }
            if (Result.Count > 0)
                return Result.ToArray();
            return null;
        }

        public override Input[] GetInputs()
        {
            Input[] Result = _SupervisedInputs;
            return Result;
        }

        public override Output[] GetOutputs()
        {
            return new Output[]
            {
                _SupervisedVoltageOutputs[0],
                _SupervisedVoltageOutputs[1],
                _RelayOutput
            };
        }

        public override int TreeViewImageListIndex
            => 16;
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateGFBP4583PropertyForm(Document, this, Parameters).ShowDialog();
        }
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F) => F.GetExpansionBoardContextMenu(this);
    }
}
