/*
 * Input modes numbered 0 to 9 in order, with Soak and Unsecure continuing the sequence after
 * BadMode.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum InputMode
    {
        NotDefined,
        Secure,
        Normal,
        ShortCircuit,
        OpenCircuit,
        Trouble,
        Shunt,
        BadMode,

        // Names the Zendenex translators (077) use.
        Soak = 8,
        Unsecure = 9,
    }
}
