using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Threading;

using DataWriterSelfUILib;
using DataWriterUILib;
using DataWriterLib.Process;
using DataWriterStationLib;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterReaderLib;
using DataWriterEntryPointLib;
using EncodeRunMode = DataWriterLib.RunMode;

namespace DataWriterSDK
{
    /// <summary>
    /// 
    /// </summary>
    public class Encode
    {
        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <value>
        /// The controller.
        /// </value>
        public WorkController Controller { get; private set; }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public IEncodingProcessViewForm View { get; private set; }

        /// <summary>
        /// When true, the encoding form opens modeless with Show. When false, ShowDialog blocks
        /// until the form closes.
        /// </summary>
        readonly bool async;

        /// <summary>
        /// Initializes a new instance of the <see cref="Encode"/> class.
        /// </summary>
        /// <param name="showGUI">if set to <c>true</c> [show GUI].</param>
        /// <param name="async">if set to <c>true</c> [async].</param>
        public Encode(bool showGUI = true, bool async = true)
        {
            this.async = async;
            CreateWorkController(showGUI);
        }

        /// <summary>
        /// Creates the work controller.
        /// </summary>
        /// <param name="gui">if set to <c>true</c> [gui].</param>
        private void CreateWorkController(bool gui = true)
        {
            // PreferedRunMode is tested as a flag set: if the Station bit is present, station mode
            // is used whatever other bits are set.
            if ((DWConfiguration.GetSingletonInstance().PreferedRunMode & EncodeRunMode.Station) == EncodeRunMode.Station)
            {
                DWStationConfiguration config = DWStationConfiguration.GetSingletonInstance();
                // On first use, the default station configuration is written, so a file exists
                // from then on.
                if (!DWStationConfiguration.IsConfigurationExist())
                    config.SaveToFile();
                Controller = new StationWorkController(config.Server, config.ClientLocal);
            }
            else
            {
                Controller = new LocalWorkController();
                // Only the local controller copies its authenticated user into the UI session.
                Controller.Authenticated += (EventHandler)((e, u) =>
                    {
                        // temporary solution for `dataarchive` authentication method.
                        // masking all methods authentication to set user(behavior)
                        LocalWorkController wc = Controller as LocalWorkController;
                        if (wc != null)
                            UISession.GetSingleton().User = wc.AuthenticatedUser;
                    });
            }

            // create authentication UI form.
            // be sure AuthenticationForm was created after WorkController
            // because AuthenticationForm will request configuration from WorkController
            // and wait to receive.
            // In UI sequential does not guarantee
            EncodingProcessWorkControllerForm form = new EncodingProcessWorkControllerForm(gui);
            form.EncodingProcessControl.HideOnClose = false;
            View = form;

            // set controller to view
            Controller.SetView(View);
            // The controller and the view each hold a reference to the other, so both links are
            // set before Init runs.
            View.SetWorkController(Controller);
        }

        /// <summary>
        /// Inits the specified show GUI.
        /// </summary>
        /// <param name="showGUI">if set to <c>true</c> [show GUI].</param>
        /// <exception cref="System.UnauthorizedAccessException"></exception>
        public void Init(bool showGUI = true)
        {
            UISession uiSession = UISession.GetSingleton();

            // controller.init(true), because controller need to get assigned tasks
            // assigned printer
            Controller.Init(true);

            // Subscribed before Authenticate, so a ready signal raised during that call is not
            // missed.
            ManualResetEvent waitAuthInit = new ManualResetEvent(false);
            EventHandler authReadyEvhandler = (e, u) => waitAuthInit.Set();
            Controller.AuthenticatedAndReady += authReadyEvhandler;

            // trigger authentication immediately
            Controller.Authenticate();

            // This stays true when already authenticated or when showGUI is false. An
            // unauthenticated session without GUI therefore passes Init, and the later start
            // methods throw in CheckIsAuthenticated instead.
            bool authenResult = true;
            if (!Controller.IsAuthenticated())
            {
                // show authentication interactive form
                if (showGUI)
                {
                    AuthenticationForm authenForm = new AuthenticationForm() { AuthenticationMethod = Controller };
                    authenResult = authenForm.ShowDialog() == DialogResult.OK;
                }
            }
            if (!authenResult)
                throw new UnauthorizedAccessException(DataWriterSDK.Properties.Resources.AuthenticationRequired);

            // wait until authenticated and ready
            waitAuthInit.WaitOne(5000);
            // Init goes on after the ready signal or after 5000 ms, whichever comes first. The
            // handler is removed either way.
            Controller.AuthenticatedAndReady -= authReadyEvhandler;
        }

        /// <summary>
        /// Uns the initialize.
        /// </summary>
        public void UnInit()
        {
            Controller.TryQuit(false);
        }

        /// <summary>
        /// Starts the task.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <exception cref="System.Exception"></exception>
        public void StartTask(long taskId = 1)
        {
            // The licence is checked before authentication, so an unlicensed call throws Exception
            // even when nobody is signed in.
            if (DataWriterLicenseHelper.License == null)
                throw new Exception(DataWriterSDK.Properties.Resources.InvalidLicense);

            // require authentication
            this.CheckIsAuthenticated();
            if (View != null && View.FormOwner != null)
            {
                // The job starts from the form's Load event, so it runs only once the form is
                // shown. In the modal case this method returns only after the form closes.
                if (View.FormOwner.Visible)
                    Controller.StartTask(taskId);
                else
                {
                    EventHandler onLoad = null;
                    onLoad = (e, u) =>
                    {
                        View.FormOwner.Load -= onLoad;
                        Controller.StartTask(taskId);
                    };
                    View.FormOwner.Load += onLoad;
                }

                if (async)
                    View.FormOwner.Show();
                else
                    View.FormOwner.ShowDialog();
            }
            else
                Controller.StartTask(taskId);
        }

        /// <summary>
        /// Starts the task.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <exception cref="System.Exception"></exception>
        public void StartTask(string taskName)
        {
            if (DataWriterLicenseHelper.License == null)
                throw new Exception(DataWriterSDK.Properties.Resources.InvalidLicense);

            // A null or empty name does nothing after the licence check. No authentication check
            // is made and no form is shown.
            if (!string.IsNullOrEmpty(taskName))
            {
                // require authentication
                this.CheckIsAuthenticated();
                if (View != null && View.FormOwner != null)
                {
                    if (View.FormOwner.Visible)
                        Controller.StartTask(taskName);
                    else
                    {
                        EventHandler onLoad = null;
                        onLoad = (e, u) =>
                        {
                            View.FormOwner.Load -= onLoad;
                            Controller.StartTask(taskName);
                        };
                        View.FormOwner.Load += onLoad;
                    }

                    if (async)
                        View.FormOwner.Show();
                    else
                        View.FormOwner.ShowDialog();
                }
                else
                    Controller.StartTask(taskName);
            }
        }

        /// <summary>
        /// Starts the token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <exception cref="System.Exception"></exception>
        public void StartToken(string token)
        {
            if (DataWriterLicenseHelper.License == null)
                throw new Exception(DataWriterSDK.Properties.Resources.InvalidLicense);

            // require authentication
            this.CheckIsAuthenticated();
            if (View != null && View.FormOwner != null)
            {
                // The token is passed on as given, with no empty check as there is for a task
                // name.
                View.FormOwner.Load += (e, u) => Controller.StartToken(token);
                if (async)
                    View.FormOwner.Show();
                else
                    View.FormOwner.ShowDialog();
            }
            else
                Controller.StartToken(token);
        }

        /// <summary>
        /// Encodes the on card.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="applyFieldValues">The apply field values.</param>
        public void EncodeOnCard(string taskName, IDictionary<string, object> applyFieldValues)
        {
            // EncodeOnCard maps to EncodeMode, and EncodeSingleCard maps to CardAssignMode.
            EncodeCardProc(taskName, applyFieldValues, EncodeType.EncodeMode);
        }

        /// <summary>
        /// Encodes the single card.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="applyFieldValues">The apply field values.</param>
        public void EncodeSingleCard(string taskName, IDictionary<string, object> applyFieldValues)
        {

            EncodeCardProc(taskName, applyFieldValues, EncodeType.CardAssignMode);
        }

        /// <summary>
        /// Encodes the on card.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="applyFieldValues">The apply field values.</param>
        public void EncodeOnCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            EncodeCardProc(taskId, applyFieldValues, EncodeType.EncodeMode);
        }

        /// <summary>
        /// Encodes the single card.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="applyFieldValues">The apply field values.</param>
        public void EncodeSingleCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            EncodeCardProc(taskId, applyFieldValues, EncodeType.CardAssignMode);
        }


        /// <summary>
        /// Encodes the card proc.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="applyFieldValues">The apply field values.</param>
        /// <param name="encodeType">Type of the encode.</param>
        /// <exception cref="System.Exception"></exception>
        private void EncodeCardProc(object task, IDictionary<string, object> applyFieldValues, EncodeType encodeType)
        {
            if (DataWriterLicenseHelper.License == null)
                throw new Exception(DataWriterSDK.Properties.Resources.InvalidLicense);

            // Only a boxed long that is above zero selects the id overload. For example, 42L gives
            // taskId 42 and goes by id. "Staff" gives 0 and goes by name. 0L also goes by name,
            // with the text "0".
            long taskId = 0;
            // A null task throws NullReferenceException here, unlike StartTask(string), which
            // ignores a null name.
            string taskName = task.ToString();
            if (task is long)
                taskId = (long) task;
        
            this.CheckIsAuthenticated();

            if (View != null && View.FormOwner != null)
            {
                // This dispatch repeats the no-form branch below, and the two must stay in step.
                View.FormOwner.Load += (e, u) =>
                {
                    if (encodeType == EncodeType.EncodeMode)
                    {
                        // An id of zero or less falls back to the name built from task.ToString().
                        if (taskId > 0)
                            Controller.EncodeOnCard(taskId, applyFieldValues);
                        else
                            Controller.EncodeOnCard(taskName, applyFieldValues);
                    }
                    else if (encodeType == EncodeType.CardAssignMode)
                    {
                        if (taskId > 0)
                            Controller.EncodeSingleCard(taskId, applyFieldValues);
                        else
                            Controller.EncodeSingleCard(taskName, applyFieldValues);
                    }
                };

                if (async)
                    View.FormOwner.Show();
                else
                    View.FormOwner.ShowDialog();
            }
            else
            {
                if (encodeType == EncodeType.EncodeMode)
                {
                    if (taskId > 0)
                        Controller.EncodeOnCard(taskId, applyFieldValues);
                    else
                        Controller.EncodeOnCard(taskName, applyFieldValues);
                }
                else if (encodeType == EncodeType.CardAssignMode)
                {
                    if (taskId > 0)
                        Controller.EncodeSingleCard(taskId, applyFieldValues);
                    else
                        Controller.EncodeSingleCard(taskName, applyFieldValues);
                }
            }
        }

        /// <summary>
        /// Checks the is authenticated.
        /// </summary>
        /// <exception cref="System.UnauthorizedAccessException">Authentication is required.</exception>
        private void CheckIsAuthenticated()
        {
            if (!Controller.IsAuthenticated())
                throw new UnauthorizedAccessException("Authentication is required.");
        }
    }
}
