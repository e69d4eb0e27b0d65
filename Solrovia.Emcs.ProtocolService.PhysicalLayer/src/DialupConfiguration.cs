/*
 * Holds the settings of a dialup port and fills them from one of three sources: the field
 * defaults, a settings dictionary whose keys are the Name prefix joined to a tag, or serialized
 * data whose keys are the bare tags. Each tag constant is shared by the dictionary constructor,
 * the serialization constructor and GetObjectData. A new setting must therefore be added in all
 * three places to be loaded and to survive a serialization round trip. The properties read and
 * write the fields with no range checks, so zero or negative timeouts pass through as given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    [Serializable]
    public class DialupConfiguration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each tag is used as a key in two forms: bare in serialized data, and prefixed with Name
        /// in the settings dictionary, so AckTimeoutTag is looked up there as the key
        /// DialupAckTimeout.
        /// </summary>
        public const string AcceptCallsTag = "AcceptCalls";
        public const string AckTimeoutTag = "AckTimeout";
        public const string DialOutPrefixTag = "DialOutPrefix";
        public const string IdleTimeoutTag = "IdleTimeout";
        public const string InterMessageTimeoutTag = "InterMessageTimeout";
        public const string PortNameTag = "PortName";
        public const string TransmitDelayTag = "TransmitDelay";
        public const string MessageTimeToLiveTag = "MessageTTL";
        public const string Is1075Tag = "Is1075";
        public const string UseTraceTag = "UseTrace";

        /// <summary>
        /// Each default stays in force when the dictionary lacks the key or parsing stops before
        /// reaching it; for example ackTimeout stays 7000 and interMessageTimeout 1500.
        /// </summary>
        private bool acceptCalls = true;
        private int ackTimeout = 7000;
        private string dialOutPrefix;
        private int idleTimeout = 300000;
        private int interMessageTimeout = 1500;
        private string portName = "COM1";
        private int transmitDelay;
        private int messageTimeToLive = 60000;
        private bool is1075 = true;
        private bool useTrace;

        /// <summary>
        /// Rebuilds an instance from data written by GetObjectData; all ten tags must be present,
        /// since SerializationInfo getters throw SerializationException for a missing name, and the
        /// field defaults play no part here.
        /// </summary>
        protected DialupConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            acceptCalls = info.GetBoolean(AcceptCallsTag);
            ackTimeout = info.GetInt32(AckTimeoutTag);
            dialOutPrefix = info.GetString(DialOutPrefixTag);
            idleTimeout = info.GetInt32(IdleTimeoutTag);
            interMessageTimeout = info.GetInt32(InterMessageTimeoutTag);
            portName = info.GetString(PortNameTag);
            transmitDelay = info.GetInt32(TransmitDelayTag);
            messageTimeToLive = info.GetInt32(MessageTimeToLiveTag);
            is1075 = info.GetBoolean(Is1075Tag);
            useTrace = info.GetBoolean(UseTraceTag);
        }

        /// <summary>
        /// Every setting is optional, and a missing key leaves its default. Each value is turned to
        /// text with ToString and then parsed, booleans with Boolean.Parse and integers in the
        /// invariant culture, so a stored string "7000" and a boxed int 7000 both give 7000.
        /// </summary>
        public DialupConfiguration(Dictionary<string, object> data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Parsing stops at the first bad value and the error is only logged, so the
            // constructor still returns. Fields read before that value keep their new values,
            // while it and every later field keep their defaults. For example, an AckTimeout of
            // "7s" raises FormatException after AcceptCalls is set, leaving ackTimeout at 7000 and
            // portName at COM1 even if the dictionary holds a PortName key.
            try
            {
                if (data.ContainsKey(Name + AcceptCallsTag))
                    acceptCalls = Boolean.Parse(data[Name + AcceptCallsTag].ToString());
                // A number outside the Int32 range makes Int32.Parse throw OverflowException,
                // which is none of the three caught types and so reaches the caller.
                if (data.ContainsKey(Name + AckTimeoutTag))
                    ackTimeout = Int32.Parse(data[Name + AckTimeoutTag].ToString(), CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + DialOutPrefixTag))
                    dialOutPrefix = data[Name + DialOutPrefixTag].ToString();
                if (data.ContainsKey(Name + IdleTimeoutTag))
                    idleTimeout = Int32.Parse(data[Name + IdleTimeoutTag].ToString(), CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + InterMessageTimeoutTag))
                    interMessageTimeout = Int32.Parse(data[Name + InterMessageTimeoutTag].ToString(),
                                                      CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + PortNameTag))
                    portName = data[Name + PortNameTag].ToString();
                // MessageTimeToLive is read before TransmitDelay, unlike the tag order, so a bad
                // MessageTTL value also leaves transmitDelay at its default of 0.
                if (data.ContainsKey(Name + MessageTimeToLiveTag))
                    messageTimeToLive = Int32.Parse(data[Name + MessageTimeToLiveTag].ToString(), CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + TransmitDelayTag))
                    transmitDelay = Int32.Parse(data[Name + TransmitDelayTag].ToString(), CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + Is1075Tag))
                    is1075 = Boolean.Parse(data[Name + Is1075Tag].ToString());
                if (data.ContainsKey(Name + UseTraceTag))
                    useTrace = Boolean.Parse(data[Name + UseTraceTag].ToString());
            }
            catch (InvalidCastException e)
            {
                log.Error("Invalid dialup configuration cast : ", e);
            }
            catch (ArgumentException e)
            {
                log.Error("Invalid dialup configuration argument : ", e);
            }
            catch (FormatException e)
            {
                log.Error("Invalid dialup configuration format : ", e);
            }
        }

        /// <summary>
        /// Leaves every setting at its field default, such as port COM1 with incoming calls
        /// accepted.
        /// </summary>
        public DialupConfiguration()
        {
        }

        #region Properties

        /// <summary>
        /// Indicates if the port should answer all incoming calls.
        /// </summary>
        public bool AcceptCalls
        {
            get { return acceptCalls; }
            set { acceptCalls = value; }
        }

        /// <summary>
        /// Maximum time the link will wait for an acknowledgement before timing out and re-transmitting the packet. Specified in milli-seconds.
        /// </summary>
        public int AckTimeout
        {
            get { return ackTimeout; }
            set { ackTimeout = value; }
        }

        /// <summary>
        /// Optional number to be prepended to the dial string.
        /// </summary>
        public string DialOutPrefix
        {
            get { return dialOutPrefix; }
            set { dialOutPrefix = value; }
        }

        /// <summary>
        /// Amount of time to be idle before disconnecting.
        /// </summary>
        public int IdleTimeout
        {
            get { return idleTimeout; }
            set { idleTimeout = value; }
        }

        /// <summary>
        /// Maximum time the link will wait for another byte before determining that the message is complete. Specified in milli-seconds.
        /// </summary>
        public int InterMessageTimeout
        {
            get { return interMessageTimeout; }
            set { interMessageTimeout = value; }
        }

        /// <summary>
        /// The name of the port.
        /// </summary>
        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }

        /// <summary>
        /// The pause between individual bytes sent. In milli-seconds.
        /// </summary>
        public int TransmitDelay
        {
            get { return transmitDelay; }
            set { transmitDelay = value; }
        }

        /// <summary>
        /// The amount of time a message will be cached before timing out and destructing it. Specified in milli-seconds.
        /// </summary>
        public int MessageTimeToLive
        {
            get { return messageTimeToLive; }
            set { messageTimeToLive = value; }
        }        

        /// <summary>
        /// Defaults to true, is read from the dictionary key Name plus Is1075Tag, and is kept
        /// across serialization like the other settings.
        /// </summary>
        public bool Is1075
        {
            get { return is1075; }
            set { is1075 = value; }
        }

        /// <summary>
        /// If true, the input data will be traced.
        /// </summary>
        public bool UseTrace
        {
            get { return useTrace; }
            set { useTrace = value; }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Callers must hold the serialization-formatter permission. Every field is written under
        /// its bare tag, matching the names the protected constructor reads. The method is virtual
        /// so a subclass can add entries of its own.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue(AcceptCallsTag, acceptCalls);
            info.AddValue(AckTimeoutTag, ackTimeout);
            info.AddValue(DialOutPrefixTag, dialOutPrefix);
            info.AddValue(IdleTimeoutTag, idleTimeout);
            info.AddValue(InterMessageTimeoutTag, interMessageTimeout);
            info.AddValue(PortNameTag, portName);
            info.AddValue(TransmitDelayTag, transmitDelay);
            info.AddValue(MessageTimeToLiveTag, messageTimeToLive);
            info.AddValue(Is1075Tag, is1075);
            info.AddValue(UseTraceTag, useTrace);
        }

        #endregion

        #region IConfiguration Members

        /// <summary>
        /// Fixed at "Dialup" and used as the prefix of every dictionary key in the constructor, so
        /// changing it changes which settings entries are found.
        /// </summary>
        public string Name
        {
            get { return "Dialup"; }
        }

        #endregion
    }
}
