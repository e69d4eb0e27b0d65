/*
 * Convention subclass with no overrides; all rules come unchanged from the base Convention class.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public class EgyptianConvention : Convention
    {
        public EgyptianConvention()
        {
        }


        public EgyptianConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }
    }
}
