/*
 * Controller display language codes 0 to 9; codes 0 to 8 match the values in Keypad8001Language.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum ControllerLanguage
    {
        English = 0,

        Chinese = 1,

        Swedish = 2,

        German = 3,

        Hebrew = 4,

        French = 5,

        Spanish = 6,

        Finnish = 7,

        Portuguese = 8,

        Dutch = 9
    }
}
