namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Configuration;
    using Configuration.OpenConfiguration;
    using Events;
    using ConfigurationContracts;
    using Messaging;
    using Messaging.Enums;
    using CommonUse;
    using Solrovia.Events.EventsCommon;

    /// <summary>
    ///     Provides a base for translation of events.
    /// </summary>
    internal abstract class EventTranslatorBase : TranslatorFactoryBase
    {
        /// <summary>
        /// The time zone configuration.
        /// </summary>
        private readonly ISiteTimeZones timeZoneConfiguration;

        /// <summary>
        ///     Initializes a new instance of the <see cref="EventTranslatorBase" /> class.
        /// </summary>
        /// <param name="systemId">System identifier.</param>
        /// <param name="timeZoneConfiguration">The time zone configuration.</param>
        protected EventTranslatorBase(int systemId, ISiteTimeZones timeZoneConfiguration)
            : this(0, systemId, timeZoneConfiguration)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="EventTranslatorBase" /> class.
        /// </summary>
        /// <param name="controllerOffset">Controller offset.</param>
        /// <param name="systemId">System identifier.</param>
        /// <param name="timeZoneConfiguration">The time zone configuration.</param>
        protected EventTranslatorBase(int controllerOffset, int systemId, ISiteTimeZones timeZoneConfiguration)
            : base(controllerOffset, systemId)
        {
            this.timeZoneConfiguration = timeZoneConfiguration;
        }

        /// <summary>
        /// Determines the logical address of the device associated with a solrovia message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <exception cref="ArgumentNullException">message</exception>
        /// <returns>A logical address.</returns>
        protected LogicalAddress DetermineEventAddress(ZendenexMessage message)
        {
            // Message must not be null.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // RtuNumber is cast to uint to form the node id under this system's id.
            return new LogicalAddress(SystemId, (uint)message.RtuNumber);
        }

        protected DateTime GetDeviceEventTimeUtc(LogicalAddress deviceAddress, Timestamp time, DateStamp date)
        {
            // The order matters: build the local time, convert it with the site zone, then correct
            // the year or day in UTC against the current UTC clock.
            var eventLocalTime = ConvertTimestampToDateTime(time, date);
            var eventTime = GetDeviceUtcTime(deviceAddress, eventLocalTime);
            return CorrectLegacyUtcDateTime(eventTime);
        }

        protected DateTime GetDeviceUtcTime(LogicalAddress deviceAddress, DateTime localTime)
        {
            DateTime eventTime;

            if (deviceAddress.Type == NodeType.Controller)
            {
                bool isControllerGroup;
                // Controller addresses get the controller offset added first, so the site time
                // zone is looked up by the offset node id and not the raw one.
                var normalizedDeviceAddress = deviceAddress.AddControllerOffset(ControllerOffset, out isControllerGroup);

                eventTime = timeZoneConfiguration.ConvertTimeToUtc(normalizedDeviceAddress.NodeId, localTime);
            }
            else
            {
                // Addresses that are not controllers have no site time zone. ToUniversalTime reads
                // an Unspecified value as server local time.
                eventTime = localTime.ToUniversalTime();
            }

            return eventTime;
        }

        protected DateTime GetDeviceLocalTime(LogicalAddress deviceAddress, DateTime utcTime)
        {
            DateTime localEventTime;
            if (deviceAddress.Type == NodeType.Controller)
            {
                // No controller offset is applied here, unlike the UTC direction, so the caller
                // passes the address form that the time zone lookup expects.
                localEventTime = timeZoneConfiguration.ConvertTimeFromUtc(deviceAddress.NodeId, utcTime);
            }
            else
            {
                // Addresses that are not controllers use the server's local time zone.
                localEventTime = utcTime.ToLocalTime();
            }

            return localEventTime;
        }

        /// <summary>
        ///     Converts the timestamp to date time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="date">The date.</param>
        /// <exception cref="System.ArgumentNullException">time</exception>
        /// <returns>DateTime of the timestamp.</returns>
        protected static DateTime ConvertTimestampToDateTime(Timestamp time, DateStamp date)
        {
            // Time is required. Date may be null.
            if (time == null)
            {
                throw new ArgumentNullException("time");
            }

            // The year always comes from the server's local clock, because the device sends only
            // month and day. With no date stamp, today's local date is used.
            DateTime now = DateTime.Now;
            DateTime yearlessNow;

            if (date != null)
            {
                // The DateTime constructor throws if the day does not exist in the current year,
                // for example 29 February in a year that is not a leap year.
                yearlessNow = new DateTime(now.Year, date.Month, date.Day);
            }
            else
            {
                yearlessNow = now;
            }

            // Kind is Unspecified, so each caller decides which time zone the value is read in.
            var deviceEventTime = new DateTime(
                    yearlessNow.Year,
                    yearlessNow.Month,
                    yearlessNow.Day,
                    time.Hours,
                    time.Minutes,
                    time.Seconds,
                    DateTimeKind.Unspecified);
            return deviceEventTime;
        }

        /// <summary>
        ///     Pac1K devices did not correct for month/year. If the month is ahead, it must have last happened last year.
        /// </summary>
        /// <param name="utcTime">The utc time.</param>
        /// <returns>
        ///     A UTC date/time.
        /// </returns>
        internal static DateTime CorrectLegacyUtcDateTime(DateTime utcTime)
        {
            // The event date was built from the current year and the device's month and day, so it
            // can land in the future. More than a day ahead, the date is taken as last year's:
            // if it is now early January UTC and the device reports a late-December day, the
            // result is about 360 days ahead and goes back one year. Between 30 minutes and a
            // day ahead, it goes back one day: now 10:00 and event 11:00 gives yesterday 11:00.
            // Up to 30 minutes ahead, and any past time, is returned unchanged.
            var timeDiff = utcTime - DateTime.UtcNow;
            if (timeDiff > new TimeSpan(1, 0, 0, 0))
            {
                utcTime = utcTime.AddYears(-1);
            }
            else if (timeDiff > new TimeSpan(0, 30, 0))
            {
                utcTime -= new TimeSpan(1, 0, 0, 0);
            }

            return utcTime;
        }

        /// <summary>
        ///     Converts the isolate cause.
        /// </summary>
        /// <param name="isolateCause">The isolate cause.</param>
        /// <returns>Solrovia internal isolate type.</returns>
        protected static InternalIsolateEventType ConvertIsolateCause(CauseType? isolateCause)
        {
            if (isolateCause != null)
            {
                switch (isolateCause)
                {
                    case CauseType.FrontEndAutomaticSensitivity:
                        return InternalIsolateEventType.AutomaticSensitivity;

                    case CauseType.FrontEndAutomaticSchedule:
                        return InternalIsolateEventType.AutomaticTimer;

                    case CauseType.FrontEndManual:
                        return InternalIsolateEventType.Manual;

                    case CauseType.FrontEndAutomaticLogic:
                        return InternalIsolateEventType.AutomaticLogic;

                }
            }

            // A null cause, or one not listed above, is reported as Manual.
            return InternalIsolateEventType.Manual;
        }

        /// <summary>
        /// Converts the download status from Pac1K to Pac10K.
        /// </summary>
        /// <param name="downloadStatus">The download status.</param>
        /// <returns></returns>
        protected static RtuStatusType ConvertDownloadType(SoftwareDownloadState downloadStatus)
        {
            switch (downloadStatus)
            {
                case SoftwareDownloadState.InProgress:
                    return RtuStatusType.RtuDownloadStarted;

                case SoftwareDownloadState.Complete:
                    return RtuStatusType.RtuDownloadSuccess;

                case SoftwareDownloadState.Failed:
                    return RtuStatusType.RtuDownloadFailed;

                case SoftwareDownloadState.Pending:
                    return RtuStatusType.DownloadRequestAccepted;

                case SoftwareDownloadState.Rejected:
                    return RtuStatusType.DownloadRequestRejected;

                // Any state not listed, including Unknown, becomes Timeout.
                default:
                    return RtuStatusType.Timeout;
            }
        }

        /// <summary>
        /// Converts the download status from Pac1K to Pac10K.
        /// </summary>
        /// <param name="downloadStatus">The download status.</param>
        /// <returns></returns>
        internal static SoftwareDownloadState ConvertDownloadType(RtuStatusType downloadStatus)
        {
            switch (downloadStatus)
            {
                case RtuStatusType.RtuDownloadStarted:
                    return SoftwareDownloadState.InProgress;

                case RtuStatusType.RtuDownloadSuccess:
                    return SoftwareDownloadState.Complete;

                case RtuStatusType.RtuDownloadFailed:
                    return SoftwareDownloadState.Failed;

                case RtuStatusType.DownloadRequestAccepted:
                    return SoftwareDownloadState.Pending;

                // Both DownloadRequestRejected and Timeout become Unknown, so Rejected does not
                // come back from a round trip through the two ConvertDownloadType overloads.
                default:
                    return SoftwareDownloadState.Unknown;
            }
        }

        /// <summary>
        ///     Creates the RTU status reported event.
        /// </summary>
        /// <param name="deviceType">The device type.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="statusType">The status type.</param>
        /// <param name="area">The area.</param>
        /// <param name="localEventTime">The local event time.</param>
        /// <returns>
        ///     A Pac1K event.
        /// </returns>
        protected static ZendenexEvent CreateRtuStatusEvent(SolroviaDeviceType deviceType, int deviceNumber, RtuStatusType statusType, int area, DateTime localEventTime)
        {
            ZendenexEvent result;
            // An area of 0 selects the constructor without an area.
            if (area == 0)
            {
                result = new RtuStatusReportEvent(deviceType, statusType, deviceNumber, localEventTime);
            }
            else
            {
                result = new RtuStatusReportEvent(deviceType, statusType, deviceNumber, area, localEventTime);
            }

            return result;
        }

        /// <summary>
        ///     Creates the internal alarm event.
        /// </summary>
        /// <param name="restore">if set to <c>true</c> an alarm restore event.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="area">The area.</param>
        /// <param name="localEventTime">The local event time.</param>
        /// <returns>
        ///     A Pac1K event.
        /// </returns>
        protected static ZendenexEvent CreateInternalAlarmEvent(bool restore, int? area, SolroviaDeviceType deviceType, InternalAlarmType alarmType, int deviceNumber, DateTime localEventTime)
        {
            // A deviceId of -1 makes the device number byte 0.
            return CreateInternalAlarmEvent(restore, area, deviceType, alarmType, deviceNumber, -1, localEventTime);
        }

        /// <summary>
        /// Creates the internal alarm event.
        /// </summary>
        /// <param name="restore">if set to <c>true</c> an alarm restore event.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="area">The area.</param>
        /// <param name="localEventTime">The local event time.</param>
        /// <returns>
        ///     A Pac1K event.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "deviceId", Justification = "May need to be brought back.")]
        protected static ZendenexEvent CreateInternalAlarmEvent(bool restore, int? area, SolroviaDeviceType deviceType, InternalAlarmType alarmType, int deviceNumber, int deviceId, DateTime localEventTime)
        {
            ZendenexEvent result;

            // Ids of zero or less become 0. The byte cast keeps only the low 8 bits, so 256
            // becomes 0 and 300 becomes 44. A null area is sent as 0.
            byte deviceNo = deviceId > 0 ? (byte)deviceId : (byte)0;
            if (restore)
            {
                result = new InternalAlarmResetEvent(deviceType, alarmType, deviceNumber, area ?? 0, deviceNo, 0, localEventTime);
            }
            else
            {
                result = new InternalAlarmSetEvent(deviceType, alarmType, deviceNumber, area ?? 0, deviceNo, 0, localEventTime);
            }

            return result;
        }

        /// <summary>
        /// Creates the internal alarm event.
        /// </summary>
        /// <param name="restore">if set to <c>true</c> an alarm restore event.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="area">The area.</param>
        /// <param name="pointClass">The point class.</param>
        /// <param name="accessPointId">The access point id.</param>
        /// <param name="localEventTime">The local event time.</param>
        /// <param name="isOutReader">if set to <c>true</c> [is out reader].</param>
        /// <param name="accessPointType">Type of the access point.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="ignoreStatus">if set to <c>true</c> [ignore status].</param>
        /// <returns>
        ///     A Pac1K event.
        /// </returns>
        protected static ZendenexEvent CreateInternalAlarmEvent(
            bool restore,
            int? area,
            SolroviaDeviceType deviceType,
            InternalAlarmType alarmType,
            int deviceNumber,
            PointClassType pointClass,
            int accessPointId,
            bool isOutReader,
            CardAccessPointType accessPointType,
            int deviceId,
            DateTime localEventTime,
            bool ignoreStatus)
        {
            ZendenexEvent result;
            if (restore)
            {
                // A null area becomes 0 here. The numeric and status fields are fixed at zero and
                // NoStatus.
                result = new InternalAlarmResetEvent(
                    deviceType,
                    alarmType,
                    deviceNumber,
                    area.GetValueOrDefault(),
                    0,
                    0,
                    SystemStates.NoStatus,
                    0,
                    pointClass,
                    accessPointId,
                    isOutReader,
                    accessPointType,
                    deviceId,
                    localEventTime,
                    ignoreStatus);
            }
            else
            {
                result = new InternalAlarmSetEvent(
                    deviceType,
                    alarmType,
                    deviceNumber,
                    area.GetValueOrDefault(),
                    0,
                    0,
                    SystemStates.NoStatus,
                    0,
                    pointClass,
                    accessPointId,
                    isOutReader,
                    accessPointType,
                    deviceId,
                    localEventTime,
                    ignoreStatus);
            }

            return result;
        }

        /// <summary>
        /// Creates the internal isolate event.
        /// </summary>
        /// <param name="restore">if set to <c>true</c> [restore].</param>
        /// <param name="area">The area.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="localEventTime">The local event time.</param>
        /// <returns>
        ///     A Pac1K event.
        /// </returns>
        protected static ZendenexEvent CreateInternalIsolateEvent(
            bool restore,
            int? area,
            CauseType cause,
            SolroviaDeviceType deviceType,
            InternalAlarmType alarmType,
            int deviceNumber,
            DateTime localEventTime)
        {
            InternalIsolateEventType isolateCauseType = ConvertIsolateCause(cause);
            ZendenexEvent result;
            // A null area and an area of 0 both use the constructors without an area.
            if (area.GetValueOrDefault() == 0)
            {
                if (restore)
                {
                    result = new InternalPointDeisolateEvent(deviceType, isolateCauseType, alarmType, deviceNumber, localEventTime);
                }
                else
                {
                    result = new InternalPointIsolateEvent(deviceType, isolateCauseType, alarmType, deviceNumber, localEventTime);
                }
            }
            else
            {
                if (restore)
                {
                    result = new InternalPointDeisolateEvent(deviceType, isolateCauseType, alarmType, deviceNumber, area.GetValueOrDefault(), 0, 0, localEventTime);
                }
                else
                {
                    result = new InternalPointIsolateEvent(deviceType, isolateCauseType, alarmType, deviceNumber, area.GetValueOrDefault(), 0, 0, localEventTime);
                }
            }

            return result;
        }

        /// <summary>
        ///     Determines the UTC date/time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>UTC of the time.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by unit tests.")]
        internal static DateTime DetermineUtcDateTime(Timestamp time)
        {
            return DetermineUtcDateTime(time, null);
        }

        /// <summary>
        ///     Determines the UTC date/time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="date">The date.</param>
        /// <returns>UTC of the time.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by unit tests.")]
        internal static DateTime DetermineUtcDateTime(Timestamp time, DateStamp date)
        {
            if (time == null)
            {
                throw new ArgumentNullException("time");
            }

            var deviceEventTime = ConvertTimestampToDateTime(time, date);
            // This uses the server's own time zone for every device, not the site zone that
            // GetDeviceEventTimeUtc uses.
            var targetTimeZone = TimeZone.CurrentTimeZone;
            var eventTime = targetTimeZone.ToUniversalTime(deviceEventTime);
            return CorrectLegacyUtcDateTime(eventTime);
        }
    }
}
