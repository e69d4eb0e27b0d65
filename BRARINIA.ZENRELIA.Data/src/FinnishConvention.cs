/*
 * Finnish convention, identical to the base Convention except that old exit light types are shown.
 */
using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public class FinnishConvention : Convention
    {
        public FinnishConvention()
        {
        }

        public FinnishConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override bool ShowOldExitLightTypes { get { return true; } }
    }
}
