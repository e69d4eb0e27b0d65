using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Door status event of RTU
    /// </summary>
    [Serializable]
    public sealed class RtuDoorStatusEvent : RtuStatusReportBase<DoorStatusReportExtraParameters>
    {
        #region Constants
        /// <summary>
        /// Tags for member variables
        /// </summary>
        private static readonly string[] tags = new[] { "deviceType", "statusType", "deviceNumber"};
        #endregion

        /// <summary>
        /// converts tags array into read only collection
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // A new wrapper per call over the shared static array, so callers cannot change
                // the tags.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        private RtuDoorStatusEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            
        }

        /// <summary>
        /// Construct a door status event from message data
        /// </summary>
        /// <param name="messageData">Message data</param>
        public RtuDoorStatusEvent(byte[] messageData) : base(messageData, DoorStatusReportExtraParameters.Create)
        {
        }

        /// <summary>
        /// Gets a value indicating the door/reader state
        /// </summary>
        public DoorStatusMask DoorStatus
        {
            // Throws when ExtraParameters is null, unlike AccessPointId, AccessPointType and
            // IsOutReader below.
            get { return ExtraParameters.doorStatusMask; }
        }

        /// <summary>
        /// Gets hardware address of device on emcs
        /// </summary>
        public byte DevicePhysicalAddress
        {
            get { return ExtraParameters.DevicePhysicalAddress; }
        }

        /// <summary>
        /// Gets the RTU hardware number
        /// </summary>
        public byte ControllerNumber
        {
            get { return ExtraParameters.ControllerNumber; }
        }

        /// <summary>
        /// Gets value indicating the global states of the RTU
        /// </summary>
        public SystemStates SummaryStatus
        {
            get { return ExtraParameters.SummaryStatus; }
        }

        /// <summary>
        /// Gets value indicating the capture type on the reader
        /// </summary>
        /// <example>0: <see cref="CaptureType.NoCapture"/></example>
        /// <example>1: <see cref="CaptureType.CardCapture"/></example>
        /// <example>8: <see cref="CaptureType.EscortCapture"/></example>
        /// <example>16: <see cref="CaptureType.OverrideCapture"/></example>
        public byte CaptureId
        {
            get { return ExtraParameters.CaptureId; }
        }

        /// <summary>
        /// Gets the index equivalent of the reader name <see cref="DoorStatusType"/>
        /// </summary>
        public int AccessPointId
        {
            // Reports 0 when no extra parameters were parsed.
            get { return ExtraParameters == null ? 0 : ExtraParameters.AccessPointId; }
        }

        /// <summary>
        /// Gets the access point type where <see cref="DoorStatusType"/> is formatted
        /// </summary>
        public CardAccessPointType AccessPointType
        {
            // Reports Unknown when no extra parameters were parsed.
            get { return ExtraParameters == null ? CardAccessPointType.Unknown : ExtraParameters.AccessPointType; }
        }

        /// <summary>
        /// Gets a value indicating if the door status is for a in or out reader
        /// </summary>
        public bool IsOutReader
        {
            // False when no extra parameters were parsed.
            get { return ExtraParameters != null && ExtraParameters.IsOutReader; }
        }

        /// <summary>
        /// Gets Zendenex specific function code for the event
        /// </summary>
        /// <remarks>Used to identify message in bit stream</remarks>
        public override ZendenexFunctionCode FunctionCode
        {
            // Same code as the base class, so door and other status reports share one function
            // code and are told apart by GetEventType.
            get { return ZendenexFunctionCode.RtuStatusReport; }
        }
        /// <summary>
        /// Construct a door status event 
        /// </summary>
        /// <param name="deviceType">The type of device <see cref="SolroviaDeviceType"/></param>
        /// <param name="statusType">The status type <see cref="RtuStatusType"/></param>
        /// <param name="deviceNumber">Index of device within RTU</param>
        /// <param name="doorStatus">The status of the reader <see cref="DoorStatusMask"/></param>
        /// <param name="area">The area number</param>
        /// <param name="devicePhysicalAddress">The address of the reader on EMCS hardware</param>
        /// <param name="controllerNumber">The RTU hardware number <see cref="RtuParameters.RtuNumber"/></param>
        /// <param name="summaryStatus">The <see cref="SystemStates"/> of the RTU area </param>
        /// <param name="captureId"></param>
        /// <param name="time">The time the state was recorded</param>
        /// <remarks>Class used to create RTU status message for stating RTU reader status</remarks>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues.")]
        public RtuDoorStatusEvent(SolroviaDeviceType deviceType, RtuStatusType statusType, int deviceNumber, DoorStatusMask doorStatus, int area, byte devicePhysicalAddress, byte controllerNumber, SystemStates summaryStatus, byte captureId, DateTime time)
            : base(
            BytePacker.ByteConcatenate(
            new[]
                {
                    (byte) deviceType,
                    (byte) statusType,
                    deviceNumber > 0 ? (byte) (deviceNumber - 1) : (byte) 0
                },
            new Timestamp(time, true).GetBytes()),
            new DoorStatusReportExtraParameters(buildExtraParameterData(area, devicePhysicalAddress, controllerNumber, summaryStatus, captureId, doorStatus == null ? new byte[4] : doorStatus.GetBytes())),
            new DateStamp(time))
        {
        }

        /// <summary>
        /// Lays out the five fixed bytes in wire order, followed by the door status bytes when
        /// given.
        /// </summary>
        private static byte[] buildExtraParameterData(int area, byte devicePhysicalAddress, byte controllerNumber, SystemStates summaryStatus, byte captureId, byte[] extraData)
        {
            // Area is one-based in the API and zero-based on the wire: area 3 is stored as 2, and
            // 0 or less is stored as 0.
            var fixedData = new[]
                {
                    area > 0 ? (byte) (area - 1) : (byte) 0,
                    devicePhysicalAddress,
                    controllerNumber,
                    (byte) summaryStatus,
                    captureId
                };

            // Only reached with a null value when a caller passes one; the constructor always
            // supplies door status bytes or four zero bytes.
            if (extraData == null)
                return fixedData;

            return BytePacker.ByteConcatenate(fixedData, extraData);

        }
    }
}
