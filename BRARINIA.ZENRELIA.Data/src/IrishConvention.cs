/*
 * Convention subclass that overrides nothing; all rules come unchanged from the base Convention
 * class.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class IrishConvention : Convention
    {
        public IrishConvention()
        {
        }

        public IrishConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
