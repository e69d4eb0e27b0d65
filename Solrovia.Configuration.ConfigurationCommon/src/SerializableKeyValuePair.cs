/*
 * Holds a string key and a string value as plain settable properties.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public sealed class SerializableKeyValuePair
    {
        /// <summary>
        /// Leaves Key and Value null, for code that sets them afterwards.
        /// </summary>
        public SerializableKeyValuePair()
        {
        }

        public SerializableKeyValuePair(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
