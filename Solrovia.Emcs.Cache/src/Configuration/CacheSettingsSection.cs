/*
 * Exposes the "CacheSettings" configuration section and its performance-counter flag, which is
 * stored as text in the section's Settings collection.
 */
using Solrovia.Server;
using Solrovia.Emcs.Cache.Interfaces;

namespace Solrovia.Emcs.Cache.Configuration
{
    public class CacheSettingsSection : ServerConfigurationSection
    {
        public const string SectionName = "CacheSettings";
        public static CacheSettingsSection Current
        {
            get
            {
                return (CacheSettingsSection)ServerConfigurationManager.GetSection(SectionName, typeof(CacheSettingsSection));
            }
        }

        public bool PerformanceCounterEnabled
        {
            // bool.Parse accepts only "True" or "False", ignoring case and surrounding whitespace,
            // and throws on anything else; the setter writes exactly those strings, so values it
            // stores read back cleanly.
            get { return (bool.Parse(Settings["PerfCounterEnabled"])); }
            set { Settings["PerfCounterEnabled"] = value.ToString(); }
        }
    }
}
