/*
 * Edits one encoding template as a tree of chip actions and chip conditions, with the selected
 * object's editor on the right and, on the overview tab, one tile for each service-bearing action.
 * Every tree node carries its ChipObject in Tag, and each structural edit (add, delete, move,
 * paste) changes the node collection and the model's children list together, then sets
 * IsTemplateEdited. SetEncodingTemplate loads a template or unloads with null, DisplayTemplate
 * rebuilds the tree from the model, and raising ChipTreeChanged rebuilds the overview. Saves pass
 * through CheckForSave and the template's DbLayer, and DisplayTemplateList refills the ribbon's
 * Open and Remove submenus from the database.
 */
using System;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using log4net;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

using DataWriterReaderLib;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Service;
using DataWriterLib.ConfigurationStorage;

using DataWriter.DbLayer;
using DataWriter.Crypto;
using DataWriter.Crypto.KeyStore;

using DataWriterLib.KeyStore;
using System.Linq.Expressions;

using DataWriterSelfUILib;
using DataWriterUILib.TreeList;


namespace DataWriterUILib
{
    public partial class EncodingTemplateDesignor : DevExpress.XtraEditors.XtraUserControl, DataWriterSelfUILib.IMainInterface
    {
        /// <summary>
        /// Builds the designer layout, adds the tree columns, fills the service and
        /// configuration-storage ribbon groups at run time, and hooks the overview rebuild to
        /// ChipTreeChanged.
        /// </summary>
        public EncodingTemplateDesignor()
        {
            InitializeComponent();
        
            // Must follow InitializeComponent, because tvChipObjects is created there.
            InitializeTV();

            // Both checks keep plugin enumeration, and the ribbon buttons it creates, out of the
            // forms designer.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                DisplayServices();
                DisplayConfigurationStorages();
            }

            // This is the event's only subscriber, so every OnChipTreeChanged call rebuilds the
            // overview tiles.
            ChipTreeChanged += new EventHandler(EncodingTemplateDesignor_ChipTreeChanged);
        }

        /// <summary>
        /// Chosen from the template's Type in SetEncodingTemplate and handed to each
        /// ChipObjectTypeControl by DisplayObject.
        /// </summary>
        private DataWriterLib.Chip.ChipFactory chipFactory;
        /// <summary>
        /// The template being edited; null when none is loaded, in which case SetEncodingTemplate
        /// hides the tree panel, the chip and misc ribbon categories and the tab control.
        /// </summary>
        private DataWriterLib.EncodingTemplate encodingTemplate;

        /// <summary>
        /// Read once in the Load handler to hide the File ribbon page and the Save button.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        public bool HideTemplateSelection { get; set; }

        /// <summary>
        /// Returns false only when the user cancels the save prompt, so the host can keep this view
        /// open. The selected object's editor is flushed into the model first so pending edits
        /// count toward IsTemplateEdited. Yes saves, No resets the shared DbLayerFactory context
        /// and clears the flag, and any true result unloads the template. Example: an edited
        /// template plus Cancel leaves the template loaded and the flag set.
        /// </summary>
        public bool LeaveInterface()
        {
            SaveSelectedObject();

            bool result = true;

            if (IsTemplateEdited)
            {
                DialogResult test = XtraMessageBox.Show(Properties.Resources.SaveTemplateChanges, Properties.Resources.Confirmation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (test == DialogResult.Yes)
                {
                    SaveTemplate();
                }
                else if (test == DialogResult.No)
                {
                    ((DbLayerFactory)DataWriterLib.Database.DbLayerQueryFactory.GetSingletonInstance()).ResetContext();
                    IsTemplateEdited = false;
                }
                else if (test == DialogResult.Cancel)
                {
                    result = false;
                }
            }

            if (result)
            {
                // Unloading clears the tree, its selection and the editor panel, and hides the
                // editing UI.
                SetEncodingTemplate(null);
                IsTemplateEdited = false;
            }

            return result;
        }

        /// <summary>
        /// The template list is re-read from the database each time the view is entered.
        /// </summary>
        public void EnterInterface()
        {
            DisplayTemplateList();
        }

        /// <summary>
        /// Required by IMainInterface; does nothing here.
        /// </summary>
        public void SetDemoMode()
        {
        }

        /// <summary>
        /// Column 0 holds the object name (SaveObject rewrites node[0]) and column 1 the service
        /// text written by CreateChipActionNode.
        /// </summary>
        private void InitializeTV()
        {
            tvChipObjects.Columns.Add(new TreeListColumn("fieldname0", "Object Name", 300));
            tvChipObjects.Columns.Add(new TreeListColumn("fieldname1", "Card Service", 120));
        }

        /// <summary>
        /// Loads a template into the editor, or unloads with null. The field is assigned before the
        /// license check because CheckLicenseForServices counts the services of
        /// this.encodingTemplate; a template over the limit is dropped again and handled like null.
        /// The editor panel is always cleared first, and the wait cursor covers the tree rebuild.
        /// </summary>
        public void SetEncodingTemplate(DataWriterLib.EncodingTemplate encodingTemplate)
        {
            Cursor = Cursors.WaitCursor;

            this.encodingTemplate = encodingTemplate;

            if (!CheckLicenseForServices())
            {
                // undo
                this.encodingTemplate = null;

                XtraMessageBox.Show(Properties.Resources.LicenseLimitation, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Disposes any editor for an object of the previous template before the tree is
            // replaced.
            DisplayObject(null);

            if (this.encodingTemplate != null)
            {
                panelChipObjects.Enabled = ribbonPageChipCategory.Visible = true;
                ribbonPageMiscCategory.Visible = true;
                tabObjectsViews.Visible = true;

                // Opens the Services page so a freshly loaded template starts on the service
                // buttons.
                ribbonControl.SelectedPage = ribbonServices;
                chipFactory = DataWriterLib.Chip.ChipFactory.GetPlugin(this.encodingTemplate.Type);

                DisplayTemplate();
            }
            else
            {
                // Chained assignment sets all three to false.
                panelChipObjects.Enabled = ribbonPageMiscCategory.Visible = ribbonPageChipCategory.Visible = false;
                tabObjectsViews.Visible = false;
                // Selection is cleared before the nodes, so no selected node outlives the tree.
                tvChipObjects.NodesSelection.Clear();
                tvChipObjects.Nodes.Clear();
            }

            Cursor = Cursors.Default;
        }

        private event EventHandler ChipTreeChanged;

        /// <summary>
        /// Raises the event with the tree view as sender.
        /// </summary>
        protected void OnChipTreeChanged()
        {
            if (ChipTreeChanged != null)
            {
                ChipTreeChanged(tvChipObjects, new EventArgs());
            }
        }

        /// <summary>
        /// Disposes the old tiles and builds new ones from the root node; the root node itself gets
        /// no tile even though CreateChipTree gives it a ChipSelfService.
        /// </summary>
        void EncodingTemplateDesignor_ChipTreeChanged(object sender, EventArgs e)
        {
            ControlCollectionExt.DisposeAndClear(flowServices.Controls);
            if (tvChipObjects.Nodes.Count > 0)
            {
                CreateOverview(tvChipObjects.Nodes[0]);
            }
        }

        /// <summary>
        /// Walks the tree depth first through action nodes only; condition nodes and everything
        /// beneath them are skipped. Each action with a non-null ChipService adds one
        /// ServiceItemOverviewControl, in tree order. Example: root[A(S1)[B(S2)], C(no service)]
        /// yields tiles S1, then S2.
        /// </summary>
        private void CreateOverview(TreeListNode node)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                if (child.Tag is ChipAction)
                {
                    ChipAction chipAction = child.Tag as ChipAction;

                    if (chipAction is IServiceOnAction)
                    {
                        IServiceOnAction serviceChipAction = chipAction as IServiceOnAction;

                        if (serviceChipAction.ChipService != null)
                        {
                            ServiceItemOverviewControl control = new ServiceItemOverviewControl(serviceChipAction.ChipService, child);
                            // A click on a tile takes the user to that tile's node in the details
                            // view.
                            control.OverviewClicked += new EventHandler(control_OverviewClicked);
                            flowServices.Controls.Add(control);
                        }
                    }

                    CreateOverview(child);
                }
            }
        }

        /// <summary>
        /// Switches to the details tab and replaces the tree selection with the node the tile was
        /// built for.
        /// </summary>
        void control_OverviewClicked(object sender, EventArgs e)
        {
            if (sender is ServiceItemOverviewControl)
            {
                ServiceItemOverviewControl control = sender as ServiceItemOverviewControl;

                // Details tab is shown before selecting, so the selected node is visible.
                tabObjectsViews.SelectedTabPage = tabDetails;

                tvChipObjects.NodesSelection.Clear();
                tvChipObjects.NodesSelection.Add(control.DetailNode);
            }
        }

        /// <summary>
        /// Flushes the open editor, then asks for a name only when the template has none
        /// (CheckForSave with ask false). A cancelled name dialog skips the whole save. After
        /// saving, the audit entry is written, the Open/Remove lists are refreshed and the tree is
        /// rebuilt from the model, which replaces every node and drops the selection.
        /// </summary>
        private void SaveTemplate()
        {           
            SaveSelectedObject();

            if (CheckForSave(false, encodingTemplate))
            {
                Cursor = Cursors.WaitCursor;

                // save encoding template
                encodingTemplate.CleanDataTemplates();
                // The template record is saved before its children.
                encodingTemplate.DbLayer.SaveToDB(false);
                encodingTemplate.DbLayer.SaveChildrensToDB();
                encodingTemplate.CleanTasks();

                LogEntry.Write(LogCode.EncodingTemplateEdited, LogCategory.None, string.Format("Edited encoding template #{0}", encodingTemplate.Identifier), LogLevel.AuditSuccess,
                    UISession.GetSingleton().User.Username);

                IsTemplateEdited = false;
                DisplayTemplateList();
                DisplayTemplate();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves a copy under a new name and continues editing the copy. With no template loaded,
        /// it falls through to SaveTemplate, whose CheckForSave returns false for null, so nothing
        /// is saved.
        /// </summary>
        private void SaveAsTemplate()
        {
            if (encodingTemplate == null)
            {
                SaveTemplate();
            }
            else
            {
                // The clone is renamed and saved; the loaded template object is left as it was.
                DataWriterLib.EncodingTemplate encodingTemplate = this.encodingTemplate.Clone() as DataWriterLib.EncodingTemplate;

                // ask is true, so the name dialog always appears, prefilled with the current name;
                // cancelling leaves nothing saved.
                if (CheckForSave(true, encodingTemplate))
                {
                    Cursor = Cursors.WaitCursor;

                    // The root chip tree is re-owned by the clone before any save.
                    DataWriterLib.Chip.RootChipAction rootChip = encodingTemplate.Root;
                    EncodingTemplate.ChangeChipObjectOwner(rootChip, encodingTemplate);

                    // save encoding template
                    encodingTemplate.Root = null;
                    // The clone is first stored without a root and then again with the root
                    // reattached, so the template record is written before its chip tree.
                    encodingTemplate.DbLayer.SaveToDB(false);
                    
                    encodingTemplate.Root = rootChip;
                    encodingTemplate.DbLayer.SaveToDB(false);

                    // From here on edits go to the copy; the original keeps its stored state.
                    this.encodingTemplate = encodingTemplate;
                    IsTemplateEdited = false;
                    DisplayTemplateList();
                    DisplayTemplate();

                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns false for a null template or a cancelled name dialog; the dialog shows when ask
        /// is true or the name is null or empty, and its OK result writes the entered name into the
        /// passed template. Example: ask false and Name "Badge" returns true with no dialog.
        /// </summary>
        protected bool CheckForSave(bool ask, DataWriterLib.EncodingTemplate encodingTemplate)
        {            
            if (encodingTemplate == null) return false;

            bool result = true;

            if (result)
            {
                if (ask || string.IsNullOrEmpty(encodingTemplate.Name))
                {
                    AskName askName = new AskName();
                    askName.EnteredName = encodingTemplate.Name; 
                
                    if(askName.ShowDialog(this) == DialogResult.OK)
                    {
                        encodingTemplate.Name = askName.EnteredName;
                    }
                    else
                    {
                        result = false;
                    }
                }
            } 
        
            return result;
        }
 
        /// <summary>
        /// Set by every add, delete, move and editor flush; cleared by a save, by discarding in
        /// LeaveInterface and on unload.
        /// </summary>
        public bool IsTemplateEdited { get; private set; }

        #region Events

        /// <summary>
        /// Choosing the Objects ribbon page brings up the details tab holding the tree.
        /// </summary>
        private void ribbonControl_SelectedPageChanged(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedPage == ribbonObjects)
            {
                tabObjectsViews.SelectedTabPage  = tabDetails;
            }
        }

        private void barButtonLock_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowLockTemplate();
        }

        private void barButtonLocked_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowLockTemplate();
        }

        /// <summary>
        /// Shared by the Lock button and the header lock indicator. OK with a non-empty password
        /// locks the template, stores the password and calls SetLockedCheckValue; OK with an empty
        /// password unlocks and clears it; Cancel changes nothing.
        /// </summary>
        private void ShowLockTemplate()
        { 
            DataWriterSelfUILib.LockPasswordForm form = new DataWriterSelfUILib.LockPasswordForm();
            if(form.ShowDialog(this) == DialogResult.OK)
            {
                string password = form.GetPassword();
                if (!string.IsNullOrEmpty(password))
                {
                    encodingTemplate.TemplateLocked = true;
                    encodingTemplate.LockPassword = password;
                    encodingTemplate.SetLockedCheckValue();
                }
                else
                {
                    encodingTemplate.TemplateLocked = false;
                    encodingTemplate.LockPassword = string.Empty;
                }
            }

            // The header lock indicator follows TemplateLocked after every dialog result.
            barButtonLocked.Visibility = (encodingTemplate != null && encodingTemplate.TemplateLocked) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        

        /// <summary>
        /// Loads the template picked in the list form; the Open/Remove lists are refreshed whatever
        /// the dialog returns.
        /// </summary>
        private void barSubItemOpen_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            EncodingTemplateListForm form = new EncodingTemplateListForm();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                SetEncodingTemplate(form.GetSelectedTemplate());
            }

            DisplayTemplateList();
        }

        private void barButtonExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowExport();
        }

        private void ShowExport()
        {
            ExportForm form = new ExportForm(encodingTemplate);
            form.ShowDialog(this);
        }

        private void barButtonImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowImport();
        }

        /// <summary>
        /// The template lists are refreshed only when the import dialog returns OK.
        /// </summary>
        private void ShowImport()
        {
            ImportForm form = new ImportForm();

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                DisplayTemplateList();
            }
        }

        //drag and drop lel
        private void tvChipObjects_DragDrop(object sender, DragEventArgs e)
        {
            // Only data in the custom "TreeListNode" format is handled. The drop point comes in
            // screen coordinates and is converted to the tree's client coordinates for hit
            // testing. A condition may land on any node and becomes its first child; an action is
            // moved only onto another action, also as first child; dropping a node on itself does
            // nothing.
            if (e.Data.GetDataPresent("TreeListNode"))
            {
                TreeListNode source = e.Data.GetData("TreeListNode") as TreeListNode;
                TreeListNode target = tvChipObjects.CalcHitNode(tvChipObjects.PointToClient(new Point(e.X, e.Y)));
 
                if (source != null && target != null && source != target)
                {
                    ChipObject targetChipObj = target.Tag as ChipObject;
                    ChipObject sourceChipObj = source.Tag as ChipObject;

                    if (sourceChipObj is ChipCondition)
                    {
                        MoveCondition(source, target, 0);
                    }
                    else if (sourceChipObj is ChipAction && targetChipObj is ChipAction)
                    {
                        MoveAction(source, target, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Offers Move only for the "TreeListNode" format; for other data the effect is left
        /// unchanged.
        /// </summary>
        private void tvChipObjects_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("TreeListNode"))
            {
                e.Effect = DragDropEffects.Move;
            }
        }
        #endregion
        
        #region TreeView and ObjectProperty

        private void contextMenuActions_Opening(object sender, CancelEventArgs e)
        {
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedObject();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteToSelectedObject();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedObject();
        }

        private void copyAsTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedObjectAsText();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CutSelectedObject();
        }

        /// <summary>
        /// Applied at Load rather than in the constructor, so a value set by the host after
        /// construction still takes effect.
        /// </summary>
        private void EncodingTemplateDesignor_Load(object sender, EventArgs e)
        {
            ribbonPageFile.Visible = !HideTemplateSelection;
            btnSave.Visibility = (HideTemplateSelection ? BarItemVisibility.Never : BarItemVisibility.Always);
        }

        /// <summary>
        /// The template is passed as its IKeyStore interface, and the form works on it directly.
        /// </summary>
        private void barButtonKeyStore_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (encodingTemplate != null)
            {
                DataWriter.Crypto.KeyStore.IKeyStore template = encodingTemplate;

                KeyStoreForm form = new KeyStoreForm(template);

                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The SAM form is loaded from the template's key store, and its values are written back
        /// only when it returns OK.
        /// </summary>
        private void barButtonSAM_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (encodingTemplate != null)
            {
                DataWriter.Crypto.KeyStore.IKeyStore template = encodingTemplate;

                SAMUnlockForm form = new SAMUnlockForm();
                form.SetKeyStore(template);

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form.UpdateKeyStore(template);
                }
            }
        }

        private void btnNewAction_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewAction();
        }

        private void btnNewCondition_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewCondition();
        }

        /// <summary>
        /// Pairs with BeforeSelect: the old node is saved before the new node's editor replaces the
        /// old one.
        /// </summary>
        private void tvChipObjects_AfterSelect(object sender, TreeListViewEventArgs e)
        {
            DisplaySelectedObject();
        }

        /// <summary>
        /// Saves the editor into the node being left; without this, DisplayObject would dispose the
        /// editor and its unsaved values.
        /// </summary>
        private void tvChipObjects_BeforeSelect(object sender, TreeListViewCancelEventArgs e)
        {
            SaveObject(e.SourceNode);
        }

        private void btnMoveUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoveUpSelectedObject();
        }

        private void btnMoveDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoveDownSelectedObject();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteSelectedObject();
        }
        #endregion

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveTemplate();
        }

        private void barButtonSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveAsTemplate();
        }

        private void barButtonNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            NewTemplate();
        }

        /// <summary>
        /// Typing in the header box renames the loaded template in memory; it reaches the database
        /// on the next save.
        /// </summary>
        private void tbxTemplateName_EditValueChanged(object sender, EventArgs e)
        {
            if (encodingTemplate != null)
            {
                encodingTemplate.Name = tbxTemplateName.EditValue.ToString();
            }
        }
        #region ChipTree and ObjectView

        /// <summary>
        /// Rebuilds the tree from the template's model and clears the overview. A template without
        /// a root gets a new RootChipAction bound to it with a ChipSelfService whose data fields
        /// are generated, so the tree always has exactly one top node. The closing event rebuilds
        /// the overview tiles.
        /// </summary>
        private void CreateChipTree()
        {
            ControlCollectionExt.DisposeAndClear(flowServices.Controls);
            tvChipObjects.Nodes.Clear();

            if (encodingTemplate.Root == null)
            {
                encodingTemplate.Root = new DataWriterLib.Chip.RootChipAction();
                encodingTemplate.Root.Template = encodingTemplate;
                encodingTemplate.Root.ChipService = new DataWriterLib.Service.ChipSelfService();
                encodingTemplate.Root.ChipService.GenerateDataFields();
            }

            tvChipObjects.Nodes.Add(CreateChipActionNode(encodingTemplate.Root));
            tvChipObjects.RecalcLayout();

            OnChipTreeChanged();
        }

        /// <summary>
        /// Builds a node and its subtree recursively. ImageId doubles as a kind marker: -1 for the
        /// root, 0 for an action, 1 for a condition, and the move code relies on these values.
        /// Conditions are added before sub-actions, so in a rebuilt tree all condition children
        /// come before action children.
        /// </summary>
        private TreeListNode CreateChipActionNode(DataWriterLib.Chip.ChipAction action)
        {
            TreeListNode result = new TreeListNode(action.Name);
            result.ImageId = (action is RootChipAction) ? -1 : 0;
            result.Expand();
            result.Tag = action;

            if (action is DataWriterLib.Service.IServiceOnAction)
            {
                DataWriterLib.Service.IServiceOnAction chipActionService = action as DataWriterLib.Service.IServiceOnAction;

                if (chipActionService.ChipService != null)
                {
                    // Column 1 shows "Reference-Name", e.g. reference 3 and name "Purse" give
                    // "3-Purse".
                    result[1] = string.Format("{0}-{1}", chipActionService.ChipService.Reference, chipActionService.ChipService.Name);
                }
            }

            foreach (DataWriterLib.Chip.ChipCondition condition in action.Conditions)
            {
                result.Nodes.Add(CreateChipConditionNode(condition));
            }

            foreach (DataWriterLib.Chip.ChipAction subAction in action.Actions)
            {
                result.Nodes.Add(CreateChipActionNode(subAction));
            }

            return result;
        }

        /// <summary>
        /// A condition node can hold only condition children.
        /// </summary>
        private TreeListNode CreateChipConditionNode(DataWriterLib.Chip.ChipCondition condition)
        {
            TreeListNode result = new TreeListNode(condition.Name);
            result.ImageId = 1;
            result.Expand();
            result.Tag = condition;

            foreach (DataWriterLib.Chip.ChipCondition subCondition in condition.Conditions)
            {
                result.Nodes.Add(CreateChipConditionNode(subCondition));
            }

            return result;
        }

        /// <summary>
        /// Returns the first child whose ImageId is 0, that is the first action child, or null if
        /// there is none. Since conditions come first, its index is the boundary between condition
        /// and action children; the root node (-1) is never returned.
        /// </summary>
        private TreeListNode GetFirstChildrenActionNode(TreeListNode node)
        {
            TreeListNode result = null;

            foreach (TreeListNode child in node.Nodes)
            {
                if (child.ImageId == 0)
                {
                    result = child;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Moves the last selected node one step up in the tree, then reselects it. An action that
        /// is not its parent's first action is appended as the last child of its previous sibling,
        /// which is an action. A first action under a non-root parent moves to the grandparent at
        /// the parent's index, just before its old parent: root[A[B]] becomes root[B, A].
        /// Conditions follow the rules below.
        /// </summary>
        private void MoveUpSelectedObject()
        {
            TreeListNode node = null;

            NodesSelection nodesSelection = tvChipObjects.NodesSelection;
            if (nodesSelection.Count > 0)
            {
                node = nodesSelection[nodesSelection.Count - 1];

                TreeListNode parentNode = node.Parent;

                if (parentNode != null)
                {
                    ChipObject chipobject = node.Tag as ChipObject;
                    ChipObject parentchipobject = parentNode.Tag as ChipObject;

                    if (chipobject is ChipAction)
                    {
                        if (GetFirstChildrenActionNode(parentNode) != node)
                        {
                            MoveAction(node, node.PrevSibling, -1);
                        }
                        else if (node.Parent != tvChipObjects.Nodes[0])
                        {
                            MoveAction(node, parentNode.Parent, parentNode.NodeIndex);
                        }
                    }
                    else if (chipobject is ChipCondition)
                    {
                        // A condition with a previous sibling becomes that sibling's last child.
                        if (node.PrevSibling != null)
                        {
                            MoveCondition(node, node.PrevSibling, -1);
                        }
                        else
                        {
                            // A first condition under the root stays put; otherwise it leaves its
                            // parent.
                            if (node.Parent != tvChipObjects.Nodes[0])
                            {
                                parentchipobject.Childrens.Remove(chipobject);

                                TreeListNode newParentNode;
                                int newIndex;
                                TreeListNode firstActionNode = GetFirstChildrenActionNode(parentNode.Parent);

                                // When the grandparent has an action at or before the parent's
                                // position, the condition goes to the grandparent (parent at index
                                // 0 or the first action) or to the sibling before the parent,
                                // placed just before that target's first action or at the end.
                                // Example: root[C1, A[C2]] moving C2 gives root[C1, C2, A].
                                if (firstActionNode != null && (firstActionNode.NodeIndex <= parentNode.NodeIndex || (parentNode.NodeIndex == 0 && parentNode.ImageId == 0)))
                                {
                                    if (parentNode.NodeIndex == 0 || firstActionNode.NodeIndex == parentNode.NodeIndex)
                                    {
                                        newParentNode = parentNode.Parent;
                                    }
                                    else
                                    {
                                        newParentNode = parentNode.Parent.Nodes[parentNode.NodeIndex - 1];
                                    }

                                    TreeListNode newParentFirstAction = GetFirstChildrenActionNode(newParentNode);
                                    newIndex = newParentFirstAction == null ? newParentNode.Nodes.Count : newParentFirstAction.NodeIndex;
                                }
                                else
                                {
                                    // Otherwise the parent is a condition among conditions, and
                                    // the node lands just before it.
                                    newParentNode = parentNode.Parent;
                                    newIndex = parentNode.NodeIndex;
                                }

                                MoveCondition(node, newParentNode, newIndex);
                            }
                        }
                    }

                    // Any move changes the set of service actions, so the overview is rebuilt.
                    OnChipTreeChanged();
                }

                // The node object survives the move, so it can be reselected.
                tvChipObjects.NodesSelection.Clear();
                tvChipObjects.NodesSelection.Add(node);
            }
        }

        /// <summary>
        /// Moves the last selected node one step down, then reselects it. An action with a next
        /// sibling becomes that sibling's first child; a last action under a non-root parent goes
        /// to the grandparent just after its old parent: root[A[B], D] becomes root[A, B, D].
        /// Conditions follow the rules below.
        /// </summary>
        private void MoveDownSelectedObject()
        {
            TreeListNode node = null;

            NodesSelection nodesSelection = tvChipObjects.NodesSelection;
            if (nodesSelection.Count > 0)
            {
                node = nodesSelection[nodesSelection.Count - 1];

                TreeListNode parentNode = node.Parent;

                if (parentNode != null)
                {
                    ChipObject chipobject = node.Tag as ChipObject;
                    ChipObject parentchipobject = parentNode.Tag as ChipObject;

                    if (chipobject is ChipAction)
                    {
                        if (node.NextSibling != null)
                        {
                            MoveAction(node, node.NextSibling, 0);
                        }
                        else if (parentNode != tvChipObjects.Nodes[0])
                        {
                            MoveAction(node, parentNode.Parent, parentNode.NodeIndex + 1);
                        }
                    }
                    else if (chipobject is ChipCondition)
                    {
                        TreeListNode firstchild = GetFirstChildrenActionNode(parentNode);

                        // A condition with a next sibling becomes that sibling's first child.
                        if (node.NextSibling != null)
                        {
                            MoveCondition(node, node.NextSibling, 0);
                        }
                        else if (parentNode.ImageId == 1)
                        {
                            MoveCondition(node, parentNode.Parent, parentNode.NodeIndex + 1);
                        }
                        else
                        {
                            // Inside an action, walk up until some ancestor has a following
                            // sibling, which becomes the new parent. Example: root[A[X[c]], B]
                            // moves c into B at index 0; if no such sibling exists, nothing moves.
                            TreeListNode nodeMatch = null;
                            TreeListNode current = parentNode;

                            while (nodeMatch == null)
                            {
                                if (current.Parent == null)
                                {
                                    break;
                                }

                                if (current.NodeIndex == current.Parent.Nodes.Count - 1)
                                {
                                    current = current.Parent;
                                }
                                else
                                {
                                    nodeMatch = current.Parent.Nodes[current.NodeIndex + 1];
                                }
                            }

                            if (nodeMatch != null)
                            {
                                MoveCondition(node, nodeMatch, 0);
                            }
                        }
                    }

                    OnChipTreeChanged();
                }

                tvChipObjects.NodesSelection.Clear();
                tvChipObjects.NodesSelection.Add(node);
            }
        }

        /// <summary>
        /// Moves a condition node and its model object to a new parent, appending for index -1 and
        /// otherwise inserting at the same index in both lists, so tree and model stay in step. The
        /// index counts positions after the node has been removed. A node without a parent (the
        /// root) is ignored.
        /// </summary>
        protected void MoveCondition(TreeListNode node, TreeListNode newParentNode, int index = -1)
        {
            TreeListNode parentNode = node.Parent;

            if (parentNode != null)
            {
                ChipCondition condition = node.Tag as ChipCondition;
                ChipObject parentChip = parentNode.Tag as ChipObject;
                ChipObject parentNewChip = newParentNode.Tag as ChipObject;

                parentNode.Nodes.Remove(node);
                parentChip.Childrens.Remove(condition);

                if (index == -1)
                {
                    newParentNode.Nodes.Add(node);
                    parentNewChip.Childrens.Add(condition);
                }
                else
                {
                    newParentNode.Nodes.Insert(index, node);
                    parentNewChip.Childrens.Insert(index, condition);
                }

                IsTemplateEdited = true;
            }
        }

        /// <summary>
        /// Moves an action under another action; nothing happens unless both the old and new
        /// parents carry ChipActions.
        /// </summary>
        protected void MoveAction(TreeListNode node, TreeListNode newParentNode, int index = -1)
        {
            TreeListNode parentNode = node.Parent;

            if (parentNode != null)
            {
                DataWriterLib.Chip.ChipAction action = node.Tag as ChipAction;
                DataWriterLib.Chip.ChipAction actionParent = parentNode.Tag as ChipAction;
                DataWriterLib.Chip.ChipAction newActionParent = newParentNode.Tag as ChipAction;

                if (actionParent != null && newActionParent != null)
                {
                    // Old position kept so a displaced child can take it.
                    int initIndex = node.NodeIndex;

                    parentNode.Nodes.Remove(node);
                    actionParent.RemoveChildren(action);

                    TreeListNode childNode = null;
                    // If the target lies inside the moved node's own subtree, the child of the
                    // node on the path to the target is first lifted into the old parent at the
                    // node's old index, so no cycle forms. Example: moving A under C in
                    // root[A[B[C]]] yields root[B[C[A]]].
                    if (IsParentOf(node, newParentNode, ref childNode))
                    {
                        DataWriterLib.Chip.ChipAction childAction = childNode.Tag as ChipAction;

                        if (childAction != null)
                        {
                            childNode.Parent.Nodes.Remove(childNode);
                            childAction.Parent.RemoveChildren(childAction);

                            parentNode.Nodes.Insert(initIndex, childNode);
                            actionParent.AddChildren(childAction);
                        }
                    }

                    if (index == -1)
                    {
                        newParentNode.Nodes.Add(node);
                        newActionParent.AddChildren(action);
                    }
                    else
                    {
                        newParentNode.Nodes.Insert(index, node);
                        newActionParent.InsertChildren(index, action);
                    }
                    
                    IsTemplateEdited = true;
                }
            }
        }

        /// <summary>
        /// True when rootNode is a strict ancestor of node; childNode then receives the
        /// ancestor-or-self of node whose parent is rootNode. Walks parents recursively and returns
        /// false when the chain ends without meeting rootNode.
        /// </summary>
        protected bool IsParentOf(TreeListNode rootNode, TreeListNode node, ref TreeListNode childNode)
        {
            bool result = false;

            if (node.Parent != null)
            {
                if (node.Parent == rootNode)
                {
                    childNode = node;
                    result = true;
                }
                else
                {
                    result = IsParentOf(rootNode, node.Parent, ref childNode);
                }
            }

            return result;
        }

        private void AddNewAction()
        {
            // Targets the last selected node, or the root node when nothing is selected.
            AddNewAction((tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : tvChipObjects.Nodes[0]));
        }

        /// <summary>
        /// The new VoidAction is marked mandatory and bound to the template and its DbLayer context
        /// before insertion.
        /// </summary>
        private void AddNewAction(TreeListNode node)
        {
            DataWriterLib.Chip.ChipAction newAction = new DataWriterLib.Chip.VoidAction();
            newAction.Template = encodingTemplate;

            newAction.IsMandatory = true;
            newAction.DbLayer.SetContext<DataWriterLib.EncodingTemplate>(encodingTemplate);

            AddNewObject(node, newAction);
        }

        private void AddNewCondition()
        {
            AddNewCondition((tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : tvChipObjects.Nodes[0]));
        }

        private void AddNewCondition(TreeListNode node)
        {
            DataWriterLib.Chip.ChipCondition newCondition = new DataWriterLib.Chip.VoidCondition();

            AddNewObject(node, newCondition);
        }

        /// <summary>
        /// Wraps the new object in a node subtree and inserts it as the first child in both the
        /// parent's model children and the parent node, then rebuilds the overview, marks the
        /// template edited and expands the parent. The parent object's Template is set to the
        /// loaded template.
        /// </summary>
        private void AddNewObject(TreeListNode node, DataWriterLib.Chip.ChipObject newObject)
        {
            TreeListNode newNode = null;

            if (newObject is DataWriterLib.Chip.ChipAction)
            {
                newNode = CreateChipActionNode(newObject as DataWriterLib.Chip.ChipAction);
            }
            else if (newObject is DataWriterLib.Chip.ChipCondition)
            {
                newNode = CreateChipConditionNode(newObject as DataWriterLib.Chip.ChipCondition);
            }

            if (newNode != null)
            {
                DataWriterLib.Chip.ChipObject chipObject = node.Tag as DataWriterLib.Chip.ChipObject;
                chipObject.Template = encodingTemplate;
                chipObject.Childrens.Insert(0, newObject);

                node.Nodes.Insert(0, newNode);
                OnChipTreeChanged();
                IsTemplateEdited = true;
                node.Expand();
            }
        }

        private void DeleteSelectedObject()
        {
            // The selection is cleared afterwards because the deleted node may have been selected.
            DeleteObject(tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : null);
            tvChipObjects.NodesSelection.Clear();
        }

        /// <summary>
        /// The root node has no parent and is never deleted. Otherwise the object is detached from
        /// its parent's model, its node removed with its subtree, and it is deleted from the
        /// database at once, not at the next template save.
        /// </summary>
        private void DeleteObject(TreeListNode node)
        {
            if (node != null)
            {
                DataWriterLib.Chip.ChipObject chipObject = node.Tag as DataWriterLib.Chip.ChipObject;
                TreeListNode parentNode = node.Parent;

                if (parentNode != null)
                {
                    (parentNode.Tag as DataWriterLib.Chip.ChipObject).RemoveChildren(chipObject);
                    parentNode.Nodes.Remove(node);
                    chipObject.DbLayer.DeleteFromDB();

                    OnChipTreeChanged();
                    IsTemplateEdited = true;
                }
            }
        }

        private void SaveSelectedObject()
        {
            SaveObject(tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : null);
        }

        /// <summary>
        /// Pulls the edited object from the editor panel into the tree and model; with no editor
        /// shown nothing changes. If the editor returns a different instance, the node's Tag is
        /// replaced, the children move to the new object and it is put at the old object's
        /// position.
        /// </summary>
        private void SaveObject(TreeListNode node)
        {
            if (node != null)
            {
                ChipObject chipObject = node.Tag as DataWriterLib.Chip.ChipObject;

                if (controlObjectType.Controls.Count > 0)
                {
                    DataWriterLib.Chip.ChipObject chipobjectnew = (controlObjectType.Controls[0] as ChipObjectTypeControl).GetChipObject();
                    TreeListNode parentNode = node.Parent;

                    if (parentNode != null)
                    {
                        ChipObject parentChipObject = parentNode.Tag as DataWriterLib.Chip.ChipObject;

                        node[0] = chipobjectnew.Name;

                        if (chipobjectnew != chipObject)
                        {
                            node.Tag = chipobjectnew;
                            foreach (ChipObject o in chipObject.Childrens.ToArray())
                            {
                                chipObject.RemoveChildren(o);
                                chipobjectnew.AddChildren(o);
                            }

                            chipobjectnew.Template = encodingTemplate;
                            // The next sibling is found before removal to keep the position.
                            // Example: [X, old, Y] gives next Y, then [X, Y], then insert at Y's
                            // index 1 for [X, new, Y]; with no next sibling the new object is
                            // appended.
                            ChipObject chip = parentChipObject.GetNextChildren(chipObject);
                            parentChipObject.RemoveChildren(chipObject);
                            if(chip != null)
                            {
                                parentChipObject.InsertChildren(parentChipObject.IndexOfChildren(chip), chipobjectnew);
                            }
                            else
                            {
                                parentChipObject.AddChildren(chipobjectnew);
                            }
                        }
                    }

                    // Set whenever an editor is present, even if nothing changed.
                    IsTemplateEdited = true;
                }
            }
        }

        private void DisplaySelectedObject()
        {
            DisplayObject(tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : null);
        }

        /// <summary>
        /// Disposes the current editor and, for a non-null node, shows a new ChipObjectTypeControl
        /// for its object using chipFactory.
        /// </summary>
        private void DisplayObject(TreeListNode node)
        {
            ControlCollectionExt.DisposeAndClear(controlObjectType.Controls);

            if (node != null)
            {
                DataWriterLib.Chip.ChipObject chipObject = node.Tag as DataWriterLib.Chip.ChipObject;

                ChipObjectTypeControl chipObjectTypeControl = new ChipObjectTypeControl();
                chipObjectTypeControl.SetObject(chipFactory, chipObject);
                controlObjectType.Controls.Add(chipObjectTypeControl);
            }
        }
        #endregion

        #region Copy/PastOptions

        /// <summary>
        /// Index path from the top, e.g. [0, 2, 1] is the root, its third child, then that child's
        /// second child.
        /// </summary>
        private int[] GetNodePosition(TreeListNode node)
        {
            List<int> pos = new List<int>();
            while (node != null)
            {
                pos.Insert(0, node.NodeIndex);
                node = node.Parent;
            }

            return pos.ToArray();
        }

        /// <summary>
        /// Follows an index path from the tree's top level; returns null for a path with an
        /// out-of-range index and for an empty path. Only the path is stored, so a tree changed
        /// between copy and paste resolves to whatever node now sits there.
        /// </summary>
        private TreeListNode GetNodeAtPosition(int[] position)
        {
            TreeListNode result = null;
            int i = 0;
            NodeCollection currentCollection = tvChipObjects.Nodes;

            while (currentCollection != null && i < position.Length)
            {
                if (currentCollection.Count > position[i])
                {
                    result = currentCollection[position[i]];
                    currentCollection = result.Nodes;

                    i++;
                }
                else
                {
                    result = null;
                    currentCollection = null;
                }
            }

            return result;
        }

        private void CopySelectedObject()
        {
            CopyObject((tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : null));
        }

        private void CopySelectedObjectAsText()
        {
            CopyObjectAsText((tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : null));
        }

        /// <summary>
        /// Set by Cut after copying; any Copy or Copy as text clears it, and a cut paste clears the
        /// clipboard.
        /// </summary>
        private bool isCutted = false;
        private void CutSelectedObject()
        {
            // Copy runs first because CopyObject resets the flag.
            CopySelectedObject();
            isCutted = true;
        }

        private void CopyObject(TreeListNode node)
        {
            isCutted = false;

            if (node != null)
            {
                // Only the node's index path goes on the clipboard, under the custom
                // "NodePosition" format.
                Clipboard.SetData("NodePosition", GetNodePosition(node));
            }
        }

        private void CopyObjectAsText(TreeListNode node)
        {
            isCutted = false;

            if (node != null)
            {
                Clipboard.SetText(GetNodeAsText(node));
            }
        }

        /// <summary>
        /// Recursively builds the node's text with one tab per level below the starting node,
        /// taking each node's column 0 text.
        /// </summary>
        private string GetNodeAsText(TreeListNode node, int level = 0)
        {
            string result = string.Empty;

            string prefix = string.Empty;

            for (int i = 0; i < level; i++)
            {
                prefix += "\t";
            }

            result = prefix + node[0];

            foreach (TreeListNode child in node.Nodes)
            {
                result += prefix + GetNodeAsText(child, level + 1) + Environment.NewLine;
            }

            return result;
        }

        private void PasteToSelectedObject()
        {
            PasteToObject(tvChipObjects.NodesSelection.Count > 0 ? tvChipObjects.NodesSelection[tvChipObjects.NodesSelection.Count - 1] : null);
        }

        /// <summary>
        /// Needs a target node and a "NodePosition" entry that still resolves to a node. After Cut,
        /// the source is moved and appended under the target as a condition or an action, and the
        /// clipboard is cleared. After Copy, a clone becomes the target's first child and duplicate
        /// service references are renumbered.
        /// </summary>
        private void PasteToObject(TreeListNode node)
        {
            if (node != null && Clipboard.ContainsData("NodePosition"))
            {
                int[] nodePosition = Clipboard.GetData("NodePosition") as int[];

                TreeListNode contentNode = GetNodeAtPosition(nodePosition);

                if (contentNode != null)
                {
                    ChipObject chip = contentNode.Tag as ChipObject;

                    if (chip != null)
                    {
                        if (isCutted)
                        {
                            if (chip is ChipCondition)
                            {
                                MoveCondition(contentNode, node, -1);
                            }
                            else
                            {
                                MoveAction(contentNode, node, -1);
                            }

                            Clipboard.Clear();
                        }
                        else
                        {
                            ChipObject newChip = chip.Clone() as ChipObject;
                            AddNewObject(node, newChip);

                            FixServiceReferences();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every service in the template; the first holder of a reference keeps it, and each
        /// later duplicate gets the next value of LastServiceReference and, when asked, new data
        /// fields. Example: references [1, 2, 1] with LastServiceReference 2 become [1, 2, 3], and
        /// LastServiceReference becomes 3.
        /// </summary>
        private void FixServiceReferences(bool regenerateFields = true)
        {
            List<int> list = new List<int>();
            foreach (ChipService service in encodingTemplate.GetAllServices(""))
            {
                if (service != null)
                {
                    if (list.Contains(service.Reference))
                    {
                        service.Reference = ++encodingTemplate.LastServiceReference;
                        if (regenerateFields)
                            service.GenerateDataFields();
                    }

                    list.Add(service.Reference);
                }
            }
        }
        #endregion

        //Start Menu
        #region ApplicationMenu

        private void NewTemplate()
        {
            // A template with no data templates is loaded and logged as created; otherwise only
            // the lists are refreshed. SaveTemplate then saves whichever template is current, and
            // the edited flag is cleared.
            NewTemplateForm newForm = new NewTemplateForm();

            if (newForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                EncodingTemplate encodingTemplate = newForm.CreateTemplate();

                if (encodingTemplate.DataTemplates.Count == 0)
                {
                    SetEncodingTemplate(encodingTemplate);

                    LogEntry.Write(LogCode.EncodingTemplateCreated, LogCategory.None, string.Format("Created encoding template #{0}", encodingTemplate.Identifier), 
                        LogLevel.AuditSuccess, UISession.GetSingleton().User.Username);
                }
                else
                {
                    DisplayTemplateList();
                }

                SaveTemplate();
                IsTemplateEdited = false;
            }
        }

        /// <summary>
        /// Rebuilds the tree and refreshes the header name, card type and lock indicator; requires
        /// a loaded template.
        /// </summary>
        private void DisplayTemplate()
        {
            CreateChipTree();

            tbxTemplateName.EditValue = encodingTemplate.Name;
            cardTypeValueItem.Caption = encodingTemplate.Type;

            barButtonLocked.Visibility = (encodingTemplate.TemplateLocked ? BarItemVisibility.Always : BarItemVisibility.Never);
        }

        /// <summary>
        /// Adds one large ribbon button per service factory, tagged with the factory; a factory
        /// whose CreatePlugin returns null gives a disabled button.
        /// </summary>
        private void DisplayServices()
        {
            foreach (ServiceFactory plugin in PluginFactory<ServiceFactory, ChipService, ChipService>.GetFactories())
            {
                BarButtonItem item = new BarButtonItem();
                item.Caption = plugin.Name;
                item.Glyph = plugin.GetServiceImage();

                item.RibbonStyle = RibbonItemStyles.Large;

                item.Tag = plugin;
                item.ItemClick += new ItemClickEventHandler(btnItem_ItemClick);
                item.Enabled = plugin.CreatePlugin() != null ? true : false;
                ribbonServicesChip.ItemLinks.Add(item);
            }
        }

        /// <summary>
        /// Same pattern as DisplayServices for configuration-storage factories, wired to
        /// btnItemCS_ItemClick.
        /// </summary>
        private void DisplayConfigurationStorages()
        {
            foreach (ConfigurationStorageFactory plugin in PluginFactory<ConfigurationStorageFactory, DataWriterLib.ConfigurationStorage.ConfigurationStorage, DataWriterLib.ConfigurationStorage.ConfigurationStorage>.GetFactories())
            {
                BarButtonItem item = new BarButtonItem();
                item.Caption = plugin.Name;
                item.Glyph = plugin.GetConfigurationStorageImage();

                item.RibbonStyle = RibbonItemStyles.Large;

                item.Tag = plugin;
                item.ItemClick += new ItemClickEventHandler(btnItemCS_ItemClick);
                item.Enabled = plugin.CreatePlugin() != null ? true : false;
                ribbonServicesConfig.ItemLinks.Add(item);
            }
        } 
        
        /// <summary>
        /// Adds a service chosen from the ribbon through its wizard. The personalizer is looked up
        /// by card type, and the license check counts the new service.
        /// </summary>
        void btnItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ServiceFactory factory = e.Item.Tag as ServiceFactory;

            string cardType = encodingTemplate.Type;

            // "Mifare1K" templates ask for the "Mifare" personalizer.
            if (cardType == "Mifare1K")
            {
                cardType = "Mifare";
            }

            ServiceChipPersonalizer personalizer = factory.GetServiceChipPersonalizer(cardType);

            if(CheckLicenseForServices(1))
            {
                if (personalizer != null)
                {
                    ChipService chipService = factory.CreatePlugin();
                    DataWriterLib.Chip.ChipAction chipAction = personalizer.CreateChipActionsFromWizard(encodingTemplate, chipService);

                    if (chipAction != null)
                    {
                        // The wizard's action is appended under the root in both the model and the
                        // tree.
                        encodingTemplate.Root.AddChildren(chipAction);
                        tvChipObjects.Nodes[0].Nodes.Add(CreateChipActionNode(chipAction));
                        tvChipObjects.Nodes[0].Expand();
                       
                        // Example: LastServiceReference 4 gives the new service reference 5 before
                        // its data fields are generated.
                        chipService.Reference = ++encodingTemplate.LastServiceReference;
                        chipService.GenerateDataFields();

                        FixServiceReferences();

                        OnChipTreeChanged();
                        IsTemplateEdited = true;

                        // The template is saved at once after a service is added.
                        SaveTemplate();
                    }
                }
                else
                {
                    XtraMessageBox.Show(Properties.Resources.NoServiceForThisChip, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                XtraMessageBox.Show(Properties.Resources.LicenseLimitation, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlimited with an Ultimate license or when no template is loaded; otherwise the service
        /// count plus add must not exceed 2. Example: two services and add 1 gives 3, so false.
        /// </summary>
        private bool CheckLicenseForServices(int add = 0)
        {
            if (DataWriterEntryPointLib.DataWriterLicenseHelper.LicenseChecker != null && DataWriterEntryPointLib.DataWriterLicenseHelper.LicenseChecker.Ultimate) return true;

            if (encodingTemplate == null) return true;

            return (encodingTemplate.GetAllServices("").Count + add) <= 2;
        }

        void btnItemCS_ItemClick(object sender, ItemClickEventArgs e)
        {
            ConfigurationStorageFactory factory = e.Item.Tag as ConfigurationStorageFactory;

            // The form gets the factory and the loaded template.
            ConfigurationStorageForm form = new ConfigurationStorageForm(factory, encodingTemplate);
            form.ShowDialog(this);
        } 

        /// <summary>
        /// Rebuilds the Open and Remove submenus from all stored templates, one button per template
        /// tagged with it. Each menu gets its own BarItem array, so no button is shared between the
        /// menus; with no templates both stay empty.
        /// </summary>
        private void DisplayTemplateList()
        {
            DataWriterLib.EncodingTemplate[] templates = DataWriterLib.Database.DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb().GetAllTemplates().ToArray();

            this.barSubItemOpen.ItemLinks.Clear();
            this.barSubItemRemove.ItemLinks.Clear();

            if (templates.Length != 0)
            {
                BarItem[] items = new BarItem[templates.Length];
                for (int i = 0; i < templates.Length; i++)
                {
                    items[i] = new BarButtonItem(this.barSubItemOpen.Manager, templates[i].Name);
                    items[i].Tag = templates[i];
                    items[i].ItemClick += new ItemClickEventHandler(EncodingTemplateDesignor_ItemClick);
                }

                this.barSubItemOpen.AddItems(items);

                items = new BarItem[templates.Length];
                for (int i = 0; i < templates.Length; i++)
                {
                    items[i] = new BarButtonItem(this.barSubItemRemove.Manager, templates[i].Name);
                    items[i].Tag = templates[i];
                    items[i].ItemClick += new ItemClickEventHandler(EncodingTemplateDesignor_RemoveItemClick);
                }

                this.barSubItemRemove.AddItems(items);
            }
        }

        /// <summary>
        /// Opens a template from the Open submenu, asking for its password when it is locked. A
        /// wrong password is cleared again; a wrong or cancelled password both end in the
        /// wrong-password message.
        /// </summary>
        void EncodingTemplateDesignor_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataWriterLib.EncodingTemplate encodingTemplate = e.Item.Tag as DataWriterLib.EncodingTemplate;
            bool unlocked = encodingTemplate.IsTemplateUnlocked();

            if (!unlocked)
            {
                DataWriterSelfUILib.LockPasswordForm form = new DataWriterSelfUILib.LockPasswordForm();
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    string password = form.GetPassword();
                    if (!string.IsNullOrEmpty(password))
                    {
                        encodingTemplate.LockPassword = password;

                        unlocked = encodingTemplate.IsTemplateUnlocked();
                        if (!unlocked)
                        {
                            encodingTemplate.LockPassword = string.Empty;
                        }
                    }
                }
            }

            if (unlocked)
            {
                SetEncodingTemplate(encodingTemplate);
            }
            else
            {
                XtraMessageBox.Show(Properties.Resources.WrongPassword, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the list form's delete succeeds, the removal is logged and the lists refreshed, and
        /// a removed template that matches the loaded one by Identifier is unloaded.
        /// </summary>
        void EncodingTemplateDesignor_RemoveItemClick(object sender, ItemClickEventArgs e)
        {
            DataWriterLib.EncodingTemplate encodingTemplate = e.Item.Tag as DataWriterLib.EncodingTemplate;

            if (EncodingTemplateListForm.DeleteTemplate(this, encodingTemplate))
            {
                LogEntry.Write(LogCode.EncodingTemplateRemoved, LogCategory.None, 
                    string.Format("Removed encoding template #{0}", encodingTemplate.Identifier), LogLevel.AuditSuccess,
                    UISession.GetSingleton().User.Username);

                DisplayTemplateList();

                if (this.encodingTemplate != null && encodingTemplate.Identifier == this.encodingTemplate.Identifier)
                {
                    SetEncodingTemplate(null);
                }
            }
        }
        #endregion

    }
}
