/*
 * Chooses how keypad users authenticate; IdAndPin is the zero default.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum KeypadAuthentication
    {
        IdAndPin = 0,

        PinOnly = 1,

        CombinedIdAndPin = 2
    }
}
