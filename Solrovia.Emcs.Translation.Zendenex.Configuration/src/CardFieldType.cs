/*
 * Units or encodings for card fields, numbered 0 to 6, with None as the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum CardFieldType
    {
        None = 0,
        Bits = 1,
        Nibbles = 2,
        Bytes = 3,
        // Names the translation configuration (066) uses.
        Decimal = 4,
        BCD = 5,
        Hex = 6,
    }
}
