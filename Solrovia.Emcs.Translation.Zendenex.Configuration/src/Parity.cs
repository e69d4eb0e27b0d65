/*
 * Names serial parity settings, keeping the site's own names and the translation configuration's
 * names as separate values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum Parity
    {
        NoParity = 0,
        OddParity = 1,
        EvenParity = 2,
        SpaceParity = 3,
        MarkParity = 4,
        // Names the translation configuration (066) uses.
        EVEN = 5,
        MARK = 6,
        ODD = 7,
        SPACE = 8,
        /// <summary>
        /// Alias of NoParity, so both read as zero.
        /// </summary>
        NO_PARITY = NoParity,
        Even = 10,
        Mark = 11,
        None = 12,
        Odd = 13,
        Space = 14,
        NONE = 15,
    }
}
