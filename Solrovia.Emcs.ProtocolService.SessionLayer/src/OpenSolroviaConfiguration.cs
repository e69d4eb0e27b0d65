/*
 * Holds OpenSolrovia session settings with built-in defaults, which the event manager reads when
 * it builds sessions and computes timeouts. Values come from a key/value dictionary whose keys
 * start with Name, or from .NET serialization, where GetObjectData and the private constructor use
 * the bare tags. Times are in milliseconds wherever the event manager turns them into TimeSpan
 * values.
 */
using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using System.Collections.Generic;
using Solrovia.Diagnostics;
using System.Reflection;
using Extensions = Solrovia.Utilities.Extensions;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Contains OpenSolrovia configuration data.
    /// </summary>
    [Serializable()]
    public sealed class OpenSolroviaConfiguration : IConfiguration, System.Runtime.Serialization.ISerializable
    {
        #region Fields
        /// <summary>
        /// Bare tags are used for serialization; the dictionary constructor prefixes them with
        /// Name.
        /// </summary>
        private const string retriesTag = "Retries";
        private const string responseTimeoutTag = "Timeout";
        /// <summary>
        /// Only the dictionary constructor reads this key, and it fills commandIdleTimeout;
        /// serialization uses commandIdleTimeoutTag for the same field.
        /// </summary>
        private const string idleTimeTag = "IdleTime";

        private const string eventWindowSizeTag = "EventWindowSize";
        private const string eventMinimumKeepAliveTimeTag = "EventKeepAliveTime";
        private const string eventMinimumKeepAliveIndefinitelyTag = "EventKeepAliveIndefinitely";

        private const string commandIdleTimeoutTag = "CommandIdleTimeout";

        /// <summary>
        /// Passed to each EventUploadSession as its retry count.
        /// </summary>
        private int retries = 3;
        private int responseTimeout = 3000;

        /// <summary>
        /// Upper bound on the event window; a controller's smaller MaximumWindowSize lowers it.
        /// </summary>
        private int eventWindowSize = 10;
        /// <summary>
        /// Milliseconds; 30000 is 30 s.
        /// </summary>
        private int eventMinimumKeepAliveTime = 30000;
        /// <summary>
        /// When true, the event manager uses a fixed 12 h keep-alive and ignores
        /// eventMinimumKeepAliveTime.
        /// </summary>
        private bool eventKeepAliveIndefinitely = false;

        /// <summary>
        /// Milliseconds; 20000 is 20 s, which becomes 24 s after the event manager's 20% margin.
        /// </summary>
        private int commandIdleTimeout = 20000;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaConfiguration"/> class.
        /// </summary>
        public OpenSolroviaConfiguration()
        {
        }

        /// <summary>
        /// Keys are the Name prefix plus the tag, e.g. "OpenSolroviaRetries". Parsing stops at the
        /// first bad value, leaving the remaining fields at their defaults.
        /// </summary>
        public OpenSolroviaConfiguration(Dictionary<string, object> data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            try
            {
                // Each value goes through ToString, then an invariant-culture parse, so both the
                // string "12" and the number 12 give 12.
                if (data.ContainsKey(Name + retriesTag))
                    this.retries = int.Parse(data[Name + retriesTag].ToString(), System.Globalization.CultureInfo.InvariantCulture);

                if (data.ContainsKey(Name + responseTimeoutTag))
                    this.responseTimeout = int.Parse(data[Name + responseTimeoutTag].ToString(), System.Globalization.CultureInfo.InvariantCulture);

                if (data.ContainsKey(Name + eventWindowSizeTag))
                    this.eventWindowSize = int.Parse(data[Name + eventWindowSizeTag].ToString(), System.Globalization.CultureInfo.InvariantCulture);

                if (data.ContainsKey(Name + eventMinimumKeepAliveTimeTag))
                    this.eventMinimumKeepAliveTime = int.Parse(data[Name + eventMinimumKeepAliveTimeTag].ToString(), System.Globalization.CultureInfo.InvariantCulture);

                // bool.Parse accepts "true" or "false" in any case; a value such as "1" throws
                // FormatException.
                if (data.ContainsKey(Name + eventMinimumKeepAliveIndefinitelyTag))
                    this.eventKeepAliveIndefinitely = bool.Parse(data[Name + eventMinimumKeepAliveIndefinitelyTag].ToString());

                if (data.ContainsKey(Name + idleTimeTag))
                    this.commandIdleTimeout = int.Parse(data[Name + idleTimeTag].ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException e)
            {
                // Each parse error is logged and not rethrown, so the caller gets an object with
                // the values read so far and defaults for the rest.
                log.Error("Invalid Open Solrovia configuration cast : ", e);
            }
            catch (ArgumentException e)
            {
                log.Error("Invalid Open Solrovia configuration argument : ", e);
            }
            catch (FormatException e)
            {
                log.Error("Invalid Open Solrovia configuration format : ", e);
            }
            catch (OverflowException e)
            {
                log.Error("Invalid Open Solrovia configuration value : ", e);
            }
        }

        /// <summary>
        /// All six bare-tag values must be present; SerializationInfo throws for a missing one.
        /// </summary>
        private OpenSolroviaConfiguration(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            this.retries = info.GetInt32(retriesTag);
            this.responseTimeout = info.GetInt32(responseTimeoutTag);
            this.eventWindowSize = info.GetInt32(eventWindowSizeTag);
            this.eventMinimumKeepAliveTime = info.GetInt32(eventMinimumKeepAliveTimeTag);
            this.eventKeepAliveIndefinitely = info.GetBoolean(eventMinimumKeepAliveIndefinitelyTag);
            this.commandIdleTimeout = info.GetInt32(commandIdleTimeoutTag);
        }

        #endregion

        /// <summary>
        /// Gets or sets the retries.
        /// </summary>
        /// <value>The retries.</value>
        public int Retries
        {
            get { return this.retries; }
            set { this.retries = value; }
        }

        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        /// <value>The response timeout.</value>
        public int ResponseTimeout
        {
            get { return this.responseTimeout; }
            set { this.responseTimeout = value; }
        }

        /// <summary>
        /// The setter has no range check; the event manager still caps it by the controller's
        /// maximum.
        /// </summary>
        public int EventWindowSize
        {
            get { return this.eventWindowSize; }
            set { this.eventWindowSize = value; }
        }

        /// <summary>
        /// Milliseconds; the event manager ignores it when EventKeepAliveIndefinitely is true.
        /// </summary>
        public int EventMinimumKeepAliveTime
        {
            get { return this.eventMinimumKeepAliveTime; }
            set { this.eventMinimumKeepAliveTime = value; }
        }

        public bool EventKeepAliveIndefinitely
        {
            get { return this.eventKeepAliveIndefinitely; }
            set { this.eventKeepAliveIndefinitely = value; }
        }

        /// <summary>
        /// Milliseconds; used as the session idle time.
        /// </summary>
        public int CommandIdleTimeout
        {
            get { return this.commandIdleTimeout; }
            set { this.commandIdleTimeout = value; }
        }

        public string Name
        {
            // Fixed prefix for dictionary keys, e.g. "OpenSolroviaRetries".
            get { return "OpenSolrovia"; }
        }

        #region ISerializable Members

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the same six bare tags that the private constructor reads back.
            info.AddValue(retriesTag, this.retries);
            info.AddValue(responseTimeoutTag, this.responseTimeout);
            info.AddValue(eventWindowSizeTag, this.EventWindowSize);
            info.AddValue(eventMinimumKeepAliveTimeTag, this.EventMinimumKeepAliveTime);
            info.AddValue(eventMinimumKeepAliveIndefinitelyTag, this.EventKeepAliveIndefinitely);
            info.AddValue(commandIdleTimeoutTag, this.commandIdleTimeout);
        }

        #endregion

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
