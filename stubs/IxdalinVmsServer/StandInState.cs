// Stand-in for the video-management server of part 003's SDK: the state it keeps.
// Devices with their connection and state values, alarms, recordings, the logbook, documents, the
// operator-client view, and per session the logged-on user and its event and alarm registrations.
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace IxdalinVmsServer
{
    internal sealed class StandInDevice
    {
        public BigId Id;
        public DeviceType Type;
        public string Name;
        public int LogicalNumber;
        public string NetworkAddress;
        public ConnState Connection = ConnState.Connected;
        public string State;
    }

    internal sealed class StandInAlarm
    {
        public AlarmProperties Properties;
        public DeviceEvent TriggeringEvent;
    }

    internal sealed class StandInRecording
    {
        public Guid RecordingId;
        public BigId Camera;
        public TriggeredRecordingType Type;
        public bool Protect;
        public DateTime StartUtc;
        public DateTime? StopUtc;
    }

    internal sealed class StandInSession
    {
        public string User;
        public bool AlarmsRegistered;
        public readonly List<AlarmProperties> AlarmQueue = new List<AlarmProperties>();
        public readonly Dictionary<long, Tuple<string[], BigId[]>> EventRegistrations = new Dictionary<long, Tuple<string[], BigId[]>>();
        public readonly List<EventPackage> EventQueue = new List<EventPackage>();
    }

    /// <summary>
    /// One image pane of the operator-client view.
    /// </summary>
    internal sealed class StandInPane
    {
        public int ContentType = CameoContent.TypeCamera;
        public BigId ContentId;
        public string Html;
        public bool InstantPlayback;
        public DateTime SeekTimeUtc;
        public bool Audio;
        public int ZoomStep;
        public bool Maximized;
    }

    internal sealed class StandInState
    {
        public readonly Guid ServerId = Guid.NewGuid();
        public readonly Dictionary<string, Tuple<string, string>> Users = new Dictionary<string, Tuple<string, string>>();
        public readonly List<StandInDevice> Devices = new List<StandInDevice>();
        public readonly List<StandInAlarm> Alarms = new List<StandInAlarm>();
        public readonly List<StandInRecording> Recordings = new List<StandInRecording>();
        public readonly List<string> Logbook = new List<string>();
        public readonly Dictionary<string, StandInSession> Sessions = new Dictionary<string, StandInSession>();
        public readonly List<DocumentProperties> Documents = new List<DocumentProperties>();
        public readonly List<string> ShownMessages = new List<string>();
        public int RefusedLogOns;
        private long nextRegistrationId;
        private int nextAlarmDescriptorKey;

        // Operator-client view.
        public readonly Dictionary<Tuple<int, int>, StandInPane> Panes = new Dictionary<Tuple<int, int>, StandInPane>();
        public readonly Dictionary<int, int> Granularity = new Dictionary<int, int>();
        public readonly HashSet<int> Fullscreen = new HashSet<int>();
        public readonly HashSet<int> PaneBarsOff = new HashSet<int>();
        public ImagePanePosition SelectedPane = new ImagePanePosition { MonitorNr = 1, Index = 1 };
        public bool PlaybackMode;
        public bool AlarmDisplay;
        public double PlaySpeed;
        public DateTime PlayPositionUtc = DateTime.UtcNow;

        public static BigId EmptyId => new BigId { DeviceId = Guid.Empty, ServerId = Guid.Empty };

        public BigId NewId() => new BigId { DeviceId = Guid.NewGuid(), ServerId = ServerId };

        // A request for cameras also gets dome cameras, one for inputs also virtual inputs.
        public static bool IsOfType(StandInDevice device, int deviceType)
        {
            var type = (DeviceType)deviceType;
            return type == DeviceType.None || device.Type == type
                || (type == DeviceType.Camera && device.Type == DeviceType.DomeCamera)
                || (type == DeviceType.Input && device.Type == DeviceType.VirtualInput);
        }

        public StandInDevice Find(BigId id, params DeviceType[] types)
        {
            return id == null ? null : Devices.FirstOrDefault(d => d.Id.DeviceId == id.DeviceId && (types.Length == 0 || types.Contains(d.Type)));
        }

        public static DeviceProperties ToProperties(StandInDevice device)
        {
            return new DeviceProperties
            {
                Id = device.Id,
                Name = device.Name,
                ConnectionState = (int)device.Connection,
                NetworkAddress = device.NetworkAddress,
                DeviceType = (int)device.Type,
                LogicalNumber = device.LogicalNumber == 0 ? (int?)null : device.LogicalNumber
            };
        }

        public static string StateEventType(DeviceType type) => type + "StateChanged";

        public DeviceEvent StateEvent(StandInDevice device, string oldValue)
        {
            return new DeviceEvent
            {
                EventType = StateEventType(device.Type),
                DeviceId = device.Id,
                DeviceName = device.Name,
                EventCreationTimeUtc = DateTime.UtcNow,
                IsStateEvent = true,
                OldValue = oldValue,
                NewValue = device.State
            };
        }

        public IEnumerable<string> EventTypes(IEnumerable<StandInDevice> devices)
        {
            return devices.Select(d => StateEventType(d.Type)).Concat(new[] { "DataReceived", "UserEvent" }).Distinct();
        }

        public void SetState(StandInDevice device, string state)
        {
            if (device.State == state)
            {
                return;
            }

            var oldValue = device.State;
            device.State = state;
            Publish(StateEvent(device, oldValue));
        }

        public void Publish(DeviceEvent deviceEvent)
        {
            foreach (var session in Sessions.Values)
            {
                var ids = session.EventRegistrations
                    .Where(r => (r.Value.Item1 == null || r.Value.Item1.Length == 0 || r.Value.Item1.Contains(deviceEvent.EventType))
                             && (r.Value.Item2 == null || r.Value.Item2.Length == 0 || r.Value.Item2.Contains(deviceEvent.DeviceId)))
                    .Select(r => r.Key).ToArray();
                if (ids.Length > 0)
                {
                    session.EventQueue.Add(new EventPackage { Events = new[] { deviceEvent }, RegistrationIds = ids });
                }
            }
        }

        public long Register(StandInSession session, string[] eventTypes, BigId[] deviceIds)
        {
            var id = ++nextRegistrationId;
            session.EventRegistrations.Add(id, Tuple.Create(eventTypes, deviceIds));
            return id;
        }

        public StandInAlarm RaiseAlarm(StandInDevice device, string displayName, int priority)
        {
            var alarm = new StandInAlarm
            {
                Properties = new AlarmProperties
                {
                    DisplayName = displayName,
                    AlarmId = NewId(),
                    AlarmDescriptorKey = ++nextAlarmDescriptorKey,
                    AlarmState = (int)AlarmLifeCycleState.Active,
                    Comment = string.Empty,
                    ColorArgb = unchecked((int)0xFFFF0000),
                    Priority = priority,
                    DeviceId = device.Id,
                    TriggeringEventTimeUtc = DateTime.UtcNow
                },
                TriggeringEvent = StateEvent(device, null)
            };
            Alarms.Add(alarm);
            AlarmChanged(alarm);
            return alarm;
        }

        // An alarm goes Active -> Accepted -> Cleared; Accepted can go back to Active. A cleared
        // alarm is final, and an active one must be accepted before it is cleared.
        public ChangeAlarmStateResult ChangeAlarmState(BigId alarmId, AlarmLifeCycleState newState)
        {
            var alarm = Alarms.FirstOrDefault(a => a.Properties.AlarmId.DeviceId == alarmId.DeviceId);
            if (alarm == null)
            {
                return ChangeAlarmStateResult.NonExistingAlarm;
            }

            var state = (AlarmLifeCycleState)alarm.Properties.AlarmState;
            if (state == newState)
            {
                return ChangeAlarmStateResult.StateAlreadySet;
            }

            var allowed = (newState == AlarmLifeCycleState.Accepted && (state == AlarmLifeCycleState.Active || state == AlarmLifeCycleState.Workflow))
                || (newState == AlarmLifeCycleState.Active && state == AlarmLifeCycleState.Accepted)
                || (newState == AlarmLifeCycleState.Cleared && (state == AlarmLifeCycleState.Accepted || state == AlarmLifeCycleState.Workflow));
            if (!allowed)
            {
                return ChangeAlarmStateResult.NotAllowed;
            }

            alarm.Properties.AlarmState = (int)newState;
            AlarmChanged(alarm);
            return ChangeAlarmStateResult.Ok;
        }

        private void AlarmChanged(StandInAlarm alarm)
        {
            foreach (var session in Sessions.Values.Where(s => s.AlarmsRegistered))
            {
                session.AlarmQueue.Add(Copy(alarm.Properties));
            }
        }

        public AlarmProperties[] CurrentAlarms()
        {
            return Alarms.Where(a => a.Properties.AlarmState != (int)AlarmLifeCycleState.Cleared).Select(a => Copy(a.Properties)).ToArray();
        }

        private static AlarmProperties Copy(AlarmProperties p)
        {
            return new AlarmProperties
            {
                DisplayName = p.DisplayName, AlarmId = p.AlarmId, AlarmDescriptorKey = p.AlarmDescriptorKey, AlarmState = p.AlarmState,
                Comment = p.Comment, ColorArgb = p.ColorArgb, Priority = p.Priority, DeviceId = p.DeviceId, TriggeringEventTimeUtc = p.TriggeringEventTimeUtc
            };
        }

        public RecordingStatus RecordingStatusOf(BigId camera)
        {
            var active = Recordings.Where(r => r.Camera.Equals(camera) && r.StopUtc == null).ToList();
            if (active.Any(r => r.Type == TriggeredRecordingType.Alarm))
            {
                return RecordingStatus.Alarm;
            }

            return active.Any() ? RecordingStatus.Manual : RecordingStatus.NotRecording;
        }
    }
}
