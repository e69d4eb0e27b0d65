namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// SingleEdge (0) fires once. ContinuousLevel keeps applying.
    /// </summary>
    public enum MacroOccurrence
    {
        SingleEdge,
        ContinuousLevel
    }
}
