/*
 * Names security levels; each numbered level equals its number, and the named levels follow from
 * four.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum SecurityLevel
    {
        None = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        // Names the translation configuration (066) uses.
        Public = 4,
        Restricted = 5,
        Private = 6,
        Confidential = 7,
    }
}
