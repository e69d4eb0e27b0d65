/*
 * Names address ranges; the first four run from zero to three implicitly, and the translation
 * configuration's names continue from four.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum WyrelessAddressRange
    {
        From1To64 = 0,
        From65To128,
        From129To192,
        From193To255,
        // Names the translation configuration (066) uses.
        R1_R64 = 4,
        R65_R128 = 5,
        R129_R192 = 6,
        R193_R255 = 7,
        WyrelessAddresses0_50 = 8,
        WyrelessAddresses0_100 = 9,
        WyrelessAddresses0_150 = 10,
        WyrelessAddresses0_200 = 11,
    }
}
