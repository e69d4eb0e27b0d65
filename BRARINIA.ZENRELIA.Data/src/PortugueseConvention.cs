/*
 * Convention subclass that overrides nothing; its two constructors only forward to the base
 * Convention class.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class PortugueseConvention : Convention
    {
        public PortugueseConvention()
        {
        }

        public PortugueseConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
