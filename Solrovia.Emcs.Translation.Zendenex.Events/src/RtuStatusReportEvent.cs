using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System.Collections.ObjectModel;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Status report whose header is device type, status type, and device number minus one,
    /// followed by a timestamp and optional extra parameters.
    /// </summary>
    [Serializable]
    public sealed class RtuStatusReportEvent : RtuStatusReportBase<RtuStatusReportExtraParameters>
    {

        /// <summary>
        /// Names the three header bytes in order.
        /// </summary>
        private static readonly string[] tags = new string[] {
        "deviceType",
        "statusType",
        "deviceNumber"
        };

        protected override ReadOnlyCollection<string> FieldTags
        {
            // A new wrapper is made on every call, but the array behind it is shared by all
            // instances.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        private RtuStatusReportEvent(SerializationInfo info, StreamingContext context) : base(info, context)
        { }


        /// <summary>
        /// The factory builds the extra parameters from the raw bytes when the timestamp's bit 7 is
        /// set.
        /// </summary>
        public RtuStatusReportEvent(byte[] messageData) : base(messageData,RtuStatusReportExtraParameters.Create)
        { }
        
        /// <summary>
        /// This constructor takes the device type, the status type (always Alarm in these cases), the device number (1-2048 range), and the time in 12 hr format you want to use.
        /// </summary>
        /// <param name="deviceType">the device type, which is SolroviaDeviceType.</param>
        /// <param name="statusType">the status type, which should always be RtuStatusType.AlarmReport.</param>
        /// <param name="deviceNumber">The device number, in the 1-2048 range, representing the device.</param>
        /// <param name="time">the time in 12 hr format as a System.DateTime.</param>
        public RtuStatusReportEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, DateTime time)
            : base(
        BytePacker.ByteConcatenate(
            new byte[] { (byte)deviceType, (byte)statusType, deviceNumber > 0 ? (byte)(deviceNumber - 1) : (byte)0 },
            new Timestamp(time, false).GetBytes()) /* messageData*/,
            null, /* extraParamaters*/
            new DateStamp(time) /*! based on timestamp */
        )
        { }

        /// <summary>
        /// This constructor takes the device type, the status type (always Alarm in these cases), the device number (1-2048 range), extra params, and the time in 12 hr format you want to use.
        /// </summary>
        /// <param name="deviceType">the device type, which is SolroviaDeviceType.</param>
        /// <param name="statusType">the status type, which should always be RtuStatusType.AlarmReport.</param>
        /// <param name="deviceNumber">The device number, in the 1-2048 range, representing the device.</param>
        /// <param name="area">The integer representation of the area.</param>
        /// <param name="devicePhysicalAddress">The physical address of the device.</param>
        /// <param name="controllerNumber">The controller identifier.</param>
        /// <param name="summaryStatus">The RTU system state.</param>
        /// <param name="captureId">The Capture Code number.</param>
        /// <param name="time">the time in 12 hr format as a System.DateTime.</param>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues.")]
        public RtuStatusReportEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, int area, byte devicePhysicalAddress, byte controllerNumber, SystemStates summaryStatus, byte captureId, DateTime time) : this(deviceType, statusType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, captureId, 0, false, 0, time)
        { }

        /// <summary>
        /// Before creating any new code using this constructor, make careful note that the documentation above is also used to
        /// create several fields that were deprecated for sending the initial status report.  This constructor was used to create the
        /// inital status report for SOLROVIA after the physical address was added to RTU reports.
        /// </summary>
        public RtuStatusReportEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, int area, DateTime time) : this(deviceType, statusType, deviceNumber, new RtuStatusReportExtraParameters(area), time)
        { }

        /// <summary>
        /// This is the creator for the initial status report in the system.  This is the current SystemState event.  It is meant
        /// to hide the old deprecated SYSTEMSTATE.
        /// </summary>
        public RtuStatusReportEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, int area, byte devicePhysicalAddress, DateTime time) : this(deviceType, statusType, deviceNumber, new RtuStatusReportExtraParameters(area, devicePhysicalAddress), time)
        { }

        /// <summary>
        /// This is the primary constructor for RtuStatusReports.  It passes defaults into the
        /// constructor for initalizing RtuStatusReports.  Defaults paremeters are 0 (DevicePhysicalAddress), 0 (ControllerNumber), SystemStates.Secure, 0 (CaptureId), 0 (AccessPointId), false (IsOutReader), 0 (area).
        /// </summary>
        /// <param name="deviceType">the device type, which is SolroviaDeviceType.</param>
        /// <param name="statusType">the status type, which should always be RtuStatusType.AlarmReport.</param>
        /// <param name="deviceNumber">The device number, in the 1-2048 range, representing the device.</param>
        /// <param name="area">The integer representation of the area.</param>
        /// <param name="devicePhysicalAddress">The physical address of the device.</param>
        /// <param name="controllerNumber">The controller identifier.</param>
        /// <param name="summaryStatus">The RTU system state.</param>
        /// <param name="captureId">The Capture Code number.</param>
        /// <param name="accessPointId">The ID of the related Access Point.</param>
        /// <param name="isOutReader">Is this reported from an out-reader.</param>
        /// <param name="accessPointType">The type of access point.</param>
        /// <param name="time">the time in 12 hr format as a System.DateTime.</param>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues.")]
        public RtuStatusReportEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, int area, byte devicePhysicalAddress, byte controllerNumber, SystemStates summaryStatus, byte captureId, int accessPointId, bool isOutReader, CardAccessPointType accessPointType, DateTime time) : this(deviceType, statusType, deviceNumber, new RtuStatusReportExtraParameters(area, devicePhysicalAddress, controllerNumber, summaryStatus, captureId, accessPointId, isOutReader, accessPointType), time)
        { }

        /// <summary>
        /// This is the workhorse constructor that allows someone to create extra parameters for Mark III card reports.  The extra parameters
        /// are always created normally using the four or six parameters of Solrovia 1 and up.  If you want to see any constructor that allows 
        /// just area or just area and physical address then see above.
        /// </summary>
        private RtuStatusReportEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, RtuStatusReportExtraParameters extraParams, DateTime time)
            : base(
            BytePacker.ByteConcatenate(
                new byte[] { (byte)deviceType, (byte)statusType, deviceNumber > 0 ? (byte)(deviceNumber - 1) : (byte)0 },
                new Timestamp(time, true).GetBytes()),
            extraParams,
            new DateStamp(time) /*! based on timestamp */
        )
        { }

        /// <summary>
        /// When a search is initiated this is the physical address on the RS-485 bus.
        /// </summary>
        public byte DevicePhysicalAddress
        { 
            // The constructors that pass null extra parameters read 0 here and in the properties
            // below.
            get { return ExtraParameters != null ? ExtraParameters.DevicePhysicalAddress : (byte)0; } 
        }

        /// <summary>
        /// The controlling RTU Controller
        /// </summary>
        public byte ControllerNumber
        { 
            get { return ExtraParameters != null ? ExtraParameters.ControllerNumber : (byte)0; } 
        }

        /// <summary>
        /// This is the Calsanor system status the RTU has at the time of the RtuStatusReportEvent's creation.
        /// </summary>
        public SystemStates SummaryStatus
        { 
            get { return ExtraParameters != null ? ExtraParameters.SummaryStatus : SystemStates.None; } 
        }

        /// <summary>
        /// This is the capture code received from a fob.
        /// </summary>
        public byte CaptureId
        { 
            get { return ExtraParameters != null ? ExtraParameters.CaptureId : (byte)0; } 
        }

        /// <summary>
        /// This is the ID of the access point that originate this RTU status report.
        /// </summary>
        public int AccessPointId
        { 
            // When there are no extra parameters this returns 0, as the properties above do.
            get { return ExtraParameters != null ? ExtraParameters.AccessPointId : 0; } 
        }

        /// <summary>
        /// This is the card Access Point type.
        /// </summary>
        public CardAccessPointType AccessPointType
        { 
            // Falls back to the enum's default value when there are no extra parameters.
            get { return ExtraParameters != null ? ExtraParameters.AccessPointType : default(CardAccessPointType); } 
        }

        /// <summary>
        /// A value representing whether or not to activate a device on the out-reader of its assigned access point.
        /// </summary>
        public bool IsOutReader
        { 
                get { return ExtraParameters != null ? ExtraParameters.IsOutReader : false; } 
        }

        /// <summary>
        /// This is a Mark III RtuStatusReport report the reports so it returns ZendenexFunctionCode.RtuStatusReport.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.RtuStatusReport; }
        }
    }
}
