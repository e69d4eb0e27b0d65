using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Compiling
{
}
