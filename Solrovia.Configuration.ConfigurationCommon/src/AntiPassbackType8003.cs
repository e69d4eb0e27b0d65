/*
 * Anti-passback strength for a reader: none, soft or hard.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AntiPassbackType8003
    {
        None = 0,
        Soft = 1,
        Hard = 2,
    }
}
