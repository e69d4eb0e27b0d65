using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal.Helpers;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK
{
    /// <summary>
    /// Logbook search parameters.
    /// </summary>
    [Serializable]
    public class LogbookSearchParameters
    {
        /// <summary>
        /// Gets or sets the start time in coordinated universal time (UTC), or <see langword="null"/>,
        /// if no start time constraint should be used.
        /// </summary>
        public DateTime? StartTimeUtc { get; set; }

        /// <summary>
        /// Gets or sets the end time in coordinated universal time (UTC), or <see langword="null"/>,
        /// if no end time constraint should be used.
        /// </summary>
        public DateTime? EndTimeUtc { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="LogbookEntry"/> entries returned by <see
        /// cref="PlaybackManager.SearchLogbookAsync(LogbookSearchParameters)"/> or <see
        /// cref="PlaybackManager.SearchLogbookAsync(LogbookSearchParameters,System.Threading.CancellationToken)"/>
        /// should also contain a value for <see cref="LogbookEntry.LocalTime"/> .
        /// </summary>
        public bool IncludeLocalTime { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogbookSearchParameters"/> class.
        /// </summary>
        public LogbookSearchParameters()
        {
            // These defaults place no time bounds on the search and leave local time out of the
            // entries, which is what a caller gets when only some properties are set.
            StartTimeUtc = null;
            EndTimeUtc = null;
            IncludeLocalTime = false;
        }
    }

    /// <summary>
    /// Exception thrown by methods of the <see cref="PlaybackManager"/> class
    /// which signals that the search didn't return an entry.
    /// </summary>
    [Serializable]
    public class LogbookSearchSdkException : SdkException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogbookSearchSdkException"/> class.
        /// </summary>
        /// <param name="message">A message describing why the exception was thrown.</param>
        /// <param name="searchResultCode">The search result code.</param>
        public LogbookSearchSdkException(string message, LogbookSearchResultCode searchResultCode) : base(message)
        {
            // The code is kept on the exception so callers can tell why the search failed without
            // parsing the message text.
            SearchResultCode = searchResultCode;
        }

        /// <summary>
        /// The result code of the search operation.
        /// </summary>
        /// <returns>
        /// The <see cref="LogbookSearchResultCode"/> associated with this exception.
        /// </returns>
        public LogbookSearchResultCode SearchResultCode { get; set; }
    }

    /// <summary>
    /// Represents the VMS system time info.
    /// </summary>
    public class SystemTimeInfo
    {
        /// <summary>
        /// Gets the time zone information.
        /// </summary>
        /// <value>
        /// The time zone information.
        /// </value>
        public TimeZoneInfo TimeZoneInfo { get; private set; }

        /// <summary>
        /// Gets the <see cref="SystemInfoKind"/>, which indicates where the time is obtained from.
        /// </summary>
        /// <value>
        /// The VMS machine time kind.
        /// </value>
        public SystemInfoKind SystemInfoKind { get; private set; }

        /// <summary>
        /// Only SDK code can build this, so the time zone and its source always arrive together and
        /// stay fixed after construction.
        /// </summary>
        internal SystemTimeInfo(TimeZoneInfo timeZoneInfo, SystemInfoKind systemInfoKind)
        {
            TimeZoneInfo = timeZoneInfo;
            SystemInfoKind = systemInfoKind;
        }
    }

    /// <summary>
    /// The exception class that indicates a client does not have permissions to execute an operation.
    /// </summary>
    public class UnauthorizedAccessSdkException : SdkException
    {
        /// <summary>
        /// Required for serialization.
        /// </summary>
        private UnauthorizedAccessSdkException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }

        internal UnauthorizedAccessSdkException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// The inner exception's message is reused as this exception's message, and the original is
        /// kept as InnerException.
        /// </summary>
        internal UnauthorizedAccessSdkException(Exception x) : this(x.Message, x)
        {
        }

        internal UnauthorizedAccessSdkException(string message, Exception x) : base(message, x)
        {
        }
    }

    /// <summary>
    /// Network adapter information.
    /// </summary>
    public class NetworkAdapterInfo
    {
        /// <summary>
        /// Gets or sets the MAC address.
        /// </summary>
        /// <value>
        /// The MAC address, or <see cref="string.Empty"/> if the information is not available.
        /// </value>
        public string MacAddress { get; set; }

        /// <summary>
        /// Gets or sets the IPv4 address.
        /// </summary>
        /// <value>
        /// The IPv4 address, or <see cref="string.Empty"/> if the information is not available.
        /// </value>
        public string AddressIpV4 { get; set; }

        /// <summary>
        /// Gets or sets the name of the adapter.
        /// </summary>
        /// <value>
        /// The name of the adapter, or <see cref="string.Empty"/> if the information is not available.
        /// </value>
        public string AdapterName { get; set; }
    }

    /// <summary>
    /// Represents the recording informations associated with a specified camera device.
    /// </summary>
    /// <seealso cref="Ixdalin.Vms.SDK.CameraManager.GetRecordingInfos(System.Collections.Generic.IList{Ixdalin.Vms.SDK.Camera})"/>
    [Serializable]
    public class RecordingInfo
    {
        private readonly DateTime startTime;
        private readonly Camera camera;

        /// <summary>
        /// Only SDK code builds this; both values are set once here and never change, since the
        /// fields are read-only.
        /// </summary>
        internal RecordingInfo(DateTime startTime, Camera camera)
        {
            this.startTime = startTime;
            this.camera = camera;
        }

        /// <summary>
        /// Time at which the camera switched to a certain recording type.
        /// </summary>
        /// <value>
        /// Time at which the camera switched to a certain recording type.
        /// </value>
        /// <remarks>This time is given in local client time.</remarks>
        public DateTime StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// Camera device.
        /// </summary>
        /// <value>
        /// Camera device.
        /// </value>
        public Camera Camera
        {
            get { return camera; }
        }
    }

    /// <summary>
    /// Summarizes information for one recording interval associated with a certain triggered recording event.
    /// </summary>
    [Serializable]
    public class TriggeredRecordingData
    {
        private readonly Camera camera;
        private readonly RecordingType recordingType;
        private readonly DateTime startTime;
        private readonly DateTime stopTime;
        private readonly TimeSpan preEventTime;
        private readonly TimeSpan postEventTime;

        /// <summary>
        /// Both times are expected in local client time, matching what StartTime and StopTime
        /// promise their callers.
        /// </summary>
        internal TriggeredRecordingData(Camera camera, RecordingType recordingType, DateTime startTime,
                                        DateTime stopTime, TimeSpan preEventTime, TimeSpan postEventTime)
        {
            this.camera = camera;
            this.recordingType = recordingType;
            this.startTime = startTime;
            this.stopTime = stopTime;
            this.preEventTime = preEventTime;
            this.postEventTime = postEventTime;
        }

        /// <summary>
        /// Gets the camera.
        /// </summary>
        /// <value>
        /// The camera.
        /// </value>
        public Camera Camera
        {
            get { return camera; }
        }

        /// <summary>
        /// Gets the start time in local client time.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public DateTime StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// Gets the stop time in local client time.
        /// </summary>
        /// <value>
        /// The stop time.
        /// </value>
        public DateTime StopTime
        {
            get { return stopTime; }
        }

        /// <summary>
        /// Gets the record type.
        /// </summary>
        /// <value>
        /// The record type.
        /// </value>
        public RecordingType RecordingType
        {
            get { return recordingType; }
        }

        /// <summary>
        /// Gets the pre-event time for the corresponding recording group of the device.
        /// </summary>
        /// <value>
        /// The pre-event time for the corresponding recording group of the device.
        /// </value>
        public TimeSpan PreEventTime
        {
            get { return preEventTime; }
        }

        /// <summary>
        /// Gets the post-event time for the corresponding recording group of the device.
        /// </summary>
        /// <value>
        /// The post-event time for the corresponding recording group of the device.
        /// </value>
        public TimeSpan PostEventTime
        {
            get { return postEventTime; }
        }
    }

    /// <summary>
    /// Represents a state transition for a schedule.
    /// </summary>
    /// <seealso cref="Ixdalin.Vms.SDK.CameraManager.RetrieveTriggeredRecordingsAsync(Ixdalin.Vms.SDK.Camera,System.DateTime,System.DateTime)"/>
    [Serializable]
    public struct ScheduleStateTransition
    {
        private readonly DateTime transitionTime;
        private readonly ScheduleStateTransitionType stateTransitionType;
        private readonly string scheduleDisplayName;

        /// <summary>
        /// Gets the transition time in local client time.
        /// </summary>
        /// <value>
        /// The transition time.
        /// </value>
        public DateTime TransitionTime
        {
            get { return transitionTime; }
        }

        /// <summary>
        /// Gets the state transition type.
        /// </summary>
        /// <value>
        /// The state transition type.
        /// </value>
        public ScheduleStateTransitionType StateTransitionType
        {
            get { return stateTransitionType; }
        }

        /// <summary>
        /// Gets the schedule display name as displayed in the Configuration Client.
        /// </summary>
        /// <value>
        /// The name of the schedule display.
        /// </value>
        public string ScheduleDisplayName
        {
            get { return scheduleDisplayName; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleStateTransition"/> struct.
        /// </summary>
        /// <param name="scheduleDisplayName">Display name of the schedule.</param>
        /// <param name="transitionTime">The transition time in local client time.</param>
        /// <param name="stateTransitionType">Type of the state transition.</param>
        public ScheduleStateTransition(string scheduleDisplayName, DateTime transitionTime,
                                       ScheduleStateTransitionType stateTransitionType)
        {
            this.scheduleDisplayName = scheduleDisplayName;
            this.transitionTime = transitionTime;
            this.stateTransitionType = stateTransitionType;
        }

        /// <summary>
        /// Returns a human readable <see cref="string"/> that represents the current schedule state transition.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> representing the <see cref="ScheduleStateTransition"/> object.
        /// </returns>
        public override string ToString()
        {
            // A null or empty display name prints as "unknown schedule", so the string never
            // begins with a blank name.
            var scheduleName = string.IsNullOrEmpty(ScheduleDisplayName) ? "unknown schedule" : ScheduleDisplayName;
            return string.Format("{0} <{1} at {2}>", scheduleName, StateTransitionType, TransitionTime);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ScheduleStateTransition"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="ScheduleStateTransition"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="ScheduleStateTransition"/> is equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(ScheduleStateTransition obj)
        {
            // All three fields must match; the names are compared with ordinal, case-sensitive
            // string equality, and two null names count as equal.
            return obj.transitionTime.Equals(transitionTime) && Equals(obj.stateTransitionType, stateTransitionType) && Equals(obj.scheduleDisplayName, scheduleDisplayName);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="object"/> is equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The exact type check means a boxed value of any other type, or null, is never equal,
            // even if its fields happen to agree.
            if (obj == null || obj.GetType() != typeof(ScheduleStateTransition))
            {
                return false;
            }
            return Equals((ScheduleStateTransition)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Overflow from the multiplications is wanted here; unchecked keeps it from throwing
            // in a checked build.
            unchecked
            {
                var result = transitionTime.GetHashCode();
                // Multiplying by 397 before each XOR mixes the fields in order, so two transitions
                // that swap equal-hash values still hash differently.
                result = (result * 397) ^ stateTransitionType.GetHashCode();
                // A null name adds 0, matching Equals, which treats two null names as equal.
                result = (result * 397) ^ (scheduleDisplayName != null ? scheduleDisplayName.GetHashCode() : 0);
                return result;
            }
        }


        /// <summary>
        /// Determines whether the specified <see cref="ScheduleStateTransition"/>s are equal.
        /// </summary>
        /// <param name="left">The first <see cref="ScheduleStateTransition"/>.</param>
        /// <param name="right">The second <see cref="ScheduleStateTransition"/>.</param>
        /// <returns>
        /// <see langword="true"/> if specified <see cref="ScheduleStateTransition"/>s are equal; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool operator ==(ScheduleStateTransition left, ScheduleStateTransition right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ScheduleStateTransition"/>s are not equal.
        /// </summary>
        /// <param name="left">The first <see cref="ScheduleStateTransition"/>.</param>
        /// <param name="right">The second <see cref="ScheduleStateTransition"/>.</param>
        /// <returns>
        /// <see langword="true"/> if specified <see cref="ScheduleStateTransition"/>s are not equal; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool operator !=(ScheduleStateTransition left, ScheduleStateTransition right)
        {
            return !left.Equals(right);
        }
    }

    namespace Internal
    {
        /// <summary>
        /// Device keys take a one-based index; with DeviceIndexBase 1, the first device is stored
        /// under "Device1".
        /// </summary>
        internal class EventDataConstants
        {
            public const string DataKeyDetails = "Details";
            public const string DataKeyUserName = "UserName";
            public const string DataKeyDeviceFormatString = "Device{0}";
            public const int DeviceIndexBase = 1;
        }

        internal static class Extenders
        {
            internal static BigId EmptyBigId
            {
                // A fresh value is built on every read, so callers cannot change a shared empty
                // id.
                get { return new BigId { DeviceId = Guid.Empty, ServerId = Guid.Empty }; }
            }

            internal static BigId BigIdWithoutServerId(this Guid deviceId)
            {
                // The server part is left empty, for callers that know only the device.
                return new BigId { DeviceId = deviceId, ServerId = Guid.Empty };
            }

            internal static BigId CreateBigId(this Guid deviceId, Guid serverId)
            {
                return new BigId { DeviceId = deviceId, ServerId = serverId };
            }

            internal static Device EmptyDevice
            {
                get { return new Device(Guid.Empty, Guid.Empty); }
            }

            internal static Device ToDeviceId(this BigId bigId)
            {
                return new Device(bigId.DeviceId, bigId.ServerId);
            }

            internal static BigId ToBigId(this SdkHandle deviceId)
            {
                return new BigId { DeviceId = deviceId.Id, ServerId = deviceId.ServerId };
            }

            internal static ImagePane ToImagePane(this ImagePanePosition imgPnPos)
            {
                return new ImagePane(imgPnPos.MonitorNr, imgPnPos.Index);
            }

            internal static ImagePanePosition ToImagePanePos(this ImagePane imgPn)
            {
                return new ImagePanePosition { MonitorNr = imgPn.MonitorNr, Index = imgPn.Index };
            }

            internal static AlarmState ToAlarmState(this AlarmLifeCycleState alarmState)
            {
                switch (alarmState)
                {
                    case AlarmLifeCycleState.Active:
                        return AlarmState.Active;
                    case AlarmLifeCycleState.Accepted:
                        return AlarmState.Accepted;
                    case AlarmLifeCycleState.Workflow:
                        return AlarmState.Workflow;
                    case AlarmLifeCycleState.Cleared:
                        return AlarmState.Cleared;
                    case AlarmLifeCycleState.Created:
                        return AlarmState.Created;
                    default:
                        throw new SdkException(string.Format("Unknown AlarmLifeCycleState: {0}", alarmState));
                }
            }

            internal static ChangeStateResult ToChangeStateResult(this ChangeAlarmStateResult stateResult)
            {
                switch (stateResult)
                {
                    case ChangeAlarmStateResult.Ok:
                        return ChangeStateResult.Ok;
                    case ChangeAlarmStateResult.StateAlreadySet:
                        return ChangeStateResult.StateAlreadySet;
                    case ChangeAlarmStateResult.NonExistingAlarm:
                        return ChangeStateResult.NonExistingAlarm;
                    case ChangeAlarmStateResult.NotAllowed:
                        return ChangeStateResult.NotAllowed;
                    case ChangeAlarmStateResult.AlarmForcesWorkflow:
                        return ChangeStateResult.AlarmForcesWorkflow;
                    case ChangeAlarmStateResult.AlarmRequiresComment:
                        return ChangeStateResult.AlarmRequiresComment;
                    case ChangeAlarmStateResult.AlarmTriggeringStateLasts:
                        return ChangeStateResult.AlarmTriggeringStateLasts;
                    default:
                        throw new SdkException(string.Format("Unknown ChangeAlarmStateResult: {0}", stateResult));
                }
            }

            internal static AlarmListExcludeFilter ToAlarmExcludeFilter(this FilterAlarmType filterType)
            {
                switch (filterType)
                {
                    case FilterAlarmType.Record:
                        return AlarmListExcludeFilter.ExcludeRecordOnlyAlarms;
                    case FilterAlarmType.Workflow:
                        return AlarmListExcludeFilter.ExcludeWorkflowAlarms;
                    // Both flags together are matched as one combined case and give AllFlags; any
                    // other mix of bits falls through to the exception.
                    case (FilterAlarmType.Record | FilterAlarmType.Workflow):
                        return AlarmListExcludeFilter.AllFlags;
                    case FilterAlarmType.None:
                        return AlarmListExcludeFilter.None;
                    default:
                        throw new SdkException(string.Format("Unknown FilterAlarmType: {0}", filterType));
                }
            }

            internal static EventData ToEventData(this DeviceEvent deviceEvent)
            {
                // The extra data is copied into a new dictionary, so the entries added below never
                // change the event's own collection.
                var extraData = ((deviceEvent.ExtraData == null) ? null : deviceEvent.ExtraData.ToDictionary(kvp => kvp.Key, kvp => kvp.Value))
                    ?? new Dictionary<string, string>();
                if (deviceEvent.AdditionalData != null)
                {
                    foreach (var pair in deviceEvent.AdditionalData)
                    {
                        // Add throws on a duplicate key, so an AdditionalData key that already
                        // appears in ExtraData fails the whole conversion.
                        extraData.Add(pair.Key, pair.Value);
                    }
                }

                if (deviceEvent.OldValue != null)
                {
                    // The "OldState" and "NewState" keys are added last, so if either name is
                    // already present the Add call throws.
                    extraData.Add("OldState", deviceEvent.OldValue);
                }

                if (deviceEvent.NewValue != null)
                {
                    extraData.Add("NewState", deviceEvent.NewValue);
                }

                // A null DeviceId becomes a null device, not the empty device.
                return new EventData(deviceEvent.EventType, deviceEvent.DeviceId == null ? null : deviceEvent.DeviceId.ToDeviceId(),
                    deviceEvent.DeviceName, deviceEvent.EventCreationTimeUtc, extraData);
            }

            /// <summary>
            /// It converts an integer value to the <see cref="DeviceType"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="DeviceType"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static DeviceType ConvertToDeviceTypeEnum(this Int32 value)
            {
                // Casting any Int32 to an enum always succeeds, so the defined check that follows
                // is what rejects values with no named member.
                var deviceType = (DeviceType) value;
                if (EnumHelper.IsDefined(deviceType))
                {
                    return deviceType;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("DeviceType enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="CameraDisplayOption"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="CameraDisplayOption"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static CameraDisplayOption ConvertToCameraDisplayOptionEnum(this Int32 value)
            {
                var cameraDisplayOption = (CameraDisplayOption) value;
                if (EnumHelper.IsDefined(cameraDisplayOption))
                {
                    return cameraDisplayOption;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("CameraDisplayOption enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="ImagePaneContentType"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="ImagePaneContentType"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static ImagePaneContentType ConvertToImagePaneContentTypeEnum(this Int32 value)
            {
                var imagePaneContentType = (ImagePaneContentType) value;
                if (EnumHelper.IsDefined(imagePaneContentType))
                {
                    return imagePaneContentType;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("ImagePaneContentType enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="ConnState"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="ConnState"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static ConnState ConvertToConnStateEnum(this Int32 value)
            {
                var connState = (ConnState) value;
                if (EnumHelper.IsDefined(connState))
                {
                    return connState;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("ConnState enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="AlarmListExcludeFilter"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="AlarmListExcludeFilter"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static AlarmListExcludeFilter ConvertToAlarmListExludeFilterEnum(this Int32 value)
            {
                var alarmListExcludeFilter = (AlarmListExcludeFilter) value;
                // This enum holds flags, so any mix of known bits is accepted. For example, if
                // AllFlags were 3, then 3 passes and 4 throws, because 4 & 3 is 0, which is not 4.
                if ((alarmListExcludeFilter & AlarmListExcludeFilter.AllFlags) == alarmListExcludeFilter)
                {
                    return alarmListExcludeFilter;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("AlarmListExcludeFilter enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="AlarmLifeCycleState"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="AlarmLifeCycleState"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static AlarmLifeCycleState ConvertToAlarmLifeCycleStateEnum(this Int32 value)
            {
                var alarmLifeCycleState = (AlarmLifeCycleState) value;
                if (EnumHelper.IsDefined(alarmLifeCycleState))
                {
                    return alarmLifeCycleState;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("AlarmLifeCycleState enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="ChangeAlarmStateResult"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="ChangeAlarmStateResult"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static ChangeAlarmStateResult ConvertToChangeAlarmStateResultEnum(this Int32 value)
            {
                var changeAlarmStateResult = (ChangeAlarmStateResult) value;
                if (EnumHelper.IsDefined(changeAlarmStateResult))
                {
                    return changeAlarmStateResult;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("ChangeAlarmStateResult enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="AllegiantSequenceCommand"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="AllegiantSequenceCommand"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static AllegiantSequenceCommand ConvertToAllegiantSequenceCommandEnum(this Int32 value)
            {
                var allegiantSequenceCommand = (AllegiantSequenceCommand) value;
                if (EnumHelper.IsDefined(allegiantSequenceCommand))
                {
                    return allegiantSequenceCommand;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("AllegiantSequenceCommand enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="RecordingType"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="RecordingType"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static RecordingType ConvertToRecordingTypeEnum(this Int32 value)
            {
                var recordingType = (RecordingType) value;
                if (EnumHelper.IsDefined(recordingType))
                {
                    return recordingType;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("RecordingType enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="TriggeredRecordingType"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="TriggeredRecordingType"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static TriggeredRecordingType ConvertToTriggeredRecordingTypeEnum(this Int32 value)
            {
                var triggeredRecordingType = (TriggeredRecordingType) value;
                if (EnumHelper.IsDefined(triggeredRecordingType))
                {
                    return triggeredRecordingType;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("TriggeredRecordingType enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="RecordingStatus"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="RecordingStatus"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static RecordingStatus ConvertToRecordingStatusEnum(this Int32 value)
            {
                var recordingStatus = (RecordingStatus) value;
                if (EnumHelper.IsDefined(recordingStatus))
                {
                    return recordingStatus;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("RecordingStatus enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="ProgIdFilter"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="ProgIdFilter"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static ProgIdFilter ConvertToProgIdFilterEnum(this Int32 value)
            {
                var progIdFilter = (ProgIdFilter) value;
                if (EnumHelper.IsDefined(progIdFilter))
                {
                    return progIdFilter;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("ProgIdFilter enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="IntrusionPanelDoorCommand"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="IntrusionPanelDoorCommand"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static IntrusionPanelDoorCommand ConvertToIntrusionPanelDoorCommandEnum(this Int32 value)
            {
                var intrusionPanelDoorCommand = (IntrusionPanelDoorCommand) value;
                if (EnumHelper.IsDefined(intrusionPanelDoorCommand))
                {
                    return intrusionPanelDoorCommand;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("IntrusionPanelDoorCommand enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="IntrusionPanelPointCommand"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="IntrusionPanelPointCommand"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static IntrusionPanelPointCommand ConvertToIntrusionPanelPointCommandEnum(this Int32 value)
            {
                var intrusionPanelPointCommand = (IntrusionPanelPointCommand) value;
                if (EnumHelper.IsDefined(intrusionPanelPointCommand))
                {
                    return intrusionPanelPointCommand;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("IntrusionPanelPointCommand enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="IntrusionPanelAreaCommand"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="IntrusionPanelAreaCommand"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static IntrusionPanelAreaCommand ConvertToIntrusionPanelAreaCommandEnum(this Int32 value)
            {
                var intrusionPanelAreaCommand = (IntrusionPanelAreaCommand) value;
                if (EnumHelper.IsDefined(intrusionPanelAreaCommand))
                {
                    return intrusionPanelAreaCommand;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("IntrusionPanelAreaCommand enum value {0} is not defined.", value));
            }

            public static SequencePlayCommand ConvertToSequencePlayCommandEnum(this Int32 value)
            {
                var sequencePlayCommandEnum = (SequencePlayCommand) value;
                if (EnumHelper.IsDefined(sequencePlayCommandEnum))
                {
                    return sequencePlayCommandEnum;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("SequencePlayCommand enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="DocType"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="DocType"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static DocType ConvertToDocTypeEnum(this Int32 value)
            {
                var docType = (DocType) value;
                if (EnumHelper.IsDefined(docType))
                {
                    return docType;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("DocType enum value {0} is not defined.", value));
            }

            /// <summary>
            /// It converts an integer value to the <see cref="TimelineCommand"/> enumeration.
            /// </summary>
            /// <param name="value">The value to be converted.</param>
            /// <returns><see cref="TimelineCommand"/> value.</returns>
            /// <exception cref="ArgumentOutOfRangeException">When the value cannot be converted.</exception>
            public static TimelineCommand ConvertToTimelineCommandEnum(this Int32 value)
            {
                var timelineCommand = (TimelineCommand) value;
                if (EnumHelper.IsDefined(timelineCommand))
                {
                    return timelineCommand;
                }

                throw new ArgumentOutOfRangeException("value", string.Format("TimelineCommand enum value {0} is not defined.", value));
            }
        }
    }
}
