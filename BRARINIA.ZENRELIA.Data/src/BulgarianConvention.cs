/*
 * Convention subclass with no overrides; its two constructors only forward to the base Convention.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class BulgarianConvention : Convention
    {
        public BulgarianConvention()
        {
        }

        public BulgarianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
