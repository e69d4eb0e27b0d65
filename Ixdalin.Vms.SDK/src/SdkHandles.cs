using System;
using Ixdalin.Vms.SDK.Internal;
using Ixdalin.Vms.SDK.Internal.ManagersOpClient;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using Ixdalin.Vms.SDK.Internal.Helpers;
using Ixdalin.Vms.SDK.Internal.ManagerHelpers;

namespace Ixdalin.Vms.SDK
{
    /// <summary>
    ///     Some dedicated positions that may be available on some of cameras.
    /// </summary>
    public class PredefinedPosition
    {
        #region Constructors

        internal PredefinedPosition(int number, string name)
        {
            // Values are fixed at construction; both properties are get-only.
            Number = number;
            Name = name;
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Position number.
        /// </summary>
        public int Number { get; }

        /// <summary>
        ///     Position name.
        /// </summary>
        public string Name { get; }

        #endregion Properties

    }

    /// <summary>
    ///     Class that represents an SDK exception.
    /// </summary>
    [Serializable]
    public class SdkException : Exception
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="information">Information</param>
        /// <param name="context">Context</param>
        protected SdkException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context) : base(information, context)
        {
        }

        internal SdkException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// The message is taken from the inner exception, which is kept as InnerException.
        /// </summary>
        internal SdkException(Exception x) : this(x.Message, x)
        {
        }

        internal SdkException(string message, Exception x)
            : base(message, x)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents Access System Door.
    /// </summary>
    [Serializable]
    public class AccessSystemDoor : Device
    {
        #region CoreDevConstructors

        internal AccessSystemDoor(Guid id, Guid serverId)
            : base(id, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents Access System Reader.
    /// </summary>
    [Serializable]
    public class AccessSystemReader : Device
    {
        #region CoreDevConstructors

        internal AccessSystemReader(Guid id, Guid serverId)
            : base(id, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents an alarm.
    /// </summary>
    [Serializable]
    public class AlarmData
    {
        #region Constructors
        internal AlarmData(string displayName, Guid serverId, Guid alarmId, AlarmState state, string comment, int colorArgb, int priority, Device device, DateTime creationTimeUtc, int alarmDescriptorKey)
        {
            this.displayName = displayName;
            this.priority = priority;
            this.device = device;
            this.colorArgb = colorArgb;
            this.comment = comment;
            this.alarmId = alarmId;
            this.state = state;
            this.serverId = serverId;
            CreationTimeUtc = creationTimeUtc;
            // Kept internal and not exposed publicly, unlike the other constructor values.
            AlarmDescriptorKey = alarmDescriptorKey;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Server Id.
        /// </summary>
        #region public Guid ServerId

        public Guid ServerId => serverId;

        #endregion

        /// <summary>
        ///     State of the alarm.
        /// </summary>
        #region public AlarmState State

        public AlarmState State => state;

        #endregion

        /// <summary>
        ///     Device which triggered the alarm.
        /// </summary>
        #region public Device Device

        public Device Device => device;

        #endregion

        /// <summary>
        ///     Priority of the alarm.
        /// </summary>
        #region public int Priority

        public int Priority => priority;

        #endregion

        /// <summary>
        ///     Color of the alarm as ARGB value.
        /// </summary>
        #region public int ColorArgb

        public int ColorArgb => colorArgb;

        #endregion

        /// <summary>
        ///     Comment for the alarm.
        /// </summary>
        #region public string Comment

        public string Comment => comment;

        #endregion

        /// <summary>
        ///     Globally unique id of the alarm.
        /// </summary>
        #region public Guid AlarmId

        public Guid AlarmId => alarmId;

        #endregion

        #region public string DisplayName

        /// <summary>
        /// DisplayName of the alarm.
        /// </summary>
        public string DisplayName => displayName;
        #endregion

        /// <summary>
        /// UTC Time when the initial alarm was triggered.
        /// </summary>
        #region public DateTime CreationTimeUtc

        public DateTime CreationTimeUtc { get; }
        #endregion

        #endregion

        #region LocalClient
        #region internal int AlarmDescriptorKey

        internal int AlarmDescriptorKey { get; }
        #endregion

        #region Private Variables

        private readonly string displayName;
        private readonly Guid alarmId;
        private readonly AlarmState state;
        private readonly string comment;
        private readonly int colorArgb;
        private readonly int priority;
        private readonly Device device;
        private readonly Guid serverId;

        #endregion
        #endregion
    }

    /// <summary>
    /// Base class for classes that want to receive alarms from  an <see cref="IServerApi" />
    /// </summary>
    public abstract class AlarmReceiver : Internal.IAlarmReceiver
    {
        #region Methods

        /// <summary>
        /// This method is called when an alarm occurs.
        /// </summary>
        /// <param name="alarmData">Data about the alarm</param>
        public abstract void OnAlarm(AlarmData alarmData);

        #endregion
    }

    /// <summary>
    ///     A class that represents a filter that allows to specify camera protocol type.
    /// </summary>
    [Serializable]
    public class CameraFilter
    {
        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="cameraProtocolType">
        /// <see cref="Ixdalin.Vms.SDK.CameraProtocolType" />. Only cameras with the
        /// specified protocol type are retrieved.
        /// </param>
        public CameraFilter(CameraProtocolType cameraProtocolType)
        {
            CameraProtocolType = cameraProtocolType;
        }

        /// <summary>
        /// The field is readonly, so the protocol filter is fixed once constructed.
        /// </summary>
        public readonly CameraProtocolType CameraProtocolType;

        #endregion
    }

    /// <summary>
    ///     Represents a device infos.
    /// </summary>
    [Serializable]
    public class DeviceInfo<T> where T : Device
    {
        #region Constructor

        internal DeviceInfo(T device, string name, ConnectionState state, string address)
        {
            Device = device;
            Name = name;
            State = state;
            NetworkAddress = address;
        }

        #endregion

        #region Public Overrides

        public override string ToString()
        {
            return $"{Name} - {NetworkAddress} - {State}";
        }

        #endregion

        #region CoreDevPublicFields

        public readonly T Device;

        public readonly string Name;

        public readonly ConnectionState State;

        public readonly string NetworkAddress;

        #endregion
    }

    /// <summary>
    /// Holds info about an event that occurred in VMS. For a list of all available Events look at <see cref="EventTypes"/>. 
    /// The class has a dictionary attached that holds the event specific data. Use the indexer and a key from <see cref="EventDataKeys"/> to get a data value.
    /// </summary>
    [Serializable]
    public class EventData : System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"><see cref="EventTypes"/> string of the event</param>
        /// <param name="device">Device that fired the event. Device might be <see cref="Device.IsNull"/> if the device is not known anymore</param>
        /// <param name="deviceName">Name of the device (if applicable)</param>
        /// <param name="time">Time when the event occurred</param>
        /// <param name="data">Dictionary with event specific data</param>
        public EventData(string type, Device device, string deviceName, DateTime time, System.Collections.Generic.Dictionary<string, string> data)
        {
            Type = type;
            Device = device;
            DeviceName = deviceName;
            Time = time;
            this.data = data;
            // StateInfo reads NewState and OldState from the same dictionary, so state keys also
            // appear in enumeration and the indexer.
            State = new StateInfo(data);
        }
        #endregion

        #region Properties

        /// <summary>
        /// If not null this event has state information (e.g. from <see cref="EventTypes.CameraMonitoredStateChanged"/>)
        /// </summary>
        public readonly StateInfo State;
        #endregion

        #region Variables
        /// <summary>
        /// Event dictionary with event specific data
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> data;
        #endregion

        #region Public Fields
        /// <summary>
        ///     Held event type
        /// </summary>
        public readonly string Type;
        /// <summary>
        /// Device that fired the event
        /// </summary>
        public readonly Device Device;
        /// <summary>
        /// Name of the device that fired the event
        /// </summary>
        public readonly string DeviceName;
        /// <summary>
        /// Time when the event occurred
        /// </summary>
        public readonly DateTime Time;
        /// <summary>
        /// Access specific dictionary value by key (<see cref="EventDataKeys"/>).
        /// </summary>
        /// <param name="key">Key of event specific data</param>
        /// <returns>Event specific value</returns>
        public string this[string key] => this[key, ""];

        /// <summary>
        /// Access specific dictionary value by key (<see cref="EventDataKeys"/>) with default value specification.
        /// </summary>
        /// <param name="key">Key of event specific data</param>
        /// <param name="defaultResult">Default value if this event type does not have the specified key</param>
        /// <returns>Event specific value</returns>
        public string this[string key, string defaultResult]
        {
            get
            {
                // A missing key yields defaultResult. The one-argument indexer passes "", so
                // absence cannot be told apart from an empty value there.
                if (!data.TryGetValue(key, out var result))
                {
                    result = defaultResult;
                }
                return result;
            }
        }
        #endregion

        #region IEnumerable
        /// <summary>
        /// Enumerator for dictionary items
        /// </summary>
        /// <returns>Dictionary Enumerator</returns>
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> GetEnumerator()
        {
            // Enumerates the dictionary passed to the constructor; changes made to that dictionary
            // afterwards show up here.
            return data.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return data.GetEnumerator();
        }
        #endregion

        #region Public Overrides
        public override string ToString()
        {
            var result = new System.Text.StringBuilder(256);

            // Example output first line: "Device Id:…, ServerId:… fired X at <Time>", followed by
            // one " [key]: value" line per entry, each ending in '\n'.
            result.AppendFormat("Device {0} fired {1} at {2} with the following data:\n", Device, Type, Time);

            foreach (var pair in data)
            {
                result.Append(" [");
                result.Append(pair.Key);
                result.Append("]: ");
                result.Append(pair.Value);
                result.Append('\n');
            }

            return result.ToString();
        }
        #endregion

        /// <summary>
        /// Holds state information in VMS
        /// </summary>
        [Serializable]
        public class StateInfo
        {
            #region Constructor
            internal StateInfo(System.Collections.Generic.Dictionary<string, string> data)
            {
                // IsValid becomes true if either NewState or OldState is present. A missing key
                // reads as an empty string, never null.
                if (!data.TryGetValue("NewState", out New))
                {
                    New = "";
                }
                else
                {
                    IsValid = true;
                }
                // With only NewState present, Old is "" yet IsValid is still true.
                if (!data.TryGetValue("OldState", out Old))
                {
                    Old = "";
                }
                else
                {
                    IsValid = true;
                }
            }

            internal StateInfo(string oldState, string newState)
            {
                Old = oldState ?? "";
                New = newState ?? "";

                // IsValid depends on the raw arguments, so passing "" counts as present while
                // passing null does not; Old and New are never null afterwards.
                IsValid = oldState != null || newState != null;
            }

            #endregion

            #region Fields
            /// <summary>
            /// previous state
            /// </summary>
            public readonly string Old;
            /// <summary>
            /// new (current) state
            /// </summary>
            public readonly string New;
            /// <summary>
            /// False if this event has no state information (e.g. it is not from <see cref="EventTypes.CameraMonitoredStateChanged"/>)
            /// </summary>
            public readonly bool IsValid;
            #endregion
        }
    }
    /// <summary>
    /// Base class for classes that want to receive events of a <see cref="IServerApi"/>
    /// </summary>
    public abstract class EventReceiver : Internal.IEventReceiver
    {
        #region Methods

        /// <summary>
        /// This method is called when a VMS event occurs.
        /// </summary>
        /// <param name="eventData">Data about the event</param>
        public abstract void OnEvent(EventData eventData);

        #endregion
    }
    /// <summary>
    /// Input values used to export recordings. These parameters are passed to <see cref="ISendManager.ExportBeginAsync" />
    /// </summary>
    public class ExportParameters
    {
        /// <summary>
        /// Name of the resulting export file
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// File format of the export file.
        /// </summary>
        public ExportFormat ExportFormat { get; set; }
        /// <summary>
        /// List of cameras for which recordings will be exported.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Camera> Cameras { get; set; }
        /// <summary>
        /// Start time of export range.
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// End time of export range.
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Target directory (must exist) of the export files. This must be a local directory, because all files are compiled on the local machine.
        /// </summary>
        public string TargetDirectory { get; set; }
        /// <summary>
        /// Password to encrypt exported video - 8 characters
        /// </summary>
        public string EncryptionPassword { get; set; }
        /// <summary>
        /// Exclude audio during export.
        /// </summary>
        public bool ExcludeAudio { get; set; }
    }
    /// <summary>
    ///     Class that represents camera settings for an alarm.
    /// </summary>
    [Serializable]
    public class AlarmCameraActionSetting
    {
        #region Constructors

        internal AlarmCameraActionSetting(Camera camera, bool isTriggerRecordingEnabled, bool isProtectRecordingEnabled,
            bool isMoveToPredefinedPositionEnabled, int predefinedPosition, bool isSendAuxCommandEnabled, int auxCommandNumber)
        {
            Camera = camera;
            IsTriggerRecordingEnabled = isTriggerRecordingEnabled;
            IsProtectRecordingEnabled = isProtectRecordingEnabled;
            IsMoveToPredefinedPositionEnabled = isMoveToPredefinedPositionEnabled;
            PredefinedPosition = predefinedPosition;
            IsSendAuxCommandEnabled = isSendAuxCommandEnabled;
            AuxCommandNumber = auxCommandNumber;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Configured camera.
        /// </summary>
        public Camera Camera { get; }

        /// <summary>
        ///     Is configured to trigger recording on alarm.
        /// </summary>
        public bool IsTriggerRecordingEnabled { get; }

        /// <summary>
        ///     Is configured to protect recording on alarm.
        /// </summary>
        public bool IsProtectRecordingEnabled { get; }

        /// <summary>
        ///     Is configured to move to predefined position on alarm.
        /// </summary>
        public bool IsMoveToPredefinedPositionEnabled { get; }

        /// <summary>
        ///     Predefined position where to move on alarm.
        /// </summary>
        public int PredefinedPosition { get; }

        /// <summary>
        ///     Is configured to send aux command on alarm.
        /// </summary>
        public bool IsSendAuxCommandEnabled { get; }

        /// <summary>
        ///     Aux command to send on alarm.
        /// </summary>
        public int AuxCommandNumber { get; }

        #endregion
    }

    /// <summary>
    /// The image pane settings for an alarm.
    /// </summary>
    [Serializable]
    public class AlarmImagePaneSetting
    {
        #region Constructors

        internal AlarmImagePaneSetting(int imagePaneIndex, AlarmImagePaneContentType contentType, Guid contentId,
            AlarmCameraDisplayOption cameraDisplayOption)
        {
            AlarmImagePaneIndex = imagePaneIndex;
            ContentType = contentType;
            ContentId = contentId;
            CameraDisplayOption = cameraDisplayOption;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     The index of the pane in the layout.
        /// </summary>
        public int AlarmImagePaneIndex { get; }

        /// <summary>
        ///     Content type that should be shown.
        /// </summary>
        public AlarmImagePaneContentType ContentType { get; }

        /// <summary>
        ///     Coupling to the pane.
        /// </summary>
        public Guid ContentId { get; }

        /// <summary>
        ///     Number of preview images to be displayed. Alarm video stream will replace
        ///     one of the preview images at runtime. The alarm video stream will be displayed
        ///     behind the preview images (color of first preview image shows through).
        /// </summary>
        public AlarmCameraDisplayOption CameraDisplayOption { get; }

        #endregion
    }

    /// <summary>
    ///     Class that represents an analog monitor.
    /// </summary>
    [Serializable]
    public class AnalogMonitor : SdkHandle
    {
        #region Constructors

        internal AnalogMonitor(Guid objectId, Guid serverId, int logicalNumber)
            : base(objectId, serverId)
        {
            // LogicalNumber is internal, so only code inside the assembly can read it.
            LogicalNumber = logicalNumber;
        }

        #endregion

        #region Properties

        internal int LogicalNumber { get; }

        #endregion
    }

    /// <summary>
    ///     Represents a camera.
    /// </summary>
    [Serializable]
    public class Camera : Device
    {
        #region CoreDevConstructors

        internal Camera(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents compond event.
    /// </summary>
    [Serializable]
    public class CompoundEvent : Device
    {
        #region CoreDevConstructors

        internal CompoundEvent(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents a decoder.
    /// </summary>
    [Serializable]
    public class Decoder : Device
    {
        #region CoreDevConstructors

        internal Decoder(Guid objectId, Guid serverId, int logNr)
            : base(objectId, serverId)
        {
            // LogNr is internal and read only through the property.
            this.logNr = logNr;
        }

        #endregion

        #region CoreDevProperty

        internal int LogNr
        {
            get { return logNr; }
        }

        #endregion

        #region CoreDevPrivateFields

        private readonly int logNr;

        #endregion
    }

    /// <summary>
    ///     Information about a display layout.
    /// </summary>
    [Serializable]
    public class DisplayLayout
    {
        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="layoutID">Layout ID</param>
        /// <param name="cameoCount">Camera count</param>
        /// <param name="description">Description</param>
        public DisplayLayout(int layoutID, int cameoCount, string description)
        {
            LayoutID = layoutID;
            CameoCount = cameoCount;
            Description = description;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Display layout ID
        /// </summary>
        public int LayoutID { get; }

        /// <summary>
        ///     Camera Count
        /// </summary>
        public int CameoCount { get; }

        /// <summary>
        ///     Description
        /// </summary>
        public string Description { get; }

        #endregion
    }

    /// <summary>
    ///     Class that represents a VMS device,
    /// </summary>
    [Serializable]
    public class Device : SdkHandle
    {
        #region CoreDevConstructors

        internal Device(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    /// A class that represents a document.
    /// </summary>
    [Serializable]
    public class Document : SdkHandle
    {
        #region CoreDocConstructors

        internal Document(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents document information.
    /// </summary>
    [Serializable]
    public class DocumentInfo
    {
        #region CoreDocConstructors

        internal DocumentInfo(Document document, string name, DocumentType type)
        {
            Document = document;
            Name = name;
            Type = type;
        }

        #endregion

        #region CoreDevPublicFields

        public readonly Document Document;

        public readonly string Name;

        public readonly DocumentType Type;

        #endregion
    }

    /// <summary>
    ///     Represents dome camera.
    /// </summary>
    [Serializable]
    public class DomeCamera : Camera
    {
        #region CoreDevConstructors

        internal DomeCamera(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents an input device.
    /// </summary>
    [Serializable]
    public class Input : Device
    {
        #region CoreDevConstructors

        internal Input(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents a matrix
    /// </summary>
    [Serializable]
    public class Matrix : Device
    {
        #region CoreDevConstructors

        internal Matrix(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents the result of a GetInitialEvents operation
    /// </summary>
    [Serializable]
    internal class InitialEventsResult
    {
        #region Properties

        /// <summary>
        ///     Included initial events.
        /// </summary>
        public System.Collections.Generic.IEnumerable<EventData> InitialEvents { get; set; }

        /// <summary>
        ///     Token to be passed to the next invocation of GetInitialEvents.
        /// </summary>
        public object OperationToken { get; set; }

        /// <summary>
        ///     Has the operation finished?
        /// </summary>
        public bool IsOperationFinished { get; set; }

        #endregion
    }

    /// <summary>
    /// A class that represents an intrusion panel area device.
    /// </summary>
    [Serializable]
    public class IntrusionPanelArea : Device
    {
        #region BmcIntrusionConstructors

        internal IntrusionPanelArea(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }
        #endregion
    }

    /// <summary>
    /// A class that represents an intrusion panel door device.
    /// </summary>
    [Serializable]
    public class IntrusionPanelDoor : Device
    {
        #region BmcIntrusionConstructors

        internal IntrusionPanelDoor(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents an intrusion panel point.
    /// </summary>
    [Serializable]
    public class IntrusionPanelPoint : Device
    {
        #region CoreDevConstructors

        internal IntrusionPanelPoint(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    /// Represents an intrusion panel point state.
    /// </summary>
    [Serializable]
    public class IntrusionPanelPointState
    {
        #region BmcIntrusionConstructors

        internal IntrusionPanelPointState(string stateType, IntrusionPanelPointStateValue stateValue)
        {
            StateType = stateType;
            StateValue = stateValue;
        }
        #endregion

        #region BmcIntrusionProperties

        /// <summary>
        /// State type of intrusion panel point.
        /// </summary>
        public string StateType { get; private set; }

        /// <summary>
        /// Value of state type.
        /// </summary>
        public IntrusionPanelPointStateValue StateValue { get; private set; }

        #endregion
    }

    /// <summary>
    ///     Represents a recorder.
    /// </summary>
    [Serializable]
    public class Recorder : Device
    {
        #region CoreDevConstructors

        internal Recorder(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents a relay.
    /// </summary>
    [Serializable]
    public class Relay : Device
    {
        #region CoreDevConstructors

        internal Relay(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents a schedule.
    /// </summary>
    [Serializable]
    public class Schedule : Device
    {
        #region CoreDevConstructors

        internal Schedule(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents a sequence seed.
    /// </summary>
    [Serializable]
    public class SequenceSeed : SdkHandle
    {
        #region Constructors

        internal SequenceSeed(Guid objectId, Guid serverId) : base(objectId, serverId)
        { }

        #endregion
    }

    /// <summary>
    ///     Represents a sequence.
    /// </summary>
    [Serializable]
    public class Sequence : SdkHandle
    {
        #region Constructors

        internal Sequence(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents an smtp provider.
    /// </summary>
    [Serializable]
    public class MailProvider : SdkHandle
    {
        #region Constructors

        internal MailProvider(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents an sms provider.
    /// </summary>
    [Obsolete("The SMS feature has been removed.")]
    [Serializable]
    public class SmsProvider : SdkHandle
    {
        #region Constructors

        internal SmsProvider(Guid id, Guid serverId)
            : base(id, serverId)
        {
        }

        #endregion
    }

    /// <summary>
    ///     Represents a virtual input.
    /// </summary>
    [Serializable]
    public class VirtualInput : Input
    {
        #region CoreDevConstructors

        internal VirtualInput(Guid objectId, Guid serverId)
            : base(objectId, serverId)
        {
        }

        #endregion
    }
}

namespace Ixdalin.Vms.SDK
{
    /// <summary>
    ///     Class that represents a remote client API.
    /// </summary>
    public class RemoteClientApi : RemoteServerApi, IClientApi
    {
        #region Public access

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="clientAddress">IP address of the client.</param>
        /// <param name="user">Username.</param>
        /// <param name="password">Password.</param>
        public RemoteClientApi(string clientAddress, string user, string password) : this(clientAddress, user, password, null)
        { }
        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="clientAddress">IP address of the client.</param>
        /// <param name="user">Username.</param>
        /// <param name="password">Password.</param>
        /// <param name="sdkLogger">Custom implementation of ISdkLogger.</param>
        public RemoteClientApi(string clientAddress, string user, string password, ISdkLogger sdkLogger) 
            : base(clientAddress, user, password, 5394, sdkLogger)
        {
            try
            {
                // The operator client is reached on 5394. The base constructor has already
                // connected to the same address, also defaulting to 5394.
                var clientAddressValidator = new AddressValidator(clientAddress, 5394);

                opClientService = new OpClientSdkServiceProxy(clientAddressValidator.HostName, user, password);

                // Initialize must come before the enterprise check, which queries the connected
                // service.
                opClientService.Initialize();

                if (opClientService.IsEnterriseUserGroup())
                {
                    // This SdkException is caught below and wrapped again. The outer message stays
                    // the same because SdkException(Exception) reuses x.Message.
                    throw new SdkException("Cannot connect to Operator client running in Enterprise environment.");
                }

                ApplicationManager = new ApplicationManager(opClientService);

                ContentManager = new ContentManager(opClientService);

                DocumentManager = new DocumentManager(opClientService);

                TimelineManager = new TimelineManager(opClientService);

                // The operator-client event manager is built without the service.
                EventManager = new EventManagerOpCl(); 
            }
            catch(Exception x)
            {
                // Every failure, including the enterprise check, surfaces as SdkException. The
                // base server connection made earlier and the operator-client proxy are disposed first.
                Dispose();
                throw new SdkException(x);
            }
        }
        #endregion

        #region Internal access

        internal RemoteClientApi(IServerSdkServiceAsync serverSdkService, Internal.OpClientSdkContracts.IOpClientSdkService opClientSdkService, ISdkLogger sdkLogger = null) : base(serverSdkService, sdkLogger)
        {
            // This constructor skips Initialize and the enterprise check; the service is expected
            // to be ready.
            ApplicationManager = new ApplicationManager(opClientSdkService);
            ContentManager = new ContentManager(opClientSdkService);
            DocumentManager = new DocumentManager(opClientSdkService);
            TimelineManager = new TimelineManager(opClientSdkService);
            EventManager = new EventManagerOpCl(); 
        }

        #endregion

        #region ServerApi

        /// <summary>
        ///     Gets a <see cref="IServerApi.AlarmManager" />
        /// </summary>
        public override IAlarmManager AlarmManager => clientApiAlarmManager ?? (clientApiAlarmManager = new Internal.ManagersServer.AlarmManager(ServerSdkService, SdkLogger, clientApiAlarmDispatcher = new PollingAlarmDispatcher((IAlarmManagerSdkService)ServerSdkService, SdkLogger)));

        #endregion

        #region SDK Client Api

        /// <summary>
        ///     Gets an <see cref="IContentManager" />
        /// </summary>
        public IContentManager ContentManager { get; }

        /// <summary>
        ///     Gets an <see cref="IDocumentManager" />
        /// </summary>
        public IDocumentManager DocumentManager { get; }

        /// <summary>
        ///     Gets an <see cref="ITimelineManager" />
        /// </summary>
        public ITimelineManager TimelineManager { get; }

        /// <summary>
        ///     Gets an <see cref="IApplicationManager" />
        /// </summary>
        public IApplicationManager ApplicationManager { get; }

        /// <summary>
        /// Overrides the base EventManager, so on a client API events come from EventManagerOpCl
        /// rather than the server event dispatcher.
        /// </summary>
        public override IEventManager EventManager { get; }

        #endregion

        #region IDispose

        protected override void Dispose(bool disposing)
        {
            // RemoteClientApi keeps its own disposed flag, separate from the base class flag. The
            // base then runs its own check after this one.
            if (true == disposed)
            {
                return;
            }

            // opClientService is null when the internal constructor was used, so only the proxy
            // created here is disposed.
            if (disposing && opClientService != null)
            {
                opClientService.Dispose();
            }

            if (disposing)
            {
                (clientApiAlarmDispatcher as IDisposable)?.Dispose();
                clientApiAlarmDispatcher = null;
            }

            disposed = true;
            // The base is disposed last, so the server connection outlives the operator-client
            // proxy during teardown.
            base.Dispose(disposing);
        }

        #endregion

        #region Private Members

        private readonly OpClientSdkServiceProxy opClientService;

        private bool disposed;
        private IAlarmManager clientApiAlarmManager;
        private IAlarmDispatcher clientApiAlarmDispatcher;

        #endregion

    }
}

namespace Ixdalin.Vms.SDK
{
    /// <summary>
    ///     Class that represents a remote server API.
    /// </summary>
    public class RemoteServerApi : IServerApi, IDisposable
    {
        #region Constructor

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="serverAddress">Address of the server.</param>
        /// <param name="user">Username.</param>
        /// <param name="password">Password.</param>
        public RemoteServerApi(string serverAddress, string user, string password) : this(serverAddress, user, password, (ISdkLogger)null)
        { }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="serverAddress">Address of the server.</param>
        /// <param name="user">Username.</param>
        /// <param name="password">Password.</param>
        /// <param name="sdkLogger">Custom implementation of ISdkLogger.</param>
        public RemoteServerApi(string serverAddress, string user, string password, ISdkLogger sdkLogger)
            : this(serverAddress, user, password, CentralServerPort, sdkLogger)
        { }

        internal RemoteServerApi(string serverAddress, string user, string password, int defaultPort, ISdkLogger sdkLogger)
        {
            try
            {
                // When serverAddress carries no port, defaultPort is used: CentralServerPort for
                // public callers, 5394 when coming from RemoteClientApi.
                var serverAddressValidator = new AddressValidator(serverAddress, defaultPort);

                serverSdkService = new ServerSdkServiceProxy(serverAddressValidator.HostName, user, password, serverAddressValidator.Port, true);

                //Just to be sure it is set.
                this.sdkLogger = sdkLogger;

                // Handlers are attached before Initialize so that connection events raised while
                // initializing are already forwarded to subscribers.
                serverSdkService.Connected += RaiseConnectedEvent;
                serverSdkService.ConnectionLost += RaiseConnectionLostEvent;

                // Failures here other than ArgumentException are not wrapped and reach the caller
                // with their original type.
                serverSdkService.Initialize();
            }
            catch (ArgumentException x)
            {
                // Only ArgumentException becomes an SdkException here; other exceptions from
                // construction pass through unchanged.
                throw new SdkException(x);
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// This is the default port for a central server connection when the address has none.
        /// </summary>
        private const int CentralServerPort = 5392;
        private ServerSdkServiceProxy serverSdkService;
        private bool disposed;
        private readonly object serverIdSync = new object();
        private Guid serverId;
        private IDeviceManager deviceManager;
        private ICameraManager cameraManager;
        private IDomeCameraManager domeCameraManager;
        private IInputManager inputManager;
        private IVirtualInputManager virtualInputManager;
        private IRelayManager relayManager;
        private IDecoderManager decoderManager;
        private ISequenceManager sequenceManager;
        private IAnalogMonitorManager analogMonitorManager;
        private IRecorderManager recorderManager;
        private ICompoundEventManager compoundEventManager;
        private IScheduleManager scheduleManager;
        private IMatrixManager matrixManager;
        private ILogbook logbook;
        private ISendManager sendManager;
        private IAlarmManager alarmManager;
        private IAlarmConfigurationManager alarmConfigurationManager;
        private IEventManager eventManager;
        private ILicenseChecker licenseChecker;
        private ISystemTimeManager systemTimeManager;
        private IConfigurationManager configurationManager;
        private IIntrusionPanelAreaManager intrusionPanelAreaManager;
        private IIntrusionPanelDoorManager intrusionPanelDoorManager;
        private IIntrusionPanelPointManager intrusionPanelPointManager;
        private IAccessSystemDoorManager accessSystemDoorManager;
        private IAccessSystemReaderManager accessSystemReaderManager;
        private IServerInformationManager serverInformationManager;
        private IStorageManager storageManager;
        private IEventDispatcher eventDispatcher;
        private IAlarmDispatcher alarmDispatcher;

        private readonly ISdkLogger sdkLogger;

        #endregion

        #region Public Events

        private event EventHandler InternalConnectionLostEvent;

        /// <summary>
        ///     Event raised when the connection to the server was restored.
        /// </summary>
        public event EventHandler ConnectedEvent
        {
            add { InternalConnectedEvent += value; }
            remove { InternalConnectedEvent -= value; }
        }
        private event EventHandler InternalConnectedEvent;

        /// <summary>
        ///     Event raised when the connection to the server was lost.
        /// </summary>
        public event EventHandler ConnectionLostEvent
        {
            add { InternalConnectionLostEvent += value; }
            remove { InternalConnectionLostEvent -= value; }
        }
        #endregion

        /// <summary>
        /// This is internal rather than private so code inside the assembly can also raise
        /// ConnectionLostEvent.
        /// </summary>
        internal void RaiseConnectionLostEvent(Object sender, EventArgs args)
        {
            // Subscribers always receive this API as sender and empty args, never the proxy or its
            // original args.
            InternalConnectionLostEvent?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseConnectedEvent(Object sender, EventArgs args)
        {
            InternalConnectedEvent?.Invoke(this, EventArgs.Empty);
        }

        #region SDK Server Api

        /// <summary>
        /// One dispatcher is created on first use and shared by every manager that takes
        /// this.EventDispatcher, so all of them draw events from the same source.
        /// </summary>
        private IEventDispatcher EventDispatcher => eventDispatcher ?? (eventDispatcher = new SdkEventDispatcher(serverSdkService, serverSdkService,
            this.sdkLogger));

        /// <summary>
        ///     Gets the server's ID.
        /// </summary>
        #region public Guid ServerId
        public Guid ServerId
        {
            get
            {
                lock (serverIdSync)
                {
                    // Guid.Empty marks "not fetched yet". The lock makes sure only one caller asks
                    // the server. If the server itself returns Guid.Empty, every later read asks
                    // again.
                    if (serverId == Guid.Empty)
                    {
                        // This is a remote call made while holding the lock, so other readers of
                        // ServerId wait until it returns.
                        serverId = serverSdkService.GetServerId();
                    }
                }

                return serverId;
            }
        }
        #endregion

        /// <summary>
        ///     Gets a <see cref="DeviceManager" />.
        /// </summary>
        #region public IDeviceManager DeviceManager

        public virtual IDeviceManager DeviceManager
            =>
                deviceManager ??
                (deviceManager = new Internal.ManagersServer.DeviceManager(serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="ICameraManager" />.
        /// </summary>
        #region public ICameraManager CameraManager

        public virtual ICameraManager CameraManager
            =>
                cameraManager ??
                (cameraManager = new Internal.ManagersServer.CameraManager(serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher, serverSdkService));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IDomeCameraManager" />.
        /// </summary>
        #region public IDomeCameraManager DomeCameraManager

        public virtual IDomeCameraManager DomeCameraManager
            =>
                domeCameraManager ??
                (domeCameraManager = new Internal.ManagersServer.DomeCameraManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher, serverSdkService));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IInputManager" />.
        /// </summary>
        #region public IInputManager InputManager

        public virtual IInputManager InputManager
            =>
                inputManager ??
                (inputManager = new Internal.ManagersServer.InputManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IVirtualInputManager" />.
        /// </summary>
        #region public IVirtualInputManager VirtualInputManager

        public virtual IVirtualInputManager VirtualInputManager
            =>
                virtualInputManager ??
                (virtualInputManager = new Internal.ManagersServer.VirtualInputManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IRelayManager" />.
        /// </summary>
        #region public IRelayManager RelayManager

        public virtual IRelayManager RelayManager
            =>
                relayManager ??
                (relayManager = new Internal.ManagersServer.RelayManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IDecoderManager" />.
        /// </summary>
        #region public IDecoderManager DecoderManager

        public virtual IDecoderManager DecoderManager
            =>
                decoderManager ??
                (decoderManager = new Internal.ManagersServer.DecoderManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="ISequenceManager" />.
        /// </summary>
        #region public ISequenceManager SequenceManager

        public ISequenceManager SequenceManager
            => sequenceManager ?? (sequenceManager = new Internal.ManagersServer.SequenceManager(serverSdkService, serverSdkService, serverSdkService));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IAnalogMonitorManager" />.
        /// </summary>
        #region public IAnalogMonitorManager AnalogMonitorManager

        public virtual IAnalogMonitorManager AnalogMonitorManager
            =>
                analogMonitorManager ??
                (analogMonitorManager = new Internal.ManagersServer.AnalogMonitorManager(serverSdkService, serverSdkService, serverSdkService));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IRecorderManager" />.
        /// </summary>
        #region public IRecorderManager RecorderManager

        public virtual IRecorderManager RecorderManager
            =>
            recorderManager ??
            (recorderManager = new Internal.ManagersServer.RecorderManager(serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="ICompoundEventManager" />.
        /// </summary>
        #region public ICompoundEventManager CompoundEventManager

        public virtual ICompoundEventManager CompoundEventManager
            =>
                compoundEventManager ??
                (compoundEventManager = new Internal.ManagersServer.CompoundEventManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IScheduleManager" />.
        /// </summary>
        #region public IScheduleManager ScheduleManager

        public virtual IScheduleManager ScheduleManager
            =>
                scheduleManager ??
                (scheduleManager = new Internal.ManagersServer.ScheduleManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService,
                    this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="IMatrixManager" />.
        /// </summary>
        #region public IMatrixManager MatrixManager

        public virtual IMatrixManager MatrixManager
            =>
                matrixManager ??
                (matrixManager = new Internal.ManagersServer.MatrixManager(
                    serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        /// <summary>
        ///     Gets a <see cref="Logbook" />.
        /// </summary>
        #region public ILogbook Logbook

        public ILogbook Logbook => logbook ?? (logbook = new Internal.ManagersServer.Logbook(serverSdkService));

        #endregion

        /// <summary>
        ///     Gets the <see cref="ISendManager" />.
        /// </summary>
        #region public ISendManager SendManager

        public virtual ISendManager SendManager => sendManager ?? (sendManager = new Internal.ManagersServer.SendManager(serverSdkService, serverSdkService, serverSdkService));

        #endregion

        /// <summary>
        ///     Gets a <see cref="AlarmManager" />.
        /// </summary>
        #region public IAlarmManager AlarmManager

        public virtual IAlarmManager AlarmManager
            =>
                alarmManager ??
                (alarmManager = new Internal.ManagersServer.AlarmManager(serverSdkService, sdkLogger, alarmDispatcher = new AlarmDispatcherEmulatingCreatedAlarmState((IAlarmManagerSdkService)serverSdkService, sdkLogger)));

        #endregion
        #region public IAlarmConfigurationManager AlarmConfigurationManager
        /// <summary>
        /// Built only from the service, without the event dispatcher.
        /// </summary>
        public virtual IAlarmConfigurationManager AlarmConfigurationManager => alarmConfigurationManager
                ?? (alarmConfigurationManager = new Internal.ManagersServer.AlarmConfigurationManager(serverSdkService));
        #endregion

        /// <summary>
        ///     Gets a <see cref="IEventManager" />.
        /// </summary>

        #region public IEventManager EventManager

        public virtual IEventManager EventManager
            =>
                eventManager ??
                (eventManager = new Internal.ManagersServer.EventManager(this.EventDispatcher, serverSdkService));

        #endregion

        [Obsolete("This property will be removed in a future version.")]
        public ILicenseChecker LicenseChecker => licenseChecker ?? (licenseChecker = new Internal.ManagersServer.LicenseChecker(serverSdkService));

        /// <summary>
        /// Each of these managers is created on first access and then reused for the lifetime of
        /// this instance.
        /// </summary>
        public virtual ISystemTimeManager SystemTimeManager => systemTimeManager ?? (systemTimeManager = new Internal.ManagersServer.SystemTimeManager(serverSdkService));

        public IConfigurationManager ConfigurationManager => configurationManager ?? (configurationManager = new Internal.ManagersServer.ConfigurationManager(serverSdkService));

        #region public IIntrusionPanelAreaManager IntrusionPanelAreaManager
        public virtual IIntrusionPanelAreaManager IntrusionPanelAreaManager
            =>
                intrusionPanelAreaManager ??
                (intrusionPanelAreaManager = new Internal.ManagersServer.IntrusionPanelAreaManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        #region public IIntrusionPanelDoorManager IntrusionPanelDoorManager
        public virtual IIntrusionPanelDoorManager IntrusionPanelDoorManager
            =>
                intrusionPanelDoorManager ??
                (intrusionPanelDoorManager = new Internal.ManagersServer.IntrusionPanelDoorManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        #region public IIntrusionPanelPointManager IntrusionPanelPointManager
        public virtual IIntrusionPanelPointManager IntrusionPanelPointManager
            =>
                intrusionPanelPointManager ??
                (intrusionPanelPointManager = new Internal.ManagersServer.IntrusionPanelPointManager(serverSdkService, serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        #region public IAccessSystemDoorManager AccessSystemDoorManager
        public virtual IAccessSystemDoorManager AccessSystemDoorManager
            =>
                accessSystemDoorManager ??
                (accessSystemDoorManager =
                    new Internal.ManagersServer.AccessSystemDoorManager(serverSdkService, serverSdkService, serverSdkService,
                        this.EventDispatcher, serverSdkService));

        #endregion

        #region public IAccessSystemReaderManager AccessSystemReaderManager
        public virtual IAccessSystemReaderManager AccessSystemReaderManager
            =>
                accessSystemReaderManager ??
                (accessSystemReaderManager =
                    new Internal.ManagersServer.AccessSystemReaderManager(serverSdkService, serverSdkService, serverSdkService,
                        serverSdkService, this.EventDispatcher));

        #endregion

        public IServerInformationManager ServerInformationManager
            => serverInformationManager ?? (serverInformationManager = new Internal.ManagersServer.ServerInformationManager(serverSdkService));

        public IStorageManager StorageManager
            => storageManager ?? (storageManager = new Internal.ManagersServer.StorageManager(serverSdkService, serverSdkService, serverSdkService, this.EventDispatcher));

        #endregion

        #region Protected Properties

        protected ISdkLogger SdkLogger => sdkLogger;

        #endregion

        #region Internal Methods

        internal IServerSdkServiceAsync ServerSdkService => serverSdkService;

        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            // No finalizer work is left once the managed resources have been released.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (true == disposed)
            {
                return;
            }

            if (disposing)
            {
                if (serverSdkService != null)
                {
                    // Handlers are removed before disposing the proxy so that no connection events
                    // reach subscribers of a disposed API.
                    serverSdkService.Connected -= RaiseConnectedEvent;
                    serverSdkService.ConnectionLost -= RaiseConnectionLostEvent;
                    serverSdkService.Dispose();
                }

                // The dispatcher is disposed only if it implements IDisposable, then cleared so a
                // second pass does nothing.
                if (alarmDispatcher != null)
                {
                    (alarmDispatcher as IDisposable)?.Dispose();
                    alarmDispatcher = null;
                }
            }

            // This is set even when disposing is false, so later Dispose calls return immediately.
            disposed = true;
        }

        #endregion

        internal RemoteServerApi(IServerSdkServiceAsync service, ISdkLogger sdkLogger = null)
        {
            // This constructor neither subscribes to Connected/ConnectionLost nor calls
            // Initialize, so ConnectedEvent and ConnectionLostEvent are not raised from the
            // wrapped service.
            serverSdkService = new ServerSdkServiceProxy(service);
            //Just to be sure it is set.
            this.sdkLogger = sdkLogger;
        }
    }

    #region Sdk Handles

    /// <summary>
    ///     Represents a SDK handle.
    /// </summary>
    [Serializable]
    public class SdkHandle
    {
        /// <summary>
        /// Handles are created only inside the assembly; a Guid.Empty id produces a handle whose
        /// IsNull is true.
        /// </summary>
        internal SdkHandle(Guid id, Guid serverId)
        {
            Id = id;
            ServerId = serverId;
        }

        public readonly Guid Id;

        public readonly Guid ServerId;

        /// <summary>
        ///     Returns true if the handle is null.
        /// </summary>
        public bool IsNull => Id == Guid.Empty;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Types must match exactly, so a Camera and a DomeCamera with the same Id and ServerId
            // are not equal. Both Id and ServerId must match, because the same Id on another
            // server is a different object.
            return obj.GetType() == GetType() && ((SdkHandle)obj).Id == Id && ((SdkHandle)obj).ServerId == ServerId;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Combines both Guids so it stays consistent with Equals. Multiplication binds tighter
            // than XOR, so this is (Id hash * 397) ^ ServerId hash; for example, hashes 1 and 2
            // give 397 ^ 2 = 399.
            return Id.GetHashCode() * 397 ^ ServerId.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"Id:{Id}, ServerId:{ServerId}";
        }
    }
    #endregion Sdk Handles

    /// <summary>
    ///     Defines an image pane index in a monitors display layout.
    /// </summary>
    [Serializable]
    public class ImagePane
    {
        #region Fields

        /// <summary>
        ///     Hardware monitor Number
        /// </summary>
        public int MonitorNr;

        /// <summary>
        ///     Image index within a monitor display layout
        /// </summary>
        public int Index;

        #endregion

        #region Properties

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="monitorNr">Monitor Number</param>
        /// <param name="index">index of the image pane in the monitors display layout</param>
        public ImagePane(int monitorNr, int index)
        {
            // Fields stay public and writable, so a pane can be changed after construction.
            MonitorNr = monitorNr;
            Index = index;
        }

        #endregion

    }
}
