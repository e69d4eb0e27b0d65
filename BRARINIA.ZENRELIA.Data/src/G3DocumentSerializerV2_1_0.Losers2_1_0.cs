using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_0
    {
    }
}
