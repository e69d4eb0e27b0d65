/*
 * Convention subclass that overrides nothing; its two constructors only forward to the base
 * Convention.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class DutchConvention : Convention
    {
        public DutchConvention()
        {
        }

        public DutchConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
