/*
 * Input delay choice: none, primary, secondary or pending.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum InputDelayOption
    {
        None = 0,
        Primary = 1,
        Secondary = 2,
        Pending = 3
    }
}
