/*
 * Fixes the hardware counts of one model by overriding six uint properties of the Constants base
 * class with literals: two control unit inputs, no relay outputs, two voltage outputs, one loop,
 * and no display units or expansion boards. Each getter returns a fixed number, so reading these
 * properties has no side effects.
 */
using BRARINIA.ZENRELIA.G3;

namespace BRARINIA.ZENRELIA
{
    public class Obvavex4100Constants : Constants
    {
        public override uint NumberOfControlUnitInputs
        {
            get
            {
                return 2;
            }
        }

        public override uint NumberOfControlUnitRelayOutputs
        {
            get
            {
                return 0;
            }
        }

        public override uint NumberOfControlUnitVoltageOutputs
        {
            get
            {
                return 2;
            }
        }

        public override uint NumberOfLoopsPerControlUnit
        {
            get
            {
                return 1;
            }
        }

        public override uint MaxDisplayUnitCount
        {
            get
            {
                return 0;
            }
        }

        public override uint MaxExpansionBoardCount
        {
            get
            {
                return 0;
            }
        }
    }
}
