/*
 * Names when a spare output switches on; the site manager's names continue the numbering from
 * three.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum SpareOutputActivationType
    {
        None = 0,
        OnShuntTimer = 1,
        OnExtendedAccess = 2,

        // Names the site manager (039) uses.
        ActivateOnFirstSwipe = 3,
        Momentary = 4,
        OffWhenOpen = 5,
        OffWhenClosed = 6,
    }
}
