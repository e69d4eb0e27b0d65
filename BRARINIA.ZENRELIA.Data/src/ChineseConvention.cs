/*
 * Convention subclass that overrides nothing; all rules come unchanged from the base Convention.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class ChineseConvention : Convention
    {
        public ChineseConvention()
        {
        }

        public ChineseConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
