/*
 * Input test option: none, test while inactive, or use an output.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum InputTestOption
    {
        None = 0,

        WhileInactive = 1,

        UseOutput = 2
    }
}
