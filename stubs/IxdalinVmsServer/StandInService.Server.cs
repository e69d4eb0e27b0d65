// Stand-in for the video-management server of part 003's SDK: the ServerSdkService operations.
// Each session logs on with its first call (user name "SingleUser\nSdk\n<user>" and password as
// message headers, as the SDK sends them when set to SecurityMode.None); calls of a session that is
// not logged on are refused. Answers come from StandInState. Commands for devices the stand-in has
// no model of (PTZ, matrix, monitors, decoders, sequences, intrusion panels, access systems, mail,
// exports, alarm settings, schedules) are refused with a fault.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Ixdalin.Vms.SDK.Internal;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using SdkInputState = Ixdalin.Vms.SDK.InputState;
using SdkAccessSystemDoorState = Ixdalin.Vms.SDK.AccessSystemDoorState;
using SdkAccessSystemDoorOperationMode = Ixdalin.Vms.SDK.AccessSystemDoorOperationMode;
using SdkAccessSystemDoorContactState = Ixdalin.Vms.SDK.AccessSystemDoorContactState;
using SdkDisplayLayout = Ixdalin.Vms.SDK.DisplayLayout;
using SdkLogbookSearchParameters = Ixdalin.Vms.SDK.LogbookSearchParameters;
using SdkNetworkAdapterInfo = Ixdalin.Vms.SDK.NetworkAdapterInfo;

namespace IxdalinVmsServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        IncludeExceptionDetailInFaults = true)]
    internal partial class StandInService : IServerSdkService, IOpClientSdkService
    {
        private const string LogOnHeaderNamespace = ServiceProxyBase<IVersion>.LogOnHeaderNamespace;
        private const int RecentEventsWaitMilliseconds = 200;
        private readonly StandInState state;
        private readonly string productName;

        internal StandInService(StandInState state, string productName)
        {
            this.state = state;
            this.productName = productName;
        }

        #region Session and log-on

        private StandInSession LogOn()
        {
            var context = OperationContext.Current;
            lock (state)
            {
                if (state.Sessions.TryGetValue(context.SessionId, out var session))
                {
                    return session;
                }

                var headers = context.IncomingMessageHeaders;
                int userIndex = headers.FindHeader("UserName", LogOnHeaderNamespace);
                int passwordIndex = headers.FindHeader("Password", LogOnHeaderNamespace);
                var parts = (userIndex < 0 ? string.Empty : headers.GetHeader<string>(userIndex)).Split('\n').Select(p => p.Trim('\r')).ToArray();
                var password = passwordIndex < 0 ? null : headers.GetHeader<string>(passwordIndex);
                if (parts.Length != 3 || parts[0] != "SingleUser" || parts[1] != "Sdk"
                    || !state.Users.TryGetValue(parts[2], out var user) || user.Item1 != password)
                {
                    state.RefusedLogOns++;
                    throw new FaultException(new FaultReason("Logon refused: unknown user or wrong password."), new FaultCode("FailedAuthentication"));
                }

                session = new StandInSession { User = parts[2] };
                state.Sessions.Add(context.SessionId, session);
                var sessionId = context.SessionId;
                EventHandler end = (sender, args) => { lock (state) { state.Sessions.Remove(sessionId); } };
                context.Channel.Closed += end;
                context.Channel.Faulted += end;
                return session;
            }
        }

        private T Run<T>(Func<StandInSession, T> operation)
        {
            var session = LogOn();
            lock (state)
            {
                return operation(session);
            }
        }

        private void Run(Action<StandInSession> operation)
        {
            Run<object>(session => { operation(session); return null; });
        }

        private static FaultException NotOffered(string what)
        {
            return new FaultException("The VMS server stand-in has no " + what + ".");
        }

        private static FaultException<InvalidArgument> Invalid(string parameterName)
        {
            return new FaultException<InvalidArgument>(new InvalidArgument { ParameterName = parameterName }, "Invalid argument: " + parameterName);
        }

        private StandInDevice Device(BigId id, string parameterName, params DeviceType[] types)
        {
            return state.Find(id, types) ?? throw Invalid(parameterName);
        }

        #endregion

        public Version GetVersion() => Run(s => typeof(StandInService).Assembly.GetName().Version);

        #region ISystemInformationManagerSdkService

        public Guid GetServerId() => Run(s => state.ServerId);

        public TimeInfo GetSystemTimeInfo() => Run(s => new TimeInfo { ManagementServerTimeInfo = TimeZoneInfo.Local.ToSerializedString() });

        // Licensing is not decided by a stand-in: every feature counts as unlicensed.
        public bool IsFeatureLicensed(string licenseFeature) => Run(s => false);

        public void ExportConfiguration(string archiveFileName, bool overwrite) => throw NotOffered("configuration to export");

        public SdkNetworkAdapterInfo GetVideoNetworkAdapterInfo() => Run(s =>
        {
            var adapter = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            var address = adapter?.GetIPProperties().UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            return new SdkNetworkAdapterInfo { AdapterName = adapter?.Name, MacAddress = adapter?.GetPhysicalAddress().ToString(), AddressIpV4 = address?.Address.ToString() };
        });

        public string GetSoftwareVersion() => Run(s => typeof(StandInService).Assembly.GetName().Version.ToString());

        public string GetProductName() => Run(s => productName);

        #endregion

        #region IDeviceManagerSdkService

        public bool IsValidDeviceId(BigId id, int deviceType) => Run(s => state.Devices.Any(d => d.Id.Equals(id) && StandInState.IsOfType(d, deviceType)));

        public BigId GetDeviceIdByName(string deviceName, int deviceType, Guid serverId) =>
            Run(s => state.Devices.FirstOrDefault(d => d.Name == deviceName && StandInState.IsOfType(d, deviceType))?.Id ?? StandInState.EmptyId);

        public BigId[] GetDeviceIdsByName(string deviceName, int deviceType, Guid serverId) =>
            Run(s => state.Devices.Where(d => d.Name == deviceName && StandInState.IsOfType(d, deviceType)).Select(d => d.Id).ToArray());

        public BigId GetDeviceIdByLogNumber(int logicalNumber, int deviceType, Guid serverId) =>
            Run(s => state.Devices.FirstOrDefault(d => d.LogicalNumber == logicalNumber && StandInState.IsOfType(d, deviceType))?.Id ?? StandInState.EmptyId);

        public DeviceProperties[] GetDeviceInfoList(int deviceType, Guid serverId) =>
            Run(s => state.Devices.Where(d => StandInState.IsOfType(d, deviceType)).Select(StandInState.ToProperties).ToArray());

        public DeviceProperties TryGetDeviceInfo(BigId deviceId) => Run(s =>
        {
            var device = state.Find(deviceId);
            return device == null ? null : StandInState.ToProperties(device);
        });

        public DeviceProperties GetDeviceInfo(BigId deviceId) => Run(s =>
        {
            var device = state.Find(deviceId);
            if (device == null)
            {
                throw new FaultException<EntityAccessFault>(new EntityAccessFault { Message = "Unknown device." }, "Unknown device.");
            }

            return StandInState.ToProperties(device);
        });

        public bool IsAttachedToLogicalTree(BigId deviceId) => Run(s => state.Find(deviceId) != null);

        public int GetConnectionState(BigId deviceId) => Run(s => (int)(state.Find(deviceId)?.Connection ?? ConnState.Unknown));

        #endregion

        #region IEventManagerSdkService

        public long RegisterForEvents(string[] eventTypes, BigId[] deviceIds) => Run(s => state.Register(s, eventTypes, deviceIds));

        // Waits a short time for events, so the SDK's polling loop does not spin.
        public EventsResult GetRecentEvents() => Run(s =>
        {
            if (s.EventQueue.Count == 0)
            {
                Monitor.Wait(state, RecentEventsWaitMilliseconds);
            }

            var packages = s.EventQueue.ToArray();
            s.EventQueue.Clear();
            return new EventsResult { EventPackages = packages };
        });

        public void UnregisterFromEvents(long registrationId) => Run(s =>
        {
            if (!s.EventRegistrations.Remove(registrationId))
            {
                throw Invalid(nameof(registrationId));
            }
        });

        public string[] GetEventTypes(BigId deviceId) =>
            Run(s => state.EventTypes(deviceId == null ? state.Devices : new[] { Device(deviceId, nameof(deviceId)) }).ToArray());

        public DeviceStatesResult GetCurrentDeviceStatesFirst(int deviceType, int chunkSize) =>
            Run(s => StatesChunk(new CurrentDeviceStateOperationToken { ChunkSize = chunkSize, Next = 0, ShortEntityIds = new[] { deviceType } }));

        public DeviceStatesResult GetCurrentDeviceStatesNext(CurrentDeviceStateOperationToken token) =>
            Run(s => token?.ShortEntityIds == null || token.ShortEntityIds.Length != 1 ? throw Invalid(nameof(token)) : StatesChunk(token));

        // The token carries the device type in ShortEntityIds and the index of the next device.
        private DeviceStatesResult StatesChunk(CurrentDeviceStateOperationToken token)
        {
            var devices = state.Devices.Where(d => d.State != null && StandInState.IsOfType(d, token.ShortEntityIds[0])).ToList();
            var chunk = devices.Skip(token.Next).Take(Math.Max(1, token.ChunkSize)).Select(d => state.StateEvent(d, null)).ToArray();
            var next = token.Next + chunk.Length;
            return new DeviceStatesResult
            {
                StateEvents = chunk,
                IsOperationFinished = next >= devices.Count,
                Token = new CurrentDeviceStateOperationToken { ChunkSize = token.ChunkSize, Next = next, ShortEntityIds = token.ShortEntityIds }
            };
        }

        public DeviceEvent[] GetCurrentDeviceStates(BigId deviceId) => Run(s =>
        {
            var device = Device(deviceId, nameof(deviceId));
            return device.State == null ? new DeviceEvent[0] : new[] { state.StateEvent(device, null) };
        });

        #endregion

        #region IAlarmManagerSdkService

        public AlarmProperties[] GetCurrentAlarms() => Run(s => state.CurrentAlarms());

        public AlarmProperties[] RegisterForAlarms() => Run(s =>
        {
            s.AlarmsRegistered = true;
            s.AlarmQueue.Clear();
            return state.CurrentAlarms();
        });

        public AlarmProperties[] GetRecentAlarms() => Run(s =>
        {
            var alarms = s.AlarmQueue.ToArray();
            s.AlarmQueue.Clear();
            return alarms;
        });

        public void UnregisterFromAlarms() => Run(s =>
        {
            s.AlarmsRegistered = false;
            s.AlarmQueue.Clear();
        });

        public int TryChangeAlarmState(BigId alarmId, int newAlarmState) => Run(s => (int)state.ChangeAlarmState(alarmId, (AlarmLifeCycleState)newAlarmState));

        // The stand-in's alarms are neither record-only nor workflow alarms, so no filter excludes them.
        public bool ContainsAlarms(int alarmListExcludeFilter) => Run(s => state.CurrentAlarms().Any());

        public DeviceEvent GetTriggeringEventData(BigId alarmId) =>
            Run(s => (state.Alarms.FirstOrDefault(a => a.Properties.AlarmId.Equals(alarmId)) ?? throw Invalid(nameof(alarmId))).TriggeringEvent);

        #endregion

        #region Inputs, virtual inputs, relays, compound events

        public int GetInputState(BigId inputId) => Run(s =>
        {
            var input = Device(inputId, nameof(inputId), DeviceType.Input, DeviceType.VirtualInput);
            return (int)(input.State == "On" ? SdkInputState.On : input.State == "Off" ? SdkInputState.Off : SdkInputState.Unknown);
        });

        public BigId GetVirtualInputByNumber(int number) =>
            Run(s => state.Devices.FirstOrDefault(d => d.Type == DeviceType.VirtualInput && d.LogicalNumber == number)?.Id ?? StandInState.EmptyId);

        public void SendVirtualInputData(BigId virtualInputId, long externalId, params string[] data) => Run(s =>
        {
            var input = Device(virtualInputId, nameof(virtualInputId), DeviceType.VirtualInput);
            state.Publish(DataEvent(input, "ExternalId", externalId.ToString(), data));
        });

        // The SDK passes openInput = false to switch the input on.
        public void SwitchVirtualInput(BigId virtualInputId, bool openInput) =>
            Run(s => state.SetState(Device(virtualInputId, nameof(virtualInputId), DeviceType.VirtualInput), openInput ? "Off" : "On"));

        public void SwitchRelay(BigId relayId, bool openRelay) =>
            Run(s => state.SetState(Device(relayId, nameof(relayId), DeviceType.Relay), openRelay ? "Open" : "Closed"));

        public int GetRelayState(BigId relayId) => Run(s => Device(relayId, nameof(relayId), DeviceType.Relay).State == "Open" ? 1 : 0);

        public bool GetCompoundEventState(BigId compoundEventId) => Run(s => Device(compoundEventId, nameof(compoundEventId), DeviceType.CompoundEvent).State == "On");

        private static DeviceEvent DataEvent(StandInDevice device, string key, string value, string[] data)
        {
            return new DeviceEvent
            {
                EventType = "DataReceived",
                DeviceId = device.Id,
                DeviceName = device.Name,
                EventCreationTimeUtc = DateTime.UtcNow,
                ExtraData = new[] { new KeyValuePair<string, string>(key, value) }
                    .Concat((data ?? new string[0]).Select((d, i) => new KeyValuePair<string, string>("Data" + (i + 1), d))).ToArray()
            };
        }

        #endregion

        #region ICameraManagerSdkService

        public void SendCameraData(BigId cameraId, string application, DateTime dateTimeUtc, params string[] data) =>
            Run(s => state.Publish(DataEvent(Device(cameraId, nameof(cameraId), DeviceType.Camera, DeviceType.DomeCamera), "Application", application, data)));

        // The stand-in's cameras carry no protocol, so only the filter "none" lists them.
        public DeviceProperties[] GetCamerasByProgId(int progIdFilter) =>
            Run(s => (ProgIdFilter)progIdFilter != ProgIdFilter.None ? new DeviceProperties[0]
                : state.Devices.Where(d => StandInState.IsOfType(d, (int)DeviceType.Camera)).Select(StandInState.ToProperties).ToArray());

        public int GetVideoInputNumber(BigId cameraId) => throw NotOffered("video inputs");

        public bool IsBypassed(BigId cameraId) => Run(s => Device(cameraId, nameof(cameraId)).State == "Bypassed");

        public string GetCameraComment(BigId cameraId) => Run(s => string.Empty);

        public CameraStatusInfo GetCameraStatusInfo(BigId cameraId) => Run(s =>
        {
            var camera = Device(cameraId, nameof(cameraId), DeviceType.Camera, DeviceType.DomeCamera);
            return new CameraStatusInfo
            {
                RecordingState = (int)state.RecordingStatusOf(camera.Id),
                SignalPresent = camera.Connection == ConnState.Connected ? camera.State != "SignalLoss" : (bool?)null
            };
        });

        public StartRecordingResult StartRecording(StartRecordingSetting startRecordingSetting) => Run(s =>
        {
            var failed = new List<BigId>();
            foreach (var id in startRecordingSetting.CameraIds ?? new BigId[0])
            {
                var camera = state.Find(id, DeviceType.Camera, DeviceType.DomeCamera);
                if (camera == null || camera.Connection != ConnState.Connected)
                {
                    failed.Add(id);
                    continue;
                }

                state.Recordings.Add(new StandInRecording
                {
                    RecordingId = startRecordingSetting.RecordingId,
                    Camera = camera.Id,
                    Type = (TriggeredRecordingType)startRecordingSetting.RecordingType,
                    Protect = startRecordingSetting.Protect,
                    StartUtc = DateTime.UtcNow
                });
            }

            return new StartRecordingResult { Success = failed.Count == 0, FailedCameras = failed.ToArray() };
        });

        public StopRecordingResult StopRecording(Guid recordingId) => Run(s =>
        {
            var stopped = state.Recordings.Where(r => r.RecordingId == recordingId && r.StopUtc == null).ToList();
            stopped.ForEach(r => r.StopUtc = DateTime.UtcNow);
            var still = stopped.Select(r => r.Camera).Distinct().Where(c => state.RecordingStatusOf(c) != RecordingStatus.NotRecording).ToArray();
            return new StopRecordingResult { Success = stopped.Count > 0, StillRecordingCameras = still };
        });

        public void CameraStopRecording(BigId cameraId, int recordingType) =>
            Run(s => state.Recordings.Where(r => r.Camera.Equals(cameraId) && (int)r.Type == recordingType && r.StopUtc == null).ToList().ForEach(r => r.StopUtc = DateTime.UtcNow));

        public TriggeredRecordingsResult[] FindRecordings(Guid recordingId) => Run(s => state.Recordings.Where(r => r.RecordingId == recordingId)
            .Select(r => new TriggeredRecordingsResult
            {
                Camera = r.Camera,
                RecordingType = (int)(r.Protect ? TriggeredRecordingType.Protected : r.Type),
                StartTimeUtc = r.StartUtc,
                StopTimeUtc = r.StopUtc ?? DateTime.UtcNow
            }).ToArray());

        public void ExportNative(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc, string targetDirectory, string name, string encryptionPassword) => throw NotOffered("video to export");

        public void ExportAsf(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc, string targetDirectory, string name, int quality) => throw NotOffered("video to export");

        public void ExportMov(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc, string targetDirectory, string name) => throw NotOffered("video to export");

        public void ExportMp4(BigId[] cameraIds, DateTime fromUtc, DateTime toUtc, string targetDirectory, string name) => throw NotOffered("video to export");

        public void ExportRecordings(Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ExportParameters exportParameters) => throw NotOffered("video to export");

        public bool ProtectRecordings(BigId cameraId, DateTime fromUtc, DateTime toUtc) => Run(s => MarkRecordings(cameraId, fromUtc, toUtc, true));

        public bool UnprotectRecordings(BigId cameraId, DateTime fromUtc, DateTime toUtc) => Run(s => MarkRecordings(cameraId, fromUtc, toUtc, false));

        private bool MarkRecordings(BigId cameraId, DateTime fromUtc, DateTime toUtc, bool protect)
        {
            var recordings = state.Recordings.Where(r => r.Camera.Equals(cameraId) && r.StartUtc <= toUtc && (r.StopUtc ?? DateTime.UtcNow) >= fromUtc).ToList();
            recordings.ForEach(r => r.Protect = protect);
            return recordings.Count > 0;
        }

        #endregion

        #region ILogbookManagerSdkService

        public void Write(string message) => Run(s => state.Logbook.Add(string.Join(";", DateTime.UtcNow.ToString("o"), s.User, message)));

        public void ExportLogbookEntriesToCsvFile(SdkLogbookSearchParameters searchParams, string fileName) => Run(s =>
        {
            var lines = state.Logbook.Where(line =>
            {
                var time = DateTime.Parse(line.Substring(0, line.IndexOf(';')), null, System.Globalization.DateTimeStyles.RoundtripKind);
                return (searchParams?.StartTimeUtc == null || time >= searchParams.StartTimeUtc) && (searchParams?.EndTimeUtc == null || time <= searchParams.EndTimeUtc);
            });
            File.WriteAllLines(fileName, lines);
        });

        #endregion

        #region Devices the stand-in has no model of

        public void SetDoorState(BigId doorId, SdkAccessSystemDoorState state) => throw NotOffered("access system");

        public SdkAccessSystemDoorState GetState(BigId doorId) => throw NotOffered("access system");

        public SdkAccessSystemDoorOperationMode GetOperationMode(BigId doorId) => throw NotOffered("access system");

        public SdkAccessSystemDoorContactState GetContactState(BigId doorId) => throw NotOffered("access system");

        public void GrantAccess(BigId readerId) => throw NotOffered("access system");

        public AlarmSettingsData GetAlarmSettingsByDescriptorKey(int alarmDescriptorKey) => throw NotOffered("alarm settings");

        public BigId[] GetCameras(BigId allegiantDeviceId) => throw NotOffered("matrix switcher");

        public bool IsCameraConnected(BigId allegiantDeviceId, BigId cameraId) => throw NotOffered("matrix switcher");

        public bool DisplayAllegiantCamera(BigId allegiantDeviceId, BigId cameraId, int monitorNumber) => throw NotOffered("matrix switcher");

        public void SendCclCommand(BigId allegiantDeviceId, string command) => throw NotOffered("matrix switcher");

        public void SetOsdMessage(BigId allegiantDeviceId, int monitorNumber, string message) => throw NotOffered("matrix switcher");

        public void LoadSequence(BigId allegiantDeviceId, int monitorNumber, int sequenceNumber) => throw NotOffered("matrix switcher");

        public void ControlSequence(BigId allegiantDeviceId, int monitorNumber, int command) => throw NotOffered("matrix switcher");

        public void MoveToPredefinedPosition(BigId cameraId, int predefinedPosition) => throw NotOffered("PTZ camera");

        public void SavePosition(BigId cameraId, int posId) => throw NotOffered("PTZ camera");

        public void SendAuxCommand(BigId cameraId, int command) => throw NotOffered("PTZ camera");

        public void SwitchAux(BigId cameraId, int command, bool switchOn) => throw NotOffered("PTZ camera");

        public void PanTiltZoom(BigId cameraId, int panSpeed, int tiltSpeed, int zoomSpeed) => throw NotOffered("PTZ camera");

        public void Iris(BigId cameraId, int speed) => throw NotOffered("PTZ camera");

        public void Focus(BigId cameraId, int speed) => throw NotOffered("PTZ camera");

        public void ControlArea(BigId areaId, int command) => throw NotOffered("intrusion panel");

        public void ControlPoint(BigId pointId, int command) => throw NotOffered("intrusion panel");

        public void ControlDoor(BigId doorId, int command) => throw NotOffered("intrusion panel");

        public int GetDoorState(BigId doorId) => throw NotOffered("intrusion panel");

        public IntrusionPanelPointStateDescriptor[] GetPointStates(BigId pointId) => throw NotOffered("intrusion panel");

        public void Clear(int logicalNumber) => throw NotOffered("monitor or decoder");

        public bool DisplayCamera(int logicalNumber, BigId cameraId) => throw NotOffered("monitor or decoder");

        public bool DisplayPanoramicCameraAtPredefinedPosition(int logicalNumber, BigId cameraId, int predefinedPosition) => throw NotOffered("monitor or decoder");

        public BigId GetDisplayedCamera(int logicalNumber) => throw NotOffered("monitor or decoder");

        public bool CanCameraBeDisplayed(int logicalNumber, BigId cameraId) => throw NotOffered("monitor or decoder");

        public void SetText(int logicalNumber, string text) => throw NotOffered("monitor or decoder");

        public int GetVolume(int logicalNumber) => throw NotOffered("monitor or decoder");

        public void SetVolume(int logicalNumber, int volume) => throw NotOffered("monitor or decoder");

        public bool SwitchLayout(int logicalNumber, int layoutId) => throw NotOffered("monitor or decoder");

        public BigId DisplaySequence(int logicalNumber, BigId sequenceSeedId) => throw NotOffered("monitor or decoder");

        public BigId GetRunningSequence(int logicalNumber) => throw NotOffered("monitor or decoder");

        public IList<SdkDisplayLayout> GetSupportedDisplayLayouts(int logicalNumber) => throw NotOffered("monitor or decoder");

        public SdkDisplayLayout GetSelectedDisplayLayout(int logicalNumber) => throw NotOffered("monitor or decoder");

        public bool IsScheduleActive(BigId scheduleId) => throw NotOffered("schedule");

        public BigId[] GetRecordingSchedules() => throw NotOffered("schedule");

        public BigId[] GetTaskSchedules() => throw NotOffered("schedule");

        public ScheduleTransition[] GetScheduleStateTransitions(string scheduleName) => throw NotOffered("schedule");

        public bool Mail(BigId mailProviderId, string receivers, string subject, string message) => throw NotOffered("mail provider");

        public bool Sms(BigId smsProviderId, string numberReceiver, string message) => throw NotOffered("SMS provider");

        public BigId GetSeedIdFromSequenceId(BigId runningSequenceId) => throw NotOffered("camera sequence");

        public string GetSeedName(BigId sequenceSeedId) => throw NotOffered("camera sequence");

        public BigId[] GetRunningSequencesBySequenceSeedLogicalNumber(int logicalNumber) => throw NotOffered("camera sequence");

        public BigId[] GetSequencesBySequenceSeedId(BigId sequenceSeedId) => throw NotOffered("camera sequence");

        public BigId[] GetSequencesBySequenceSeedName(string name) => throw NotOffered("camera sequence");

        public void Unload(BigId runningSequenceId) => throw NotOffered("camera sequence");

        public void ExecutePlayCommand(BigId runningSequenceId, int command) => throw NotOffered("camera sequence");

        #endregion
    }
}
