/*
 * Convention subclass that overrides nothing; all rules come unchanged from the base Convention
 * class.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class SlovakianConvention : Convention
    {
        public SlovakianConvention()
        {
        }


        public SlovakianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
