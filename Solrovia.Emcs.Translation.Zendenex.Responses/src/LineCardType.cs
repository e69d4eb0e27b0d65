/*
 * Line card kinds, numbered from 0 for Unknown through 3 for Unused.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum LineCardType
    {
        Unknown,
        LineCard1011,
        Ccu1047,
        Unused
    }
}
