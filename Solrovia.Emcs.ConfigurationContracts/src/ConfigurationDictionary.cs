namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;
    using System.Runtime.Serialization;

    using Solrovia.Serialization;

    /// <summary>
    /// The settings of one port, by property name, as the configuration database lists them.
    /// </summary>
    [Serializable]
    public class ConfigurationDictionary : SerializableDictionary<string, object>
    {
        public ConfigurationDictionary()
        {
        }

        protected ConfigurationDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>A copy with the same entries; the values themselves are shared.</summary>
        public ConfigurationDictionary Clone()
        {
            var clone = new ConfigurationDictionary();
            foreach (var entry in this)
                clone.Add(entry.Key, entry.Value);
            return clone;
        }
    }
}
