/*
 * Counter kinds; None is 4, not 0, so a default-initialised field reads as NormalPulseCounter.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum CounterCategory
    {
        NormalPulseCounter,
        CardCounter,
        AreaPeopleCounter,
        // Names the translation configuration (066) uses.
        Device = 3,
        None = 4,
        CounterArea = 5,
        Rollforward = 6,
        Rollback = 7,
    }
}
