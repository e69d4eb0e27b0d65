/*
 * Convention subclass that overrides nothing; both constructors keep every behaviour of the base
 * Convention.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class EmirianConvention : Convention
    {
        public EmirianConvention()
        {
        }

        public EmirianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
