using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterLib.Database;
using DataWriterLib;
using DataWriterSelfUILib;
using DataWriterStationLib;
using DataWriterReaderLib;
using DataWriterLib.Process;

namespace DataWriterUILib
{
    /// <summary>
    /// Formulaire de configuration des points d'encodage
    /// </summary>
    public partial class TaskProcessExtendForm : XtraForm
    {
        /// <summary>
        /// Liste des points d'encodage
        /// </summary>
        private List<WorkController> controllerLinks;
        /// <summary>
        /// Link whose values are shown in panelTaskLinkConfig, or null when none is selected. The
        /// panel is written back into it on a selection change and on OK.
        /// </summary>
        private WorkControllerLink displayedLink;

        /// <summary>
        /// Constructeur du formulaire
        /// </summary>
        public TaskProcessExtendForm()
        {
            // Must come first, since the following steps fill the combos it creates.
            InitializeComponent();

            // Paramétrage de l'utilisateur local
            LocalWorkController.SetDefaultUser(UISession.GetSingleton().User);

            InitControllerTargetList();

            InitEnumsList();
        }

        /// <summary>
        /// Initialise la liste des modèles disponibles
        /// </summary>
        /// <param name="task">Tâche</param>
        private void InitTemplateList(EncodingTask task)
        {
            // The task's own encoding template is left out of the choices.
            // task.DataTemplateOwner.EncodingTemplate must not be null.
            List<EncodingTemplate> templates = new List<EncodingTemplate>(DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb().GetAllTemplates().Where(t => t.Identifier != task.DataTemplateOwner.EncodingTemplate.Identifier));
            cbCheckTemplate.Properties.Items.Clear();
            cbCheckTemplate.Properties.Items.AddRange(templates);
        }

        /// <summary>
        /// Initialise la liste des points d'encodage
        /// </summary>
        private void InitControllerTargetList()
        {
            this.controllerLinks = new List<WorkController>();

            // Ajout du serveur local dans la liste des points d'encodage disponibles
            WorkController local = new LocalWorkController();
            this.controllerLinks.Add(local);

            // Ajout des serveurs distants
            foreach (ServerItem item in DbLayerQueryFactory.GetSingletonInstance().CreateServerItemQueryDb().GetAllServerItems())
            {
                var link = new StationWorkController(item.EntryPoint);
                // Only remote controllers report failures; each one is shown in an error box.
                link.Failure += remote_Failure;
                this.controllerLinks.Add(link);
            }
        }

        /// <summary>
        /// Méthode de traitement de l'évènement d'erreur
        /// </summary>
        /// <param name="sender">Causeur de l'évènement</param>
        /// <param name="e">Evènement</param>
        private void remote_Failure(object sender, EncodingStationMessageEvent e)
        {
            XtraMessageBox.Show(e.Message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Initialise les listes des déclencheurs et des comportements d'état disponibles
        /// </summary>
        private void InitEnumsList()
        {
            this.cbControllerTrigger.Properties.Items.Clear();
            this.cbControllerTrigger.Properties.Items.AddRange(Enum.GetValues(typeof(WorkControllerLinkTrigger)));

            this.cbControllerStateBehavior.Properties.Items.Clear();
            this.cbControllerStateBehavior.Properties.Items.AddRange(Enum.GetValues(typeof(WorkControllerStateBehavior)));
        }

        /// <summary>
        /// Méthode d'évènement de clic sur le bouton de validation
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Link edits are only written back on a selection change, so the link still on screen
            // is saved here before closing.
            this.UpdateDisplatedLink();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Méthode d'évènement de clic sur le bouton d'annulation
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Initialise le formulaire avec les paramètres de la tâche en paramètre
        /// </summary>
        /// <param name="task">Tâche</param>
        public void SetTask(EncodingTask task)
        {
            // Must run before cbCheckTemplate.SelectedItem is set, since the item has to be in the
            // list to be selected.
            this.InitTemplateList(task);
            this.chkFormatBeforeEncode.Checked = task.FormatBeforeEncode;
            this.chkCheckBeforeEncode.Checked = task.CheckIfAlreadyEncoded;
            // The check template is only loaded and stored while the check is enabled. Otherwise
            // task.CheckTemplate keeps its previous value.
            if (task.CheckIfAlreadyEncoded)
            {
                this.cbCheckTemplate.SelectedItem = task.CheckTemplate;
            }

            // The list box holds the task's own link instances, so edits made in the panel change
            // those objects directly, even if GetTask is never called.
            this.lbTaskLinks.Items.AddRange(task.WorkControllerLinks.ToArray());

            this.chkAskCreationStep.Checked = task.AskUserForProcessStep;
            this.chkReadCreationStep.Checked = task.HasReadCreationStep;
            this.chkHologramCreationStep.Checked = task.HasHologramCreationStep;
            // Set after the read step box because unchecking that box clears this one.
            this.chkReadFirst.Checked = task.ReadCreationStepFirst;
            this.chkDontSaveRecords.Checked = task.DontSaveRecordsInDB;
            this.chkCancelRecordOnProcessCancel.Checked = task.CancelRecordOnProcessCancel;
            this.chkOnlyOneRecordAtTime.Checked = task.OnlyOneRecordAtTime;
            this.chkStrictlyCheckCSN.Checked = task.StrictlyCheckCSN;
            this.chkPrintingTemplateFromServer.Checked = task.PrintingTemplateFromServer;
            this.chkNotAvailableStepsAsSuccess.Checked = task.NotAvailableStepsAreSuccess;
            this.chkEnsureTokenUse.Checked = task.EnsureTokenUse;
            this.chkCancelRecordOnCanceledCreationStep.Checked = task.CancelRecordOnCanceledCreationStep;
        }

        /// <summary>
        /// Méthode de récupération des paramètres du formulaire dans la tâche en paramètre
        /// </summary>
        /// <param name="task">Tâche</param>
        public void GetTask(EncodingTask task)
        {
            task.FormatBeforeEncode = this.chkFormatBeforeEncode.Checked;
            task.CheckIfAlreadyEncoded = this.chkCheckBeforeEncode.Checked;
            if (task.CheckIfAlreadyEncoded)
            {
                task.CheckTemplate = this.cbCheckTemplate.SelectedItem as EncodingTemplate;
            }

            // The task's links are rebuilt in list-box order, so links removed from the list are
            // dropped from the task.
            task.WorkControllerLinks.Clear();
            foreach(WorkControllerLink link in this.lbTaskLinks.Items)
            {
                task.WorkControllerLinks.Add(link);
            }

            task.AskUserForProcessStep = this.chkAskCreationStep.Checked;
            task.HasReadCreationStep = this.chkReadCreationStep.Checked;
            task.HasHologramCreationStep = this.chkHologramCreationStep.Checked;
            task.ReadCreationStepFirst = this.chkReadFirst.Checked;
            task.DontSaveRecordsInDB = this.chkDontSaveRecords.Checked;
            task.CancelRecordOnProcessCancel = this.chkCancelRecordOnProcessCancel.Checked;
            task.OnlyOneRecordAtTime = this.chkOnlyOneRecordAtTime.Checked;
            task.StrictlyCheckCSN = this.chkStrictlyCheckCSN.Checked;
            task.PrintingTemplateFromServer = this.chkPrintingTemplateFromServer.Checked;
            task.NotAvailableStepsAreSuccess = this.chkNotAvailableStepsAsSuccess.Checked;
            task.EnsureTokenUse = this.chkEnsureTokenUse.Checked;
            task.CancelRecordOnCanceledCreationStep = this.chkCancelRecordOnCanceledCreationStep.Checked;
        }

        /// <summary>
        /// Méthode d'évènement de changement d'élément selectionné sur la liste de liens
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void lbTaskLinks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the panel's values back into the link shown until now, before displayedLink
            // moves to the new selection. Without this, edits to the previous link would be lost.
            this.UpdateDisplatedLink();

            if (this.lbTaskLinks.SelectedIndex > -1)
            {
                this.displayedLink = this.lbTaskLinks.SelectedItem as WorkControllerLink;
                // The link's own controller goes into the list first and is selected before the
                // shared controllers are appended. Selecting it fires
                // cbControllerTarget_SelectedIndexChanged, which fills cbControllerTask, so the
                // task search below runs on that freshly loaded list. The same controller may then
                // be listed twice.
                this.cbControllerTarget.Properties.Items.Clear();
                if (this.displayedLink.WorkController != null)
                {
                    this.cbControllerTarget.Properties.Items.Add(this.displayedLink.WorkController);
                    this.cbControllerTarget.SelectedItem = this.displayedLink.WorkController;

                    // A TaskIdentifier of 0 means no listed task; the link then relies on its
                    // free-text ClientTaskName.
                    if (this.displayedLink.TaskIdentifier > 0)
                    {
                        foreach (TaskInfo taskInfo in this.cbControllerTask.Properties.Items)
                            if (taskInfo.Identifier == this.displayedLink.TaskIdentifier)
                            {
                                this.cbControllerTask.SelectedItem = taskInfo;
                                break;
                            }
                    }
                    else
                    {
                        this.cbControllerTask.SelectedIndex = -1;
                    }
                }
                else
                {
                    this.cbControllerTarget.SelectedIndex = -1;
                }
                this.cbControllerTarget.Properties.Items.AddRange(this.controllerLinks.ToArray());

                // These are set after the target is chosen because clearing the target resets the
                // trigger to ON_SUCCESS.
                this.cbControllerTrigger.SelectedItem = this.displayedLink.Trigger;
                this.cbControllerStateBehavior.SelectedItem = this.displayedLink.StateBehavior;
                this.tbxControllerTask.Text = this.displayedLink.ClientTaskName ?? string.Empty;

                this.panelTaskLinkConfig.Visible = true;
            }
            else
            {
                this.displayedLink = null;
                this.panelTaskLinkConfig.Visible = false;
            }
        }

        /// <summary>
        /// Mise à jour du lien de contrôleur d'encodage actuellement affiché dans le formulaire
        /// </summary>
        private void UpdateDisplatedLink()
        {
            if (this.displayedLink != null)
            {
                this.displayedLink.WorkController = cbControllerTarget.SelectedItem as WorkController;
                // Both casts unbox SelectedItem, so the trigger and state combos must hold a value
                // whenever a link is displayed.
                this.displayedLink.Trigger = (WorkControllerLinkTrigger)this.cbControllerTrigger.SelectedItem;
                this.displayedLink.StateBehavior = (WorkControllerStateBehavior)this.cbControllerStateBehavior.SelectedItem;
                // Exactly one way of naming the remote task is kept. A selected listed task stores
                // its Identifier and an empty name. With no selection the identifier is 0 and the
                // typed text is stored.
                this.displayedLink.TaskIdentifier = this.cbControllerTask.SelectedIndex > -1 ? (this.cbControllerTask.SelectedItem as TaskInfo).Identifier : 0;
                this.displayedLink.ClientTaskName = this.cbControllerTask.SelectedIndex == -1 ? this.tbxControllerTask.Text : string.Empty;
            }
        }

        /// <summary>
        /// Méthode d'évènement d'ajout d'un lien de contrôleur d'encodage
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void btnAddTaskLink_Click(object sender, EventArgs e)
        {
            // A new link starts with default values and is only edited once selected in the list.
            this.lbTaskLinks.Items.Add(new WorkControllerLink());
        }

        /// <summary>
        /// Méthode d'évènement de suppression d'un lien de contrôleur d'encodage
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void btnRemoveTaskLink_Click(object sender, EventArgs e)
        {
            if (this.lbTaskLinks.SelectedIndex > -1)
            {
                // Cleared first so that the selection change caused by removing the item does not
                // write the panel back into the removed link.
                this.displayedLink = null;
                WorkControllerLink removed = this.lbTaskLinks.SelectedItem as WorkControllerLink;
                // The database row is deleted immediately, so cancelling the dialog afterwards
                // does not bring the link back.
                removed.DbLayer.DeleteFromDB();
                this.lbTaskLinks.Items.Remove(removed);
            }
        }

        /// <summary>
        /// Méthode d'évènement de changement de valeur sur la case à cocher activant la vérification initiale
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void chkCheckBeforeEncode_CheckedChanged(object sender, EventArgs e)
        {
            // The template choice is only usable while the check before encoding is on.
            lblCheckTemplate.Enabled = cbCheckTemplate.Enabled = chkCheckBeforeEncode.Checked;
        }

        /// <summary>
        /// Méthode d'évènement de changement d'élément selectionné dans la liste des contrôleurs d'encodage
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void cbControllerTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cbControllerTask.Properties.Items.Clear();
            if (this.cbControllerTarget.SelectedIndex > -1)
            {
                WorkController work = this.cbControllerTarget.SelectedItem as WorkController;
                // The controller is opened only to list its tasks. TryQuit runs whether or not
                // authentication succeeded. A null task array leaves the task list empty.
                work.Init(false);
                if (work.Authenticate())
                {
                    TaskInfo[] work_tasks = work.GetTasks(false);
                    if (work_tasks != null)
                    {
                        this.cbControllerTask.Properties.Items.AddRange(work_tasks);
                    }
                }
                work.TryQuit(false);
            }
            else
            {
                this.cbControllerTask.SelectedIndex = -1;
                this.cbControllerTrigger.SelectedItem = WorkControllerLinkTrigger.ON_SUCCESS;
            }
            // Free-text task names are only editable when no target is chosen; with a target the
            // task is picked from the list.
            this.tbxControllerTask.Enabled = this.cbControllerTarget.SelectedIndex == -1;
        }

        /// <summary>
        /// Méthode d'évènement d'appui sur le bouton de suppression de contrôleur d'encodage
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        void cbControllerTarget_Properties_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                // Clearing the selection raises SelectedIndexChanged, which empties the task list
                // and resets the trigger.
                this.cbControllerTarget.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Méthode d'évènement de changement de valeur sur la case à cocher de l'étape de lecture
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void chkReadCreationStep_CheckedChanged(object sender, EventArgs e)
        {
            // Read-first only applies with a read step, so unchecking the read step also clears
            // it.
            this.chkReadFirst.Enabled = this.chkReadCreationStep.Checked;
            if (!this.chkReadCreationStep.Checked)
            {
                this.chkReadFirst.Checked = false;
            }
        }

        /// <summary>
        /// Méthode d'évènement d'appui sur le bouton de suppression du modèle de vérification
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void cbCheckTemplate_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                this.cbCheckTemplate.SelectedItem = null;
            }
        }

    }
}
