/*
 * Ties an EncodingProcess to an optional view. The Process setter detaches this controller's
 * handlers and callbacks from the previous process and attaches them to the new one. Each handler
 * forwards start, end, cancel, message and configuration events to ProcessView when one is set.
 * Record controllers are built through the SetupProcessRecord callback and get the same view cast
 * to IEncodingProcessRecordView. The static ProcessControllerLink overloads find a local task by
 * name and encode it through a LocalWorkController. They return whether encoding finished without
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using log4net;

using DataWriterSelfUILib;

using DataWriterReaderLib;

using DataWriterLib.Database;

namespace DataWriterLib.Process
{
    /// <summary>
    /// Encode controller can run EncodingProcess and set view. It implements a link to EncodingProcessRecordController
    /// </summary>
    public class EncodingProcessController
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(EncodingProcessController));

        #region Attributes
        private EncodingProcess process;
        #endregion

        public EncodingProcessController()
            : this(null)
        {

        }

        /// <summary>
        /// A null argument creates a new process, so Process is set from construction on.
        /// </summary>
        public EncodingProcessController(EncodingProcess processToUse)
        {
            if (processToUse == null)
            {
                this.Process = new EncodingProcess();
            }
            else
            {
                this.Process = processToUse;
            }
        }
        #region Properties

        /// <summary>
        /// Current process. Is created on initialization.
        /// </summary>
        public EncodingProcess Process
        {
            get
            {
                return this.process;
            }
            set
            {
                // Handlers are removed from the old process before it is replaced, so it no longer
                // calls into this controller. Removal with a new delegate works because delegates
                // compare equal by target and method.
                if (this.process != null)
                {
                    this.process.SetupProcessRecord = null;
                    this.process.UnlockPasswordAsked = null;
                    this.process.EncodingMessageNotified -= new EventHandler<EncodingEventArgs>(process_EncodingMessageNotified);
                    this.process.EncodingProcessCanceled -= new EventHandler(process_EncodingProcessCanceled);
                    this.process.EncodingProcessStarted -= new EventHandler(process_EncodingProcessStarted);
                    this.process.EncodingProcessEnded -= new EventHandler(process_EncodingProcessEnded);
                    this.process.ConfigureEncodingProcess -= new EventHandler<EncodingConfigureEventArgs>(process_ConfigureEncodingProcess);
                }
                this.process = value;
                // The two callbacks are assigned, replacing any previous ones, while the events
                // get this controller's handlers added.
                this.process.SetupProcessRecord = new Func<EncodingProcessRecord, EncodingProcessRecordController>(process_SetupProcessRecord);
                this.process.UnlockPasswordAsked = new Func<String>(process_UnlockPasswordAsked);
                this.process.EncodingMessageNotified += new EventHandler<EncodingEventArgs>(process_EncodingMessageNotified);
                this.process.EncodingProcessCanceled += new EventHandler(process_EncodingProcessCanceled);
                this.process.EncodingProcessStarted += new EventHandler(process_EncodingProcessStarted);
                this.process.EncodingProcessEnded += new EventHandler(process_EncodingProcessEnded);
                this.process.ConfigureEncodingProcess += new EventHandler<EncodingConfigureEventArgs>(process_ConfigureEncodingProcess);
            }
        }

        /// <summary>
        /// View set by SetProcessView method.
        /// </summary>
        public IEncodingProcessView ProcessView
        {
            get;
            protected set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Set view and link it with current process ;)
        /// </summary>
        /// <param name="processView"></param>
        public void SetProcessView(IEncodingProcessView processView)
        {
            // Only the property is set: every handler reads ProcessView when it runs, so the
            // process needs no rewiring.
            this.ProcessView = processView;
        }

        /// <summary>
        /// Cancel process.
        /// </summary>
        /// <param name="force">if true, the user is not required to cancel process</param>
        /// <returns>True if process was canceled</returns>
        public bool CancelProcess(Boolean force=false)
        {
            // With a view, the result stays false when the process is already canceled or ended.
            Boolean result=false;
            if (this.ProcessView != null)
            {
                // The user is asked only while the process is still running and force is false;
                // the process is canceled when forced or when the user confirms.
                if (!this.Process.IsCanceled && !this.Process.IsEnded)
                {
                    result = force || this.ProcessView.AskCancelProcess();
                    if (result)
                    {
                        process.Cancel();
                    }
                }
            }
            else
            {
                // Without a view, nobody can be asked, so a process still running is canceled at
                // once and true is returned.
                if (!this.Process.IsCanceled && !this.Process.IsEnded)
                {
                    process.Cancel();
                }
                result = true;
            }
            return result;
        }
        #endregion

        #region Process events callback

        /// <summary>
        /// Each process record gets its own controller. The cast yields null when there is no view
        /// or the view does not implement IEncodingProcessRecordView.
        /// </summary>
        EncodingProcessRecordController process_SetupProcessRecord(EncodingProcessRecord processRecord)
        {
            EncodingProcessRecordController rpc = new EncodingProcessRecordController(processRecord);
            rpc.SetRecordProcesView(this.ProcessView as IEncodingProcessRecordView);
            return rpc;
        }

        /// <summary>
        /// Without a view, an empty string is returned as the password.
        /// </summary>
        string process_UnlockPasswordAsked()
        {
            log.Info("GetUnlockPassword asked.");
            if (this.ProcessView != null)
            {
                return this.ProcessView.GetUnlockPassword();
            }
            return String.Empty;
        }

        void process_EncodingProcessStarted(object sender, EventArgs e)
        {
            log.Info("NotifyEncodingProcessStarted asked.");
            EncodingTask task = this.Process.CurrentTask;
            // Without a current task nothing is sent to the view.
            if (task != null)
            {
                // A start index of -1 is sent when nothing better is found, including for tasks
                // with unlimited records and no token.
                Int32 startIndex = -1;
                if (!String.IsNullOrEmpty(this.Process.Token))
                {
                    // With a token, the start index is the highest Index among the records
                    // carrying that token; records 3, 7 and 5 give 7.
                    var startRecords = DbLayerQueryFactory.GetInstance(true).CreateTaskRecordQueryDb().GetRecordsByToken(this.Process.Token).OrderByDescending(r => r.Index);
                    // When no record matches, startIndex stays -1.
                    if (startRecords != null && startRecords.Count() > 0)
                    {
                        startIndex = startRecords.First().Index;
                    }
                }
                else if (!task.HasUnlimitedRecords)
                {
                    startIndex = task.GetAccurateRecommendedStartIndex(false);
                }
                if (this.ProcessView != null)
                {
                    this.ProcessView.NotifyEncodingProcessStarted(this.Process.UniqueId, task.Name, startIndex);
                }
            }
        }

        void process_EncodingProcessEnded(object sender, EventArgs e)
        {
            log.Info("NotifyEncodingProcessEnded asked.");
            if (this.ProcessView != null)
            {
                this.ProcessView.NotifyEncodingProcessEnded();
            }
        }

        void process_EncodingProcessCanceled(object sender, EventArgs e)
        {
            log.Info("NotifyEncodingProcessCanceled asked.");
            if (this.ProcessView != null)
            {
                this.ProcessView.NotifyEncodingProcessCanceled();
            }
        }

        void process_EncodingMessageNotified(object sender, EncodingEventArgs e)
        {
            log.Info("NotifyEncodingMessageNotified asked.");
            if (this.ProcessView != null)
            {
                this.ProcessView.NotifyEncodingMessageNotified(e.State, e.MsgType, e.Message);
            }
            // With ThrowOnError, an error-state message is still shown on the view first. It is
            // then thrown out of this handler to the code that raised the event.
            if (Process.ThrowOnError && e.State == EncodingStateView.Error)
            {
                throw new Exception(e.Message);
            }
        }

        void process_ConfigureEncodingProcess(object sender, EncodingConfigureEventArgs e)
        {
            log.Info("ConfigureEncodingProcess asked.");
            if (this.ProcessView != null)
            {
                // The printing engine configuration and card type from the event are passed on
                // unchanged.
                this.ProcessView.SetEncodingProcessConfiguration(e.PrintingEngineConfig, e.CardType);
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Create an encoding process to encode local task (work controller link design.)
        /// </summary>
        /// <param name="device">Device to use to encode</param>
        /// <param name="taskName">Name of local task to open (LOCAL:OPEN)</param>
        /// <param name="kvfields">Fields to set in task record (sers fields values.)</param>
        /// <returns>True if process end with success, otherwise false.</returns>
        public static Boolean ProcessControllerLink(IEncodingDevice device, String taskName, IDictionary<String, Object> kvfields, IEncodingProcessViewForm viewForm = null)
        {
            // A single device is wrapped in a one-item list and handled by the list overload.
            return ProcessControllerLink(new List<IEncodingDevice> { device }, taskName, kvfields, viewForm);
        }

        public static Boolean ProcessControllerLink(List<IEncodingDevice> devices, String taskName, IDictionary<String, Object> kvfields, IEncodingProcessViewForm viewForm = null)
        {
            Boolean result = false;
            // FormatTaskName turns the task name and fields into candidate names. The first
            // candidate found in the database is encoded and the rest are skipped; if none is
            // found, the result is false.
            String[] names = WorkControllerLink.FormatTaskName(taskName, kvfields);
            IEncodingTaskQueryDb taskQueryDb = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb();
            foreach (String name in names)
            {
                EncodingTask task = taskQueryDb.GetEncodingTaskByName(name);
                if (task != null)
                {
                    result = ProcessControllerLink(devices, task, kvfields, viewForm);
                    break;
                }
                else
                {
                    log.Warn(String.Format("Cannot found local task `{0}`.", taskName));
                }
            }
            return result;
        }

        public static Boolean ProcessControllerLink(List<IEncodingDevice> devices, EncodingTask task, IDictionary<String, Object> kvfields, IEncodingProcessViewForm viewForm = null)
        {
            Boolean result = false;
            // A null task returns false without creating a work controller.
            if (task != null)
            {
                LocalWorkController lwc = new LocalWorkController();
                // Exceptions from Init and Authenticate are outside the try, so they reach the
                // caller instead of becoming false.
                lwc.Init(true, devices);
                if (viewForm != null)
                {
                    lwc.SetView(viewForm);
                }
                lwc.Authenticate();
                try
                {
                    // Any exception while encoding is logged, shown on the form's view when there
                    // is one, and turned into a false result.
                    lwc.EncodeOnCard(task.Identifier, kvfields);
                    result = true;
                }
                catch (Exception ex)
                {
                    log.Error("Work controller link error.", ex);
                    if (viewForm != null && viewForm.View != null)
                    {
                        viewForm.View.NotifyEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, ex.Message);
                    }
                    result = false;
                }
            }
            return result;
        }
        #endregion
    }
}
