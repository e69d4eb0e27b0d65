/*
 * Typed collection of IO matrix boards that passes its id range, uniqueness rule and message
 * patterns straight to the base and adds nothing else.
 */
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class IOMatrixBoardCollection : EBLObjectCollection<IOMatrixBoard>
    {
        public IOMatrixBoardCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, bool RequireUniqueId, string IdExistPattern, string IdOutOfRangePattern)
            : base(Name, Id, theParent, MinId, MaxId, RequireUniqueId, IdExistPattern, IdOutOfRangePattern)
        {
        }
    }
}
