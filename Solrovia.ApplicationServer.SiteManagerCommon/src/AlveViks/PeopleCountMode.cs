namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no counting.
    /// </summary>
    public enum PeopleCountMode
    {
        None,
        CountUp,
        Countdown,
        // Names the translation configuration (066) uses.
        Up = 3,
        Down = 4,
    }
}
