/*
 * Runs encoding in the same process. Init creates an EncodingProcessController over either the
 * configured readers or the supplied devices, Authenticate resolves a user from the Windows
 * identity or from an API key, and the StartTask and EncodeOnCard methods look tasks up in the
 * database and hand them to the process. The static DefaultUser is shared by every instance and
 * also scopes GetTasks and GetTemplateFieldsNames. The record, start and encode methods
 * dereference EncodingProcessController, so Init must run first. The process end and cancel events
 * set encodingSuccess and raise OnTaskStopped, and TryQuit reads encodingSuccess to decide whether
 * it must cancel first.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Principal;
using System.Xml.Serialization;
using CommonLib.Queue;
using DataWriter.DbLayer;
using DataWriterLib.Database;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataWriterLib.Process
{
    [DataContract]
    [Table("LocalWorkControllers")]
    public class LocalWorkController : WorkController
    {
        /// <summary>
        /// Static and shared across instances. Once it is set, Authenticate skips
        /// auto-authentication, and GetTasks and GetTemplateFieldsNames filter by this user.
        /// </summary>
        public static User DefaultUser;

        /// <summary>
        /// Set only by the process-ended handler; it lets TryQuit quit without cancelling.
        /// </summary>
        private bool encodingSuccess;

        /// <summary>
        /// Stored by SetView and reapplied in Authenticate, so the view receives the user's access
        /// rights.
        /// </summary>
        private IEncodingProcessViewForm viewForm;

        [DataMember]
        public int UnusedField2 {get; set;}

        [XmlIgnore]
        [NotMapped]
        public EncodingProcessController EncodingProcessController { get; private set; }

        [XmlIgnore]
        [NotMapped]
        public User AuthenticatedUser { get; set; }

        public override void Init(bool sync = false, List<IEncodingDevice> localDevices = null)
        {
            // Each call replaces the controller; the handlers attached below are bound to the new
            // process only.
            EncodingProcessController = new EncodingProcessController();
            // Without explicit devices, the process initializes its configured readers. With
            // devices, the list is used as given and ThrowOnError is turned on.
            if (localDevices == null)
            {
                EncodingProcessController.Process.InitWithConfiguredReaders(false);
            }
            else
            {
                EncodingProcessController.Process.EncodingDevices = localDevices;
                EncodingProcessController.Process.ThrowOnError = true;
            }
            // Wraps any existing setup function. That function still runs first and its result is
            // returned, but each record's card-error prompt is then replaced by an automatic
            // Cancel, so no user is asked.
            Func<EncodingProcessRecord, EncodingProcessRecordController> setupFct = EncodingProcessController.Process.SetupProcessRecord;
            EncodingProcessController.Process.SetupProcessRecord = processRecord =>
            {
                var c = setupFct != null ? setupFct(processRecord) : null;
                processRecord.CardErrorUserInteractionAsked = (a, b) => UserInteractionResponse.Cancel;
                return c;
            };
            // Both events lead to OnTaskStopped; only the ended event marks success.
            EncodingProcessController.Process.EncodingProcessEnded += process_EncodingProcessEnded;
            EncodingProcessController.Process.EncodingProcessCanceled += Process_EncodingProcessCanceled;
        }

        /// <summary>
        /// Adopts an existing controller without the setup wrapper or the end and cancel handlers,
        /// so with this overload encodingSuccess stays false and TryQuit always cancels first.
        /// </summary>
        public virtual void Init(EncodingProcessController processController)
        {
            EncodingProcessController = processController;
        }

        public static void SetDefaultUser(User user)
        {
            DefaultUser = user;
        }

        public override bool Authenticate()
        {
            // Auto-authentication runs only while DefaultUser is null. Its result, including the
            // API-key fallback, is cached in the static field for all instances.
            if (DefaultUser == null)
            {
                DefaultUser = AutoAuthenticate(true);
            }
            if (DefaultUser != null)
            {
                AuthenticatedUser = DefaultUser;
                // Pushes UI access again now that AuthenticatedUser is set; with no stored view
                // this does nothing.
                SetView(viewForm);
                OnAuthenticated();
                OnAuthenticatedAndReady();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches the current Windows account to a database user flagged for integrated
        /// authentication, then, if asked, falls back to a user looked up by API key. Returns null
        /// when neither finds a user.
        /// </summary>
        public static User AutoAuthenticate(bool useApiKey = false)
        {
            var user = WindowsIdentity.GetCurrent();
            var c = DWConfiguration.GetSingletonInstance();
            var uGroupQuery = DbLayerQueryFactory.GetSingletonInstance().CreateUserGroupQueryDb();
            User localUser = null;
            // Guest and unauthenticated Windows accounts skip the Windows match.
            if (!user.IsGuest && user.IsAuthenticated)
            {
                var wDomain = c.WindowsDomain;
                var isLocal = false;
                var userName = string.Empty;

                var sp = user.Name.Split('\\');
                // A name without a backslash counts as local only when the configured domain is
                // "." or equals the machine name, ignoring case. For example, with domain "." the
                // name "OPERATOR" gives "operator".
                if (sp.Length == 1)
                {
                    isLocal = wDomain == "." || (wDomain != null && wDomain.ToUpper() == Environment.MachineName.ToUpper());
                    userName = sp[0].ToLower();
                }
                else if (sp.Length == 2)
                {
                    // For DOMAIN\name, the prefix must equal the configured domain, ignoring case.
                    // For example, configured "corp" and "CORP\Scanner" give "scanner". Any other
                    // number of segments leaves isLocal false.
                    isLocal = wDomain != null && sp[0].ToUpper() == wDomain.ToUpper();
                    userName = sp[1].ToLower();
                }
                if (isLocal)
                {
                    // The lowercased name is compared case-sensitively with Username, so a stored
                    // name containing capitals never matches.
                    localUser =
                        uGroupQuery.GetAllUsers().Where(
                            u => u.Username == userName && u.UseIntegratedAuthentication).FirstOrDefault();
                }
            }

            // The API-key fallback applies only when it is requested and no Windows match was
            // found.
            if (localUser == null && useApiKey)
            {
                Guid apiKey;
                var apiKeyC = c.DefaultAPIKey;
                if (!string.IsNullOrEmpty(apiKeyC))
                {
                    // A malformed configured key ends the lookup with null; no other key is tried.
                    if (!Guid.TryParse(c.DefaultAPIKey, out apiKey))
                    {
                        log.Warn("Default API Key bad format.");
                        return null;
                    }
                }
                else
                {
                    apiKey = new Guid("00000000-0000-0000-0000-000000000000");
                }
                localUser = uGroupQuery.GetUser(apiKey);
            }
            return localUser;
        }

        public override bool IsAuthenticated()
        {
            return AuthenticatedUser != null;
        }

        /// <summary>
        /// Stores the view even when it is null. Wiring it to the process and pushing UI access
        /// happen only once both the controller and the view exist, so a call before Init just
        /// records the view.
        /// </summary>
        public override void SetView(IEncodingProcessViewForm viewForm)
        {
            this.viewForm = viewForm;
            if (EncodingProcessController != null && viewForm != null)
            {
                EncodingProcessController.SetProcessView(viewForm.View);
                viewForm.SetWorkController(this);
                EncodingProcessController.ProcessView.SetUIAccess(
                    CanControlRecords(), CanControlTasks(), CanAdministrate());
            }
        }

        public override void CancelCurrentRecord()
        {
            // These record operations have no null check and require Init first.
            EncodingProcessController.Process.CancelCurrentRecord();
        }

        public override void SkipCurrentRecord()
        {
            EncodingProcessController.Process.SkipCurrentRecord();
        }

        public override void NotifyCurrentRecordClientIsReady()
        {
            EncodingProcessController.Process.NotifyCurrentRecordClientIsReady();
        }

        protected override void SetCurrentRecordActionStepStateImpl(StepType step, StepState state)
        {
            EncodingProcessController.Process.SetCurrentRecordActionStepState(step, state);
        }

        public override bool CanAdministrate()
        {
            // Each permission check is false while no user is authenticated.
            return AuthenticatedUser != null && AuthenticatedUser.CanAdministrate();
        }

        public override bool CanControlTasks()
        {
            return AuthenticatedUser != null && AuthenticatedUser.CanControlTasks();
        }

        public override bool CanControlRecords()
        {
            return AuthenticatedUser != null && AuthenticatedUser.CanControlRecords();
        }

        /// <summary>
        /// Start the encode process.
        /// </summary>
        public override void StartTask(long taskId)
        {
            StartEncode(taskId);
        }

        /// <summary>
        /// Start the encode process.
        /// </summary>
        public override void StartTask(string taskName)
        {
            // Throws when no task has this name; StartTask(long) throws in the same way through
            // StartEncode.
            var task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByName(taskName);
            if (task != null)
            {
                StartEncode(task, EncodeType.Encode);
            }
            else
            {
                throw new Exception(string.Format("Cannot found the associated task `{0}`. Encoding process not started.", taskName));
            }
        }

        public override void StartToken(string token)
        {

        }

        protected void StartEncode(long taskId, IDictionary<string, object> applyFieldValues = null)
        {
            var task =
                DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(
                    taskId);
            if (task != null)
            {
                StartEncode(task, EncodeType.Encode, applyFieldValues);
            }
            else
            {
                throw new Exception(string.Format("Cannot found the associated task for id {0}. Encoding process not started.", taskId));
            }
        }

        protected void StartEncode(EncodingTask task, EncodeType encodeType, IDictionary<string, object> applyFieldValues = null)
        {
            // The task is assigned even when no reader is present; in that case nothing starts and
            // no exception is raised.
            EncodingProcessController.Process.CurrentTask = task;
            if (EncodingProcessController.Process.GetNbReaders() > 0)
            {
                // Encode runs the whole task; any other type encodes one card with the given field
                // values.
                if (encodeType == EncodeType.Encode)
                {
                    EncodingProcessController.Process.StartEncode();
                }
                else
                {
                    EncodingProcessController.Process.EncodeOnCard(applyFieldValues, null);
                }
                // Reports the index just before the recommended start, or -1 for unlimited tasks.
                // For example, a RecommendedStartIndex of 10 gives 9.
                var lastRecordIndex = -1;
                if (!task.HasUnlimitedRecords)
                {
                    lastRecordIndex = task.RecommendedStartIndex - 1;
                }
                if (EncodingProcessController.ProcessView != null)
                {
                    EncodingProcessController.ProcessView.NotifyEncodingProcessStarted(EncodingProcessController.Process.UniqueId,
                        task.Name, lastRecordIndex);
                }
            }
        }

        protected void StartEncode(string token)
        {
            // A null or empty token does nothing. Otherwise the view receives the record count in
            // the last-index slot.
            if (!string.IsNullOrEmpty(token))
            {
                var records = DbLayerQueryFactory.GetSingletonInstance().CreateTaskRecordQueryDb().GetRecordsByToken(token);
                EncodingProcessController.Process.StartEncodeRecords(records);
                if (EncodingProcessController.ProcessView != null)
                {
                    EncodingProcessController.ProcessView.NotifyEncodingProcessStarted(EncodingProcessController.Process.UniqueId,
                        string.Empty, records.Count());
                }
            }
        }

        public override void EncodeOnCard(string taskName, IDictionary<string, object> applyFieldValues)
        {
            // Throws when no task has this name.
            var task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByName(taskName);
            if (task != null)
            {
                StartEncode(task, EncodeType.EncodeOnCard, applyFieldValues);
            }
            else
            {
                throw new Exception(string.Format("Cannot found the associated task for name {0}. Encoding process not started.", taskName));
            }
        }

        /// <summary>
        /// Looks the task up by id and starts it in EncodeOnCard mode with the given field values.
        /// </summary>
        public override void EncodeOnCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            var task =
                DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(
                    taskId);
            if (task != null)
            {
                StartEncode(task, EncodeType.EncodeOnCard, applyFieldValues);
            }
            else
            {
                throw new Exception(string.Format("Cannot found the associated task for id {0}. Encoding process not started.", taskId));
            }
        }

        public override void EncodeSingleCard(string taskName, IDictionary<string, object> applyFieldValues)
        {
            // Here single-card encoding is the same as EncodeOnCard.
            EncodeOnCard(taskName, applyFieldValues);
        }

        public override void EncodeSingleCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            EncodeOnCard(taskId, applyFieldValues);
        }

        public override TaskInfo[] GetTasks(bool ext = false)
        {
            // Lists the tasks that DefaultUser, not AuthenticatedUser, may encode. The description
            // is fetched only when ext is true.
            var allTasks =
                DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetAllEncodingTasks(
                    DefaultUser, AccessRights.EncodeRecords);
            var coll = new List<TaskInfo>();
            foreach (var task in allTasks)
            {
                var ti = new TaskInfo
                {
                    Identifier = task.Identifier,
                    Name = task.Name,
                };
                if (ext)
                {
                    ti.Description = task.GetDescription();
                }
                coll.Add(ti);
            }
            return coll.ToArray();
        }

        public override string[] GetTemplateFieldsNames(string name)
        {
            var allTasks =
                DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetAllEncodingTasks(
                    DefaultUser, AccessRights.EncodeRecords);
            var coll = new List<string>();
            // Uses the first task with exactly this name and returns its template's default field
            // names; an unknown name gives an empty array.
            foreach (var task in allTasks)
            {
                if (task.Name == name)
                {
                    foreach (var field in task.DataTemplateOwner.DataTemplateFields)
                    {
                        coll.Add(field.GetDefaultFieldName());
                    }
                    break;
                }
            }
            return coll.ToArray();
        }

        public override ServiceInfo[] GetServices(long taskId, string typeFilter = "")
        {
            var task =
                DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(
                    taskId);
            return GetServices(task, typeFilter);
        }

        public override ServiceInfo[] GetServices(string taskName, string typeFilter = "")
        {
            var task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByName(taskName);
            return GetServices(task, typeFilter);
        }

        protected ServiceInfo[] GetServices(EncodingTask task, string typeFilter = "")
        {
            // An unknown task yields an empty array rather than null.
            var coll = new ServiceInfo[0];
            if (task != null)
            {
                coll = task.DataTemplateOwner.GetAllServicesFields(typeFilter);
            }
            return coll;
        }


        public override bool Authenticate(string username, string password)
        {
            // Unlike the parameterless Authenticate, this overwrites AuthenticatedUser even on
            // failure, leaves DefaultUser alone and does not reapply the view.
            AuthenticatedUser = User.Authenticate(username, password);
            if (AuthenticatedUser != null)
            {
                OnAuthenticated();
                OnAuthenticatedAndReady();
                return true;
            }
            return false;
        }
        
        public override bool TryQuit(bool force = false)
        {
            // With no controller there is nothing to stop, so quitting is allowed.
            if (EncodingProcessController == null)
            {
                return true;
            }
            bool quit;
            if (encodingSuccess)
            {
                quit = true;
            }
            else
            {
                // The process is cancelled, with force passed through, and quitting is allowed
                // only if the process then reports canceled or ended.
                EncodingProcessController.CancelProcess(force);
                quit = (EncodingProcessController.Process.IsCanceled || EncodingProcessController.Process.IsEnded);
            }
            if (quit)
            {
                // Readers are released only when quitting is allowed.
                EncodingProcessController.Process.UninitReaders();
            }
            return quit;
        }

        public override IDictionary<string, string> GetLocationAllocations()
        {
            return null;
        }

        public override void SetVerbose(bool verbose)
        {
            // Ignored before Init.
            if (EncodingProcessController != null && EncodingProcessController.Process != null)
            {
                EncodingProcessController.Process.GlobalSession.Verbose = verbose;
            }
        }

        /// <summary>
        /// Marks success so TryQuit no longer cancels.
        /// </summary>
        private void process_EncodingProcessEnded(object sender, EventArgs e)
        {
            encodingSuccess = true;
            OnTaskStopped();
        }


        private void Process_EncodingProcessCanceled(object sender, EventArgs e)
        {
            OnTaskStopped();
        }

        #region Clone

        public override object Clone()
        {
            // The copy is blank: it is not initialized and has no view or user; only base state is
            // copied through Clone(object).
            var c = new LocalWorkController();
            Clone(c);
            return c;
        }

        public override void Clone(object copy)
        {
            base.Clone(copy);
        }

        public override string ToString()
        {
            // This fixed text is what WorkControllerLink.ToString shows for a local controller.
            return "Local";
        }
        #endregion //clone

        #region Link management

        /// <summary>
        /// Encodes one card for the named task on a fresh, default-initialized local controller. It
        /// returns false only when the name is unknown; true means the task was found, because with
        /// no readers StartEncode silently does nothing.
        /// </summary>
        public static bool ProcessControllerLinkFct(string taskName, IDictionary<string, object> kvfields)
        {
            var r = false;
            var task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByName(taskName);
            if (task != null)
            {
                var epc = new LocalWorkController();
                epc.Init();
                // avoid printing the missfinished card
                epc.EncodingProcessController.Process.ThrowOnError = true;
                // ThrowOnError is set above because Init without devices leaves it unchanged.
                epc.EncodeOnCard(task.Identifier, kvfields);
                r = true;
            }
            return r;
        }
        #endregion //link management
    }
}
