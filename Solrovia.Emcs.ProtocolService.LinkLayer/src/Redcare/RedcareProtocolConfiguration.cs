/*
 * Holds the Redcare link timings and field delimiter, filled either from a key/value configuration
 * dictionary or from serialized data, and handed to RedcareProtocolConnection. The dictionary
 * constructor looks up each value under Name followed by its tag, so the idle timeout is read from
 * the key "RedcareProtocolIdleTimeout". GetObjectData and the protected constructor write and read
 * the same four values under the bare tags. Any value that is not found keeps its field default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.Redcare
{
    [Serializable]
    public class RedcareProtocolConfiguration : IConfiguration, ISerializable
    {
        /// <summary>
        /// These tags serve twice: as suffixes to Name for the dictionary keys, and as the bare
        /// entry names in SerializationInfo.
        /// </summary>
        private const string idleTimeoutTag = "IdleTimeout";
        private const string responseTimeoutTag = "ResponseTimeout";
        private const string pollFrequencyTag = "PollFrequency";
        private const string MessageFieldDelimiterTag = "MessageFieldDelimiter";

        /// <summary>
        /// Defaults apply when a key is absent or reading stops early. The response timeout is used
        /// as milliseconds when command expiries are computed, while the idle and poll values are
        /// passed to ProtocolTimer.
        /// </summary>
        private int idleTimeout = 65000;
        private int responseTimeout = 2000;
        private int pollFrequency = 30000;
        [NonSerialized]
        private String messageFieldDelimiter = "|";

        private static readonly Solrovia.Diagnostics.SolroviaLogger log = Solrovia.Diagnostics.SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public RedcareProtocolConfiguration() { }

        public RedcareProtocolConfiguration(Dictionary<string, object> data)
        {
            if (data == null) throw new ArgumentNullException("data");
            // All reads share one try block. A value that fails to parse is logged, the values
            // read before it stay set, and the values after it keep their defaults.
            try
            {
                // The stored value may be any object, since it is converted with ToString and then
                // parsed with the invariant culture. An int 65000 and the string "65000" give the
                // same result.
                if (data.ContainsKey(Name + idleTimeoutTag)) idleTimeout = Int32.Parse(data[Name + idleTimeoutTag].ToString(), CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + responseTimeoutTag)) responseTimeout = Int32.Parse(data[Name + responseTimeoutTag].ToString(), CultureInfo.InvariantCulture);
                if (data.ContainsKey(Name + pollFrequencyTag)) pollFrequency = Int32.Parse(data[Name + pollFrequencyTag].ToString(), CultureInfo.InvariantCulture);
                // The delimiter is stored under the Redcare format's key "RedcareMessageFieldDelimiter",
                // not under this Name; that key is checked and read.
                if (data.ContainsKey("RedcareMessageFieldDelimiter")) messageFieldDelimiter = data["RedcareMessageFieldDelimiter"].ToString();
            }
            catch (InvalidCastException icex)
            {
                log.Error("Invalid Redcare configuration cast : ", icex);
            }
            catch (ArgumentException icex)
            {
                log.Error("Invalid Redcare configuration argument : ", icex);
            }
            catch (FormatException icex)
            {
                log.Error("Invalid Redcare configuration format : ", icex);
            }
        }

        protected RedcareProtocolConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // Every entry must be present, because GetInt32 and GetString throw when a name is
            // missing.
            idleTimeout = info.GetInt32(idleTimeoutTag);
            responseTimeout = info.GetInt32(responseTimeoutTag);
            pollFrequency = info.GetInt32(pollFrequencyTag);
            messageFieldDelimiter = info.GetString(MessageFieldDelimiterTag);
        }

        public int IdleTimeout
        {
            get
            {
                return idleTimeout;
            }
            set
            {
                idleTimeout = value;
            }
        }

        public int ResponseTimeout
        {
            get
            {
                return responseTimeout;
            }
            set
            {
                responseTimeout = value;
            }
        }

        public int PollFrequency
        {
            get
            {
                return pollFrequency;
            }
            set
            {
                pollFrequency = value;
            }
        }

        public string MessageFieldDelimiter
        {
            get
            {
                return messageFieldDelimiter;
            }
            set
            {
                messageFieldDelimiter = value;
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue(idleTimeoutTag, idleTimeout);
            info.AddValue(responseTimeoutTag, responseTimeout);
            info.AddValue(pollFrequencyTag, pollFrequency);
            info.AddValue(MessageFieldDelimiterTag, messageFieldDelimiter);
        }

        /// <summary>
        /// This is the fixed prefix for the dictionary keys read by the data constructor.
        /// </summary>
        public string Name
        {
            get
            {
                return "RedcareProtocol";
            }
        }
    }
}
