namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. All is the last member.
    /// </summary>
    public enum CardFormatDegradedMode
    {
        None,
        FacilityCode,
        CardNumber,
        FacilityCodeAndCardNumber,
        All
    }
}
