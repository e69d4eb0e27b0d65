/*
 * Exception for configuration storage failures that can carry the ConfigurationStorage instance
 * that raised it, alongside the usual message and inner exception.
 */
namespace DataWriterLib.ConfigurationStorage
{
    public class ConfigurationStorageException : System.Exception
    {
        public ConfigurationStorageException()
            : base()
        {
        }

        public ConfigurationStorageException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only this constructor and the one that also takes an inner exception set the source
        /// storage.
        /// </summary>
        public ConfigurationStorageException(string message, ConfigurationStorage throwingConfigurationStorage)
            : base(message)
        {
            ThrowingConfigurationStorage = throwingConfigurationStorage;
        }

        public ConfigurationStorageException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public ConfigurationStorageException(string message, ConfigurationStorage throwingConfigurationStorage, System.Exception innerException)
            : base(message, innerException)
        {
            ThrowingConfigurationStorage = throwingConfigurationStorage;
        }

        /// <summary>
        /// Stays null when a constructor without a storage argument is used, and has a public
        /// setter so it can be assigned after construction.
        /// </summary>
        public ConfigurationStorage ThrowingConfigurationStorage
        {
            get;
            set;
        }
    }
}
