/*
 * Names how card and PIN entry combine at a reader, plus further names the site manager uses.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum PinOperation
    {
        CardOnly = 0,
        CardBeforePin = 1,
        CardAfterPin = 2,
        CardOrPin = 3,

        // Names the site manager (039) uses.
        Disabled = 4,
        NotUsed = 5,
        OpGate = 6,
        SenseF1 = 7,
    }
}
