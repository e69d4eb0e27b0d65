/*
 * Runs the encoding of one EncodingTask's records over a shared set of reader devices. A caller
 * sets CurrentTask, attaches devices, then calls an Encode variant directly or through a
 * StartEncode method that runs it on a new thread. Each run calls InitTask, which does deferred
 * reader setup, registers the thread, raises the configure event, unlocks the template and starts
 * the work controllers. It then wraps each Created record in an EncodingProcessRecord, encoding it
 * inline or on its own thread, and waits on a countdown until every dispatched record reports
 * completion. UnInitTask then persists the task and unregisters the thread. The device list, the
 * in-flight record map and processLock are each locked separately, and a static thread map lets
 * code on an encoding thread find its process.
 */
using System;
using DataWriterLib;
using DataWriterLib.Database;
using d3lwinformstools;
using System.Linq;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using System.Collections.Generic;
using System.Threading;
using DataWriterSelfUILib;
using DataWriterLib.DataSource;
using System.Collections;
using DataWriter.Crypto.KeyStore;

using System.Diagnostics;
using System.Xml.Serialization;

namespace DataWriterLib.Process
{
    /// <summary>
    /// One instance holds the state of one encoding run at a time: the task, its devices, the
    /// in-flight records and the cancel and end flags that the run loops poll.
    /// </summary>
    public class EncodingProcess
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(EncodingProcess));

        /// <summary>
        /// Shared by every instance and guarded by locking the dictionary itself. A thread is added
        /// in EnterThreadToEncodeStage and removed in LeaveThreadFromEncodeStage, so a lookup finds
        /// a process only while that thread is between InitTask and UnInitTask.
        /// </summary>
        private static readonly Dictionary<Thread, EncodingProcess> encodingThreads = new Dictionary<Thread, EncodingProcess>();

        /// <summary>
        /// Set once in the constructor to a new GUID and used to tell processes apart in log lines.
        /// </summary>
        public string UniqueId
        {
            get;
        }

        /// <summary>
        /// Serializes record creation and every database save or delete done in this class, because
        /// records dispatched on their own threads save while the main loop may be creating new
        /// records.
        /// </summary>
        public object processLock = new object();

        private EncodingTask currentTask;

        /// <summary>
        /// Set by InitWithConfiguredReaders(true). InitTask reads it and rebuilds the reader list
        /// at the start of the next run, on the encoding thread.
        /// </summary>
        private bool initWithConfiguredReadersDeferred;

        /// <summary>
        /// In-flight records keyed by EncodingProcessRecord.Context. DispatchRecord adds them and
        /// the completion handler removes them. Access is guarded by locking the dictionary.
        /// </summary>
        private readonly Dictionary<string, EncodingProcessRecord> processRecords;

        /// <summary>
        /// Counts records that are dispatched but not yet completed. It starts at zero, which
        /// counts as set, so waiting with nothing dispatched returns at once. DispatchRecord raises
        /// the count and each completion signals it down.
        /// </summary>
        private readonly CountdownEvent processRecordsCounter;

        /// <summary>
        /// Holds only the most recently started encoding thread. Each Start method overwrites it.
        /// </summary>
        private Thread thrdEncoding;

        public EncodingTask CurrentTask
        {
            get
            {
                return currentTask;
            }
            // Setting a non-null task takes its own copy of the printing configuration, records
            // the template's card type and pushes that type to the devices already attached. If
            // the task has no printing configuration, the previous PrintingEngineConfig is kept.
            // Setting null changes nothing but the field.
            set
            {
                currentTask = value;
                if (currentTask != null)
                {
                    if (currentTask.PrintingEngineConfig != null)
                    {
                        // The result of Clone goes through 'as', so it becomes null if Clone
                        // returns another type.
                        PrintingEngineConfig = currentTask.PrintingEngineConfig.Clone() as PrintingEngineConfig;
                    }
                    CardType = currentTask.DataTemplateOwner.EncodingTemplate.Type;
                    // Only devices attached now are updated. Devices added later get the card type
                    // in AddDevice.
                    NotifyCardTypeChanged(CardType);
                }
            }
        }

        public EncodingSession GlobalSession
        { get; set; }

        /// <summary>
        /// Zero means no limit. Otherwise it caps how many records one Encode run dispatches.
        /// EncodeOnCard sets it to 1, and the value stays 1 for later runs.
        /// </summary>
        public int NbEncodingRecord
        {
            get;
            set;
        }

        public int MaxWait
        {
            get;
            set;
        }

        public bool WaitRemoval
        {
            get;
            set;
        }

        /// <summary>
        /// Cancel sets this flag and InitTask clears it. The dispatch loops test it before each
        /// dispatch.
        /// </summary>
        public bool IsCanceled
        {
            get;
            private set;
        }

        /// <summary>
        /// True while idle, from the constructor. InitTask sets it false, and it becomes true again
        /// only when a run finishes without being canceled.
        /// </summary>
        public bool IsEnded
        {
            get;
            set;
        }

        /// <summary>
        /// When true, an Error-state notification throws after the event is raised. Inside Encode
        /// that exception reaches its catch block, which cancels the run.
        /// </summary>
        public bool ThrowOnError
        {
            get;
            set;
        }

        public TaskRecord LastEncodedRecord
        {
            get;
            set;
        }

        /// <summary>
        /// When empty, or when the server configuration does not auto-remove tokens, the task and
        /// dispatched records are saved to the database. Otherwise the save in UnInitTask and the
        /// asynchronous record save are skipped.
        /// </summary>
        public string Token
        {
            get;
            set;
        }

        public PrintingEngineConfig PrintingEngineConfig
        {
            get;
            private set;
        }

        public string CardType
        {
            get;
            private set;
        }

        /// <summary>
        /// Created only in OnConfigureEncodingProcess for tasks whose printing template comes from
        /// the server, and released in OnEncodingProcessEnded.
        /// </summary>
        public PrintingEngine PrintingEngine
        {
            get;
            private set;
        }

        /// <summary>
        /// The list instance is also the lock object that guards enumeration and changes to it in
        /// this class.
        /// </summary>
        internal List<IEncodingDevice> EncodingDevices
        {
            get;
            set;
        }

        /// <summary>
        /// When true, the task and record saves in UnInitTask and DispatchRecord are skipped. The
        /// deletion of processed records for DontSaveRecordsInDB tasks is not affected.
        /// </summary>
        public bool DontSaveInDB
        {
            get;
            set;
        }

        /// <summary>
        /// Called once per record after its devices are assigned and before it is registered and
        /// encoded. Its return value is not used here.
        /// </summary>
        public Func<EncodingProcessRecord, EncodingProcessRecordController> SetupProcessRecord;

        /// <summary>
        /// Asked for an unlock password in InitTask. Returning null or empty stops the retry loop
        /// and fails the unlock.
        /// </summary>
        public Func<string> UnlockPasswordAsked;

        /// <summary>
        /// When set, and the task allows more than one record at a time, it is called instead of
        /// attaching every device to the record, and the record is encoded on its own thread.
        /// </summary>
        public Action<EncodingProcessRecord> WaitDispatcherAvailability;

        public EncodingProcess()
        {
            UniqueId = Guid.NewGuid().ToString();
            IsCanceled = false;
            IsEnded = true;
            NbEncodingRecord = 0;
            WaitRemoval = true;
            LastEncodedRecord = null;
            EncodingDevices = new List<IEncodingDevice>();
            processRecords = new Dictionary<string, EncodingProcessRecord>();
            processRecordsCounter = new CountdownEvent(0);
        }

        /// <summary>
        /// Maps "GenericTag" to "UNKNOWN" before passing the card type to each device. AddDevice
        /// applies the same mapping.
        /// </summary>
        private void NotifyCardTypeChanged(string cardType)
        {
            lock (EncodingDevices)
            {
                foreach (IEncodingDevice device in EncodingDevices)
                {
                    device.SetCardType(cardType == "GenericTag" ? "UNKNOWN" : cardType);
                }
            }
        }

        public event EventHandler<EncodingConfigureEventArgs> ConfigureEncodingProcess;

        /// <summary>
        /// Raises the configure event first, so handlers see the config before any engine exists.
        /// Then, for server-side printing templates, it builds a new PrintingEngine from the print
        /// settings of the task's device configuration.
        /// </summary>
        protected void OnConfigureEncodingProcess(PrintingEngineConfig printingEngineConfig, string cardType)
        {
            if (ConfigureEncodingProcess != null)
                ConfigureEncodingProcess(this, new EncodingConfigureEventArgs(printingEngineConfig, cardType));
            if (currentTask != null && currentTask.PrintingTemplateFromServer)
            {
                PrintingEngine = new PrintingEngine();
                PrintingEngine.InitTask((currentTask != null ? currentTask.GetActualDeviceSettings() : DWSharedConfiguration.GetSingletonInstance()).Print, PrintingEngineConfig);
            }
        }

        protected void OnConfigureEncodingProcess()
        {
            OnConfigureEncodingProcess(PrintingEngineConfig, CardType);
        }

        public event EventHandler EncodingProcessStarted;

        protected void OnEncodingProcessStarted()
        {
            if (EncodingProcessStarted != null)
                EncodingProcessStarted(this, new EventArgs());
        }

        public event EventHandler EncodingProcessEnded;

        /// <summary>
        /// Handlers run before the engine is released, so they can still use PrintingEngine. This
        /// is only reached when a run ends without cancel.
        /// </summary>
        protected void OnEncodingProcessEnded()
        {
            if (EncodingProcessEnded != null)
                EncodingProcessEnded(this, new EventArgs());
            if (PrintingEngine != null)
            {
                PrintingEngine.UnInitTask();
                PrintingEngine = null;
            }
        }

        public event EventHandler EncodingProcessCanceled;

        protected void OnEncodingProcessCanceled()
        {
            if (EncodingProcessCanceled != null)
                EncodingProcessCanceled(this, new EventArgs());
        }

        public event EventHandler EncodingProcessUnloaded;

        protected void OnEncodingProcessUnloaded()
        {
            if (EncodingProcessUnloaded != null)
                EncodingProcessUnloaded(this, new EventArgs());
        }

        public event EventHandler<EncodingEventArgs> EncodingMessageNotified;

        /// <summary>
        /// Logs the message, copies it to the task log, raises the event, and then throws if
        /// ThrowOnError is set. The throw depends on the state, not the message type, so Encode's
        /// wrong-count Warning, sent with the Error state, also throws. The step argument is
        /// accepted but not used.
        /// </summary>
        protected void OnEncodingMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message, StepType step = default(StepType))
        {
            TraceEncodingMessage(state, msgType, message);
            if (EncodingMessageNotified != null)
                EncodingMessageNotified(this, new EncodingEventArgs(state, msgType, message));
            if (ThrowOnError && state == EncodingStateView.Error)
            {
                throw new Exception(message);
            }
        }

        internal void OnEncodingMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message, CreationStep step)
        {
            OnEncodingMessageNotified(state, msgType, message, step.Type);
        }

        /// <summary>
        /// Logs the full exception but sends handlers only the message, plus the inner exception's
        /// message after a space when there is one. The task log is not written.
        /// </summary>
        internal void OnEncodingMessageNotified(EncodingStateView step, Exception ex)
        {
            log.Error("Encoding exception", ex);
            if (EncodingMessageNotified != null)
                EncodingMessageNotified(this, new EncodingEventArgs(step, EncodingMessageType.Error, ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : "")));
            if (ThrowOnError)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every message goes to log4net by type. Only an Info message in the Encoding state or an
        /// Error message in the Error state also goes to the task log; an Info message in Init, for
        /// example, reaches log4net only. A task log failure is logged and swallowed, so
        /// notification carries on.
        /// </summary>
        protected void TraceEncodingMessage(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            switch (msgType)
            {
                case EncodingMessageType.Error:
                    log.Error(message);
                    break;
                case EncodingMessageType.Warning:
                    log.Warn(message);
                    break;
                case EncodingMessageType.Info:
                    log.Info(message);
                    break;
                default:
                    break;
            }
            if (currentTask == null || currentTask.TaskLog == null)
                return;
            try
            {
                if (state == EncodingStateView.Encoding && msgType == EncodingMessageType.Info)
                {
                    currentTask.TaskLog.Write(TraceLevel.Info, message);
                }
                else if (state == EncodingStateView.Error && msgType == EncodingMessageType.Error)
                {
                    currentTask.TaskLog.Write(TraceLevel.Error, message);
                }
            }
            catch (Exception ex)
            {
                log.Error("Task log error.", ex);
            }
        }

        /// <summary>
        /// With no handler this returns empty, which ends InitTask's unlock loop on its first pass.
        /// </summary>
        protected string OnUnlockPasswordAsked()
        {
            if (UnlockPasswordAsked != null)
                return UnlockPasswordAsked.Invoke();
            return string.Empty;
        }

        /// <summary>
        /// Matches the alias exactly. A null or empty sessionId matches devices of any session. The
        /// result is a new list, so callers can iterate it without holding the device lock.
        /// AddDevice calls this while already holding that lock, which is allowed because C# locks
        /// are re-entrant on the same thread.
        /// </summary>
        public List<IEncodingDevice> GetEncodingDevices(string alias, string sessionId=null)
        {
            List<IEncodingDevice> devices = new List<IEncodingDevice>();
            lock (EncodingDevices)
            {
                foreach (IEncodingDevice t in EncodingDevices)
                {
                    if (t.Config.Alias == alias)
                    {
                        if (!String.IsNullOrEmpty(sessionId))
                        {
                            if (t.SessionId == sessionId)
                                devices.Add(t);
                        }
                        else
                        {
                            devices.Add(t);
                        }
                    }
                }
            }
            return devices;
        }

        /// <summary>
        /// The deferred form only sets a flag for InitTask. Otherwise it disconnects and removes
        /// every attached device, then creates one plugin per configured chip driver entry. It uses
        /// the task's device settings when a task is set and the global configuration otherwise. A
        /// reader that fails to connect is not added, and an error is notified instead.
        /// </summary>
        public void InitWithConfiguredReaders(bool deferred = false)
        {
            if (deferred)
            {
                initWithConfiguredReadersDeferred = true;
                return;
            }
            initWithConfiguredReadersDeferred = false;
            lock (EncodingDevices)
            {
                // Iterates a copy because RemoveDevice changes the list during the loop.
                foreach (IEncodingDevice t in EncodingDevices.ToArray())
                {
                    RemoveDevice(t);
                }
            }
            DWSharedConfiguration dwSharedConfiguration = currentTask != null ? currentTask.GetActualDeviceSettings() : DWSharedConfiguration.GetSingletonInstance();
            foreach (EncodingDeviceConfig chipDriverConfig in dwSharedConfiguration.ChipDriverConfigs)
            {
                IEncodingDevice item = dwSharedConfiguration.ChipDriver.CreatePlugin();
                item.Config = chipDriverConfig;
                item.Initialize();
                AddDevice(item);
            }
        }

        /// <summary>
        /// Disconnects every device before clearing the list, all under the list lock.
        /// </summary>
        public void UninitReaders()
        {
            lock (EncodingDevices)
            {
                foreach (IEncodingDevice t in EncodingDevices)
                {
                    t.DisconnectFromReader();
                }
                EncodingDevices.Clear();
            }
        }

        public void AddDevices(IList<IEncodingDevice> devices, bool connect = true)
        {
            foreach (IEncodingDevice device in devices)
            {
                AddDevice(device, connect);
            }
        }

        /// <summary>
        /// A device already in the list is ignored. With connect false the device counts as
        /// connected without a call to the reader. A connection exception is logged and treated
        /// like a failed connection. A failure adds nothing and notifies an error, which throws out
        /// of this method when ThrowOnError is set.
        /// </summary>
        public void AddDevice(IEncodingDevice device, bool connect = true)
        {
            lock (EncodingDevices)
            {
                if (EncodingDevices.Contains(device))
                {
                    return;
                }
                bool connectionSucceeded = false;
                if (connect)
                {
                    try
                    {
                        connectionSucceeded = device.ConnectToReader();
                    }
                    catch (Exception ex)
                    {
                        log.Error("Reader connection error.", ex);
                        connectionSucceeded = false;
                    }
                }
                else
                {
                    connectionSucceeded = true;
                }
                if (connectionSucceeded)
                {
                    log.Info(string.Format("Connected to a new reader ({0}).", device.GetDeviceName()));
                    if (CurrentTask != null)
                    {
                        (from k in CurrentTask.DataTemplateOwner.EncodingTemplate.KeyEntries
                         select k).ToList();
                    }
                    // A device without an alias is a default reader: it gets the current card type
                    // and is always reset to have no SAM. A default reader added after its SAM
                    // device is therefore left unpaired, so default readers must be added first.
                    if (string.IsNullOrEmpty(device.Config.Alias))
                    {
                        // we consider default devices 
                        if (!String.IsNullOrEmpty(CardType))
                            device.SetCardType(CardType == "GenericTag" ? "UNKNOWN" : CardType);
                        device.SetSAMDevice(0, 0, null, null);
                    }
                    else if (device.Config.Alias == "SAM")
                    {
                        if (CurrentTask != null)
                        {
                            var filterDevices = GetEncodingDevices(string.Empty, device.SessionId);
                            foreach (IEncodingDevice dev in filterDevices)
                            {
                                var sam = CurrentTask.DataTemplateOwner.EncodingTemplate.SAM;
                                dev.SetSAMDevice(sam != null ? sam.KeySlot : 0, sam != null ? sam.KeyVersion : 0, sam != null && sam.Key != null ? sam.Key.GetValue() : null, device);
                            }
                        }
                    }
                    EncodingDevices.Add(device);
                }
                else
                {
                    OnEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, Properties.Resources.ReaderConnectionError);
                }
            }
        }

        /// <summary>
        /// A device that is not in the list is ignored. With disconnect false it is only removed
        /// from the list and stays connected.
        /// </summary>
        public void RemoveDevice(IEncodingDevice device, bool disconnect = true)
        {
            lock (EncodingDevices)
            {
                if (EncodingDevices.Contains(device))
                {
                    if (disconnect)
                    {
                        device.DisconnectFromReader();
                    }
                    EncodingDevices.Remove(device);
                }
            }
        }

        /// <summary>
        /// Read without taking the device lock. Devices that failed to connect were never added, so
        /// they are not counted.
        /// </summary>
        public int GetNbReaders()
        {
            return EncodingDevices.Count;
        }

        /// <summary>
        /// An empty context returns the first record in the dictionary, or null when none is in
        /// flight. When several records are in flight, dictionary order decides which one that is.
        /// An unknown context returns null, which the public record methods turn into a "Wrong
        /// record context." exception.
        /// </summary>
        public EncodingProcessRecord GetProcessRecord(string recordCtx)
        {
            lock (processRecords)
            {
                if (string.IsNullOrEmpty(recordCtx))
                {
                    return processRecords.Values.FirstOrDefault();
                }
                if (!processRecords.ContainsKey(recordCtx))
                {
                    return null;
                }
                return processRecords[recordCtx];
            }
        }

        protected void CancelPendingRecords()
        {
            lock (processRecords)
            {
                foreach (string recordsKey in processRecords.Keys)
                {
                    processRecords[recordsKey].Cancel();
                }
            }
        }

        /// <summary>
        /// Blocks with no timeout until every dispatched record has raised ProcessRecordCompleted.
        /// </summary>
        protected void WaitForRecordsToComplete()
        {
            log.Info(string.Format("WaitForRecordsToComplete started on process `{0}`", UniqueId));
            processRecordsCounter.Wait();
            log.Info(string.Format("WaitForRecordsToComplete ended on process `{0}`", UniqueId));
        }

        /// <summary>
        /// Dereferences currentTask, so a task must be set. Pending records are canceled first, but
        /// only if the task asks for it. Live data sources are told next, then the flag is set so
        /// the dispatch loops stop. Finally the Canceled message and event are raised. The message
        /// uses the Canceled state, so ThrowOnError does not make it throw.
        /// </summary>
        public void Cancel()
        {
            log.Info(string.Format("Canceling process `{0}`...", UniqueId));
            if (currentTask.CancelRecordOnProcessCancel)
            {
                CancelPendingRecords();
            }
            foreach (DataSource.DataSource dataSource in currentTask.DataTemplateOwner.DataSources)
            {
                if (dataSource.IsLiveSource)
                {
                    dataSource.Canceled();
                }
            }
            IsCanceled = true;
            OnEncodingMessageNotified(EncodingStateView.Canceled, EncodingMessageType.Info, Properties.Resources.EncodingProcessCanceled);
            OnEncodingProcessCanceled();
        }

        public void StartEncode()
        {
            StartEncode(null);
        }

        /// <summary>
        /// Each Start method runs its work on a new Thread, which is a foreground thread by
        /// default, so the application stays alive until encoding finishes.
        /// </summary>
        public void StartEncodeRecords(IEnumerable<TaskRecord> records)
        {
            thrdEncoding = new Thread(EncodeRecordsThread);
            thrdEncoding.Start(records);
        }

        public void StartEncode(IDictionary<string, object> applyFieldValues)
        {
            thrdEncoding = new Thread(EncodeThread);
            thrdEncoding.Start(applyFieldValues);
        }

        public void StartEncodeOnCard(IDictionary<string, object> applyFieldValues, IList<IEncodingDevice> devices = null)
        {
            thrdEncoding = new Thread(EncodeOnCardThread);
            thrdEncoding.Start(new Tuple<IDictionary<string, object>, IList<IEncodingDevice>>(applyFieldValues, devices));
        }

        /// <summary>
        /// Takes a snapshot of the records and returns the first one still Created. It returns null
        /// if the process is or becomes canceled during the scan.
        /// </summary>
        public TaskRecord GetNextExistingRecord()
        {
            TaskRecord[] records = currentTask.Records.ToArray();
            for (int i = 0; i < records.Length && !IsCanceled; i++)
            {
                if (records[i].State == TaskRecordState.Created)
                {
                    return records[i];
                }
            }
            return null;
        }

        /// <summary>
        /// When no Created record exists, a task with unlimited, auto-created records gets a new
        /// record, which is saved at once.
        /// </summary>
        public TaskRecord GetNextRecord()
        {
            TaskRecord taskRecord = GetNextExistingRecord();
            if (taskRecord == null && currentTask.HasUnlimitedRecords && currentTask.AutoCreateUnlimitedRecords)
            {
                taskRecord = currentTask.CreateNewRecord(null, save: true);
            }
            return taskRecord;
        }

        /// <summary>
        /// Culture loading errors are swallowed here. Non-null data that is not a field dictionary
        /// is ignored without encoding. Encode exceptions are only logged, because Encode already
        /// notifies and cancels.
        /// </summary>
        private void EncodeThread(object data)
        {
            try
            {
                if (DWSharedConfiguration.LoadCultureFromConfig)
                {
                    CultureSetter.LoadCultureInfoFromConfiguration(true);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (data != null)
                {
                    if (data is IDictionary<string, object>)
                    {
                        Encode((IDictionary<string, object>)data);
                    }
                }
                else
                {
                    Encode();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void EncodeRecordsThread(object data)
        {
            if (DWSharedConfiguration.LoadCultureFromConfig)
            {
                CultureSetter.LoadCultureInfoFromConfiguration(true);
            }
            try
            {
                if (data != null && data is IEnumerable<TaskRecord>)
                {
                    EncodeRecords((IEnumerable<TaskRecord>)data);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void EncodeOnCardThread(object data)
        {
            if (DWSharedConfiguration.LoadCultureFromConfig)
            {
                CultureSetter.LoadCultureInfoFromConfiguration(true);
            }
            // A payload of any other type becomes null and nothing is encoded.
            Tuple<IDictionary<string, object>, IList<IEncodingDevice>> t = data as Tuple<IDictionary<string, object>, IList<IEncodingDevice>>;
            try
            {
                if (t != null)
                {
                    EncodeOnCard(t.Item1, t.Item2);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void Encode()
        {
            Encode(null);
        }

        /// <summary>
        /// With no devices given, it picks the first default reader that currently sees a card,
        /// plus every aliased device. For example [A: no alias, no card; B: no alias, card; SAM]
        /// gives [B, SAM]. It then encodes exactly one record.
        /// </summary>
        public void EncodeOnCard(IDictionary<string, object> applyFieldValues, IList<IEncodingDevice> devices = null)
        {
            if (devices == null || devices.Count == 0)
            {
                lock (EncodingDevices)
                {
                    // get first connected device as default
                    IEncodingDevice defaultOrFirstEncodingDevice = null;
                    devices = new List<IEncodingDevice>();
                    foreach (var dev in EncodingDevices)
                    {
                        if (String.IsNullOrEmpty(dev.Config.Alias))
                        {
                            if (defaultOrFirstEncodingDevice == null && dev.IsConnectedToCard())
                            {
                                defaultOrFirstEncodingDevice = dev;
                                devices.Add(defaultOrFirstEncodingDevice);
                            }
                        }
                        else
                        {
                            devices.Add(dev);
                        }
                    }
                }
            }
            NbEncodingRecord = 1;
            Encode(applyFieldValues, devices);
        }

        /// <summary>
        /// Deferred readers are built first so the work controllers see them. The thread is
        /// registered before the configure event so handlers can find this process through
        /// GetCurrentThreadEncodingProcess. If the template stays locked, the run is canceled and
        /// the started event is not raised. The caller's loops then dispatch nothing, because
        /// IsCanceled is set.
        /// </summary>
        private void InitTask()
        {
            if (initWithConfiguredReadersDeferred)
            {
                InitWithConfiguredReaders();
            }
            EnterThreadToEncodeStage();
            OnConfigureEncodingProcess();
            IsEnded = false;
            IsCanceled = false;
            if (currentTask.TaskLog != null)
            {
                currentTask.TaskLog.Init();
            }
            EncodingTemplate encodingTemplate = currentTask.DataTemplateOwner.EncodingTemplate;
            bool unlocked = encodingTemplate.IsTemplateUnlocked();
            if (!unlocked)
            {
                OnEncodingMessageNotified(EncodingStateView.Init, EncodingMessageType.Info, Properties.Resources.TaskLocked);
                string password;
                // Loops while the handler returns a non-empty password that fails. For example, a
                // wrong password followed by an empty one gives one retry error, then
                // CannotUnlockTask and a cancel.
                do
                {
                    password = OnUnlockPasswordAsked();
                    if (!string.IsNullOrEmpty(password))
                    {
                        encodingTemplate.LockPassword = password;
                        unlocked = encodingTemplate.IsTemplateUnlocked();
                        if (!unlocked)
                        {
                            OnEncodingMessageNotified(EncodingStateView.Init, EncodingMessageType.Error, Properties.Resources.CannotUnlockTaskRetry);
                        }
                    }
                }
                while (!string.IsNullOrEmpty(password) && !unlocked);
            }
            if (!unlocked)
            {
                OnEncodingMessageNotified(EncodingStateView.Init, EncodingMessageType.Error, Properties.Resources.CannotUnlockTask);
                Cancel();
                return;
            }
            foreach (var link in currentTask.WorkControllerLinks)
            {
                if (link.WorkController != null)
                {
                    lock (EncodingDevices)
                    {
                        // The controllers get the live device list, so it is locked while they
                        // initialize. Authenticate runs after the lock is released.
                        link.WorkController.Init(force: false, devices: EncodingDevices);
                    }
                    link.WorkController.Authenticate();
                }
            }
            OnEncodingProcessStarted();
        }

        /// <summary>
        /// called by process even on error to cleanup on workcontroller
        /// </summary>
        private void UnInitTask()
        {
            foreach (var link in currentTask.WorkControllerLinks)
            {
                link.WorkController?.TryQuit();
            }
            // Persistence is skipped when a token is set and the server auto-removes tokens.
            if (string.IsNullOrEmpty(Token) || !DWServerConfiguration.GetSingletonInstance().AutoRemoveTokens)
            {
				lock(processLock)
				{
					if (currentTask.DontSaveRecordsInDB)
					{
						// For tasks that keep no records in the database, every record that has
						// left the Created state is deleted from it. Each record's DbLayer is
						// first given the task as context.
						currentTask.Records.Where(r => r.State != TaskRecordState.Created)
							.ToArray()
							.ForEach(r => {
								r.DbLayer.SetContext<EncodingTask>(currentTask);
								r.DbLayer.DeleteFromDB();
							});
					}                
					if (!DontSaveInDB)
					{
						currentTask.DbLayer.SaveToDB();
					}
				}
            }
            if (currentTask.TaskLog != null)
                currentTask.TaskLog.UnInit();
            // Restores the thread's execution state and removes the thread map entry. This must
            // run on the same thread as InitTask, because both key on Thread.CurrentThread.
            LeaveThreadFromEncodeStage();
        }

        public void Encode(IDictionary<string, object> applyFieldValues)
        {
            Encode(applyFieldValues, null);
        }

        /// <summary>
        /// InitTask, UnInitTask and the Unloaded event run on the calling thread around the whole
        /// run, and UnInitTask runs even after a failure or cancel. Control returns only after
        /// every dispatched record has completed.
        /// </summary>
        public void Encode(IDictionary<string, object> applyFieldValues, IList<IEncodingDevice> devices)
        {
            log.Info("Starting encoding...");
            try
            {
                InitTask();
                int dispatchedCount = 0;
                TaskRecord taskRecord = null;
                do
                {
                    // Each pass takes the first Created record, in collection order, whose
                    // Identifier is greater than the last one found. For Created records 1, 2, 3
                    // with NbEncodingRecord 2, it dispatches 1 and 2, finds 3 but does not
                    // dispatch it, then gets null and leaves the loop. The scan continues after a
                    // cancel or once the limit is reached, but it dispatches nothing more.
                    taskRecord = currentTask.Records.FirstOrDefault((TaskRecord r) => r.State == TaskRecordState.Created && (taskRecord == null || r.Identifier > taskRecord.Identifier));
                    if (taskRecord != null && !IsCanceled && (NbEncodingRecord == 0 || dispatchedCount < NbEncodingRecord))
                    {
                        DispatchRecord(taskRecord, applyFieldValues, currentTask.HasUnlimitedRecords, devices);
                        dispatchedCount++;
                    }
                }
                while (taskRecord != null);
                if (currentTask.HasUnlimitedRecords)
                {
                    // For unlimited tasks this keeps going until canceled or until the limit is
                    // reached. With NbEncodingRecord 0 it runs until Cancel.
                    while (!IsCanceled && (NbEncodingRecord == 0 || dispatchedCount < NbEncodingRecord))
                    {
                        if (currentTask.AutoCreateUnlimitedRecords)
                        {
                            TaskRecord newRecord;
                            lock (processLock)
                            {
                                // Record creation runs under processLock because it saves while
                                // other record threads may be saving.
                                newRecord = currentTask.CreateNewRecord(null, save: true);
                            }
                            DispatchRecord(newRecord, applyFieldValues, syncEntrySources: true, devices);
                            dispatchedCount++;
                            continue;
                        }
                        // Without auto-creation it waits for Created records with no Token and
                        // checks again every 3 seconds while none is pending.
                        TaskRecord pendingRecord = currentTask.Records.FirstOrDefault((TaskRecord r) => r.State == TaskRecordState.Created && r.Token == null);
                        if (pendingRecord != null)
                        {
                            DispatchRecord(pendingRecord, applyFieldValues, currentTask.HasUnlimitedRecords, devices);
                            dispatchedCount++;
                        }
                        else
                        {
                            Thread.Sleep(3000);
                        }
                    }
                }
                // Live data sources stop navigating only after every in-flight record has
                // completed.
                WaitForRecordsToComplete();
                foreach (DataSource.DataSource dataSource in currentTask.DataTemplateOwner.DataSources)
                {
                    if (dataSource.IsLiveSource)
                    {
                        dataSource.StopNavigation();
                    }
                }
                if (!IsCanceled)
                {
                    IsEnded = true;
                    OnEncodingMessageNotified(EncodingStateView.Canceled, EncodingMessageType.Info, Properties.Resources.EncodingProcessEnded);
                    OnEncodingProcessEnded();
                }
                // For example, NbEncodingRecord 5 with only 3 Created records and no auto-creation
                // dispatches 3 and warns. The warning uses the Error state, so it throws under
                // ThrowOnError.
                if (NbEncodingRecord != 0 && dispatchedCount != NbEncodingRecord)
                {
                    OnEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Warning, Properties.Resources.WrongNbEncodedRecords);
                }
            }
            catch (Exception ex)
            {
                // The notification may itself throw under ThrowOnError, so logging and Cancel sit
                // in a finally block.
                try
                {
                    OnEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, string.Format("{0} - {1}", Properties.Resources.EncodingFatalError, ex.Message));
                }
                finally
                {
                    log.Error(ex);
                    Cancel();
                }
            }
            finally
            {
                UnInitTask();
                OnEncodingProcessUnloaded();
            }
        }

        /// <summary>
        /// Goes through the given records in their own order and dispatches only those still
        /// Created, with no field values or direct devices. Unlike Encode, it gives no wrong-count
        /// warning and does not raise the Unloaded event.
        /// </summary>
        public void EncodeRecords(IEnumerable<TaskRecord> records)
        {
            log.Info("Starting encoding (2)...");
            TaskRecord[] reccords = records as TaskRecord[] ?? records.ToArray();
            try
            {
                InitTask();
                for (int dispatchedCount = 0, i = 0; i < reccords.Length && !IsCanceled && (NbEncodingRecord == 0 || dispatchedCount < NbEncodingRecord); i++)
                {
                    TaskRecord taskRecord = reccords.ElementAt(i);
                    if (taskRecord.State == TaskRecordState.Created)
                    {
                        DispatchRecord(taskRecord, null);
                        dispatchedCount++;
                    }
                }
                WaitForRecordsToComplete();
                foreach (DataSource.DataSource dataSource in currentTask.DataTemplateOwner.DataSources)
                {
                    if (dataSource.IsLiveSource)
                    {
                        dataSource.StopNavigation();
                    }
                }
                if (!IsCanceled)
                {
                    IsEnded = true;
                    OnEncodingMessageNotified(EncodingStateView.Canceled, EncodingMessageType.Info, Properties.Resources.EncodingProcessEnded);
                    OnEncodingProcessEnded();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    OnEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, string.Format("{0} - {1}", Properties.Resources.EncodingFatalError, ex.Message));
                }
                finally
                {
                    log.Error(ex);
                    Cancel();
                }
            }
            finally
            {
                UnInitTask();
            }
        }

        static public EncodingProcess GetCurrentThreadEncodingProcess()
        {
            return GetThreadEncodingProcess(Thread.CurrentThread);
        }

        /// <summary>
        /// Returns null for a thread that is not currently inside an encoding run.
        /// </summary>
        static public EncodingProcess GetThreadEncodingProcess(Thread thrd)
        {
            EncodingProcess process = null;
            lock (encodingThreads)
            {
                if (encodingThreads.ContainsKey(thrd))
                    process = encodingThreads[thrd];
            }
            return process;
        }

        private void EnterThreadToEncodeStage()
        {
            // Asks, through OSState, that the system and display be kept required while this
            // thread encodes.
            OSState.SetThreadExecutionState(ExecutionStateFlag.SystemRequired | ExecutionStateFlag.DisplayRequired);
            lock (encodingThreads)
            {
                if (!encodingThreads.ContainsKey(Thread.CurrentThread))
                    encodingThreads.Add(Thread.CurrentThread, this);
            }
        }

        private void LeaveThreadFromEncodeStage()
        {
            // Leaves only the Continuous flag, replacing the requirements set on entry.
            OSState.SetThreadExecutionState(ExecutionStateFlag.Continuous);
            lock (encodingThreads)
            {
                if (encodingThreads.ContainsKey(Thread.CurrentThread))
                    encodingThreads.Remove(Thread.CurrentThread);
            }
        }

        /// <summary>
        /// Builds and registers the per-record worker, then either encodes it inline or starts it
        /// on its own thread. The ToArray calls fully enumerate the record's steps and fields and
        /// the data sources' fields and configs at this point, before the record may be processed
        /// on another thread.
        /// </summary>
        protected void DispatchRecord(TaskRecord record, IDictionary<string, object> applyFieldValues, bool syncEntrySources = false, IList<IEncodingDevice> devices = null)
        {
            log.Info(string.Format("Dispatching record `{0}`...",record.Identifier));

            var steps = record.ProcessSteps.ToArray();

            var fields = record.Fields.ToArray();
            fields.ForEach(f => f.DataTemplateField.FieldDisplayNames.ToArray());
            var dataSources = CurrentTask.DataTemplateOwner.DataSources.ToArray();
            dataSources.ForEach(s => s.DataSourceFields.ToArray());
            dataSources.ForEach(s => s.DataSourceTaskConfigs.ToArray());
            dataSources.Where(s => s.DefaultDataSourceTaskConfig != null).ToArray();
            
            log.Info(string.Format("Record `{0}` loaded from database.", record.Identifier));
            EncodingProcessRecord newEncodingProcessRecord = new EncodingProcessRecord(this, record, dataSources);
            if (GlobalSession != null)
                newEncodingProcessRecord.Session = GlobalSession;
            if (devices != null && devices.Count > 0)
            {
                newEncodingProcessRecord.DirectDevices = devices;
            }
            newEncodingProcessRecord.ProcessRecordCompleted += processRecord_ProcessRecordCompleted;
            // Inline mode attaches every device to the record. Otherwise the dispatcher callback
            // is called instead, and the record encodes on its own thread.
            if (currentTask.OnlyOneRecordAtTime || WaitDispatcherAvailability == null)
            {
                lock (EncodingDevices)
                {
                    foreach (IEncodingDevice device in EncodingDevices)
                    {
                        newEncodingProcessRecord.AddDevice(device);
                    }
                }
            }
            else
            {
                WaitDispatcherAvailability(newEncodingProcessRecord);
            }
            if (SetupProcessRecord != null)
            {
                log.Info(string.Format("Setting up process record `{0}`...", record.Identifier));
                SetupProcessRecord(newEncodingProcessRecord);
            }
            // Registration must come before encoding starts, so the completion handler finds the
            // entry and its Signal has a matching count.
            lock (processRecords)
            {
                processRecords.Add(newEncodingProcessRecord.Context, newEncodingProcessRecord);
                // CountdownEvent.AddCount throws when the count is already zero, so a zero count
                // is reset to 1 instead. For example: the first dispatch resets to 1, the second
                // adds to reach 2, and two completions bring it back to 0.
                if (processRecordsCounter.IsSet)
                {
                    processRecordsCounter.Reset(1);
                }
                else
                {
                    processRecordsCounter.AddCount();
                }
            }
            if (CurrentTask.OnlyOneRecordAtTime || WaitDispatcherAvailability == null)
            {
                // Inline mode blocks until this record's encoding returns, then saves the record
                // and its children. Unlike the threaded branch, it does not check the token
                // setting.
                newEncodingProcessRecord.PrepareAndEncode(applyFieldValues, syncEntrySources);
				if (!DontSaveInDB)
				{
					lock (processLock)
					{
						newEncodingProcessRecord.Record.DbLayer.SaveToDB();
						newEncodingProcessRecord.Record.DbLayer.SaveChildrensToDB();
					}
				}
            }
            else
            {
                // An exception on the record thread is notified, logged and cancels the whole
                // process, not just this record.
                Thread thread = new Thread(delegate()
                {
                    try
                    {
                        newEncodingProcessRecord.PrepareAndEncode(applyFieldValues, syncEntrySources);
                    }
                    catch (Exception ex)
                    {
                        OnEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, string.Format("{0} - {1}", Properties.Resources.EncodingFatalError, ex.Message));
                        log.Error(ex);
                        Cancel();
                    }
                });
                thread.Start();
                // This save runs right after the thread starts, so it overlaps the record's
                // encoding. processLock keeps it from interleaving with other saves.
                if (string.IsNullOrEmpty(Token) || !DWServerConfiguration.GetSingletonInstance().AutoRemoveTokens)
                {
					if (!DontSaveInDB)
					{
						lock (processLock)
						{
							newEncodingProcessRecord.Record.DbLayer.SaveToDB();
							newEncodingProcessRecord.Record.DbLayer.SaveChildrensToDB();
						}
					}
                }
            }
            log.Info(string.Format("Record `{0}` dispatched.",record.Identifier));
        }

        /// <summary>
        /// Removes the finished record by its context and signals the countdown once. The signal is
        /// sent even if the context was already gone.
        /// </summary>
        private void processRecord_ProcessRecordCompleted(object sender, EventArgs e)
        {
            if (sender is EncodingProcessRecord)
            {
                var ctx = (sender as EncodingProcessRecord).Context;
                lock (processRecords)
                {
                    if (processRecords.ContainsKey(ctx))
                    {
                        processRecords.Remove(ctx);
                    }
                }
                processRecordsCounter.Signal();
            }
        }

        public void NotifyCurrentRecordClientIsReady()
        {
            NotifyCurrentRecordClientIsReady(string.Empty);
        }

        /// <summary>
        /// An empty context targets the first in-flight record. A missing record throws instead of
        /// returning quietly. The same pattern is used by the cancel, skip and step-state methods
        /// below.
        /// </summary>
        public void NotifyCurrentRecordClientIsReady(string recordCtx)
        {
            EncodingProcessRecord processRecord = GetProcessRecord(recordCtx);
            if (processRecord == null)
            {
                throw new Exception("Wrong record context.");
            }
            processRecord.NotifyClientIsReady();
        }

        public void CancelCurrentRecord()
        {
            CancelCurrentRecord(string.Empty);
        }

        public void CancelCurrentRecord(string recordCtx)
        {
            EncodingProcessRecord processRecord = GetProcessRecord(recordCtx);
            if (processRecord == null)
            {
                throw new Exception("Wrong record context.");
            }
            processRecord.Cancel();
        }

        public void SkipCurrentRecord()
        {
            SkipCurrentRecord(string.Empty);
        }

        public void SkipCurrentRecord(string recordCtx)
        {
            EncodingProcessRecord processRecord = GetProcessRecord(recordCtx);
            if (processRecord == null)
            {
                throw new Exception("Wrong record context.");
            }
            processRecord.Skip();
        }

        /// <summary>
        /// Returns the template's credit cost when it is positive and 1 otherwise. For example, a
        /// cost of 0 or -3 gives 1.
        /// </summary>
        public long GetEncodingCreditCost()
        {
            // by default each record take one encoding credit
            if (currentTask != null && currentTask.DataTemplateOwner != null && currentTask.DataTemplateOwner.EncodingTemplate != null && currentTask.DataTemplateOwner.EncodingTemplate.EncodingCreditCost > 0)
            {
                return currentTask.DataTemplateOwner.EncodingTemplate.EncodingCreditCost;
            }
            return 1;
        }

        public void SetCurrentRecordActionStepState(StepType stepType, StepState state)
        {
            SetCurrentRecordActionStepState(string.Empty, stepType, state);
        }

        public void SetCurrentRecordActionStepState(string recordCtx, StepType stepType, StepState state)
        {
            EncodingProcessRecord processRecord = GetProcessRecord(recordCtx);
            if (processRecord == null)
            {
                throw new Exception("Wrong record context.");
            }
            processRecord.SetCurrentRecordActionStepState(stepType, state);
        }

        /// <summary>
        /// Passes the live device list to the shared controller logic without taking the device
        /// lock.
        /// </summary>
        public bool ProcessControllerLink(string taskName, IDictionary<string, object> kvfields, IEncodingProcessViewForm viewForm)
        {
            return EncodingProcessController.ProcessControllerLink(EncodingDevices, taskName, kvfields, viewForm);
        }

        /// <summary>
        /// Returns true when credits are disabled, when there is no authenticated user, or when
        /// that user is not found. Otherwise it compares the user's credits with the per-record
        /// cost, so 1 credit against a cost of 2 fails. SingleOrDefault throws if two users share
        /// the identifier.
        /// </summary>
        public bool CheckEncodingCredits(EncodingSession encSession)
        {
            bool isfine = true;
            if (DWConfiguration.GetSingletonInstance().EnableEncodingCredits)
            {
                if (encSession != null && encSession.AuthenticatedUser != null)
                {
                    var user = DbLayerQueryFactory.GetSingletonInstance().CreateUserGroupQueryDb().GetAllUsers().SingleOrDefault(u => u.Identifier == encSession.AuthenticatedUser.Identifier);
                    if (user != null)
                    {
                        isfine = user.Credits >= GetEncodingCreditCost();
                    }
                }
            }
            return isfine;
        }
    }
}
