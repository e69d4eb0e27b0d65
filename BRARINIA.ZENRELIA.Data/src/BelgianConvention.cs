/*
 * Convention subclass with no overrides; both constructors keep every behaviour of the base
 * Convention.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class BelgianConvention : Convention
    {
        public BelgianConvention()
        {
        }


        public BelgianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
