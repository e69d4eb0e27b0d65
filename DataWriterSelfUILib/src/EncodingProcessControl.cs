/*
 * Shows an encoding run as it happens: a grid of timestamped events, a state image with the latest
 * message, front and back card previews and an editor for the current record's fields. The process
 * engine calls in through the view interfaces from other threads; most calls marshal onto the UI
 * thread and then forward to the WorkController. A run goes from NotifyEncodingProcessStarted
 * through, for each record, CurrentRecordChanged, SetTaskRecordConfiguration, AskUserForNextStep
 * and ProcessClientCreationStep, and ends in NotifyEncodingProcessEnded or
 * NotifyEncodingProcessCanceled. The ended flag then drops late events. The interactionWait handle
 * lets UserInteractionAsked block the engine thread until the user saves or the view is reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using CommonLib;
using System.IO;
using System.Linq.Expressions;
using System.Threading;
using DataWriterReaderLib;
using DataWriterReaderLib.GUI;
using DataBaseTools.GUI;
using DataBaseTools.Hologram;

namespace DataWriterSelfUILib
{
    public partial class EncodingProcessControl : DevExpress.XtraEditors.XtraUserControl, IEncodingProcessView, IEncodingProcessRecordView
    {
        /// <summary>
        /// Bound to gridEvents. The grid sorts by the Date column in descending order, so row 0 is
        /// the newest event.
        /// </summary>
        private readonly BindingList<EncodingProcessEvent> events;
        /// <summary>
        /// Controls whether the skip and cancel panel may be shown, and whether card errors open a
        /// dialog or are retried silently.
        /// </summary>
        private bool canControlRecords = true;
        /// <summary>
        /// The floating overlay opened by DisplayImportantField. It is null whenever no overlay is
        /// open.
        /// </summary>
        private FloatingOSDWindow flosd;
        /// <summary>
        /// Set when a process starts. The first CurrentRecordChanged clears it after clearing and
        /// revealing the record editor, so the editor is reset once per run and not once per
        /// record.
        /// </summary>
        private bool isFirstRecord = true;
        /// <summary>
        /// Card sides from non-Local previews are kept here rather than shown, and are handed to
        /// the Print step when it is created.
        /// </summary>
        private Image remoteBack;
        private Image remoteFront;
        private WorkController workController;
        /// <summary>
        /// Manual-reset handle. ShowUserInteraction resets it, HideUserInteraction sets it, and
        /// UserInteractionAsked waits on it.
        /// </summary>
        private readonly EventWaitHandle interactionWait = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// While true, AddEvent discards events. ProcessEnded sets it; NotifyEncodingProcessStarted
        /// and CurrentRecordChanged clear it.
        /// </summary>
        private bool ended = false;
        /// <summary>
        /// The card error dialog that is currently open, so that CloseUIAsked can dismiss it when
        /// the process ends or a new error arrives.
        /// </summary>
        private EncodingRecordErrorForm uiAsked;
        /// <summary>
        /// Once ForceHide sets this, ShowInstance no longer makes the parent form visible. Nothing
        /// in this class clears it.
        /// </summary>
        private bool forceHided = false;
        private bool viewDetails = true;
        /// <summary>
        /// The requested record steps that this station also supports, kept in request order by
        /// SetTaskRecordConfiguration.
        /// </summary>
        private StepType[] currentRecordSteps = new StepType[0];
        /// <summary>
        /// The one client-side step that is running. It is cancelled before it is replaced, and
        /// cleared when the step reports that it has ended.
        /// </summary>
        private WorkControllerStep wcstep;
        /// <summary>
        /// Set when the user ticks "don't ask again" in the step choice dialog.
        /// SetEncodingProcessConfiguration resets it for each new configuration.
        /// </summary>
        private bool dontAskUserNextStepAgain=false;

        /// <summary>
        /// Called by OnProcessControllerLink with the task name, the controller's field container
        /// and a null form. Its result becomes the link result.
        /// </summary>
        public Func<string, IDictionary<string, object>, IEncodingProcessViewForm, bool> ProcessControllerLinkFct;

        public EncodingProcessControl()
        {
            // The last-event label is re-parented onto the state image so that its transparent
            // background shows the image instead of the panel.
            InitializeComponent();
            this.lblLastEvent.Parent = this.imgCardState;
            events = new BindingList<EncodingProcessEvent>();
            gridEvents.DataSource = events;
            // The record editor stays hidden until the first record of a run arrives.
            this.cardRecordControl.Visible = false;
            // At design time there is no shared configuration, so loading the banner and the
            // preview layout is skipped.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.SharedConfig = DataWriterReaderLib.DWSharedConfiguration.GetSingletonInstance();
                String bannerpath = this.SharedConfig.GetBannerFilePath();
                // The banner panel is made visible only when a configured banner file exists on
                // disk.
                if (!String.IsNullOrEmpty(bannerpath) && File.Exists(bannerpath))
                {
                    this.imgBanner.LoadAsync(bannerpath);
                    this.panelBanner.Visible = true;
                }
                // Restores the preview size saved in the shared configuration.
                LargeCardPreview(this.SharedConfig.ShowLargeCardPreview);
            }
        }

        [Browsable(false)]
        [Bindable(false)]
        public DWSharedConfiguration SharedConfig { get; set; }

        [Browsable(false)]
        [Bindable(false)]
        public WorkController WorkController
        {
            get { return workController; }
            // A non-null controller pushes its field and max-value containers into the record
            // editor. Setting null keeps the editor's current containers.
            set
            {
                workController = value;
                if (workController != null)
                {
                    cardRecordControl.FieldContainer = this.WorkController.FieldContainer;
                    cardRecordControl.FieldMaxValueContainer = this.WorkController.FieldMaxValueContainer;
                }
            }
        }

        public void NotifyCardPicture(CardPictureType type, Byte[] front, Byte[] back)
        {
            PreviewCard(type, front, back);
        }

        #region Internal methods

        public void AddEvent(EncodingStateView state, EncodingMessageType msgType, String message)
        {
            AddEvent(new EncodingProcessEvent(state, msgType, message));
        }

        /// <summary>
        /// Runs on the UI thread. BeginInvoke queues the call without making the engine thread
        /// wait. Because the queued call re-enters this method, events still in the queue are
        /// dropped if the process ends before they run.
        /// </summary>
        private void AddEvent(EncodingProcessEvent encodingEvent)
        {
            if (ended) return;
            if (InvokeRequired)
            {
                this.BeginInvoke(new Action(() => { AddEvent(encodingEvent); }));
                return;
            }
            switch (encodingEvent.State)
            {
                case EncodingStateView.Idle:
                    this.imgCardState.Image = Properties.Resources.encoding_card_idle;
                    break;
                case EncodingStateView.Busy:
                    this.imgCardState.Image = Properties.Resources.encoding_card_busy;
                    break;
                case EncodingStateView.Success:
                    this.imgCardState.Image = Properties.Resources.encoding_card_success;
                    break;
                case EncodingStateView.Failed:
                    this.imgCardState.Image = Properties.Resources.encoding_card_error;
                    break;
                // States not listed, such as None, leave the state image unchanged; the event is
                // still shown and logged.
                default:
                    break;
            }
            this.lblLastEvent.Text = encodingEvent.Message;
            events.Add(encodingEvent);
            // With the descending date sort, focusing row 0 keeps the newest event selected.
            this.gridViewEvents.FocusedRowHandle = 0;
            this.gridViewEvents.SelectRow(0);
            this.Refresh();
        }
        
        /// <summary>
        /// Builds the step list this station can perform, in order. For example, with RFID enabled,
        /// printing supported and a template name set, hologram supported and ReadId configured
        /// with one device, the list is ReadId, ReadRFIDTag, Print, WriteHologram, Read.
        /// </summary>
        protected StepType[] GetStationSupportedSteps()
        {
            List<StepType> resp = new List<StepType>();
            if (SharedConfig.RFIDReaderIsEnabled)
            {
                resp.Add(StepType.ReadRFIDTag);
            }           
            if (this.WorkController.PrintingEngine!=null && this.WorkController.PrintingEngineConfig!=null)
            {
                if (SharedConfig.CheckPrintingIsSupported())
                {
                    // Print counts as supported only when a non-blank template name is set, a
                    // non-blank engine field is set, or the template is asked at run time.
                    if((this.WorkController.PrintingEngineConfig.TemplateName!=null && !String.IsNullOrEmpty(this.WorkController.PrintingEngineConfig.TemplateName.Trim()))||
                        ((this.WorkController.PrintingEngineConfig.PrintingEngineField != null && !String.IsNullOrEmpty(this.WorkController.PrintingEngineConfig.PrintingEngineField.Trim())))||
                        (this.WorkController.PrintingEngineConfig.AskTemplate))
                    {
                        resp.Add(StepType.Print);
                    }                    
                }
                if (SharedConfig.CheckHologramIsSupported())
                {
                    resp.Add(StepType.WriteHologram);
                }
            }
            if(SharedConfig.CheckReadIdIsSupported())
            {
                // If a second ReadId device configuration exists and is enabled, ReadId runs after
                // the other steps; otherwise it goes to the front of the list.
                if(SharedConfig.ReadId.DeviceConfigurations!=null && SharedConfig.ReadId.DeviceConfigurations.Length>1 && SharedConfig.ReadId.DeviceConfigurations[1].Enabled)
                {
                    resp.Add(StepType.ReadId);
                }
                else
                {
                    resp.Insert(0, StepType.ReadId);
                }
            }
            resp.Add(StepType.Read);

            // lblLastRecord is visible only when NotifyEncodingProcessStarted got an index of zero
            // or more. In that case, with automatic decisions avoided, the read steps are removed.
            // When Print remains, hologram and RFID are also removed if the printer has no
            // hologram unit or the reader is not embedded, so the example list above shrinks to
            // just Print.
            if (this.SharedConfig.AvoidAutomaticDecisions && this.lblLastRecord.Visible)
            {
                resp = resp.Except(new StepType[] { StepType.Read, StepType.ReadId }).ToList();

                if (resp.Contains(StepType.Print))
                {
                    if (this.SharedConfig.CheckHologramIsSupported() && this.SharedConfig.HologramConfig.CardPrinterHasHologram == false)
                    {
                        resp = resp.Except(new StepType[] { StepType.WriteHologram }).ToList();
                    }
                    if (this.SharedConfig.RFIDReaderIsEmbedded == false)
                    {
                        resp = resp.Except(new StepType[] { StepType.ReadRFIDTag }).ToList();
                    }
                }
            }

            return resp.ToArray();
        }

        public void PreviewCard(CardPictureType type, Byte[] front, Byte[] back)
        {
            Image fimage=null;
            Image bimage=null;
            // When neither side has bytes, the controller's current printing card is rendered
            // instead. Callers pass empty or null arrays on purpose to request this re-render.
            if ((front == null || front.Length == 0) && (back == null || back.Length == 0))
            {
                if (this.WorkController!=null && this.WorkController.PrintingCard != null)
                {
                    fimage = this.WorkController.PrintingCard.GetCardFront();
                    bimage = this.WorkController.PrintingCard.GetCardBack();
                }
                else
                {
                    fimage = null;
                    bimage = null;
                }
            }
            else
            {
                if (front != null && front.Length > 0)
                {
                    fimage = Image.FromStream(new MemoryStream(front));
                }
                else
                {
                    fimage = null;
                }
                if (back != null && back.Length > 0)
                {
                    bimage = Image.FromStream(new MemoryStream(back));
                }
                else
                {
                    bimage = null;
                }
            }
            // The controller may replace either image by reference before it is shown or stored.
            this.WorkController.NotifyProcessCardSidesBeforeRendering(type, ref fimage, ref bimage);
            
            // Local pictures are shown at once. Other types only replace the stored remote sides
            // used by the next Print step.
            if (type == CardPictureType.Local)
            {
                ShowCardPreview(fimage, bimage);
            }
            else
            {
                this.remoteFront = fimage;
                this.remoteBack = bimage;
            }
        }

        protected void ShowCardPreview(Image front, Image back)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the images are assigned before the caller continues.
                this.Invoke(new Action(() => { ShowCardPreview(front, back); }));
                return;
            }
            if (!panelPrintPreview.Visible)
            {
                this.panelPrintPreview.Visible = true;
            }            
            // A null side hides its picture box rather than leaving the previous card's image
            // visible.
            if (front != null)
            {
                this.imgPreviewFront.Image = front;
                this.imgPreviewFront.Visible = true;
            }
            else
            {
                this.imgPreviewFront.Visible = false;
            }
            if (back != null)
            {
                this.imgPreviewBack.Image = back;
                this.imgPreviewBack.Visible = true;
            }
            else
            {
                this.imgPreviewBack.Visible = false;
            }
        }

        private void btnRecordSave_Click(object sender, EventArgs e)
        {
            HideUserInteraction();
        }

        /// <summary>
        /// Returns the control to its monitoring layout and sets interactionWait, which releases
        /// any thread blocked in UserInteractionAsked. Save, cancel confirmation,
        /// wait-for-insertion and process end all call it, so a blocked engine thread is freed in
        /// each of those cases.
        /// </summary>
        private void HideUserInteraction()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => { HideUserInteraction(); }));
                return;
            }
            cardRecordControl.SetEditable(false);
            panelRecordButtons.Visible = false;
            // The skip and cancel panel reappears only if record control was granted by
            // SetUIAccess.
            panelControlRecords.Visible = canControlRecords;
            panelEncodingView.Visible = true;
            interactionWait.Set();
        }

        private void imgExportExcel_Click(object sender, EventArgs e)
        {
            String filename = GUIHelper.GetSaveFileName("Excel files (*.xlsx)|*.xlsx");
            if (!String.IsNullOrEmpty(filename))
            {
                gridViewEvents.ExportToXlsx(filename);
            }
        }

        /// <summary>
        /// Shows the number as a large overlay centred on this control's screen. With a 1920x1080
        /// screen and emSize 220, the origin is (960 - 308, 540 - 220) = (652, 320). Any failure
        /// closes whatever overlay was opened.
        /// </summary>
        private void DisplayImportantField(int threshold)
        {
            try
            {
                ClearImportantField();
                Screen screen = Screen.FromControl(this);
                if (screen != null)
                {
                    float emSize = 220;
                    Rectangle screenBounds = screen.Bounds; 
                    flosd = new FloatingOSDWindow();
                    flosd.Show(new Point(screenBounds.Width / 2 - (int)(emSize + emSize * 0.4), screenBounds.Height / 2 - (int)emSize),
                        200, System.Drawing.Color.Blue, new Font("Verdana", emSize, FontStyle.Bold | FontStyle.Italic), 30000,
                        FloatingWindow.AnimateMode.ShowVertical, 50, threshold.ToString());                               
                }
            }
            catch
            {
                ClearImportantField();
            }
        }

        /// <summary>
        /// Errors while closing are swallowed. The field is cleared whether or not Close succeeded,
        /// except when Close itself throws.
        /// </summary>
        private void ClearImportantField()
        {
            try
            {
                if(flosd!=null)  flosd.Close();
                flosd = null;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Hiding the control also removes any overlay, so it does not stay on screen without the
        /// control.
        /// </summary>
        private void EncodingProcessControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                ClearImportantField();
            }
        }

        /// <summary>
        /// Copies every column of the focused row as display text, one value per line with a
        /// trailing newline. With the three designer columns this gives date, message type and
        /// message. The true argument keeps the data on the clipboard after the application exits.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridViewEvents.FocusedRowHandle>-1)
            {
                String copytext=String.Empty;
                for (int i = 0; i < this.gridViewEvents.Columns.Count; i++)
                {
                    copytext += this.gridViewEvents.GetRowCellDisplayText(gridViewEvents.FocusedRowHandle, gridViewEvents.Columns[i]) + "\n";
                }
                Clipboard.SetDataObject(copytext, true);
            }
        }

        private void gridViewEvents_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The copy and clear menu opens only when the user right-clicks a row, not headers or
            // empty space.
            if (grid.CalcHitInfo(e.Point).InRow)
            {
                menuEvents.Show(grid.GridControl, e.Point);
            }
        }

        private void btnSkipRecord_Click(object sender, EventArgs e)
        {
            // The local client step is cancelled first, so it does not keep working on the record
            // being skipped. Errors are logged as events rather than thrown to the click handler.
            try
            {
                CancelLocalWorkControllerStep();
                if (this.WorkController != null)
                {
                    this.WorkController.SkipCurrentRecord();
                }
            }
            catch (Exception ex)
            {
                NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("Skip click: {0}", ex.Message));
            }
        }

        private void btnCancelRecord_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.CancelRecordQuestion, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CancelRecord();
            }
        }

        protected void CancelRecord()
        {
            // Cancels the local client step before telling the controller, like skip. This is also
            // reached from Abort in the step choice dialog.
            try
            {
                CancelLocalWorkControllerStep();
                if (this.WorkController != null)
                {
                    this.WorkController.CancelCurrentRecord();
                }
            }
            catch (Exception ex)
            {
                NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("CancelRecord: {0}", ex.Message));
            }
        }

        private void CancelLocalWorkControllerStep()
        {
            // Nulling the field after Cancel means a later WorkControllerEnded from this step does
            // not affect the next one.
            if (this.wcstep != null)
            {
                wcstep.Cancel();
                wcstep = null;
            }            
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.events.Clear();
        }

        private void imgPreviewFront_DoubleClick(object sender, EventArgs e)
        {
           ToggleLargeCardPreview();
        }

        private void panelRecordConfig_DoubleClick(object sender, EventArgs e)
        {
            ToggleLargeCardPreview();
        }

        /// <summary>
        /// The toggle is written back to the shared configuration, so the choice persists for later
        /// runs and instances.
        /// </summary>
        private void ToggleLargeCardPreview()
        {
            this.SharedConfig.ShowLargeCardPreview = !this.SharedConfig.ShowLargeCardPreview;
            LargeCardPreview(this.SharedConfig.ShowLargeCardPreview);
        }

        private void LargeCardPreview(bool large)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { LargeCardPreview(large);}));
                return;
            }
            // Large mode hides the card data group and moves the front preview into
            // panelRecordConfig, filling it. The back preview stays inside the hidden group, so
            // only the front is visible. Small mode moves the front back and restores the group.
            if (large)
            {
                this.gpCardData.Dock = DockStyle.None;
                this.gpCardData.Visible = false;
                this.imgPreviewFront.Dock = DockStyle.Fill;
                this.imgPreviewFront.Parent = this.panelRecordConfig;
            }
            else
            {
                this.imgPreviewFront.Dock = DockStyle.None;
                this.imgPreviewFront.Parent = this.panelPrintPreview;
                this.gpCardData.Dock = DockStyle.Fill;
                this.gpCardData.Visible = true;
            }
        }

        private void chkVerbose_CheckedChanged(object sender, EventArgs e)
        {
            if (this.WorkController != null)
            {
                this.WorkController.SetVerbose(chkVerbose.Checked);
            }
        }
        
        /// <summary>
        /// Always returns true after forwarding, so producing the record is never vetoed here.
        /// </summary>
        public virtual Boolean NotifyBeforeRecordProduced()
        {
            this.WorkController.NotifyBeforeRecordProduced();
            return true;
        }

        public virtual void NotifyRecordProduced()
        {
            AddEvent(EncodingStateView.Success, EncodingMessageType.Info, Properties.Resources.RecordEncodedSuccess);
            // Empty arrays make PreviewCard re-render the controller's printing card, so the
            // preview shows the card as produced.
            PreviewCard(CardPictureType.Local, new Byte[] { }, new Byte[] { });
            this.WorkController.NotifyRecordProduced();            
        }

        /// <summary>
        /// Order matters. The local step is stopped, any waiting engine thread is released, and the
        /// record controls are hidden. Events are then blocked and any open error dialog is
        /// dismissed. If any of these throws, ended is still set so that later events are dropped.
        /// </summary>
        private void ProcessEnded()
        {
            try
            {
                CancelLocalWorkControllerStep();
                HideUserInteraction();
                ClearProcessEndedUI();
                ended = true;
                CloseUIAsked();
            }
            catch(Exception ex)
            {
                NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("ProcessEnded: {0}", ex.Message));
                ended = true;
            }
        }

        private void ClearProcessEndedUI() {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { ClearProcessEndedUI(); }));
                return;
            }
            this.panelControlRecords.Visible = false;
        }

        /// <summary>
        /// Resets per-run state on the UI thread. A lastRecordIndex of -1 hides the last-record
        /// labels and 0 shows "0". That visibility later decides whether GetStationSupportedSteps
        /// trims the step list.
        /// </summary>
        public virtual void NotifyEncodingProcessStarted(String processId, String name, Int64 lastRecordIndex)
        {            
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { NotifyEncodingProcessStarted(processId, name, lastRecordIndex); }));
                return;
            }
            this.isFirstRecord = true;
            ended = false;
            this.lblLastRecordValue.Text = lastRecordIndex.ToString();
            this.lblLastRecord.Visible = this.lblLastRecordValue.Visible = lastRecordIndex >= 0;            
        }

        public virtual void NotifyEncodingProcessEnded()
        {
            // With HideOnClose the whole method re-runs on the UI thread and hides the parent form
            // first. Without it, it runs on the caller's thread.
            if (HideOnClose)
            {
                if (InvokeRequired)
                {
                    this.Invoke(new Action(() => { NotifyEncodingProcessEnded(); }));
                    return;
                }
                this.ParentForm.Visible = false;
            }
            // A controller error is logged, but ProcessEnded still runs so that the view is always
            // reset.
            try
            {
                this.WorkController.EncodingProcessEnded();
            }
            catch (Exception ex)
            {
                NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("NotifyEncodingProcessEnded: {0}", ex.Message));
            }
            ProcessEnded();
        }

        public virtual void NotifyEncodingProcessCanceled()
        {
            if (HideOnClose)
            {
                if (InvokeRequired)
                {
                    this.Invoke(new Action(() => { NotifyEncodingProcessCanceled(); }));
                    return;
                }
                this.ParentForm.Visible = false;
            }
            try
            {
                this.WorkController.EncodingProcessCanceled();
            }
            catch (Exception ex)
            {
                NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("NotifyEncodingProcessCanceled: {0}", ex.Message));
            }
            ProcessEnded();
        }

        public virtual void NotifyEncodingMessageNotified(EncodingStateView step, EncodingMessageType msgType, String message)
        {
            AddEvent(step, msgType, message);
        }

        /// <summary>
        /// Unlike NotifyEncodingMessageNotified, record messages are also forwarded to the
        /// controller.
        /// </summary>
        public virtual void NotifyEncodingRecordMessageNotified(EncodingStateView step, EncodingMessageType msgType, String message)
        {
            AddEvent(step, msgType, message);
            this.WorkController.NotifyEncodingRecordMessageNotified(step, msgType, message);
        }

        /// <summary>
        /// Runs on the UI thread. It shows the form again when HideOnClose is set, re-enables
        /// events, and refreshes the index and local preview for the new record.
        /// </summary>
        public virtual void CurrentRecordChanged(Int64 recordIndex)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => { CurrentRecordChanged(recordIndex); }));
                return;
            }
            if (HideOnClose)
            {
                ShowInstance();
            }
            ended = false;
            if (isFirstRecord)
            {
                this.cardRecordControl.Clear();
                this.cardRecordControl.Visible = true;
                isFirstRecord = false;
            }
            this.lblCurrentIndex.Text = recordIndex.ToString();
            cardRecordControl.SetEditable(false);
            PreviewCard(CardPictureType.Local, null, null);
            if (SharedConfig.EnsureUIIsVisibleOnRecordProcessing)
            {
                // The form is brought forward if it is not an IEncodingProcessViewForm, or if it
                // is one that has an owner. Setting TopMost true then false raises the window
                // without leaving it pinned on top.
                Boolean isxtraform = true;
                IEncodingProcessViewForm pview = this.ParentForm as IEncodingProcessViewForm;
                if (pview != null)
                {
                    isxtraform = pview.FormOwner != null;
                }
                if (isxtraform && this.Parent!=null)
                {
                    this.Parent.Show();
                    this.Parent.Focus();
                    this.Parent.BringToFront();
                    if (this.ParentForm != null)
                    {
                        this.ParentForm.Visible = true;
                        if (!this.ParentForm.TopMost)
                        {
                            this.ParentForm.TopMost = true;
                            this.ParentForm.TopMost = false;
                        }
                    }
                }
            }
            try
            {
                this.WorkController.NotifyCurrentRecordChanged(recordIndex);
            }
            catch (Exception ex)
            {
                NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("CurrentRecordChanged: {0}", ex.Message));
            }
        }

        public virtual void SetCurrentRecordField(string fieldname, object value, ulong maxValue, bool isReadOnly, String editor, String displayName)
        {
            this.cardRecordControl.SetCurrentRecordField(fieldname, value, maxValue, isReadOnly, editor,displayName);
        }

        /// <summary>
        /// Reads from the controller's field container, not from the editor. An unknown field name
        /// gives null.
        /// </summary>
        public virtual object GetCurrentRecordFieldValue(string fieldname)
        {
            object resp=null;
            if (this.WorkController.FieldContainer.ContainsKey(fieldname))
            {
                resp = this.WorkController.FieldContainer[fieldname];
            }
            return resp;
        }

        public virtual Boolean AskCancelProcess()
        {
            if (InvokeRequired)
            {
                // Invoke returns the dialog result to the engine thread. A Yes also releases any
                // pending user interaction wait.
                return (Boolean)Invoke(new Func<bool>(() => { return AskCancelProcess(); }));
            }
            Boolean resp = DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.CancelProcessQuestion, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            if (resp)
            {
                HideUserInteraction();
            }
            return resp;
        }

        public virtual void SetUIAccess(bool canControlRecords, bool canControlTasks, bool canControlServer)
        {
            this.canControlRecords = canControlRecords;
            ShowUIAccess();
        }

        private void ShowUIAccess()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => { ShowUIAccess(); }));
                return;
            }
            this.panelControlRecords.Visible = canControlRecords;
        }

        /// <summary>
        /// Blocks the calling engine thread until HideUserInteraction sets the handle, polling in
        /// 500 ms slices. ShowUserInteraction runs synchronously and resets the handle first, so an
        /// earlier Set cannot let the wait pass at once.
        /// </summary>
        public virtual void UserInteractionAsked()
        {
            ShowUserInteraction();
            do
            {
            } while (!interactionWait.WaitOne(500));
        }

        protected void ShowUserInteraction()
        {
            // Switches to editing layout: the record editor becomes editable and shows the save
            // button, while the event view and record controls are hidden until
            // HideUserInteraction.
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => { ShowUserInteraction(); }));
                return;
            }
            interactionWait.Reset();
            cardRecordControl.SetEditable(true);
            panelRecordButtons.Visible = true;
            panelControlRecords.Visible = false;
            panelEncodingView.Visible = false;            
            cardRecordControl.Focus();
        }

        /// <summary>
        /// Without record control the answer is always Retry, with no dialog. With it, any earlier
        /// dialog is closed, then Cancel or Abort map to Cancel, Retry maps to Retry, and any other
        /// result maps to Skip. The dialog is shown on the calling thread without marshalling.
        /// </summary>
        public virtual UserInteractionResponse CardErrorUserInteractionAsked(string message)
        {            
            UserInteractionResponse resp = UserInteractionResponse.Skip;
            if (canControlRecords)
            {
                CloseUIAsked();
                uiAsked = new EncodingRecordErrorForm(message);
                DialogResult res = uiAsked.ShowDialog();
                switch (res)
                {
                    case DialogResult.Cancel:
                    case DialogResult.Abort:
                        resp = UserInteractionResponse.Cancel;
                        break;
                    case DialogResult.Retry:
                        resp = UserInteractionResponse.Retry;
                        break;
                    default:
                        resp = UserInteractionResponse.Skip;
                        break;
                }
                uiAsked = null;
            }
            else
            {
                resp = UserInteractionResponse.Retry;
            }
            return resp;
        }

        private void CloseUIAsked()
        {
            if (this.uiAsked != null)
            {
                // The dialog may run on a different thread from this control, so the close is
                // marshalled onto the dialog's own thread. A Cancel result makes the waiting
                // caller answer Cancel.
                if(this.uiAsked.InvokeRequired)
                {
                    this.uiAsked.Invoke(new Action(() => { CloseUIAsked(); }));
                    return;                    
                }
                if (!this.uiAsked.IsDisposed)
                {
                    this.uiAsked.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.uiAsked.Close();
                }
            }
        }

        [Browsable(true)]
        [Bindable(true)]
        public virtual Boolean ViewDetails 
        {
            get { return viewDetails; }
            // False gives a compact view: details are hidden, the state panel fills the control,
            // and the last-event text grows from 10 to 24 points.
            set { viewDetails=value;
            this.panelRecordConfig.Visible = value;
            this.gridEvents.Visible = value;
            this.panelExport.Visible = value;
            this.panelState.Dock = value ? DockStyle.Top: DockStyle.Fill;
            this.panelEncodingView.Dock = value ? DockStyle.Left : DockStyle.Fill;
            lblLastEvent.Font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), value ? 10 : 24, System.Drawing.FontStyle.Regular);
            }
        }

        [Browsable(true)]
        [Bindable(true)]
        public Boolean HideOnClose 
        { 
            get;set;
        }

        public void ForceHide()
        {
            forceHided = true;
        }

        /// <summary>
        /// Shows the parent form only once the control has a window handle and ForceHide has not
        /// been called.
        /// </summary>
        public void ShowInstance()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => { ShowInstance(); }));
                return;
            }
            if (this.IsHandleCreated && !forceHided)
             {
                if (!this.ParentForm.Visible)
                {
                    this.ParentForm.Visible = true;
                }
             }
        }

        #endregion
        #region IEncodingProcessView Members
        
        public virtual void SetEncodingProcessConfiguration(DataWriterReaderLib.Printing.PrintingEngineConfig printingEngineConfig, String cardType)
        {
            // Re-applies record control visibility and re-enables the step choice dialog before
            // the controller prepares the work. Without a configured printing engine or printing
            // software, the large preview is turned off.
            try
            {
                ShowUIAccess();
                this.dontAskUserNextStepAgain = false;
                this.WorkController.PrepareWork(SharedConfig, printingEngineConfig, cardType);
                if (printingEngineConfig == null || String.IsNullOrEmpty(this.SharedConfig.Print.PrintingSoftware) || printingEngineConfig.IsConfigured() == false)
                {
                    LargeCardPreview(false);
                }
            }
            catch (Exception ex)
            {
                // The inner exception message is appended when present. The controller is then
                // asked to quit, since the work could not be prepared.
                this.AddEvent(EncodingStateView.None, EncodingMessageType.Error, String.Format("SetEncodingProcessConfiguration: {0}\n{1}", ex.Message, ex.InnerException != null ? ex.InnerException.Message : String.Empty));
                this.WorkController.TryQuit(true);
            }
        }

        public virtual DataWriterReaderLib.Printing.PrintingEngineConfig GetEncodingProcessConfiguration()
        {
            return this.WorkController.PrintingEngineConfig;
        }

        public virtual void NotifyWaitInsertion(StepType step) 
        {
            // Releases any pending user interaction before the controller starts waiting for a
            // card.
            HideUserInteraction();
            try
            {
                this.WorkController.NotifyWaitInsertion(step);
            }
            catch (Exception ex)
            {
                this.NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("NotifyWaitInsertion: {0}", ex.Message));
            }
        }

        public virtual void NotifyWaitRemoval(StepType step) 
        {
            try
            {
                this.WorkController.NotifyWaitRemoval(step);
            }
            catch (Exception ex)
            {
                this.NotifyEncodingMessageNotified(EncodingStateView.None, EncodingMessageType.Error, String.Format("NotifyWaitRemoval: {0}", ex.Message));
            }
        }

        public virtual void NotifyBeginRecordCreationStep(StepType step)
        {
            this.WorkController.NotifyBeginRecordCreationStep(step);
        }

        public virtual void NotifyEndRecordCreationStep(StepType step, StepState state)
        {
            // When ReadId is meant to use the configured RFID driver, a successful RFID read also
            // marks ReadId as Ok for this record, so the ID is not read a second time.
            if (step == StepType.ReadRFIDTag && this.currentRecordSteps.Contains(StepType.ReadId) && this.SharedConfig.CheckReadIdIsSupported() && this.SharedConfig.ReadId.UseConfiguredRFIDDriver && state == StepState.Ok)
            {
                this.WorkController.SetCurrentRecordActionStepState(StepType.ReadId, state);
            }
        }

        /// <summary>
        /// Replaces any running client step with one for the requested type. Types without a client
        /// step, such as ReadRFIDTag, leave wcstep null and nothing runs. The end handler is
        /// attached before Apply, so a step that ends during Apply still clears the field. Any
        /// failure marks the step Failed and is logged.
        /// </summary>
        public virtual void ProcessClientCreationStep(StepType step) 
        {            
            CancelLocalWorkControllerStep();
            try
            {
                switch (step)
                {
                    case StepType.ReadId:
                        wcstep = new ReadIdWorkControllerStep(this.WorkController, this);
                        break;
                    case StepType.Print:
                        // The Print step gets the remote card sides stored by the last non-Local
                        // PreviewCard, which may be null.
                        var s = new PrintWorkControllerStep(this.WorkController, this);
                        s.Init(remoteFront, remoteBack);
                        wcstep = s;
                        break;
                    case StepType.WriteHologram:
                        wcstep = new HologramWorkControllerStep(this.WorkController, this);
                        break;
                    case StepType.Read:
                        wcstep = new ReadWorkControllerStep(this.WorkController, this);
                        break;
                    default:
                        break;
                }
                if (wcstep != null)
                {
                    wcstep.WorkControllerEnded += new EventHandler(wcstep_WorkControllerEnded);
                    wcstep.Apply(SharedConfig);
                }
            }
            catch (Exception ex)
            {
                this.WorkController.SetCurrentRecordActionStepState(step, StepState.Failed);
                NotifyEncodingMessageNotified(EncodingStateView.Failed, EncodingMessageType.Error, String.Format("ProcessClientCreationStep: {0}", ex.Message));
                
            }
        }

        void wcstep_WorkControllerEnded(object sender, EventArgs e)
        {
            wcstep = null;
        }

        public virtual String GetUnlockPassword() {
            if (InvokeRequired)
            {
                return (String)this.Invoke(new Func < String >(() => { return GetUnlockPassword(); }));
            }
            // Returns an empty string unless the password dialog closes with OK.
            String resp = String.Empty;
            LockPasswordForm form = new LockPasswordForm();
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                resp = form.GetPassword();
            }
            return resp;
        }

        /// <summary>
        /// Keeps the requested steps that the station supports, in request order, and marks the
        /// rest NotSupported. For example, request Read, Print, WriteHologram on a station
        /// supporting ReadRFIDTag and Read gives Read, while Print and WriteHologram are reported
        /// NotSupported. The caller's thread then pauses 700 ms before signalling readiness.
        /// </summary>
        public virtual void SetTaskRecordConfiguration(StepType[] steps) 
        {
            StepType[] stationSupport = GetStationSupportedSteps();
            this.currentRecordSteps = steps.Intersect(stationSupport).ToArray();
            if (this.WorkController != null)
            {
                foreach (StepType step  in steps)
                {
                    if (!stationSupport.Contains(step))
                    {
                        this.WorkController.SetCurrentRecordActionStepState(step, StepState.NotSupported);
                    }
                }               
            }
            Thread.Sleep(700);
            this.WorkController.NotifyCurrentRecordClientIsReady();
        }

        /// <summary>
        /// Runs on the UI thread and returns None for an empty list. A printer with a hologram unit
        /// removes WriteHologram when Print is offered, and ReadId using the RFID driver is dropped
        /// when ReadRFIDTag is offered. For example, Print and WriteHologram becomes just Print,
        /// which is chosen without asking unless automatic decisions are avoided.
        /// </summary>
        public virtual StepType AskUserForNextStep(StepType[] steps) 
        {
            if (InvokeRequired)
            {
                return (StepType)Invoke(new Func<StepType>(()=>{ return AskUserForNextStep(steps);}));
            }
            StepType resp = StepType.None;
            if (steps.Length > 0)
            {
                if (SharedConfig.HologramConfig.CardPrinterHasHologram && Array.IndexOf<StepType>(steps, StepType.Print) >= 0 && Array.IndexOf<StepType>(steps, StepType.WriteHologram) >= 0)
                {
                    steps = steps.Except(new StepType[] { StepType.WriteHologram }).ToArray();
                }
                if(this.SharedConfig.ReadId.UseConfiguredRFIDDriver && Array.IndexOf<StepType>(steps, StepType.ReadId) >= 0 && Array.IndexOf<StepType>(steps, StepType.ReadRFIDTag) >= 0)
                {
                    steps = steps.Except(new StepType[] { StepType.ReadId }).ToArray();
                }
                if (steps.Length == 1 && this.SharedConfig.AvoidAutomaticDecisions==false)
                {
                    resp = steps[0];
                }
                else
                {
                    // After "don't ask again", the decision is returned to the client
                    // implementation instead of showing the dialog.
                    if (this.dontAskUserNextStepAgain)
                    {
                        resp = StepType.ClientImplementation;                        
                    }
                    else
                    {
                        if (this.ParentForm != null)
                        {
                            this.ParentForm.Visible = true;
                        }
                        CreationStepChoiceForm form = new CreationStepChoiceForm(steps, canControlRecords);
                        DialogResult res = form.ShowDialog(this);
                        // OK returns the chosen step. Abort cancels the record. Any other result
                        // closes the parent form with Cancel. Both of the latter return None.
                        if (res == DialogResult.OK)
                        {
                            this.dontAskUserNextStepAgain = form.DontAskAgain;
                            resp = form.SelectedStep;
                        }
                        else if (res == DialogResult.Abort)
                        {
                            CancelRecord();
                        }
                        else
                        {
                            if (this.ParentForm != null)
                            {
                                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                this.ParentForm.Close();
                            }
                        }
                    }
                }
                
            }
            return resp;
        }


        public bool ProcessControllerLink(string taskName)
        {
            return OnProcessControllerLink(taskName);
        }

        /// <summary>
        /// With no link function, or when it throws, the result is false and the exception is
        /// logged as a failed event.
        /// </summary>
        protected bool OnProcessControllerLink(string taskName)
        {
            if (ProcessControllerLinkFct != null)
            {
                try
                {
                    return ProcessControllerLinkFct.Invoke(taskName, this.WorkController.FieldContainer, null);
                }
                catch (Exception ex)
                {
                    NotifyEncodingMessageNotified(EncodingStateView.Failed, EncodingMessageType.Error, String.Format("OnProcessControllerLink: {0}", ex.Message));
                }
            }
            return false;
        }

        /// <summary>
        /// Runs on the UI thread. The result is null when there is no printing engine or the dialog
        /// is not confirmed. The category filter comes from the engine configuration when one is
        /// set.
        /// </summary>
        public String AskPrintingTemplate(String filter)
        {
            if (InvokeRequired)
            {
                return (String)Invoke(new Func<string>(() => { return AskPrintingTemplate(filter); }));              
            }
            String resp = null;
            if (this.WorkController.PrintingEngine != null)
            {
                DataWriterReaderLib.Printing.SelectPrintingTemplateForm form = new DataWriterReaderLib.Printing.SelectPrintingTemplateForm(this.WorkController.PrintingEngine,this.WorkController.PrintingEngineConfig!=null?this.WorkController.PrintingEngineConfig.TemplateCategoryFilter:null);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    resp = form.GetSelectedTemplate();
                }
            }
            return resp;
        }

        #endregion
    }
}
