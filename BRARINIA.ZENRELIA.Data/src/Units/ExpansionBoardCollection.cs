/*
 * Collection of expansion boards shown as a tree node with its own icon and context menu, which
 * the user cannot delete; MaxCount is stored after the base constructor runs.
 */
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ExpansionBoardCollection : EBLObjectCollection<ExpansionBoard>
    {
        public ExpansionBoardCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, uint MaxCount, bool RequireUniqueId, string IdExistPattern, string IdOutOfRangePattern)
            : base(Name, Id, theParent, MinId, MaxId, RequireUniqueId, IdExistPattern, IdOutOfRangePattern)
        {
            _MaxCount = MaxCount;
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return (int)eTREEVIEWIMAGE.EXPANSIONBOARDCOLLECTION;
            }
        }

        public override bool OKToDeleteByUser()
        {
            return false;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetExpansionBoardCollectionContextMenu(this);
        }

        /// <summary>
        /// Unlike DisplayUnitCollection, adds the EXPANSIONBOARDS offset to the base class's node
        /// id rather than to Id.
        /// </summary>
        public override uint TreeNodeId
        {
            get
            {
                return (uint)(int)eTREENODE.EXPANSIONBOARDS + base.TreeNodeId;
            }
        }

    }
}
