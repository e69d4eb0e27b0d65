/*
 * Duration kinds. Indefinite (0), Forever (2) and INFINITE (14) are three separate values, as are
 * TimeSpan (1) and TIMED (15), and the explicit block runs 2 to 15 without shared values.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum DurationType
    {
        Indefinite,

        TimeSpan,
        // Names the translation configuration (066) uses.
        Forever = 2,
        TimePeriod = 3,
        UntilSecured = 4,
        OneShot = 5,
        UntilReset = 6,
        ForAPeriod = 7,
        Normal = 8,
        Transitory = 9,
        Permanent = 10,
        Temporary = 11,
        Standard = 12,
        UntilCancelled = 13,
        INFINITE = 14,
        TIMED = 15,
    }
}
