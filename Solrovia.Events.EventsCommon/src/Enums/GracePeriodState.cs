/*
 * Grace period states. NotInGrace to GraceExpired take 0 to 3, so the explicit values 4 to 6 never
 * collide with them.
 */
namespace Solrovia.Events.EventsCommon.Enums
{
    public enum GracePeriodState
    {
        NotInGrace,
        InGrace,
        InGraceWarning,
        GraceExpired,

        // Names the Zendenex translators (077) use.
        GraceActive = 4,
        GraceExpiring = 5,
        Normal = 6,
    }
}
