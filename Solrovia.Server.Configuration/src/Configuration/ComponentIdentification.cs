/*
 * Reads this component's identity from the application's configuration file and turns it into a
 * logical bus address. Current loads the componentIdentification section once under a lock and
 * shares it with all later callers. If the section is absent, Current builds a default instance
 * instead. Address and ToString rebuild the address from the current property values on each call.
 */
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using System;
using System.Configuration;
using System.IO;

namespace Solrovia.Server.Configuration
{
    [Serializable]
    public class ComponentIdentification : ConfigurationSection
    {
        #region Static
        /// <summary>
        /// Stays null until Current is first read; after that it holds the shared instance, and
        /// this class never clears it.
        /// </summary>
        private static ComponentIdentification current = null;
        private static object sync = new object();
        #endregion

        [ConfigurationProperty("systemId", IsRequired = false, DefaultValue = "0")]
        public UInt16 SystemId
        {
            get
            {
                UInt16 ret = (UInt16)this["systemId"];
                // The valid range is 0 to 254. A stored 255 throws here, so Address and ToString
                // also throw for it.
                if (ret >= 255) throw new InvalidDataException(string.Format("systemId={0} - must be <= {1}", ret, 254));
                return ret;
            }
            set { this["systemId"] = value; }
        }

        [ConfigurationProperty("componentId", IsRequired = true, DefaultValue = "1")]
        public UInt32 ComponentId
        {
            get { return (UInt32)this["componentId"]; }
            set { this["componentId"] = value; }
        }

        #region Helper Methods/Properties
        public NodeType ComponentType { get; set; }
        public static ComponentIdentification Current
        {
            get
            {
                if (current == null)
                {
                    lock (sync)
                    {
                        // Checked again inside the lock so that a thread that waited while another
                        // thread loaded the section does not load it a second time.
                        if (current == null)
                        {
                            System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                            current = configuration.GetSection("componentIdentification") as ComponentIdentification;
                            
                            if (current == null)
                            {
                                current = new ComponentIdentification();
                                current.InitializeDefault();
                                // The limit on ComponentId is checked only on this fallback path,
                                // not for a section read from the file.
                                if (current.ComponentId >= 1000) throw new InvalidDataException("ServiceId must be < 1000");
                                current.ComponentType = 0;
                            }
                        }
                    }
                }
                return current;
            }
        }
        public BaseLogicalAddress Address()
        {
            return new BaseLogicalAddress(SystemId, ComponentType, ComponentId);
        }
        public static string String()
        {
            return Current.ToString();
        }
        public override string ToString()
        {
            return Address().ToString();
        }
        #endregion
    }
}
