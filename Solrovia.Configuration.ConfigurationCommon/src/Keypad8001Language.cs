/*
 * Keypad display language codes 0 to 8, sharing their values with ControllerLanguage but without
 * Dutch.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum Keypad8001Language
    {
        English = 0,

        Chinese = 1,

        Swedish = 2,

        German = 3,

        Hebrew = 4,

        French = 5,

        Spanish = 6,

        Finnish = 7,

        Portuguese = 8
    }
}
