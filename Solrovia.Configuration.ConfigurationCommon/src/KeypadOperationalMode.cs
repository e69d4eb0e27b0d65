/*
 * Keypad operational mode codes 0 to 3, including an EN 50131 grade 4 option.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// SolroviaDefault is 0.
    /// </summary>
    public enum KeypadOperationalMode
    {
        SolroviaDefault = 0,
        EN50131Grade4 = 1,
        CustomerSpecific1 = 2,
        SolroviaLegacy = 3
    }
}
