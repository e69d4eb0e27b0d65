/*
 * Presents the server SDK's manager interfaces (cameras, inputs, alarms, events, domes, relays,
 * monitors, schedules, sequences, access doors and readers, and more) as a single object that
 * forwards to a remote IServerSdkServiceAsync. Nearly every method wraps one lambda in the base
 * class's Call, which hands that lambda the service instance, and returns whatever Call yields.
 * This class holds no fields of its own, so nothing is cached between calls. Its only logic is in
 * the format-specific export helpers, which build an ExportParameters and send it through the same
 * ExportRecordings server method. Some operations come in pairs that the caller must match:
 * register and unregister, first and next, begin and end.
 */
namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// Implements the async contract it is built on, the sync IServerSdkService, IVersion and each
    /// manager interface. One instance can therefore be handed out wherever any of those interfaces
    /// is expected. The generic argument tells the base class which contract type Call passes into
    /// the lambdas below.
    /// </summary>
    internal class ServerSdkServiceProxy : ServiceProxyBase<ServerSdkContracts.IServerSdkServiceAsync>,
        ServerSdkContracts.IServerSdkServiceAsync,
        ServerSdkContracts.IServerSdkService,
        IVersion,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ICameraManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IInputManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IVirtualInputManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IEventManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IAlarmManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IDeviceManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IDomeCameraManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IRelayManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ICompoundEventManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IAllegiantManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IIntrusionPanelManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ILogbookManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IMonitorManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IScheduleManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ISendManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ISystemInformationManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ISequenceManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IAlarmConfigurationManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IAccessSystemDoorManagerSdkService,
        Ixdalin.Vms.SDK.Internal.ServerSdkContracts.IAccessSystemReaderManagerSdkService
    {
        // Builds a proxy from connection settings. Every argument goes to the base constructor
        // unchanged, together with the fixed service name "ServerSdkService" and the two trailing
        // numeric values. authentify is true unless the caller passes false.
        internal ServerSdkServiceProxy(
            string serverName,
            string user,
            string password,
            int portNumber, bool authentify = true) : base(
                                    serverName,
                                    user,
                                    password,
                                    portNumber, "ServerSdkService", authentify, 20000000, -1)
        {
        }

        // Wraps an already built async service instance instead of connection settings, so no
        // server name, credentials or port are given on this path.
        internal ServerSdkServiceProxy(
            ServerSdkContracts.IServerSdkServiceAsync service)
            : base(service)
        { }


        // Opens the channel through the base class's OpenChannel. No other member in this class
        // calls it, so whoever builds the proxy has to invoke it.
        public void Initialize()
        {
            OpenChannel();
        }

        // Asks the server for its alarms on each call. The proxy keeps no alarm list, so two calls
        // can return different arrays.
        public ServerSdkContracts.AlarmProperties[] GetCurrentAlarms()
        {
            return Call(serverSdkService => serverSdkService.GetCurrentAlarms());
        }


        

        // Looks a device up by logical number. deviceType and serverId are forwarded as given, and
        // what comes back for an unknown number is decided by the server.
        public ServerSdkContracts.BigId GetDeviceIdByLogNumber(int logicalNumber, int deviceType, System.Guid serverId)
        {
            return Call(serverSdkService => serverSdkService.GetDeviceIdByLogNumber(logicalNumber, deviceType, serverId));
        }

        

        // Returns a single BigId for a name. GetDeviceIdsByName below takes the same three
        // arguments and returns an array, so use that one when more than one match is wanted.
        public ServerSdkContracts.BigId GetDeviceIdByName(string deviceName, int deviceType, System.Guid serverId)
        {
            return Call(serverSdkService => serverSdkService.GetDeviceIdByName(deviceName, deviceType, serverId));
        }

        

        // Array form of GetDeviceIdByName. The array comes from the server as is, and no filtering
        // or de-duplication happens here.
        public ServerSdkContracts.BigId[] GetDeviceIdsByName(string deviceName, int deviceType, System.Guid serverId)
        {
            return Call(serverSdkService => serverSdkService.GetDeviceIdsByName(deviceName, deviceType, serverId));
        }

        

        // Same argument and return type as GetDeviceInfo. Each forwards to its own server method,
        // so any difference in how a missing device is reported comes from the server side.
        public ServerSdkContracts.DeviceProperties TryGetDeviceInfo(ServerSdkContracts.BigId deviceId)
        {
            return Call(serverSdkService => serverSdkService.TryGetDeviceInfo(deviceId));
        }

        

        public ServerSdkContracts.DeviceProperties GetDeviceInfo(ServerSdkContracts.BigId deviceId)
        {
            return Call(serverSdkService => serverSdkService.GetDeviceInfo(deviceId));
        }

        

        // The bool is the server's answer for this device id. Nothing is checked locally first.
        public bool IsAttachedToLogicalTree(ServerSdkContracts.BigId deviceId)
        {
            return Call(serverSdkService => serverSdkService.IsAttachedToLogicalTree(deviceId));
        }

        

        // Lists devices of one type on one server. serverId has the same Guid type that
        // GetServerId returns.
        public ServerSdkContracts.DeviceProperties[] GetDeviceInfoList(int deviceType, System.Guid serverId)
        {
            return Call(serverSdkService => serverSdkService.GetDeviceInfoList(deviceType, serverId));
        }

        

        // Separate server call from GetCurrentAlarms, with the same result type.
        public ServerSdkContracts.AlarmProperties[] GetRecentAlarms()
        {
            return Call(serverSdkService => serverSdkService.GetRecentAlarms());
        }

        

        

        // Synchronous way to get recent events. The same EventsResult can also be obtained through
        // the BeginGetRecentEvents and EndGetRecentEvents pair further down.
        public ServerSdkContracts.EventsResult GetRecentEvents()
        {
            return Call(serverSdkService => serverSdkService.GetRecentEvents());
        }
        

        // The Guid returned here is the kind of value that the serverId parameters of the device
        // lookups above take.
        public System.Guid GetServerId()
        {
            return Call(serverSdkService => serverSdkService.GetServerId());
        }

        

        // deviceType is a plain int, as in the lookups above. The check itself is done entirely by
        // the server.
        public bool IsValidDeviceId(ServerSdkContracts.BigId id, int deviceType)
        {
            return Call(serverSdkService => serverSdkService.IsValidDeviceId(id, deviceType));
        }

        

        // Returns the connection state as a raw int. Its meaning is defined by the server and is
        // not mapped here.
        public int GetConnectionState(ServerSdkContracts.BigId deviceId)
        {
            return Call(serverSdkService => serverSdkService.GetConnectionState(deviceId));
        }

        

        // Registration and an alarm array come back from one call. UnregisterFromAlarms takes no
        // argument, so there is no handle to keep for undoing it.
        public ServerSdkContracts.AlarmProperties[] RegisterForAlarms()
        {
            return Call(serverSdkService => serverSdkService.RegisterForAlarms());
        }

        

        // The long returned here matches the registrationId that UnregisterFromEvents takes. Keep
        // it for as long as the registration should last. Both arrays are forwarded without being
        // copied or checked.
        public long RegisterForEvents(string[] eventTypes, ServerSdkContracts.BigId[] deviceIds)
        {
            return Call(serverSdkService => serverSdkService.RegisterForEvents(eventTypes, deviceIds));
        }

        

        // Because of params, callers can pass the data items as separate arguments; they arrive as
        // one array and are forwarded as that array. The lambda casts the service to
        // ICameraManagerSdkService and calls SendCameraData through that interface.
        public void SendCameraData(ServerSdkContracts.BigId cameraId, string application, System.DateTime dateTimeUtc, params string[] data)
        {
            Call(serverSdkService => (serverSdkService as ServerSdkContracts.ICameraManagerSdkService).SendCameraData(cameraId, application, dateTimeUtc,  data));
        }

        

        // progIdFilter is forwarded as an int. Any matching is done by the server.
        public ServerSdkContracts.DeviceProperties[] GetCamerasByProgId(int progIdFilter)
        {
            return Call(serverSdkService => serverSdkService.GetCamerasByProgId(progIdFilter));
        }

        

        // Reads a camera's video input number. The id is passed through unchanged.
        public int GetVideoInputNumber(ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.GetVideoInputNumber(cameraId));
        }

        

        public bool IsBypassed(ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.IsBypassed(cameraId));
        }

        

        // Returns the camera's comment text exactly as the server supplies it.
        public string GetCameraComment(ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.GetCameraComment(cameraId));
        }

        

        // Fetches a CameraStatusInfo for one camera. The proxy does no caching, so every call goes
        // to the server.
        public ServerSdkContracts.CameraStatusInfo GetCameraStatusInfo(ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.GetCameraStatusInfo(cameraId));
        }

        

        // Starts a recording from a settings object. StopRecording and FindRecordings below
        // identify a recording by Guid, while CameraStopRecording works on a camera id plus a
        // recording type instead.
        public ServerSdkContracts.StartRecordingResult StartRecording(ServerSdkContracts.StartRecordingSetting startRecordingSetting)
        {
            return Call(serverSdkService => serverSdkService.StartRecording(startRecordingSetting));
        }

        

        public ServerSdkContracts.StopRecordingResult StopRecording(System.Guid recordingId)
        {
            return Call(serverSdkService => serverSdkService.StopRecording(recordingId));
        }

        

        // Stops recording by camera and an int recording type rather than by recording Guid.
        // recordingType is not range-checked here.
        public void CameraStopRecording(ServerSdkContracts.BigId cameraId, int recordingType)
        {
            Call(serverSdkService => serverSdkService.CameraStopRecording(cameraId, recordingType));
        }

        

        // Looks up recordings for one recording Guid and returns an array of results from the
        // server.
        public ServerSdkContracts.TriggeredRecordingsResult[] FindRecordings(System.Guid recordingId)
        {
            return Call(serverSdkService => serverSdkService.FindRecordings(recordingId));
        }

        

        // Builds ExportParameters with Native format, the given cameras, the UTC range, target
        // directory, name and encryption password, then sends them through ExportRecordings. The
        // parameters object is built inside the lambda, so it is created each time the lambda
        // runs.
        public void ExportNative(ServerSdkContracts.BigId[] cameraIds, System.DateTime fromUtc, System.DateTime toUtc, string targetDirectory, string name, string encryptionPassword)
        {
            Call(serverSdkService => { 
                        var exportParameters = new ServerSdkContracts.ExportParameters
                        {
                            Name = name,
                            ExportFormat = ServerSdkContracts.ExportFormat.Native,
                            CameraIds = cameraIds,
                            FromUtc = fromUtc,
                            ToUtc = toUtc,
                            TargetDirectory = targetDirectory,
                            EncryptionPassword = encryptionPassword,
                        };
                        serverSdkService.ExportRecordings(exportParameters);
                    });
        }

        

        public void ExportAsf(ServerSdkContracts.BigId[] cameraIds, System.DateTime fromUtc, System.DateTime toUtc, string targetDirectory, string name, int quality)
        {
            Call(serverSdkService => {
                        var exportParameters = new ServerSdkContracts.ExportParameters
                        {
                            Name = name,
                            ExportFormat = Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ExportFormat.Mp4,
                            CameraIds = cameraIds,
                            FromUtc = fromUtc,
                            ToUtc = toUtc,
                            TargetDirectory = targetDirectory,
                        };
                        serverSdkService.ExportRecordings(exportParameters);
                    });
        }

        

        // Same shape as ExportNative, but with QuicktimeMov format and no EncryptionPassword
        // assignment, so that property keeps whatever default ExportParameters gives it.
        public void ExportMov(ServerSdkContracts.BigId[] cameraIds, System.DateTime fromUtc, System.DateTime toUtc, string targetDirectory, string name)
        {
            Call(serverSdkService => {
                        var exportParameters = new ServerSdkContracts.ExportParameters
                        {
                            Name = name,
                            ExportFormat = Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ExportFormat.QuicktimeMov,
                            CameraIds = cameraIds,
                            FromUtc = fromUtc,
                            ToUtc = toUtc,
                            TargetDirectory = targetDirectory,
                        };
                        serverSdkService.ExportRecordings(exportParameters);
                    });
        }

        

        // Uses Mp4 format and sets no encryption password. Otherwise it builds the same fields as
        // ExportMov.
        public void ExportMp4(ServerSdkContracts.BigId[] cameraIds, System.DateTime fromUtc, System.DateTime toUtc, string targetDirectory, string name)
        {
            Call(serverSdkService => {
                        var exportParameters = new ServerSdkContracts.ExportParameters
                        {
                            Name = name,
                            ExportFormat = Ixdalin.Vms.SDK.Internal.ServerSdkContracts.ExportFormat.Mp4,
                            CameraIds = cameraIds,
                            FromUtc = fromUtc,
                            ToUtc = toUtc,
                            TargetDirectory = targetDirectory,
                        };
                        serverSdkService.ExportRecordings(exportParameters);
                    });
        }

        

        // Path for callers that fill ExportParameters themselves, for example to set fields the
        // helpers above leave out. All the helpers end up calling this same server method.
        public void ExportRecordings(ServerSdkContracts.ExportParameters exportParameters)
        {
            Call(serverSdkService => serverSdkService.ExportRecordings(exportParameters));
        }

        

        // Protects one camera's recordings within a UTC range. The camera and range go through
        // unchanged, and the bool is the server's answer.
        public bool ProtectRecordings(ServerSdkContracts.BigId cameraId, System.DateTime fromUtc, System.DateTime toUtc)
        {
            return Call(serverSdkService => serverSdkService.ProtectRecordings(cameraId, fromUtc, toUtc));
        }

        

        // Mirror of ProtectRecordings, taking the same three arguments.
        public bool UnprotectRecordings(ServerSdkContracts.BigId cameraId, System.DateTime fromUtc, System.DateTime toUtc)
        {
            return Call(serverSdkService => serverSdkService.UnprotectRecordings(cameraId, fromUtc, toUtc));
        }

        

        // Returns the input state as a raw int from the server.
        public int GetInputState(ServerSdkContracts.BigId inputId)
        {
            return Call(serverSdkService => serverSdkService.GetInputState(inputId));
        }

        

        // Resolves a virtual input from an int number to its BigId on the server side.
        public ServerSdkContracts.BigId GetVirtualInputByNumber(int number)
        {
            return Call(serverSdkService => serverSdkService.GetVirtualInputByNumber(number));
        }

        

        // Takes an argument named cameraId and forwards it, with externalId and the params data
        // array, through a cast to IVirtualInputManagerSdkService.
        public void SendVirtualInputData(ServerSdkContracts.BigId cameraId, long externalId, params string[] data)
        {
            Call(serverSdkService => (serverSdkService as ServerSdkContracts.IVirtualInputManagerSdkService).SendVirtualInputData(cameraId, externalId, data));
        }

        

        // openInput is forwarded as given. The switch itself happens on the server.
        public void SwitchVirtualInput(ServerSdkContracts.BigId virtualInputId, bool openInput)
        {
            Call(serverSdkService => serverSdkService.SwitchVirtualInput(virtualInputId, openInput));
        }

        

        // Takes no id, which matches RegisterForAlarms returning no registration handle.
        public void UnregisterFromAlarms()
        {
            Call(serverSdkService => serverSdkService.UnregisterFromAlarms());
        }

        

        // Both newAlarmState and the returned int are plain integers. Their meanings are defined
        // by the server and are not validated here.
        public int TryChangeAlarmState(ServerSdkContracts.BigId alarmId, int newAlarmState)
        {
            return Call(serverSdkService => serverSdkService.TryChangeAlarmState(alarmId, newAlarmState));
        }

        

        // alarmListExcludeFilter is forwarded as an int. The server uses it to decide whether
        // matching alarms exist.
        public bool ContainsAlarms(int alarmListExcludeFilter)
        {
            return Call(serverSdkService => serverSdkService.ContainsAlarms(alarmListExcludeFilter));
        }

        

        // Returns the DeviceEvent recorded for an alarm id.
        public ServerSdkContracts.DeviceEvent GetTriggeringEventData(ServerSdkContracts.BigId alarmId)
        {
            return Call(serverSdkService => serverSdkService.GetTriggeringEventData(alarmId));
        }

        

        // Pass the value that RegisterForEvents returned.
        public void UnregisterFromEvents(long registrationId)
        {
            Call(serverSdkService => serverSdkService.UnregisterFromEvents(registrationId));
        }

        

        // Lists the event type names for one device. These are the same kind of strings that
        // RegisterForEvents takes as eventTypes.
        public string[] GetEventTypes(ServerSdkContracts.BigId deviceId)
        {
            return Call(serverSdkService => serverSdkService.GetEventTypes(deviceId));
        }

        

        // Starts a chunked read of device states for one device class, with chunkSize forwarded as
        // given. GetCurrentDeviceStatesNext continues from an operation token.
        // GetCurrentDeviceStates further down reads a single device's states in one call.
        public ServerSdkContracts.DeviceStatesResult GetCurrentDeviceStatesFirst(int deviceClass, int chunkSize)
        {
             return Call(serverSdkService => serverSdkService.GetCurrentDeviceStatesFirst(deviceClass, chunkSize));
        }


        // Takes a CurrentDeviceStateOperationToken instead of a device class and chunk size. Use
        // it only after GetCurrentDeviceStatesFirst.
        public ServerSdkContracts.DeviceStatesResult GetCurrentDeviceStatesNext(ServerSdkContracts.CurrentDeviceStateOperationToken token)
        {
            return Call(serverSdkService => serverSdkService.GetCurrentDeviceStatesNext(token));
        }
        

        public ServerSdkContracts.DeviceEvent[] GetCurrentDeviceStates(ServerSdkContracts.BigId deviceId)
        {
            return Call(serverSdkService => serverSdkService.GetCurrentDeviceStates(deviceId));
        }
        

        // Satisfies IVersion by asking the remote service, so the version comes from the other end
        // of the channel and not from this assembly.
        public System.Version GetVersion()
        {
            return Call(serverSdkService => serverSdkService.GetVersion());
        }

        

        // Moves a camera to a stored position number. The number is not checked against the
        // positions stored by SavePosition.
        public void MoveToPredefinedPosition(ServerSdkContracts.BigId cameraId, int predefinedPosition)
        {
            Call(serverSdkService => serverSdkService.MoveToPredefinedPosition(cameraId, predefinedPosition));
        }

        

        // Stores the current position under posId. MoveToPredefinedPosition takes an int position
        // number.
        public void SavePosition(ServerSdkContracts.BigId cameraId, int posId)
        {
            Call(serverSdkService => serverSdkService.SavePosition(cameraId, posId));
        }

        

        // command is a raw int. SwitchAux below takes the same kind of command plus an on/off
        // flag.
        public void SendAuxCommand(ServerSdkContracts.BigId cameraId, int command)
        {
            Call(serverSdkService => serverSdkService.SendAuxCommand(cameraId, command));
        }

        

        public void SwitchAux(ServerSdkContracts.BigId cameraId, int command, bool switchOn)
        {
            Call(serverSdkService => serverSdkService.SwitchAux(cameraId, command, switchOn));
        }

        

        // The three speeds are forwarded unchanged, and no range or sign is enforced in the proxy.
        public void PanTiltZoom(ServerSdkContracts.BigId cameraId, int panSpeed, int tiltSpeed, int zoomSpeed)
        {
            Call(serverSdkService => serverSdkService.PanTiltZoom(cameraId, panSpeed, tiltSpeed, zoomSpeed));
        }

        

        // speed is passed as given, as with Focus below.
        public void Iris(ServerSdkContracts.BigId cameraId, int speed)
        {
            Call(serverSdkService => serverSdkService.Iris(cameraId, speed));
        }

        

        public void Focus(ServerSdkContracts.BigId cameraId, int speed)
        {
            Call(serverSdkService => serverSdkService.Focus(cameraId, speed));
        }

        

        // openRelay is forwarded as given. GetRelayState reads the result back as an int.
        public void SwitchRelay(ServerSdkContracts.BigId relayId, bool openRelay)
        {
            Call(serverSdkService => serverSdkService.SwitchRelay(relayId, openRelay));
        }

        

        public int GetRelayState(ServerSdkContracts.BigId relayId)
        {
            return Call(serverSdkService => serverSdkService.GetRelayState(relayId));
        }

        

        // Returns the compound event's state as a bool from the server.
        public bool GetCompoundEventState(ServerSdkContracts.BigId compoundEventId)
        {
            return Call(serverSdkService => serverSdkService.GetCompoundEventState(compoundEventId));
        }

        

        // Lists the camera ids the server reports for one allegiant device.
        public ServerSdkContracts.BigId[] GetCameras(ServerSdkContracts.BigId allegiantDeviceId)
        {
            return Call(serverSdkService => serverSdkService.GetCameras(allegiantDeviceId));
        }

        

        public bool IsCameraConnected(ServerSdkContracts.BigId allegiantDeviceId, ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.IsCameraConnected(allegiantDeviceId, cameraId));
        }

        

        // monitorNumber is an int and is not checked here. The bool is the server's reply.
        public bool DisplayAllegiantCamera(ServerSdkContracts.BigId allegiantDeviceId, ServerSdkContracts.BigId cameraId, int monitorNumber)
        {
            return Call(serverSdkService => serverSdkService.DisplayAllegiantCamera(allegiantDeviceId, cameraId, monitorNumber));
        }

        

        // The command string is sent unchanged and is not parsed or escaped in the proxy.
        public void SendCclCommand(ServerSdkContracts.BigId allegiantDeviceId, string command)
        {
            Call(serverSdkService => serverSdkService.SendCclCommand(allegiantDeviceId, command));
        }

        

        // Sets an on-screen message for one monitor number on the given allegiant device.
        public void SetOsdMessage(ServerSdkContracts.BigId allegiantDeviceId, int monitorNumber, string message)
        {
            Call(serverSdkService => serverSdkService.SetOsdMessage(allegiantDeviceId, monitorNumber, message));
        }

        

        // Loads a sequence by number onto a monitor. ControlSequence below then drives it with an
        // int command.
        public void LoadSequence(ServerSdkContracts.BigId allegiantDeviceId, int monitorNumber, int sequenceNumber)
        {
            Call(serverSdkService => serverSdkService.LoadSequence(allegiantDeviceId, monitorNumber, sequenceNumber));
        }

        

        public void ControlSequence(ServerSdkContracts.BigId allegiantDeviceId, int monitorNumber, int command)
        {
            Call(serverSdkService => serverSdkService.ControlSequence(allegiantDeviceId, monitorNumber, command));
        }

        

        // command is a raw int, and the same holds for ControlPoint and ControlDoor below.
        public void ControlArea(ServerSdkContracts.BigId areaId, int command)
        {
            Call(serverSdkService => serverSdkService.ControlArea(areaId, command));
        }

        

        public void ControlPoint(ServerSdkContracts.BigId pointId, int command)
        {
            Call(serverSdkService => serverSdkService.ControlPoint(pointId, command));
        }

        

        public void ControlDoor(ServerSdkContracts.BigId doorId, int command)
        {
            Call(serverSdkService => serverSdkService.ControlDoor(doorId, command));
        }

        

        // Returns the door state as an int. GetState near the end returns an AccessSystemDoorState
        // for the same kind of id.
        public int GetDoorState(ServerSdkContracts.BigId doorId)
        {
            return Call(serverSdkService => serverSdkService.GetDoorState(doorId));
        }

        

        // Returns an array of state descriptors for one point.
        public ServerSdkContracts.IntrusionPanelPointStateDescriptor[] GetPointStates(ServerSdkContracts.BigId pointId)
        {
            return Call(serverSdkService => serverSdkService.GetPointStates(pointId));
        }

        

        // Sends the message string unchanged.
        public void Write(string message)
        {
            Call(serverSdkService => serverSdkService.Write(message));
        }

        

        // The search parameters object and the file name both go to the service unchanged.
        public void ExportLogbookEntriesToCsvFile(LogbookSearchParameters searchParams, string fileName)
        {
            Call(serverSdkService => serverSdkService.ExportLogbookEntriesToCsvFile(searchParams, fileName));
        }

        

        // This and the display methods that follow address their target by an int logicalNumber
        // rather than a BigId.
        public void Clear(int logicalNumber)
        {
            Call(serverSdkService => serverSdkService.Clear(logicalNumber));
        }

        

        // The bool is the server's reply. CanCameraBeDisplayed below asks the same question
        // without switching anything.
        public bool DisplayCamera(int logicalNumber, ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.DisplayCamera(logicalNumber, cameraId));
        }

        

        // Like DisplayCamera, with an added predefined position number.
        public bool DisplayPanoramicCameraAtPredefinedPosition(int logicalNumber, ServerSdkContracts.BigId cameraId, int predefinedPosition)
        {
            return Call(serverSdkService => serverSdkService.DisplayPanoramicCameraAtPredefinedPosition(logicalNumber, cameraId, predefinedPosition));
        }

        

        // Returns a BigId for the camera currently shown on the given logical number.
        public ServerSdkContracts.BigId GetDisplayedCamera(int logicalNumber)
        {
            return Call(serverSdkService => serverSdkService.GetDisplayedCamera(logicalNumber));
        }

        

        public bool CanCameraBeDisplayed(int logicalNumber, ServerSdkContracts.BigId cameraId)
        {
            return Call(serverSdkService => serverSdkService.CanCameraBeDisplayed(logicalNumber, cameraId));
        }

        

        public void SetText(int logicalNumber, string text)
        {
            Call(serverSdkService => serverSdkService.SetText(logicalNumber, text));
        }

        

        // Reads the volume as an int. SetVolume forwards its value without clamping it.
        public int GetVolume(int logicalNumber)
        {
            return Call(serverSdkService => serverSdkService.GetVolume(logicalNumber));
        }

        

        public void SetVolume(int logicalNumber, int volume)
        {
            Call(serverSdkService => serverSdkService.SetVolume(logicalNumber, volume));
        }

        

        // layoutId is an int. GetSupportedDisplayLayouts and GetSelectedDisplayLayout further down
        // return DisplayLayout objects for the same logical number.
        public bool SwitchLayout(int logicalNumber, int layoutId)
        {
            return Call(serverSdkService => serverSdkService.SwitchLayout(logicalNumber, layoutId));
        }

        

        // Returns a BigId whose type fits the runningSequenceId parameter of Unload,
        // ExecutePlayCommand and GetSeedIdFromSequenceId.
        public ServerSdkContracts.BigId DisplaySequence(int logicalNumber, ServerSdkContracts.BigId sequenceSeedId)
        {
            return Call(serverSdkService => serverSdkService.DisplaySequence(logicalNumber, sequenceSeedId));
        }

        

        public ServerSdkContracts.BigId GetRunningSequence(int logicalNumber)
        {
            return Call(serverSdkService => serverSdkService.GetRunningSequence(logicalNumber));
        }

        

        // Returns the IList exactly as Call yields it. No copy is made here.
        public System.Collections.Generic.IList<DisplayLayout> GetSupportedDisplayLayouts(int logicalNumber)
        {
            return Call(serverSdkService => serverSdkService.GetSupportedDisplayLayouts(logicalNumber));
        }

        

        public DisplayLayout GetSelectedDisplayLayout(int logicalNumber)
        {
            return Call(serverSdkService => serverSdkService.GetSelectedDisplayLayout(logicalNumber));
        }

        

        // Checks one schedule by its id. The BigId values returned by GetRecordingSchedules and
        // GetTaskSchedules have this parameter's type.
        public bool IsScheduleActive(ServerSdkContracts.BigId scheduleId)
        {
            return Call(serverSdkService => serverSdkService.IsScheduleActive(scheduleId));
        }

        

        public ServerSdkContracts.BigId[] GetRecordingSchedules()
        {
            return Call(serverSdkService => serverSdkService.GetRecordingSchedules());
        }

        

        public ServerSdkContracts.BigId[] GetTaskSchedules()
        {
            return Call(serverSdkService => serverSdkService.GetTaskSchedules());
        }

        

        // Takes a schedule name string, not a BigId like IsScheduleActive.
        public ServerSdkContracts.ScheduleTransition[] GetScheduleStateTransitions(string scheduleName)
        {
            return Call(serverSdkService => serverSdkService.GetScheduleStateTransitions(scheduleName));
        }

        

        // receivers is a single string, not a list, and goes to the server as given along with
        // subject and message.
        public bool Mail(ServerSdkContracts.BigId mailProviderId, string receivers, string subject, string message)
        {
            return Call(serverSdkService => serverSdkService.Mail(mailProviderId, receivers, subject, message));
        }

        

        public bool Sms(ServerSdkContracts.BigId smsProviderId, string numberReceiver, string message)
        {
            return false;
        }

        

        

        // Returns the server's TimeInfo. No local clock is consulted.
        public ServerSdkContracts.TimeInfo GetSystemTimeInfo()
        {
            return Call(serverSdkService => serverSdkService.GetSystemTimeInfo());
        }

        

        // The feature name is sent as given, and the bool comes back from the server.
        public bool IsFeatureLicensed(string licenseFeature)
        {
            return Call(serverSdkService => serverSdkService.IsFeatureLicensed(licenseFeature));
        }

        

        // overwrite is forwarded. Whether an existing archive is replaced is decided by the
        // server.
        public void ExportConfiguration(string archiveFileName, bool overwrite)
        {
            Call(serverSdkService => serverSdkService.ExportConfiguration(archiveFileName, overwrite));
        }

        

        public NetworkAdapterInfo GetVideoNetworkAdapterInfo()
        {
            return Call(serverSdkService => serverSdkService.GetVideoNetworkAdapterInfo());
        }

        

        // Returns the software version as a string, unlike GetVersion, which returns a
        // System.Version.
        public string GetSoftwareVersion()
        {
            return Call(serverSdkService => serverSdkService.GetSoftwareVersion());
        }

        

        public string GetProductName()
        {
            return Call(serverSdkService => serverSdkService.GetProductName());
        }

        

        // Begin half of the async pattern. The callback and state go to the service inside Call,
        // and the IAsyncResult returned here must later be passed to EndGetRecentEvents on this
        // proxy.
        public System.IAsyncResult BeginGetRecentEvents(System.AsyncCallback asyncCallback, object asyncState)
        {
            return Call(serverSdkService => serverSdkService.BeginGetRecentEvents(asyncCallback, asyncState));
        }

        

        // Completes the operation started by BeginGetRecentEvents. It goes through a separate Call
        // with the IAsyncResult from that Begin call.
        public ServerSdkContracts.EventsResult EndGetRecentEvents(System.IAsyncResult asyncResult)
        {
            return Call(serverSdkService => serverSdkService.EndGetRecentEvents(asyncResult));
        }

        

        // Maps a running sequence id back to the seed it came from. GetSeedName then gives that
        // seed's name.
        public ServerSdkContracts.BigId GetSeedIdFromSequenceId(ServerSdkContracts.BigId runningSequenceId)
        {
            return Call(serverSdkService => serverSdkService.GetSeedIdFromSequenceId(runningSequenceId));
        }

        

        public string GetSeedName(ServerSdkContracts.BigId sequenceSeedId)
        {
            return Call(serverSdkService => serverSdkService.GetSeedName(sequenceSeedId));
        }

        

        // Looks sequences up by the seed's logical number. The two methods below use the seed's id
        // or name instead.
        public ServerSdkContracts.BigId[] GetRunningSequencesBySequenceSeedLogicalNumber(int logicalNumber)
        {
            return Call(serverSdkService => serverSdkService.GetRunningSequencesBySequenceSeedLogicalNumber(logicalNumber));
        }

        

        public ServerSdkContracts.BigId[] GetSequencesBySequenceSeedId(ServerSdkContracts.BigId sequenceSeedId)
        {
            return Call(serverSdkService => serverSdkService.GetSequencesBySequenceSeedId(sequenceSeedId));
        }

        

        public ServerSdkContracts.BigId[] GetSequencesBySequenceSeedName(string name)
        {
            return Call(serverSdkService => serverSdkService.GetSequencesBySequenceSeedName(name));
        }

        

        // Unloads the running sequence with this id.
        public void Unload(ServerSdkContracts.BigId runningSequenceId)
        {
            Call(serverSdkService => serverSdkService.Unload(runningSequenceId));
        }

        

        // command is a raw int and is not mapped or checked in the proxy.
        public void ExecutePlayCommand(ServerSdkContracts.BigId runningSequenceId, int command)
        {
            Call(serverSdkService => serverSdkService.ExecutePlayCommand(runningSequenceId, command));
        }

        

        // The descriptor key is an int and is forwarded as given.
        public ServerSdkContracts.AlarmSettingsData GetAlarmSettingsByDescriptorKey(int alarmDescriptorKey)
        {
            return Call(serverSdkService => serverSdkService.GetAlarmSettingsByDescriptorKey(alarmDescriptorKey));
        }

        // Writes an AccessSystemDoorState, the same type GetState returns, so a value read there
        // can be written back here.
        public void SetDoorState(ServerSdkContracts.BigId doorId, AccessSystemDoorState state)
        {
            Call(serverSdkService => serverSdkService.SetDoorState(doorId, state));
        }
        public AccessSystemDoorState GetState(ServerSdkContracts.BigId doorId)
        {
            return Call(serverSdkService => serverSdkService.GetState(doorId));
        }
        // Reads the door's operation mode as an AccessSystemDoorOperationMode from the server.
        public AccessSystemDoorOperationMode GetOperationMode(ServerSdkContracts.BigId doorId)
        {
            return Call(serverSdkService => serverSdkService.GetOperationMode(doorId));
        }
        // Returns the contact state as its own enum type, separate from the door state returned by
        // GetState.
        public AccessSystemDoorContactState GetContactState(ServerSdkContracts.BigId doorId)
        {
            return Call(serverSdkService => serverSdkService.GetContactState(doorId));
        }
        // Takes a reader id, not a door id.
        public void GrantAccess(ServerSdkContracts.BigId readerId)
        {
            Call(serverSdkService => serverSdkService.GrantAccess(readerId));
        }
    }
}
