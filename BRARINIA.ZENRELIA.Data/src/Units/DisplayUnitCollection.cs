/*
 * Collection of display units under a parent. It adds display-unit rules for adding, plus its own
 * tree-view icon, node id, name and context menu, and the user cannot delete it. The base
 * constructor overload it uses takes no count, so the constructor stores MaxCount in _MaxCount
 * itself.
 */
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DisplayUnitCollection : EBLObjectCollection<DisplayUnit>
    {
        public DisplayUnitCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, uint MaxCount, bool RequireUniqueId, string IdExistPattern, string IdOutOfRangePattern)
            : base(Name, Id, theParent, MinId, MaxId, RequireUniqueId, IdExistPattern, IdOutOfRangePattern)
        {
            _MaxCount = MaxCount;
        }

        /// <summary>
        /// The base checks run first. After that, a unit of Type 5 must have Id 1, and the new unit
        /// must be mixable with every unit already present, with OkToMix asked on the new unit.
        /// Either failure throws UserErrorException.
        /// </summary>
        public override void ValidateForAdd(DisplayUnit Ob)
        {
            base.ValidateForAdd(Ob);

            if (Ob.Type == 5 && Ob.Id != 1)
            {
                throw new UserErrorException(Resources.GermanFireAndIndicatingPanelMustUseAddress1);
            }

            foreach (DisplayUnit du in _Items)
            {
                if (!Ob.OkToMix(du))
                {
                    throw new UserErrorException(ResManager.GENERAL_MixFault_FBPAAUEPU_with_GermanFBP);
                }
            }
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return (int)eTREEVIEWIMAGE.DISPLAYUNITSCOLLECTION;
            }
        }

        public override bool OKToDeleteByUser()
        {
            return false;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetRS485LineContextMenu(this);
        }

        /// <summary>
        /// Node id is the DISPLAYUNITS enum value plus this collection's own Id, so each
        /// display-unit collection gets its own node.
        /// </summary>
        public override uint TreeNodeId
        {
            get
            {
                return (uint)(int)eTREENODE.DISPLAYUNITS + this.Id;
            }
        }

        public override string HierarchicalIdName
        {
            get
            {
                return this.Parent.HierarchicalIdName + ", " + this.ToString();
            }
        }

        /// <summary>
        /// The name pattern depends on whether the parent control unit is an EBLOneControlUnit.
        /// </summary>
        public override string ToString()
        {
            if (!(ParentControlUnit is EBLOneControlUnit))
            {
                return String.Format(Resources.DisplayUnitsCollectionName, Id);
            }
            else
            {
                return String.Format(Resources.DisplayUnitsCollectionNameRS232, Id);
            }
        }

    }
}
