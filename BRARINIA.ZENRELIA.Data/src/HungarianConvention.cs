/*
 * Convention subclass with no overrides; its two constructors only forward to the base Convention.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class HungarianConvention : Convention
    {
        public HungarianConvention()
        {
        }

        public HungarianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
