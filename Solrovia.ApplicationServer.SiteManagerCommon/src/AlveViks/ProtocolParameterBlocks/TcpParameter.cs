/*
 * Holds TCP timing and retry settings: retransmission counts, retransmission and acknowledgement
 * periods, an idle timeout and a service type. GetPropertiesToSave writes each value as a row
 * under a property path, TimeSpans as tick counts and the service type by enum name. ValidateData
 * clears ErrorMessage, then checks each value against its range in a fixed order. It stops at the
 * first value out of range and leaves that value's localized message. No setter checks its input,
 * so out-of-range values are held until ValidateData runs.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    ///   Class to represent the TCP Parameter Protocol Parameter Block.
    /// </summary>
    [Serializable]
    public class TcpParameter : ProtocolParameterBlock
    {
        #region Private variables

        /// <summary>
        /// All fields default to zero. ValidateData accepts zero for the retransmission count and
        /// the empty-ack time, but rejects it for the connection attempts, both retransmission
        /// periods, the SYN period and the idle timeout.
        /// </summary>
        private int numberOfTcpRetrans;
        private int numberOfConnectionEstablishmentAttemps;
        /// <summary>
        /// Kept as TimeSpan, and ValidateData compares TotalSeconds, a double, so fractional
        /// seconds count: 0.5 s passes the empty-ack range of 0 to 65535 but fails the one-second
        /// minimum of the two retransmission periods.
        /// </summary>
        private TimeSpan emptyAckPacketSentTime;
        private TimeSpan defaultDataRetransPeriod;
        private TimeSpan initialRetransPeriod;
        /// <summary>
        /// Unlike the three periods above, these two are plain integers that are checked directly,
        /// not TimeSpans.
        /// </summary>
        private int retransPeriodForSynPacket;
        private int defaultIdleTimeout;
        /// <summary>
        /// Saved by enum name; ValidateData does not check it.
        /// </summary>
        private ServiceTypeOption serviceType;

        #endregion

        #region Private constants

        /// <summary>
        /// Upper bounds used by ValidateData; the empty-ack time and idle timeout limits are the
        /// literal 65535 in ValidateData, not constants here.
        /// </summary>
        private const int MaxNumberOfTcpRetrans = 255;
        private const int MaxNumberOfConnectionEstablishmentAttemps = 255;
        private const int MaxDefaultDataRetransPeriod = 255;
        private const int MaxInitialRetransPeriod = 255;
        private const int MaxRetransPeriodForSynPacket = 255;

        #endregion

        #region Public properties

        /// <summary>
        ///   Gets or sets the number of tcp retrans.
        /// </summary>
        /// <value>The number of tcp retrans.</value>
        [LocDisplayName("TcpParameter_Display_NumberOfTcpRetrans")]
        [PropertyOrder(1)]
        [LocDescription("TcpParameter_Description_NumberOfTcpRetrans")]
        [RtuConfigurationBlock("RN*", 34, 1)]
        public int NumberOfTcpRetrans
        {
            get { return numberOfTcpRetrans; }
            set { numberOfTcpRetrans = value; }
        }

        /// <summary>
        ///   Gets or sets the number of connection establishment attemps.
        /// </summary>
        /// <value>The number of connection establishment attemps.</value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attemps")]
        [LocDisplayName("TcpParameter_Display_NumberOfConnectionEstablishmentAttemps")]
        [PropertyOrder(2)]
        [LocDescription("TcpParameter_Description_NumberOfConnectionEstablishmentAttemps")]
        [RtuConfigurationBlock("RN*", 35, 1)]
        public int NumberOfConnectionEstablishmentAttemps
        {
            get { return numberOfConnectionEstablishmentAttemps; }
            set { numberOfConnectionEstablishmentAttemps = value; }
        }

        /// <summary>
        ///   Gets or sets the empty ack packet sent time seconds.
        /// </summary>
        /// <value>The empty ack packet sent time seconds.</value>
        [LocDisplayName("TcpParameter_Display_EmptyAckPacketSentTime")]
        [PropertyOrder(3)]
        [TypeConverter(typeof (TimeSpanInSecondConverter))]
        [LocDescription("TcpParameter_Description_EmptyAckPacketSentTime")]
        [RtuConfigurationBlock("RN*", 36, 2)]
        public TimeSpan EmptyAckPacketSentTime
        {
            get { return emptyAckPacketSentTime; }
            set { emptyAckPacketSentTime = value; }
        }

        /// <summary>
        ///   Gets or sets the default data retrans period seconds.
        /// </summary>
        /// <value>The default data retrans period seconds.</value>
        [LocDisplayName("TcpParameter_Display_DefaultDataRetransPeriod")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("TcpParameter_Description_DefaultDataRetransPeriod")]
        [RtuConfigurationBlock("RN*", 38, 1)]
        public TimeSpan DefaultDataRetransPeriod
        {
            get { return defaultDataRetransPeriod; }
            set { defaultDataRetransPeriod = value; }
        }

        /// <summary>
        ///   Gets or sets the initial retrans period seconds.
        /// </summary>
        /// <value>The initial retrans period.</value>
        [LocDisplayName("TcpParameter_Display_InitialRetransPeriod")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("TcpParameter_Description_InitialRetransPeriod")]
        [RtuConfigurationBlock("RN*", 39, 1)]
        public TimeSpan InitialRetransPeriod
        {
            get { return initialRetransPeriod; }
            set { initialRetransPeriod = value; }
        }

        /// <summary>
        ///   Gets or sets the retrans period for syn packet.
        /// </summary>
        /// <value>The retrans period for syn packet.</value>
        [LocDisplayName("TcpParameter_Display_RetransPeriodForSynPacket")]
        [PropertyOrder(6)]
        [LocDescription("TcpParameter_Description_RetransPeriodForSynPacket")]
        [RtuConfigurationBlock("RN*", 40, 1)]
        public int RetransPeriodForSynPacket
        {
            get { return retransPeriodForSynPacket; }
            set { retransPeriodForSynPacket = value; }
        }

        /// <summary>
        ///   Gets or sets the default idle timeout seconds.
        /// </summary>
        /// <value>The default idle timeout.</value>
        [LocDisplayName("TcpParameter_Display_DefaultIdleTimeout")]
        [PropertyOrder(7)]
        [LocDescription("TcpParameter_Description_DefaultIdleTimeout")]
        [RtuConfigurationBlock("RN*", 42, 2)]
        public int DefaultIdleTimeout
        {
            get { return defaultIdleTimeout; }
            set { defaultIdleTimeout = value; }
        }

        /// <summary>
        ///   Gets or sets the type of the service.
        /// </summary>
        /// <value>The type of the service.</value>
        [LocDisplayName("TcpParameter_Display_ServiceType")]
        [PropertyOrder(8)]
        [TypeConverter(typeof(ServiceTypeOptionConverter))]
        [LocDescription("TcpParameter_Description_ServiceType")]
        [RtuConfigurationBlock("RN*", 41, 1)]
        public ServiceTypeOption ServiceType
        {
            get { return serviceType; }
            set { serviceType = value; }
        }
        #endregion

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Row order follows the property order. The three TimeSpans are written as Ticks in
            // 100-nanosecond units, so 5 seconds is stored as 50,000,000, not 5.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfTcpRetrans", NumberOfTcpRetrans);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfConnectionEstablishmentAttemps", NumberOfConnectionEstablishmentAttemps);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EmptyAckPacketSentTime", EmptyAckPacketSentTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DefaultDataRetransPeriod", DefaultDataRetransPeriod.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "InitialRetransPeriod", InitialRetransPeriod.Ticks);
            // These two plain ints are written as given, unlike the tick-count periods above.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "RetransPeriodForSynPacket", RetransPeriodForSynPacket);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DefaultIdleTimeout", DefaultIdleTimeout);
            // Stored by name, not by numeric value.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ServiceType", ServiceType.ToString());
        }

        /// <summary>
        ///   Validates the data.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateData()
        {
            bool allOk = true;
            // Cleared first so a passing run leaves an empty message, not one from an earlier
            // call.
            ErrorMessage = string.Empty;

            // Zero retransmissions are allowed: 0 and 255 pass, -1 and 256 fail. Every later check
            // needs at least 1, except the empty-ack time, which also starts at 0.
            if (NumberOfTcpRetrans < 0 || NumberOfTcpRetrans > MaxNumberOfTcpRetrans)
            {
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_NumberOfTcpRetrans");
                allOk = false;
            }
            else if (NumberOfConnectionEstablishmentAttemps < 1 ||
                     NumberOfConnectionEstablishmentAttemps > MaxNumberOfConnectionEstablishmentAttemps)
            {
                // Connection attempts must be at least 1, so the zero default fails until it is
                // set.
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_NumberOfConnectionEstablishmentAttemps");
                allOk = false;
            }
            else if (EmptyAckPacketSentTime.TotalSeconds < 0 ||
                     EmptyAckPacketSentTime.TotalSeconds > 65535)
            {
                // Bounded by 0 to 65535 seconds, a wider range than the 255 limits of the other
                // periods.
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_EmptyAckPacketSentTime");
                allOk = false;
            }
            else if (DefaultDataRetransPeriod.TotalSeconds < 1 ||
                     DefaultDataRetransPeriod.TotalSeconds > MaxDefaultDataRetransPeriod)
            {
                // A period of 255.5 seconds fails here because TotalSeconds exceeds 255, as does
                // anything under one second.
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_DefaultDataRetransPeriod");
                allOk = false;
            }
            else if (InitialRetransPeriod.TotalSeconds < 1 ||
                     InitialRetransPeriod.TotalSeconds > MaxInitialRetransPeriod)
            {
                // Same 1 to 255 second range as the default data period, checked against its own
                // constant.
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_InitialRetransPeriod");
                allOk = false;
            }
            else if (RetransPeriodForSynPacket < 1 ||
                     RetransPeriodForSynPacket > MaxRetransPeriodForSynPacket)
            {
                // Integer range 1 to 255, compared directly because this period is not a TimeSpan.
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_RetransPeriodForSynPacket");
                allOk = false;
            }

            else if (DefaultIdleTimeout < 1 ||
                     DefaultIdleTimeout > 65535)
            {
                // Integer range 1 to 65535: the same upper limit as the empty-ack time, but zero
                // is rejected.
                ErrorMessage = ResourceManager.GetString("TcpParameter_Error_DefaultIdleTimeout");
                allOk = false;
            }
            // True only when every check passed, in which case ErrorMessage stays empty.
            return allOk;
        }
	}
}
