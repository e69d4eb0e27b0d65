/*
 * StationWorkController implements the WorkController operations on top of an EncodingStation that
 * is created on first use, and most calls pass straight through to it. Events from the station
 * either go to the shared view form or raise Failure. Authenticate blocks the caller: it opens a
 * session and then waits up to three seconds on an auto-reset handle, which the station's
 * Authenticated event sets. That event also starts a task refresh. The resulting
 * ServerContextChanged fills the task cache, which the name-based calls search, and raises the
 * ready notification once per authentication.
 */
namespace DataWriterStationLib
{
    using DataWriterReaderLib;
    using DataWriterSelfUILib;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Xml.Serialization;

    [DataContract, Table("StationWorkControllers")]
    public class StationWorkController : WorkController
    {
        /// <summary>
        /// Cleared on each authentication and set by the first context change after it, so
        /// OnAuthenticatedAndReady runs once per authentication; it also starts false, so a context
        /// change before any authentication raises it too.
        /// </summary>
        private bool readyEventFired = false;

        private EncodingStation station = null;

        /// <summary>
        /// Null until the first ServerContextChanged, then replaced as a whole by each one;
        /// GetTaskId and GetTasks read only this cache.
        /// </summary>
        [XmlIgnore]
        private TaskInfo[] tasks = null;

        /// <summary>
        /// Auto-reset: each Set releases a single WaitOne and resets, and a Set with no waiter
        /// leaves the handle signaled until the next WaitOne consumes it.
        /// </summary>
        [XmlIgnore]
        private readonly EventWaitHandle waitAuth = new EventWaitHandle(false, EventResetMode.AutoReset);

        public StationWorkController()
        {
        }

        public StationWorkController(ServerEntryPoint entryPoint, ClientLocalEntryPoint localEntryPoint = null)
        {
            EntryPoint = entryPoint;
            LocalEntryPoint = localEntryPoint;
        }

        [NotMapped, XmlIgnore]
        public EncodingStation Station
        {
            // Built lazily only when EntryPoint is set, otherwise null is returned and every
            // delegating member needs a non-null station; once built it is kept even if EntryPoint
            // or LocalEntryPoint change later.
            get
            {
                if (station == null && EntryPoint != null)
                    station = new EncodingStation(EntryPoint, true, LocalEntryPoint);

                return station;
            }
            private set => station = value;
        }

        public ServerEntryPoint EntryPoint { get; set; }
        public ClientLocalEntryPoint LocalEntryPoint { get; set; }

        public event EventHandler<EncodingStationMessageEvent> Failure;

        /// <summary>
        /// With no subscriber the message is dropped.
        /// </summary>
        protected void OnFailure(string message)
        {
            if (Failure != null)
                Failure(this, new EncodingStationMessageEvent(message));
        }

        /// <summary>
        /// Handlers are attached before Station.Init so events raised while the station initializes
        /// already reach them.
        /// </summary>
        public override void Init(bool sync = false, List<IEncodingDevice> localDevices = null)
        {
            Station.ServerConnectionStarted += ConnectionStarted;
            Station.ServerConnectionFailed += ConnectionFailed;
            Station.ServerConnectionSuccessed += ConnectionSuccessed;
            Station.InformationNotified += InformationNotified;
            Station.ErrorNotified += ErrorNotified;
            Station.ServerContextChanged += ServerContextChanged;
            Station.Authenticated += station_Authenticated;

            Station.Init(this, false, sync);
        }

        /// <summary>
        /// Sets the handle first to release a blocked Authenticate; readyEventFired is cleared
        /// before RefreshTasks so the context change it triggers raises the ready notification
        /// again.
        /// </summary>
        private void station_Authenticated(object sender, EventArgs e)
        {
            waitAuth.Set();

            readyEventFired = false;
            Station.RefreshTasks(false, false);

            OnAuthenticated();
        }

        public override void SetView(IEncodingProcessViewForm viewForm)
        {
            Station.SetView(viewForm);
            viewForm.SetWorkController(this);
        }

        public override void CancelCurrentRecord()
        {
            Station.CancelCurrentRecord();
        }

        public override void SkipCurrentRecord()
        {
            Station.SkipCurrentRecord();
        }

        public override void NotifyCurrentRecordClientIsReady()
        {
            Station.NotifyCurrentRecordClientIsReady();
        }

        protected override void SetCurrentRecordActionStepStateImpl(StepType step, StepState state)
        {
            Station.SetCurrentRecordActionStepState(step, state);
        }

        public override bool CanAdministrate()
        {
            return Station.CanControlServer();
        }
        public override bool CanControlTasks()
        {
            return Station.CanControlTasks();
        }
        public override bool CanControlRecords()
        {
            return Station.CanControlRecords();
        }
        
        public override void StartTask(long taskId)
        {
            // Only the identifier is filled in; the station receives no name for the task.
            Station.ChangeTask(new TaskInfo() { Identifier = taskId });
        }
        public override void StartTask(string taskName)
        {
            // An unknown or empty name resolves to 0, which is passed on as the task identifier.
            Station.ChangeTask(new TaskInfo() { Identifier = GetTaskId(taskName) });
        }

        public override void StartToken(string token)
        {
            Station.ChangeToken(token);
        }
        public override void EncodeOnCard(string taskName, IDictionary<string, object> applyFieldValues)
        {
            Station.EncodeOnCard(GetTaskId(taskName), applyFieldValues);
        }
        public override void EncodeOnCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            Station.EncodeOnCard(taskId, applyFieldValues);
        }
        public override void EncodeSingleCard(string taskName, IDictionary<string, object> applyFieldValues)
        {
            Station.EncodeSingleCard(GetTaskId(taskName), applyFieldValues);
        }
        public override void EncodeSingleCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            Station.EncodeSingleCard(taskId, applyFieldValues);
        }

        /// <summary>
        /// When the cache is empty a refresh is requested and whatever the cache then holds is
        /// returned, which stays null unless ServerContextChanged has already run; ext matters only
        /// in that case.
        /// </summary>
        public override TaskInfo[] GetTasks(bool ext = false)
        {
            if (tasks == null)
                Station.RefreshTasks(true, ext);

            return tasks;
        }

        /// <summary>
        /// Returns 0 when the name is null or empty, when no tasks are cached yet, or when no task
        /// has that exact name; only the last case is logged. With duplicate names the first match
        /// wins.
        /// </summary>
        protected long GetTaskId(string taskName)
        {
            long id = 0;
            if (!string.IsNullOrEmpty(taskName) && tasks != null)
            {
                var task = tasks.FirstOrDefault(t => t.Name == taskName);
                if (task != null)
                    id = task.Identifier;
                else
                    log.Error($"Cannot found task `{taskName}`.");
            }

            return id;
        }

        public override string[] GetTemplateFieldsNames(string name)
        {
            return Station.GetTemplateFieldsNames(GetTaskId(name));
        }

        public override ServiceInfo[] GetServices(long taskId, string typeFilter = "")
        {
            return Station.GetServices(taskId, typeFilter);
        }
        public override ServiceInfo[] GetServices(string taskName, string typeFilter = "")
        {
            return GetServices(GetTaskId(taskName), typeFilter);
        }

        public override bool Authenticate()
        {
            // Uses the credentials stored on EntryPoint, which must be set.
            return Authenticate(EntryPoint.Username, EntryPoint.GetPassword());
        }
        public override bool Authenticate(string username, string password)
        {
            // Returns false if no Authenticated event arrives within 3000 ms; a later event still
            // sets the handle, leaving it signaled for the next call.
            Station.OpenSession(username, password);

            return waitAuth.WaitOne(3000);
        }
        public override bool IsAuthenticated()
        {
            return Station.IsAuthenticated;
        }

        public override bool TryQuit(bool force = false)
        {
            // Reports true after uninitializing the station.
            Station.UnInit();
            return true;
        }

        public override IDictionary<string, string> GetLocationAllocations()
        {
            return Station.LocationAllocations;
        }

        public override void SetVerbose(bool verbose)
        {
            Station.SetVerbose(verbose);
        }

        /// <summary>
        /// These handlers use the static EncodingStation.ViewForm; when no view is set the message
        /// is not shown.
        /// </summary>
        protected void ConnectionStarted(object sender, EventArgs e)
        {
            if (EncodingStation.ViewForm != null)
            {
                EncodingStation.ViewForm.View.NotifyEncodingMessageNotified(EncodingStateView.Default, EncodingMessageType.Info, Properties.Resources.StatusRetry);
            }
        }
        /// <summary>
        /// Failure is raised even when no view is set, so headless callers still learn of the lost
        /// connection.
        /// </summary>
        protected void ConnectionFailed(object sender, EventArgs e)
        {
            // Station lost...
            OnFailure(Properties.Resources.StatusError);

            if (EncodingStation.ViewForm != null)
            {
                EncodingStation.ViewForm.View.NotifyEncodingMessageNotified(EncodingStateView.Default, EncodingMessageType.Error, Properties.Resources.StatusError);
            }
        }
        protected void ConnectionSuccessed(object sender, EventArgs e)
        {
            if (EncodingStation.ViewForm != null)
            {
                EncodingStation.ViewForm.View.NotifyEncodingMessageNotified(EncodingStateView.Default, EncodingMessageType.Info, Properties.Resources.StatusStarted);
            }
        }
        protected void InformationNotified(object sender, EncodingStationMessageEvent e)
        {
            if (EncodingStation.ViewForm != null)
            {
                EncodingStation.ViewForm.View.NotifyEncodingMessageNotified(EncodingStateView.Default, EncodingMessageType.Info, e.Message);
            }
        }
        protected void ErrorNotified(object sender, EncodingStationMessageEvent e)
        {
            if (EncodingStation.ViewForm != null)
            {
                EncodingStation.ViewForm.View.NotifyEncodingMessageNotified(EncodingStateView.Default, EncodingMessageType.Error, e.Message);
            }
        }
        /// <summary>
        /// The task cache is refreshed on every context change, but the ready notification fires
        /// only on the first one after each authentication.
        /// </summary>
        protected void ServerContextChanged(object sender, EncodingStationContextEvent e)
        {
            tasks = e.Tasks;

            if (!readyEventFired)
            {
                readyEventFired = true;
                OnAuthenticatedAndReady();
            }
        }

        public override Object Clone()
        {
            // A fresh instance is filled through Clone(object), so both paths copy the same state.
            var copy = new StationWorkController();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// The target must be a StationWorkController and EntryPoint must be non-null; the base
        /// copies its state first, then the copy gets its own EntryPoint clone. Station, tasks and
        /// LocalEntryPoint are not copied, so the copy builds its own station on first access.
        /// </summary>
        public override void Clone(object copy)
        {
            var wc = copy as StationWorkController;

            base.Clone(copy);

            wc.EntryPoint = EntryPoint.Clone() as ServerEntryPoint;
        }

        public override string ToString()
        {
            // Requires EntryPoint to be set.
            return string.Format("Remote {0}", EntryPoint.Uri);
        }
    }
}
