/*
 * Base for loop units that drive three supervised voltage outputs, kept in fixed slots: 0 is high,
 * 1 is medium and 2 is low priority. Each slot also has a sound type. Both constructors call the
 * virtual CreateOutputs, so the three slots are filled before a derived constructor body runs.
 * GetOutputs and Outputs both return the same array.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SounderOrSiren : LoopUnit
    {
        /// <summary>
        /// Slot order is high, medium, low, and the three priority properties read and write these
        /// indexes.
        /// </summary>
        protected SupervisedVoltageOutput[] _Outputs;
        protected eSoundType _SoundType0;
        protected eSoundType _SoundType1;
        protected eSoundType _SoundType2;

        public SupervisedVoltageOutput HighPriorityOutput
        {
            get => _Outputs[0]; 
            set => _Outputs[0] = value;
        }

        public SupervisedVoltageOutput LowPriorityOutput
        {
            get => _Outputs[2];
            set => _Outputs[2] = value;
        }

        public SupervisedVoltageOutput MediumPriorityOutput
        {
            get => _Outputs[1];
            set => _Outputs[1] = value;
        }

        public eSoundType HighPrioritySoundType
        {
            get => _SoundType0;
            set => _SoundType0 = value;
        }

        /// <summary>
        /// The low priority sound type is kept in _SoundType1 and the medium one in _SoundType2, so
        /// the field numbers do not follow the output slots.
        /// </summary>
        public eSoundType LowPrioritySoundType
        {
            get => _SoundType1;
            set => _SoundType1 = value;
        }

        public eSoundType MediumPrioritySoundType
        {
            get => _SoundType2;
            set => _SoundType2 = value;
        }

        public SounderOrSiren(uint LoopUnitType, double QuiescentConsumption, double ActiveConsumption)
          : base("", 0, null, LoopUnitType, QuiescentConsumption, ActiveConsumption)
        {
            CreateOutputs();
        }

        public SounderOrSiren(string theName, uint theId, EBLObject theParent, uint LoopUnitType, double QuiescentConsumption, double ActiveConsumption)
          : base(theName, theId, theParent, LoopUnitType, QuiescentConsumption, ActiveConsumption)
        {
            CreateOutputs();
        }

        /// <summary>
        /// Called from the base constructors. An override therefore runs before the derived class's
        /// constructor body has set anything.
        /// </summary>
        public virtual void CreateOutputs()
        {
            _Outputs = new SupervisedVoltageOutput[3];
            _Outputs[0] = new SupervisedVoltageOutput("High Priority Output", 0, this);
            _Outputs[1] = new SupervisedVoltageOutput("Medium Priority Output", 1, this);
            _Outputs[2] = new SupervisedVoltageOutput("Low Priority Output", 2, this);
        }

        /// <summary>
        /// Returns the field array itself, so callers that change its slots change this unit's
        /// outputs.
        /// </summary>
        public override Output[] GetOutputs()
        {
            return _Outputs;
        }

        public SupervisedVoltageOutput[] Outputs { get { return _Outputs; } }
    }
}
