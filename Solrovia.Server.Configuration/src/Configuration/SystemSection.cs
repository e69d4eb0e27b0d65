/*
 * Exposes system-wide server settings kept as string entries in the Settings collection of the
 * SystemConfiguration section. Current fetches that section through ServerConfigurationManager on
 * every read. Each property reads its own key and returns a default when the key is absent. Each
 * setter writes a string form back under the same key.
 */
using System;
using System.Configuration;

namespace Solrovia.Server.Configuration
{
    [Serializable]
    public class SystemSection : ServerConfigurationSection
    {
        public const string SectionName = "SystemConfiguration";

        public static SystemSection Current
        {
            get
            {
                return (SystemSection)ServerConfigurationManager.GetSection(SectionName, typeof(SystemSection));
            }
        }

        public string GmsDatabaseConnectionString
        {
            get
            {
                // An absent key yields an empty string rather than null.
                if (Settings.ContainsKey("GmsDatabaseConnectionString"))
                {
                    return Settings["GmsDatabaseConnectionString"].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                Settings["GmsDatabaseConnectionString"] = value;
            }
        }

        public bool CommPerformanceCountersEnabled
        {
            get
            {
                if (Settings.ContainsKey("CommPerformanceCountersEnabled"))
                {
                    // bool.Parse accepts only true or false, ignoring case, so any other stored
                    // text throws a FormatException. The setter writes True or False, which parses
                    // back unchanged.
                    return bool.Parse(Settings["CommPerformanceCountersEnabled"].ToString());
                }
                else
                {
                    return false;
                }
            }

            set
            {
                Settings["CommPerformanceCountersEnabled"] = value.ToString();
            }
        }
        public bool DisasterOnlyEmcs
        {
            get
            {
                // The stored key is spelled DisasterOnlyEMCS, which differs in case from the
                // property name.
                if (Settings.ContainsKey("DisasterOnlyEMCS"))
                {
                    return bool.Parse(Settings["DisasterOnlyEMCS"]);
                }
                else
                {
                    return false;
                }
            }

            set
            {
                Settings["DisasterOnlyEMCS"] = value.ToString();
            }
        }
    }
}
