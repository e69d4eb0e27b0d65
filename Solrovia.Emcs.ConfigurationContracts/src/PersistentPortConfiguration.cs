namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// The state of a port that outlives the port itself: it is written into the port's settings
    /// when the port is closed and read back when it is made again. Its keys do not count when two
    /// sets of settings are compared.
    /// </summary>
    [Serializable]
    public class PersistentPortConfiguration
    {
        public const string SendOfflineEventToMessageBusKey = "SendOfflineEventToMessageBus";

        private static readonly string[] keys = { SendOfflineEventToMessageBusKey };

        public PersistentPortConfiguration(IDictionary<string, object> data)
        {
            object value;
            if (data != null && data.TryGetValue(SendOfflineEventToMessageBusKey, out value) && value != null)
                this.SendOfflineEventToMessageBus = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        /// <summary>True while the port's offline event is still to be sent to the message bus.</summary>
        public bool SendOfflineEventToMessageBus { get; set; }

        /// <summary>True for a key of the persistent state.</summary>
        public static bool ContainsKey(string key)
        {
            return Array.IndexOf(keys, key) >= 0;
        }

        /// <summary>Adds the persistent keys the settings lack, with their start values.</summary>
        public static void AddToHashtableIfMissing(ConfigurationDictionary data)
        {
            if (!data.ContainsKey(SendOfflineEventToMessageBusKey))
                data.Add(SendOfflineEventToMessageBusKey, false);
        }

        /// <summary>Writes the persistent state into the settings.</summary>
        public static void UpdateHashtable(ConfigurationDictionary data, PersistentPortConfiguration configuration)
        {
            data[SendOfflineEventToMessageBusKey] = configuration.SendOfflineEventToMessageBus;
        }
    }
}
