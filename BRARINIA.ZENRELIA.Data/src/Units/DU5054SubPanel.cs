/*
 * Represents one sub-panel slot of a display unit. It wraps an EBLObject that is an input, a fan
 * control or an output group. Type chooses the tree icon and the edit form, while the typed
 * accessors cast SubPanelObject with as and yield null on a mismatch. The display name comes from
 * the wrapped object, or from the sub-panel's own Name for output groups. The hierarchical names
 * and the address are built from Parent, so a sub-panel must have a parent before they are read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DU5054SubPanel : EBLObject
    {
        /// <summary>
        /// Nothing here checks Type against the class of SubPanelObject. The two are set
        /// independently.
        /// </summary>
        public eSubPanel Type { get; set; }

        public String Header { get; set; }

        public String CustomText { get; set; }

        public EBLObject SubPanelObject { get; set; }

        /// <summary>
        /// For example, when SubPanelObject holds a FanControl, this returns null while
        /// SubPanelFanControl returns the object.
        /// </summary>
        public Input SubPanelInput => SubPanelObject as Input;

        public FanControl SubPanelFanControl => SubPanelObject as FanControl;

        public OutputGroup SubPanelOutputGroup => SubPanelObject as OutputGroup;

        /// <summary>
        /// diese Id wird immer vergeben sobald sie nicht 0 ist
        /// 5 minütige TC
        /// </summary>
        public UInt32 InvestigationTime { get; set; }

        /// <summary>
        /// diese Id wird nur vergeben wenn sie nicht == 0 ist
        /// 30 Sekundigen Tc
        /// </summary>
        public UInt32 AcknowledgeTime { get; set; }

        #region EBLObject Overrides

        /// <summary>
        /// Returns raw image indexes, not enum values. VoiceEvacuation and OutputGroup share one
        /// index, and VoiceAlarm, Input and any other type share another.
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                switch(Type)
                {
                    case eSubPanel.FanControl:
                        return 64;
                    case eSubPanel.VoiceEvacuation:
                        return 65;
                    case eSubPanel.VoiceAlarm:
                    case eSubPanel.Input:
                        return 63;
                    case eSubPanel.OutputGroup:
                        return 65;
                    default:
                        return 63;
                }
            }

        }

        public override string ToString()
        {
            // Output-group sub-panels show their own Name. All other types take the wrapped
            // object's text, so a null SubPanelObject throws NullReferenceException here.
            if (Type == eSubPanel.OutputGroup)
                return Name;

            return SubPanelObject.ToString();
        }

        public override string HierarchicalIdName
        {
            // Both hierarchical names give the same text, the parent's hierarchical name followed
            // by ", " and ToString(). A null Parent throws.
            get { return Parent.HierarchicalName + ", " + ToString(); }
        }

        public override string HierarchicalName
        {
            get { return Parent.HierarchicalName + ", " + ToString(); }
        }

        /// <summary>
        /// the edit method for a double click in the treeview
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="F"></param>
        /// <param name="Parameters"></param>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            // VoiceAlarm and any other unlisted type have no case, so editing them opens no form.
            switch (Type)
            {
                case eSubPanel.Input:
                    {
                        F.CreateSubPanelInputForm(Document, this, Parameters).ShowDialog();
                        break;
                    }   
                case eSubPanel.VoiceEvacuation:
                    {
                        F.CreateSubPanelEvacuateForm(Document, this, Parameters).ShowDialog();
                        break;
                    }    
                case eSubPanel.FanControl:
                    {
                        F.CreateSubPanelFanControlForm(Document, this, Parameters).ShowDialog();
                        break;
                    }    
                case eSubPanel.OutputGroup:
                    {
                        F.CreateSubPanelOutputGroupControllerForm(Document, this, Parameters).ShowDialog();
                    }
                        break;
            }
        }

        /// <summary>
        /// gets the context menu strip for this object type
        /// </summary>
        /// <param name="F">the menu factory</param>
        /// <returns>the context menu</returns>
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // Every sub-panel type gets the same removable-input menu.
            return F.GetRemovableInputContextMenu(this);
        }

        public override string EBLAddress
        {
            // Appends "P" and the Id to the parent's address; for example, a parent address "A"
            // with Id 3 gives "AP3".
            get { return Parent.EBLAddress + "P" + Id; }
        }

        public override Boolean EBLEquals(EBLObject obj)
        {
            var o = obj as DU5054SubPanel;
            if (o != null)
            {
                // All sub-panels compare the base fields and the wrapped object (input, fan
                // control or output group).
                return CustomText == o.CustomText &&
                    Type == o.Type &&
                    base.EBLEquals(obj) &&
                    (SubPanelObject == null ? o.SubPanelObject == null : SubPanelObject.EBLEquals(o.SubPanelObject));
            }
            else
                return false;
        }

        #endregion EBLObject Overrides


    }
}
