/*
 * Collection of AlarmPresentationSelectedControlUnit wrappers with unique ids from 0 to 29, always
 * shown in the tree view, which the user cannot delete. Lookups compare each wrapped
 * ContainedEBLObject with a ControlUnit using ==, not the wrappers themselves.
 */
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SelectiveAlarmPresentationControlUnitCollection : EBLObjectCollection<AlarmPresentationSelectedControlUnit>
    {
        public override bool ShowInTreeView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Both constructors use ids 0 to 29 and empty message patterns; they differ only in the
        /// parent.
        /// </summary>
        public SelectiveAlarmPresentationControlUnitCollection()
            : base(BRARINIA.ZENRELIA.DotNetResources.ResManager.CollectionNameSelectiveAlarmPresentation, 0, null, 0, 29, true, "", "")
        {

        }

        public SelectiveAlarmPresentationControlUnitCollection(EBLObject parent)
            : base(BRARINIA.ZENRELIA.DotNetResources.ResManager.CollectionNameSelectiveAlarmPresentation, 0, parent, 0, 29, true, "", "")
        {

        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return (int)eTREEVIEWIMAGE.SELECTIVE_ALARM_PRESENTATION_CU_COLLECTION;
            }
        }

        public override bool OKToDeleteByUser()
        {
            return false;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSelectiveAlarmPresentationControlUnitCollectionContextMenu();
        }


        public bool Contains(ControlUnit CU)
        {
            foreach (AlarmPresentationSelectedControlUnit o in this.Items)
            {
                if (CU == o.ContainedEBLObject)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first wrapper whose ContainedEBLObject is CU, or null; Contains runs the
        /// same test but returns a bool.
        /// </summary>
        public AlarmPresentationSelectedControlUnit FindContainer(ControlUnit CU)
        {
            foreach (AlarmPresentationSelectedControlUnit o in this.Items)
            {
                if (CU == o.ContainedEBLObject)
                {
                    return o;
                }
            }
            return null;
                
        }

        /// <summary>
        /// Shows the property form built by the factory with ShowDialog.
        /// </summary>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateSelectAlarmPresentationControlUnitsPropertyForm(Document, this, Parameters).ShowDialog();
        }

    }
}
