/*
 * Broadcast scope codes, numbered 0 to 8. AllControllers (4) and All (8) are separate values, as
 * are GlobalBroadcast (1) and the later names.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ControllerBroadcastType
    {
        LocalBroadcast = 0,
        GlobalBroadcast = 1,
        ControllerSpecific = 2,
        // Names the translation configuration (066) uses.
        ThisControllerOnly = 3,
        AllControllers = 4,
        SpecificController = 5,
        Single = 6,
        Group = 7,
        All = 8,
    }
}
