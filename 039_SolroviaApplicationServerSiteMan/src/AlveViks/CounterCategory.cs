namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// NormalPulseCounter is 0.
    /// </summary>
    public enum CounterCategory
    {
        NormalPulseCounter,
        CardCounter,
        AreaPeopleCounter
    }
}
