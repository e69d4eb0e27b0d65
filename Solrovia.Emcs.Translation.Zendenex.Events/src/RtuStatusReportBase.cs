using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Base class for all RTU status events
    /// </summary>
    [Serializable]
    public abstract class RtuStatusReportBase<T> : ZendenexEventExtraParameters<T>, IZendenexStatusReport where T : EventExtraParameters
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
                return new ReadOnlyCollection<string>(RtuStatusReportBase<T>.tags);
            }
        }

        /// <summary>
        /// Used for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected RtuStatusReportBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            
        }

        /// <summary>
        /// Assemble RTU status report from message data 
        /// </summary>
        /// <remarks>
        /// The message data is typically out of the byte stream sent by RTU
        /// </remarks>
        protected RtuStatusReportBase(byte[] messageData, T extraParameters, DateStamp date) : base(messageData, extraParameters,date)
        {
        }

        /// <summary>
        /// Assemble RTU status report from message data 
        /// </summary>
        /// <remarks>
        /// The message data is typically out of the byte stream sent by RTU
        /// </remarks>
        protected RtuStatusReportBase(byte[] messageData, Func<byte[], int, T> extraParameterFactory)
            : base(messageData, extraParameterFactory)
        {
            
        }

       
        /// <summary>
        /// Construct a new RTU status package
        /// </summary>
        /// <param name="deviceType">The type of device <see cref="SolroviaDeviceType"/></param>
        /// <param name="type">The status type <see cref="RtuStatusType"/></param>
        /// <param name="deviceNumber">Index of device within RTU</param>
        /// <param name="time">The time the state was recorded</param>
        protected RtuStatusReportBase(SolroviaDeviceType deviceType, RtuStatusType type, int deviceNumber, DateTime time)
            : base(BytePacker.ByteConcatenate(
            new[]
                {
                    (byte) deviceType,
                    (byte) type,
                    deviceNumber > 0 ? (byte) (deviceNumber - 1) : (byte) 0
                },
            new Timestamp(time, false).GetBytes()))
        {
        }

        /// <summary>
        /// Gets the device type <see cref="DeviceType"/>
        /// </summary>
        [KeyProperty]
        public SolroviaDeviceType DeviceType
        {
            // Byte 0 holds the device type, the same byte GetEventType switches on.
            get { return (SolroviaDeviceType)GetMessageByte(0); }
        }

        /// <summary>
        /// Gets the status type <see cref="StatusType"/>
        /// </summary>
        [KeyProperty]
        public RtuStatusType StatusType
        {
            // Byte 1 holds the status type, the byte GetEventType uses first to choose the event
            // class.
            get { return (RtuStatusType)GetMessageByte(1); }
        }
        
        /// <summary>
        /// Gets the device number 
        /// </summary>
        public int DeviceNumber
        {
            // The device number is stored zero-based, so wire byte 0 reads as device 1; the
            // constructors store it minus one.
            get { return GetMessageByte(2) + 1; }
        }

        /// <summary>
        /// Gets Zendenex specific function code for the event
        /// </summary>
        /// <remarks>Used to identify message in bit stream</remarks>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.RtuStatusReport; }
        }

        /// <summary>
        /// Gets a debug string for logging 
        /// </summary>
        /// <returns></returns>
        public override string ToDebugString()
        {

            var str = base.ToDebugString() + StatusType.ToString();

            // System updates carry no device, so device type and number are left out of the debug
            // text.
            if (StatusType != RtuStatusType.SystemUpdate)
                str = str + ", " + DeviceType + ", " + DeviceNumber;

            return str;
        }

        /// <summary>
        /// Gets event type from message data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static Type GetEventType(byte[] data)
        {
            
            if (data == null)
                throw new ArgumentNullException("data");

            // Both byte 0 and byte 1 are read below, so at least two bytes are required.
            if (data.Length < 2)
                throw new ArgumentOutOfRangeException("data");

            var statusType = (RtuStatusType) data[1];
            switch (statusType)
            {
                   
                case RtuStatusType.Restart:
                    return typeof(RtuStatusRestartEvent);

                case RtuStatusType.SystemUpdate:

                    // For system updates byte 0 is read as a report type rather than a device
                    // type.
                    switch ((RtuStatusReportType)data[0])
                    {
                        case RtuStatusReportType.ConfigurationChangeReport:
                            return typeof(ConfigurationChangeReportEvent);

                        default:
                            return typeof(RtuSystemStatusEvent);
                    }
                    
                case RtuStatusType.ExtendedData:

                    // For extended data only reader terminals become door status events; all other
                    // devices fall back to the general report.
                    switch ((SolroviaDeviceType) data[0])
                    {
                        case SolroviaDeviceType.ReaderTerminal:
                            return typeof(RtuDoorStatusEvent);

                        default:
                            return typeof(RtuStatusReportEvent);
                    }
                    
                // Any status type not listed here is handled as a general status report.
                default:
                    return typeof(RtuStatusReportEvent);

            }

        }

    }
}
