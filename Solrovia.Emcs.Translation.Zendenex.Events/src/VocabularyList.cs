/*
 * Names integer vocabulary list identifiers: values 0 to 15 in sequence, plus GreatBritain at 16.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    public enum VocabularyList
        : int
    {
        List0 = 0,
        List1 = 1,
        List2 = 2,
        /// <summary>
        /// Custom takes the slot a List3 would fill, so the value 3 has no numbered name.
        /// </summary>
        Custom = 3,
        List4 = 4,
        List5 = 5,
        List6 = 6,
        List7 = 7,
        List8 = 8,
        List9 = 9,
        List10 = 10,
        List11 = 11,
        List12 = 12,
        List13 = 13,
        List14 = 14,
        List15 = 15,

        // Names the Zendenex translators (077) use.
        GreatBritain = 16,
    }
}
