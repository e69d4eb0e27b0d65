/*
 * Runs a three-page wizard that builds an encoding template in one of three ways: new for a chosen
 * chip type, a clone of an existing template, or a reversed copy of an existing template's action
 * tree. The constructor fills the card type, template and service combo boxes, and the
 * page-changing handler stops the user leaving the action page without the selection the checked
 * option needs. CreateTemplate then reads those controls, optionally attaches a service
 * personalizer, saves the template and its root action, and can also create a matching data
 * template and task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriter.DbLayer;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.DataSource;
using DataWriterLib.Service;
using DataWriterReaderLib;
using DevExpress.XtraEditors;
using DataWriterLib.Database;
using System.Linq;

namespace DataWriterUILib
{
    public partial class NewTemplateForm : XtraForm
    {
        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown to take
        /// effect.
        /// </summary>
        public bool ForceChildrensCreation { get; set; }

        public NewTemplateForm()
        {
            InitializeComponent();
            // Each loader clears its combo and selects the first item only when there is one, so
            // an empty source leaves SelectedIndex at -1, which the page check and CreateTemplate
            // treat as no selection.
            LoadCards();
            LoadTemplates();
            DisplayServices();
        }

        private void DisplayServices()
        {
            cbServices.Properties.Items.Clear();
            // The combo holds the factory objects themselves; CreateTemplate casts the selected
            // item back to ServiceFactory.
            List<ServiceFactory> fact = PluginFactory<ServiceFactory, ChipService, ChipService>.GetFactories();
            foreach (ServiceFactory serviceFactory in fact)
            {
                cbServices.Properties.Items.Add(serviceFactory);
            }
            if (fact.Count > 0)
                cbServices.SelectedIndex = 0;
        }

        private void LoadCards()
        {
            cbCardTypes.Properties.Items.Clear();
            string[] types = ChipFactory.GetTypes();
            foreach (string type in types)
            {
                // Each type name is wrapped in a ChipTechnology so CreateTemplate can read its
                // CardType from the selected item.
                cbCardTypes.Properties.Items.Add(new ChipTechnology(type));
            }
            if (types.Length > 0) cbCardTypes.SelectedIndex = 0;
        }

        private void LoadTemplates()
        {
            cbTemplates.Properties.Items.Clear();
            EncodingTemplate[] templates =
                DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb().GetAllTemplates().ToArray();
            if (templates.Length > 0)
            {
                cbTemplates.Properties.Items.AddRange(templates);
                cbTemplates.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns null when the checked option has no selected item; otherwise the template is
        /// named from the text box and saved before returning.
        /// </summary>
        public EncodingTemplate CreateTemplate()
        {
            EncodingTemplate template = null;
            if (rbtnNewTemplate.Checked)
            {
                if (cbCardTypes.SelectedIndex > -1)
                {
                    ChipTechnology chipTechnology = cbCardTypes.SelectedItem as ChipTechnology;
                    template = new EncodingTemplate();
                    // A new template starts with a root action served by a ChipSelfService, and
                    // the chosen card type is copied onto both template and root.
                    template.GenerateNewCheckValue();
                    template.Root = new RootChipAction();
                    template.Root.ChipService = new ChipSelfService();
                    template.Root.ChipService.GenerateDataFields();
                    template.Type = chipTechnology.CardType;
                    template.Root.Type = template.Type;
                }
            }
            else if (rbtnDuplicateTemplate.Checked)
            {
                if (cbTemplates.SelectedIndex > -1)
                {
                    template = (cbTemplates.SelectedItem as EncodingTemplate).Clone() as EncodingTemplate;
                }
            }
            else if (rbtnReverseTemplate.Checked)
            {
                if (cbTemplates.SelectedIndex > -1)
                {
                    EncodingTemplate selectedTemplate = cbTemplates.SelectedItem as EncodingTemplate;
                    template = new EncodingTemplate();
                    template.Type = selectedTemplate.Type;
                    // The reversed template keeps only the source's type and the reversed root;
                    // the cast gives null if the reversed root is not a RootChipAction.
                    template.Root = RevertAction(selectedTemplate.Root) as RootChipAction;
                }
            }
            if (template != null)
            {
                template.Name = tbxTemplateName.Text;
                if (chkCreateService.Checked && cbServices.SelectedIndex > -1)
                {
                    ServiceFactory serviceFactory = cbServices.SelectedItem as ServiceFactory;
                    ChipService service = serviceFactory.CreatePlugin() as ChipService;
                    // A personalizer is added only when the factory has one for this template
                    // type; otherwise the created service is dropped. The reference is
                    // pre-incremented, so a LastServiceReference of 2 becomes 3 and the service
                    // gets 3.
                    if (serviceFactory.GetServiceChipPersonalizer(template.Type) != null)
                    {
                        ChipAction personalizer = serviceFactory.GetServiceChipPersonalizer(template.Type).CreateChipActions(template,
                            service);
                        template.Root.AddChildren(personalizer);
                        service.Reference = ++template.LastServiceReference;
                        service.GenerateDataFields();
                    }
                }
                // To save template separately from root
                ChipAction rootAction = template.Root;
                // The root is detached so the template row is saved first, then the root tree is
                // given the template as owner and saved on its own.
                template.Root = null;
                template.DbLayer.SaveToDB(false);
                EncodingTemplate.ChangeChipObjectOwner(rootAction, template);
                template.Root = rootAction as RootChipAction;
                template.Root.DbLayer.SaveToDB(false);

                if (chkCreateRels.Checked)
                {
                    // The data template and task reuse the template name; the task is set to hold
                    // unlimited records and create them automatically.
                    DataTemplate dataTemplate = new DataTemplate
                    {
                        Name = template.Name,
                        EncodingTemplate = template
                    };
                    dataTemplate.CleanFields();
                    dataTemplate.DbLayer.SaveToDB(false);
                    EncodingTask task = dataTemplate.CreateNewTask(template.Name, 0, null, false);
                    task.HasUnlimitedRecords = true;
                    task.AutoCreateUnlimitedRecords = true;
                    task.DbLayer.SaveToDB(false);
                }
            }
            return template;
        }

        /// <summary>
        /// Encoding actions supply their own reverse and decide whether their children are
        /// reversed; other actions are cloned with Clone(false) and their children are always
        /// reversed. Children whose reversal is null are left out.
        /// </summary>
        public ChipAction RevertAction(ChipAction action)
        {
            ChipAction revertAction = null;
            bool hasRevertChildrens = true;
            EncodingAction encodingAction = action as EncodingAction;
            if (encodingAction != null)
            {
                revertAction = encodingAction.GetRevertAction();
                hasRevertChildrens = encodingAction.HasRevertChildrens;
            }
            else
            {
                revertAction = action.Clone(false) as ChipAction;
            }
            if (hasRevertChildrens)
            {
                foreach (ChipAction chipAction in action.Actions)
                {
                    ChipAction revert = RevertAction(chipAction);
                    if (revert != null)
                    {
                        revertAction.AddChildren(revert);
                    }
                }
            }
            return revertAction;
        }
        #region Events handlers

        private void wizardCreateTemplate_CancelClick(object sender, CancelEventArgs e)
        {
            // DialogResult is set before Close so the caller of ShowDialog sees which button ended
            // the wizard.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void wizardCreateTemplate_FinishClick(object sender, CancelEventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void rbtnNewTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // The card type list only matters for a new template.
            lblCardTypes.Enabled = cbCardTypes.Enabled = rbtnNewTemplate.Checked;
        }

        private void rbtnDuplicateTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // Duplicate and reverse share the template list, so both handlers compute the same
            // value from both buttons, whichever one raised the event.
            lblTemplates.Enabled = cbTemplates.Enabled = (rbtnReverseTemplate.Checked || rbtnDuplicateTemplate.Checked);
        }

        private void rbtnReverseTemplate_CheckedChanged(object sender, EventArgs e)
        {
            lblTemplates.Enabled = cbTemplates.Enabled = (rbtnReverseTemplate.Checked ||
                                                          rbtnDuplicateTemplate.Checked);
        }

        private void wizardCreateTemplate_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // PrevPage is the page being left, so this blocks moving off the action page in either
            // direction while the checked option lacks a selection.
            if (e.PrevPage == wizardActionPage)
            {
                if(rbtnNewTemplate.Checked && cbCardTypes.SelectedIndex < 0)
                {
                    e.Cancel = true;
                    return;
                }
                if (rbtnDuplicateTemplate.Checked || rbtnReverseTemplate.Checked)
                {
                    if (cbTemplates.SelectedIndex < 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void chkCreateService_CheckedChanged(object sender, EventArgs e)
        {
            // CreateTemplate also checks chkCreateService, so a disabled combo's selection is
            // ignored.
            cbServices.Enabled = chkCreateService.Checked;
        }

        private void NewTemplateForm_Load(object sender, EventArgs e)
        {
            // Forced mode ticks relationship creation, locks the options group so it cannot be
            // unticked, and leaves only the new-template option usable.
            if (ForceChildrensCreation)
            {
                chkCreateRels.Checked = true;
                gpMisc.Enabled = false;
                rbtnDuplicateTemplate.Enabled = false;
                rbtnReverseTemplate.Enabled = false;
            }
        }
        #endregion
    }
}
