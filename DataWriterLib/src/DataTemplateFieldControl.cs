/*
 * Edits one DataTemplateField in a two-tab panel. The configuration tab holds flags, an index
 * order and a list of source field links, and the display tab holds a hide flag, a rendering
 * editor choice and per-language display names. SetDataTemplateField loads a field into the
 * controls, and GetDataTemplateField writes them back, merging both list boxes into the field's
 * collections. Selecting a list item opens it in a sub-editor, and lastLanguageIndex and
 * lastLinkIndex record which item that editor holds so its edits reach the right item when the
 * selection moves or the field is read back. SetDataSources passes the data sources through to the
 * link editor.
 */
#region Using directives

using DataWriterLib.DataSource;
using DataWriterSelfUILib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

#endregion

namespace DataWriterLib
{
    /// <summary>
    /// Hosts the field editor. It keeps only the field last loaded and the two remembered list
    /// indexes as its own state.
    /// </summary>
    public class DataTemplateFieldControl : XtraUserControl
    {
        #region Variables

        /// <summary>
        /// Field last passed to SetDataTemplateField. It is read only when a new link is created,
        /// to set that link's owning field.
        /// </summary>
        DataTemplateField currentDataTemplateField;
        /// <summary>
        /// Index in lbLanguages of the display name currently loaded in fieldDisplayNameControl. A
        /// value of -1 means no item's edits are pending.
        /// </summary>
        int lastLanguageIndex = -1;
        /// <summary>
        /// Index in lbLinks of the link currently loaded in dataTemplateSourceFieldLinkControl. A
        /// value of -1 means nothing to save back.
        /// </summary>
        int lastLinkIndex = -1;

        #endregion

        #region Designer variables

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components = null;
        private GroupControl gpDataField;
        private LabelControl lblDataFieldName;
        private LabelControl lblDataFieldNameValue;
        private CheckEdit chkDataFieldReadOnly;
        /// <summary>
        /// Integer spin editor for IndexOrder, with a maximum of 99 set in InitializeComponent.
        /// </summary>
        private SpinEdit nupIndexOrder;
        private LabelControl lblOrder;
        private CheckEdit chkDontSaveInDB;
        private XtraTabControl tabField;
        private XtraTabPage tabFieldConfig;
        private XtraTabPage tabFieldDisplay;
        private GroupControl gpDisplayGeneral;
        private GroupControl gpDisplayLanguages;
        private ComboBoxEdit cbRendering;
        private LabelControl lblRendering;
        private CheckEdit chkDontDisplay;
        private PanelControl panelLanguageList;
        private PanelControl panelLanguageActions;
        private ListBoxControl lbLanguages;
        private SimpleButton btnAddLanguage;
        private ComboBoxEdit cbLanguage;
        /// <summary>
        /// Context menu of lbLanguages. Its single item removes the selected display name.
        /// </summary>
        private ContextMenuStrip menuLanguage;
        private ToolStripMenuItem removeToolStripMenuItem;
        private Panel panelLanguage;
        private FieldDisplayNameControl fieldDisplayNameControl;
        private CheckEdit chkAllowClientValueSync;
        private CheckEdit chkAskToDefine;
        private GroupControl gpLinks;
        private DataTemplateSourceFieldLinkControl dataTemplateSourceFieldLinkControl;
        private PanelControl panelLinksList;
        private ListBoxControl lbLinks;
        private PanelControl panelLinksButtons;
        private SimpleButton btnAddLink;
        private SimpleButton btnRemoveLink;

        #endregion

        public DataTemplateFieldControl()
        {
            // Creates every child control, so it has to run before InitRendering and InitLanguages
            // touch the combos.
            InitializeComponent();

            // Filling the combos from the editor registry and the culture list is skipped while
            // the designer hosts the control.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitRendering();
                InitLanguages();
            }
        }

        /// <summary>
        /// Each combo item is an editor's Name string, the same form that SetDataTemplateField
        /// selects from UIEditor and GetDataTemplateField stores back.
        /// </summary>
        private void InitRendering()
        {
            // Clearing first keeps a repeated call from listing each editor twice.
            cbRendering.Properties.Items.Clear();

            foreach (FieldUIEditor editor in FieldUIEditor.GetAllEditors())
            {
                cbRendering.Properties.Items.Add(editor.Name);
            }
        }

        // Initializes Languages based on Cultures
        private void InitLanguages()
        {
            cbLanguage.Properties.Items.Clear();

            // Neutral cultures carry a language without a region. Several can share one two-letter
            // code, so a code may appear more than once in the combo. btnAddLanguage's check still
            // allows only one display name per code.
            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                cbLanguage.Properties.Items.Add(ci.TwoLetterISOLanguageName);
            }
        }

        /// <summary>
        /// Only forwards the list, and this control keeps no copy of it.
        /// </summary>
        public void SetDataSources(List<DataWriterLib.DataSource.DataSource> dataSources)
        {
            dataTemplateSourceFieldLinkControl.SetDataSources(dataSources);
        }

        // Populate's controls with information from DataTemplateField
        public void SetDataTemplateField(DataTemplateField dataTemplateField)
        {
            // A null field is replaced by a new DataTemplateEncodingField, so the controls always
            // show some field and links created later have a non-null owner.
            if (dataTemplateField == null) dataTemplateField = new DataTemplateEncodingField();
            // Kept so btnAddLink can give new links this field as their owner.
            currentDataTemplateField = dataTemplateField;

            // The same label text becomes the starting Name of each display name added later.
            lblDataFieldNameValue.Text = dataTemplateField.GetDefaultFieldName();
            // Read-only is only displayed. GetDataTemplateField writes back the other flags but
            // not this one.
            chkDataFieldReadOnly.Checked = dataTemplateField.IsReadOnly;
            chkAskToDefine.Checked = dataTemplateField.AskToDefine;
            // The spin editor is capped at 99 with integer values. A stored order above that range
            // cannot be shown as it is.
            nupIndexOrder.Value = dataTemplateField.IndexOrder;
            chkDontSaveInDB.Checked = dataTemplateField.DontSaveInDB;
            chkDontDisplay.Checked = dataTemplateField.DontDisplay;
            // Selects by string, matching UIEditor against the editor names loaded by
            // InitRendering.
            cbRendering.SelectedItem = dataTemplateField.UIEditor;
            chkAllowClientValueSync.Checked = dataTemplateField.AllowClientValueSync;

            // After Clear the item count is 0, so any remembered index fails the bounds check in
            // SetFieldDisplayNameChanges and nothing is written into a removed item.
            lbLanguages.Items.Clear();
            // Each list is filled with the field's own objects, not copies, so edits made through
            // the sub-editors change the field's items directly.
            lbLanguages.Items.AddRange(dataTemplateField.FieldDisplayNames.ToArray());

            lbLinks.Items.Clear();
            lbLinks.Items.AddRange(dataTemplateField.DataTemplateSourceFieldLinks.ToArray());
        }

        // Get's information from controls, sets them to DataTemplateField
        public void GetDataTemplateField(DataTemplateField dataTemplateField)
        {
            // Flushes the open display-name and link editors into their list items before the
            // lists are compared with the field. Without this, an edit in the currently shown item
            // would be lost.
            SetFieldDisplayNameChanges();
            // Must also precede the link merge below, for the same reason as the display-name
            // flush.
            SetDataTemplateFieldLinkChanges();

            dataTemplateField.AskToDefine = chkAskToDefine.Checked;
            // The spin editor holds a decimal. With IsFloatValue off it carries whole numbers, so
            // the cast keeps the value unchanged.
            dataTemplateField.IndexOrder = (int)nupIndexOrder.Value;
            dataTemplateField.DontSaveInDB = chkDontSaveInDB.Checked;
            dataTemplateField.DontDisplay = chkDontDisplay.Checked;
            // A cleared or empty selection stores null, so no rendering editor is set.
            dataTemplateField.UIEditor = cbRendering.SelectedIndex >= 0 ? cbRendering.SelectedItem.ToString() : null;
            dataTemplateField.AllowClientValueSync = chkAllowClientValueSync.Checked;

            // Adds list items the field does not hold yet. Contains uses the items' equality, so
            // an item already present is not added twice.
            foreach (FieldDisplayName item in lbLanguages.Items)
            {
                // Newly added display names exist only in the list box until this step.
                if (!dataTemplateField.FieldDisplayNames.Contains(item))
                {
                    dataTemplateField.FieldDisplayNames.Add(item);
                }
            }

            // Display names whose row was removed from the list box are deleted from the database
            // here and taken out of the field's own collection.
            foreach (FieldDisplayName item in dataTemplateField.FieldDisplayNames.ToArray())
            {
                // The list box's Contains uses the same item equality, so an item still shown is
                // kept.
                if (!lbLanguages.Items.Contains(item))
                {
                    item.DbLayer.DeleteFromDB(false);
                    // Enumerating the ToArray copy lets Remove change the collection inside the
                    // loop.
                    dataTemplateField.FieldDisplayNames.Remove(item);
                }
            }

            // Same merge for source field links: only new items are appended.
            foreach (DataTemplateSourceFieldLink item in lbLinks.Items)
            {
                if (!dataTemplateField.DataTemplateSourceFieldLinks.Contains(item))
                {
                    // New links already point at currentDataTemplateField, set in btnAddLink.
                    dataTemplateField.DataTemplateSourceFieldLinks.Add(item);
                }
            }

            // Links missing from the list box are deleted from the database, and as with display
            // names they are taken out of the field's collection.
            foreach (DataTemplateSourceFieldLink item in dataTemplateField.DataTemplateSourceFieldLinks.ToArray())
            {
                if (!lbLinks.Items.Contains(item))
                {
                    // Removal from the database happens here, when the field is read back, not at
                    // the moment the link is removed from the list.
                    item.DbLayer.DeleteFromDB(false);
                    dataTemplateField.DataTemplateSourceFieldLinks.Remove(item);
                }
            }
        }

        /// <summary>
        /// The Delete button on the rendering combo clears the choice, and it is later saved as
        /// null.
        /// </summary>
        private void cbRendering_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the Delete button clears the choice. The drop-down button keeps its usual
            // behaviour.
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                cbRendering.SelectedItem = null;
            }
        }

        /// <summary>
        /// lastLanguageIndex is reset before RemoveAt because removal raises SelectedIndexChanged.
        /// Without the reset, the editor content would be written into whichever item then sits at
        /// that index.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbLanguages.SelectedIndex >= 0)
            {
                lastLanguageIndex = -1;
                lbLanguages.Items.RemoveAt(lbLanguages.SelectedIndex);
                lbLanguages.SelectedIndex = -1;
            }
        }

        // Adds a Field Display Name for the Selected Language
        private void btnAddLanguage_Click(object sender, EventArgs e)
        {
            if (cbLanguage.SelectedIndex >= 0)
            {
                // Both sides are lower-cased, so a combo entry "EN" and a stored language "en"
                // count as the same language.
                string selectedLanguage = cbLanguage.SelectedItem.ToString().ToLower();

                bool alreadyExists = false;
                foreach (FieldDisplayName item in lbLanguages.Items)
                {
                    if (item.Language.ToLower() == selectedLanguage)
                    {
                        alreadyExists = true;
                        break;
                    }
                }

                if (!alreadyExists)
                {
                    FieldDisplayName fdn = new FieldDisplayName();
                    fdn.Language = selectedLanguage;
                    // Starts from the field's default name. The user then edits it in
                    // fieldDisplayNameControl.
                    fdn.Name = lblDataFieldNameValue.Text;
                    lbLanguages.Items.Add(fdn);
                    // Selecting the new item raises SelectedIndexChanged, which opens it in the
                    // display-name editor.
                    lbLanguages.SelectedItem = fdn;
                }
            }
        }

        /// <summary>
        /// The old selection is saved first and lastLanguageIndex is updated last. Reversing that
        /// order would write the editor's content into the newly selected item.
        /// </summary>
        private void lbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFieldDisplayNameChanges();

            if (lbLanguages.SelectedIndex >= 0)
            {
                // The as-cast gives null for any item that is not a FieldDisplayName.
                fieldDisplayNameControl.SetDisplayName(lbLanguages.SelectedItem as FieldDisplayName);
                fieldDisplayNameControl.Visible = true;
            }
            else
            {
                fieldDisplayNameControl.Visible = false;
            }

            lastLanguageIndex = lbLanguages.SelectedIndex;
        }

        private void lbLinks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the previously shown link before the editor is reloaded, mirroring the
            // language list handler.
            SetDataTemplateFieldLinkChanges();

            if (lbLinks.SelectedIndex >= 0)
            {
                dataTemplateSourceFieldLinkControl.SetDataTemplateSourceFieldLink(lbLinks.SelectedItem as DataTemplateSourceFieldLink);
                dataTemplateSourceFieldLinkControl.Visible = true;
            }
            else
            {
                dataTemplateSourceFieldLinkControl.Visible = false;
            }

            // Updated last so the next selection change saves into the link just shown.
            lastLinkIndex = lbLinks.SelectedIndex;
        }

        /// <summary>
        /// Writes the editor's content back into the item that was shown before the selection
        /// moved. The bounds check covers the -1 sentinel and an index left beyond a list that has
        /// since shrunk.
        /// </summary>
        private void SetFieldDisplayNameChanges()
        {
            // Example: with three items and lastLanguageIndex 3, the check fails and nothing is
            // written. With lastLanguageIndex 1, item 1 receives the editor's content.
            if (lastLanguageIndex >= 0 && lastLanguageIndex < lbLanguages.Items.Count)
            {
                fieldDisplayNameControl.GetDisplayName(lbLanguages.Items[lastLanguageIndex] as FieldDisplayName);
            }
        }

        private void SetDataTemplateFieldLinkChanges()
        {
            if (lastLinkIndex >= 0 && lastLinkIndex < lbLinks.Items.Count)
            {
                // Same bounds rule as for display names: -1 or an index at or past Count is
                // skipped.
                dataTemplateSourceFieldLinkControl.GetDataTemplateSourceFieldLink(lbLinks.Items[lastLinkIndex] as DataTemplateSourceFieldLink);
            }
        }

        /// <summary>
        /// The new link is not selected, so the editor keeps showing the previous link until the
        /// user picks this one.
        /// </summary>
        private void btnAddLink_Click(object sender, EventArgs e)
        {
            DataTemplateSourceFieldLink link = new DataTemplateSourceFieldLink();
            // Gives the link its owner before it is shown or merged into the field's collection.
            link.DataTemplateField = currentDataTemplateField;

            lbLinks.Items.Add(link);
        }

        /// <summary>
        /// Same ordering as the language removal: the sentinel is cleared before RemoveAt so the
        /// selection change does not save into a neighbouring link.
        /// </summary>
        private void btnRemoveLink_Click(object sender, EventArgs e)
        {
            if (lbLinks.SelectedIndex >= 0)
            {
                lastLinkIndex = -1;
                lbLinks.Items.RemoveAt(lbLinks.SelectedIndex);
                lbLinks.SelectedIndex = -1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree, loads texts and layout from the resources and wires the list,
        /// button, menu and combo events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataTemplateFieldControl));
            this.gpDataField = new GroupControl();
            this.chkAllowClientValueSync = new CheckEdit();
            this.chkAskToDefine = new CheckEdit();
            this.chkDontSaveInDB = new CheckEdit();
            this.nupIndexOrder = new SpinEdit();
            this.lblOrder = new LabelControl();
            this.chkDataFieldReadOnly = new CheckEdit();
            this.lblDataFieldNameValue = new LabelControl();
            this.lblDataFieldName = new LabelControl();
            this.tabField = new XtraTabControl();
            this.tabFieldConfig = new XtraTabPage();
            this.gpLinks = new GroupControl();
            this.dataTemplateSourceFieldLinkControl = new DataTemplateSourceFieldLinkControl();
            this.panelLinksList = new PanelControl();
            this.lbLinks = new ListBoxControl();
            this.panelLinksButtons = new PanelControl();
            this.btnRemoveLink = new SimpleButton();
            this.btnAddLink = new SimpleButton();
            this.tabFieldDisplay = new XtraTabPage();
            this.gpDisplayLanguages = new GroupControl();
            this.panelLanguage = new Panel();
            this.fieldDisplayNameControl = new FieldDisplayNameControl();
            this.panelLanguageList = new PanelControl();
            this.lbLanguages = new ListBoxControl();
            this.menuLanguage = new ContextMenuStrip();
            this.removeToolStripMenuItem = new ToolStripMenuItem();
            this.panelLanguageActions = new PanelControl();
            this.cbLanguage = new ComboBoxEdit();
            this.btnAddLanguage = new SimpleButton();
            this.gpDisplayGeneral = new GroupControl();
            this.cbRendering = new ComboBoxEdit();
            this.lblRendering = new LabelControl();
            this.chkDontDisplay = new CheckEdit();
            ((ISupportInitialize)(this.gpDataField)).BeginInit();
            this.gpDataField.SuspendLayout();
            ((ISupportInitialize)(this.chkAllowClientValueSync.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkAskToDefine.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkDontSaveInDB.Properties)).BeginInit();
            ((ISupportInitialize)(this.nupIndexOrder.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkDataFieldReadOnly.Properties)).BeginInit();
            ((ISupportInitialize)(this.tabField)).BeginInit();
            this.tabField.SuspendLayout();
            this.tabFieldConfig.SuspendLayout();
            ((ISupportInitialize)(this.gpLinks)).BeginInit();
            this.gpLinks.SuspendLayout();
            ((ISupportInitialize)(this.panelLinksList)).BeginInit();
            this.panelLinksList.SuspendLayout();
            ((ISupportInitialize)(this.lbLinks)).BeginInit();
            ((ISupportInitialize)(this.panelLinksButtons)).BeginInit();
            this.panelLinksButtons.SuspendLayout();
            this.tabFieldDisplay.SuspendLayout();
            ((ISupportInitialize)(this.gpDisplayLanguages)).BeginInit();
            this.gpDisplayLanguages.SuspendLayout();
            this.panelLanguage.SuspendLayout();
            ((ISupportInitialize)(this.panelLanguageList)).BeginInit();
            this.panelLanguageList.SuspendLayout();
            ((ISupportInitialize)(this.lbLanguages)).BeginInit();
            this.menuLanguage.SuspendLayout();
            ((ISupportInitialize)(this.panelLanguageActions)).BeginInit();
            this.panelLanguageActions.SuspendLayout();
            ((ISupportInitialize)(this.cbLanguage.Properties)).BeginInit();
            ((ISupportInitialize)(this.gpDisplayGeneral)).BeginInit();
            this.gpDisplayGeneral.SuspendLayout();
            ((ISupportInitialize)(this.cbRendering.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkDontDisplay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gpDataField
            // 
            this.gpDataField.Controls.Add(this.chkAllowClientValueSync);
            this.gpDataField.Controls.Add(this.chkAskToDefine);
            this.gpDataField.Controls.Add(this.chkDontSaveInDB);
            this.gpDataField.Controls.Add(this.nupIndexOrder);
            this.gpDataField.Controls.Add(this.lblOrder);
            this.gpDataField.Controls.Add(this.chkDataFieldReadOnly);
            this.gpDataField.Controls.Add(this.lblDataFieldNameValue);
            this.gpDataField.Controls.Add(this.lblDataFieldName);
            resources.ApplyResources(this.gpDataField, "gpDataField");
            this.gpDataField.Name = "gpDataField";
            // 
            // chkAllowClientValueSync
            // 
            resources.ApplyResources(this.chkAllowClientValueSync, "chkAllowClientValueSync");
            this.chkAllowClientValueSync.Name = "chkAllowClientValueSync";
            this.chkAllowClientValueSync.Properties.Caption = resources.GetString("chkAllowClientValueSync.Properties.Caption");
            // 
            // chkAskToDefine
            // 
            resources.ApplyResources(this.chkAskToDefine, "chkAskToDefine");
            this.chkAskToDefine.Name = "chkAskToDefine";
            this.chkAskToDefine.Properties.Caption = resources.GetString("chkAskToDefine.Properties.Caption");
            // 
            // chkDontSaveInDB
            // 
            resources.ApplyResources(this.chkDontSaveInDB, "chkDontSaveInDB");
            this.chkDontSaveInDB.Name = "chkDontSaveInDB";
            this.chkDontSaveInDB.Properties.Caption = resources.GetString("chkDontSaveInDB.Properties.Caption");
            // 
            // nupIndexOrder
            // 
            resources.ApplyResources(this.nupIndexOrder, "nupIndexOrder");
            this.nupIndexOrder.Name = "nupIndexOrder";
            this.nupIndexOrder.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.nupIndexOrder.Properties.IsFloatValue = false;
            this.nupIndexOrder.Properties.Mask.EditMask = resources.GetString("nupIndexOrder.Properties.Mask.EditMask");
            this.nupIndexOrder.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // lblOrder
            // 
            resources.ApplyResources(this.lblOrder, "lblOrder");
            this.lblOrder.Name = "lblOrder";
            // 
            // chkDataFieldReadOnly
            // 
            resources.ApplyResources(this.chkDataFieldReadOnly, "chkDataFieldReadOnly");
            this.chkDataFieldReadOnly.Name = "chkDataFieldReadOnly";
            this.chkDataFieldReadOnly.Properties.Caption = resources.GetString("chkDataFieldReadOnly.Properties.Caption");
            // 
            // lblDataFieldNameValue
            // 
            resources.ApplyResources(this.lblDataFieldNameValue, "lblDataFieldNameValue");
            this.lblDataFieldNameValue.Name = "lblDataFieldNameValue";
            // 
            // lblDataFieldName
            // 
            resources.ApplyResources(this.lblDataFieldName, "lblDataFieldName");
            this.lblDataFieldName.Name = "lblDataFieldName";
            // 
            // tabField
            // 
            resources.ApplyResources(this.tabField, "tabField");
            this.tabField.Name = "tabField";
            this.tabField.SelectedTabPage = this.tabFieldConfig;
            this.tabField.TabPages.AddRange(new XtraTabPage[] {
            this.tabFieldConfig,
            this.tabFieldDisplay});
            // 
            // tabFieldConfig
            // 
            this.tabFieldConfig.Controls.Add(this.gpLinks);
            this.tabFieldConfig.Controls.Add(this.gpDataField);
            this.tabFieldConfig.Name = "tabFieldConfig";
            resources.ApplyResources(this.tabFieldConfig, "tabFieldConfig");
            // 
            // gpLinks
            // 
            this.gpLinks.Controls.Add(this.dataTemplateSourceFieldLinkControl);
            this.gpLinks.Controls.Add(this.panelLinksList);
            resources.ApplyResources(this.gpLinks, "gpLinks");
            this.gpLinks.Name = "gpLinks";
            // 
            // dataTemplateSourceFieldLinkControl
            // 
            resources.ApplyResources(this.dataTemplateSourceFieldLinkControl, "dataTemplateSourceFieldLinkControl");
            this.dataTemplateSourceFieldLinkControl.Name = "dataTemplateSourceFieldLinkControl";
            // 
            // panelLinksList
            // 
            this.panelLinksList.Controls.Add(this.lbLinks);
            this.panelLinksList.Controls.Add(this.panelLinksButtons);
            resources.ApplyResources(this.panelLinksList, "panelLinksList");
            this.panelLinksList.Name = "panelLinksList";
            // 
            // lbLinks
            // 
            resources.ApplyResources(this.lbLinks, "lbLinks");
            this.lbLinks.Name = "lbLinks";
            this.lbLinks.SelectedIndexChanged += new EventHandler(this.lbLinks_SelectedIndexChanged);
            // 
            // panelLinksButtons
            // 
            this.panelLinksButtons.Controls.Add(this.btnRemoveLink);
            this.panelLinksButtons.Controls.Add(this.btnAddLink);
            resources.ApplyResources(this.panelLinksButtons, "panelLinksButtons");
            this.panelLinksButtons.Name = "panelLinksButtons";
            // 
            // btnRemoveLink
            // 
            resources.ApplyResources(this.btnRemoveLink, "btnRemoveLink");
            this.btnRemoveLink.Name = "btnRemoveLink";
            this.btnRemoveLink.Click += new EventHandler(this.btnRemoveLink_Click);
            // 
            // btnAddLink
            // 
            resources.ApplyResources(this.btnAddLink, "btnAddLink");
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Click += new EventHandler(this.btnAddLink_Click);
            // 
            // tabFieldDisplay
            // 
            this.tabFieldDisplay.Controls.Add(this.gpDisplayLanguages);
            this.tabFieldDisplay.Controls.Add(this.gpDisplayGeneral);
            this.tabFieldDisplay.Name = "tabFieldDisplay";
            resources.ApplyResources(this.tabFieldDisplay, "tabFieldDisplay");
            // 
            // gpDisplayLanguages
            // 
            this.gpDisplayLanguages.Controls.Add(this.panelLanguage);
            this.gpDisplayLanguages.Controls.Add(this.panelLanguageList);
            resources.ApplyResources(this.gpDisplayLanguages, "gpDisplayLanguages");
            this.gpDisplayLanguages.Name = "gpDisplayLanguages";
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.fieldDisplayNameControl);
            resources.ApplyResources(this.panelLanguage, "panelLanguage");
            this.panelLanguage.Name = "panelLanguage";
            // 
            // fieldDisplayNameControl
            // 
            this.fieldDisplayNameControl.Appearance.BackColor = ((Color)(resources.GetObject("fieldDisplayNameControl.Appearance.BackColor")));
            this.fieldDisplayNameControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.fieldDisplayNameControl, "fieldDisplayNameControl");
            this.fieldDisplayNameControl.Name = "fieldDisplayNameControl";
            // 
            // panelLanguageList
            // 
            this.panelLanguageList.Controls.Add(this.lbLanguages);
            this.panelLanguageList.Controls.Add(this.panelLanguageActions);
            resources.ApplyResources(this.panelLanguageList, "panelLanguageList");
            this.panelLanguageList.Name = "panelLanguageList";
            // 
            // lbLanguages
            // 
            this.lbLanguages.ContextMenuStrip = this.menuLanguage;
            resources.ApplyResources(this.lbLanguages, "lbLanguages");
            this.lbLanguages.Name = "lbLanguages";
            this.lbLanguages.SortOrder = SortOrder.Ascending;
            this.lbLanguages.SelectedIndexChanged += new EventHandler(this.lbLanguages_SelectedIndexChanged);
            // 
            // menuLanguage
            // 
            this.menuLanguage.Items.AddRange(new ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.menuLanguage.Name = "menuLanguage";
            resources.ApplyResources(this.menuLanguage, "menuLanguage");
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // panelLanguageActions
            // 
            this.panelLanguageActions.Controls.Add(this.cbLanguage);
            this.panelLanguageActions.Controls.Add(this.btnAddLanguage);
            resources.ApplyResources(this.panelLanguageActions, "panelLanguageActions");
            this.panelLanguageActions.Name = "panelLanguageActions";
            // 
            // cbLanguage
            // 
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cbLanguage.Properties.Buttons"))))});
            this.cbLanguage.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // btnAddLanguage
            // 
            resources.ApplyResources(this.btnAddLanguage, "btnAddLanguage");
            this.btnAddLanguage.Name = "btnAddLanguage";
            this.btnAddLanguage.Click += new EventHandler(this.btnAddLanguage_Click);
            // 
            // gpDisplayGeneral
            // 
            this.gpDisplayGeneral.Controls.Add(this.cbRendering);
            this.gpDisplayGeneral.Controls.Add(this.lblRendering);
            this.gpDisplayGeneral.Controls.Add(this.chkDontDisplay);
            resources.ApplyResources(this.gpDisplayGeneral, "gpDisplayGeneral");
            this.gpDisplayGeneral.Name = "gpDisplayGeneral";
            // 
            // cbRendering
            // 
            resources.ApplyResources(this.cbRendering, "cbRendering");
            this.cbRendering.Name = "cbRendering";
            this.cbRendering.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cbRendering.Properties.Buttons")))),
            new EditorButton(((ButtonPredefines)(resources.GetObject("cbRendering.Properties.Buttons1"))))});
            this.cbRendering.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbRendering.Properties.ButtonClick += new ButtonPressedEventHandler(this.cbRendering_Properties_ButtonClick);
            // 
            // lblRendering
            // 
            resources.ApplyResources(this.lblRendering, "lblRendering");
            this.lblRendering.Name = "lblRendering";
            // 
            // chkDontDisplay
            // 
            resources.ApplyResources(this.chkDontDisplay, "chkDontDisplay");
            this.chkDontDisplay.Name = "chkDontDisplay";
            this.chkDontDisplay.Properties.Caption = resources.GetString("chkDontDisplay.Properties.Caption");
            // 
            // DataTemplateFieldControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabField);
            this.DoubleBuffered = true;
            this.Name = "DataTemplateFieldControl";
            ((ISupportInitialize)(this.gpDataField)).EndInit();
            this.gpDataField.ResumeLayout(false);
            this.gpDataField.PerformLayout();
            ((ISupportInitialize)(this.chkAllowClientValueSync.Properties)).EndInit();
            ((ISupportInitialize)(this.chkAskToDefine.Properties)).EndInit();
            ((ISupportInitialize)(this.chkDontSaveInDB.Properties)).EndInit();
            ((ISupportInitialize)(this.nupIndexOrder.Properties)).EndInit();
            ((ISupportInitialize)(this.chkDataFieldReadOnly.Properties)).EndInit();
            ((ISupportInitialize)(this.tabField)).EndInit();
            this.tabField.ResumeLayout(false);
            this.tabFieldConfig.ResumeLayout(false);
            ((ISupportInitialize)(this.gpLinks)).EndInit();
            this.gpLinks.ResumeLayout(false);
            ((ISupportInitialize)(this.panelLinksList)).EndInit();
            this.panelLinksList.ResumeLayout(false);
            ((ISupportInitialize)(this.lbLinks)).EndInit();
            ((ISupportInitialize)(this.panelLinksButtons)).EndInit();
            this.panelLinksButtons.ResumeLayout(false);
            this.tabFieldDisplay.ResumeLayout(false);
            ((ISupportInitialize)(this.gpDisplayLanguages)).EndInit();
            this.gpDisplayLanguages.ResumeLayout(false);
            this.panelLanguage.ResumeLayout(false);
            ((ISupportInitialize)(this.panelLanguageList)).EndInit();
            this.panelLanguageList.ResumeLayout(false);
            ((ISupportInitialize)(this.lbLanguages)).EndInit();
            this.menuLanguage.ResumeLayout(false);
            ((ISupportInitialize)(this.panelLanguageActions)).EndInit();
            this.panelLanguageActions.ResumeLayout(false);
            ((ISupportInitialize)(this.cbLanguage.Properties)).EndInit();
            ((ISupportInitialize)(this.gpDisplayGeneral)).EndInit();
            this.gpDisplayGeneral.ResumeLayout(false);
            this.gpDisplayGeneral.PerformLayout();
            ((ISupportInitialize)(this.cbRendering.Properties)).EndInit();
            ((ISupportInitialize)(this.chkDontDisplay.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
