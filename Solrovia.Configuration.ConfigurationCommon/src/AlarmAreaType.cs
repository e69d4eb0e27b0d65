/*
 * Lists the alarm area kinds, with Normal as the zero default.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AlarmAreaType
    {
        Normal = 0,
        NoDayMode = 1,
        Vault = 2,
    }
}
