namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// SingleEdge (0) fires once. ContinuousLevel keeps applying.
    /// </summary>
    public enum MacroOccurrence
    {
        SingleEdge,
        ContinuousLevel,
        // Names the translation configuration (066) uses.
        Continuous = 2,
        Once = 3,
    }
}
