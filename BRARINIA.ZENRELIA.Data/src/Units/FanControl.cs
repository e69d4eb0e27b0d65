using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Der Lüfter (Order Nr. 100/70) soll als externer Fühler am Abgang (RS_485) einer Feueranlage aktiviert werden können. Er ist mit einem 4-poligen M12-Stecker und 1m Kabel ausgeführt und benötigt eine Meldeadresse.
    /// </summary>
    public class FanControl : EBLObject
    {
        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public FanControl() :
            base("", 0, null)
        { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="theParent">the parent object</param>
        public FanControl(EBLObject theParent) :
            base("", 0, theParent)
        { }

        /// <summary>
        /// the default constructor
        /// </summary>
        /// <param name="Name">the object's name</param>
        /// <param name="Id">the object's id</param>
        /// <param name="theParent">the parent object</param>
        public FanControl(String Name, uint Id, EBLObject theParent) :
            base(Name, Id, theParent)
        {}

        #endregion Constructors

        /// <summary>
        /// this property holds the id which should be sent within the LCIDFanControl for CCU/FAT2000. This id is assigned while collecting the data objects (outputs) for the communication
        /// </summary>
        public Byte GlobalFanControlId { get; set; }

        /// <summary>
        /// the TrioBridge needs this property to address channels. 1-1024
        /// </summary>
        public ushort SystemGlobalFanControlId { get; set; } = 0;

        #region EBLObject Overrides

        /// <summary>
        /// gets the context menu strip for this object type
        /// </summary>
        /// <param name="F">the menu factory</param>
        /// <returns>the context menu</returns>
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetFanControlContextMenu(this);
        }

        public override Int32 TreeViewImageListIndex => (Int32)Resources.EBLObjectTreeViewImages.eIndex.FanControl;

        /// <summary>
        /// the edit method for a double click in the treeview
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateFanControlPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override string IdName => string.Format(Resources.IdNameFanControl, Id);

        /// <summary>
        /// Compares the base fields and SystemGlobalFanControlId. GlobalFanControlId is not
        /// compared, since it is assigned during data collection.
        /// </summary>
        public override Boolean EBLEquals(EBLObject obj)
        {
            FanControl o = obj as FanControl;
            return (o != null) && (base.EBLEquals(obj) &&
                   SystemGlobalFanControlId == o.SystemGlobalFanControlId);
        }

        /// <summary>
        /// The fan control is shown in the tree only under an IOMatrixBoard. Under other parents,
        /// such as a display unit sub-panel, it stays hidden.
        /// </summary>
        public override Boolean ShowInTreeView => Parent is IOMatrixBoard;

        #endregion EBLObject Overrides
    }
}
