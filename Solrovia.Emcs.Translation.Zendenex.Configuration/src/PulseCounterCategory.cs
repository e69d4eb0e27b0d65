/*
 * Names how a pulse counter counts; the first three values run from zero to two implicitly.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum PulseCounterCategory
    {
        Normal = 0,
        CardCount,
        AreaCount,
        // Names the translation configuration (066) uses.
        RollingUp = 3,
        RollingDown = 4,
        Disabled = 5,
    }
}
