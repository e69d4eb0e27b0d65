/*
 * Input tolerance whose numeric values are 13 and 25, matching the names.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum InputTolerance
    {
        Thirteen = 13,

        TwentyFive = 25
    }
}
