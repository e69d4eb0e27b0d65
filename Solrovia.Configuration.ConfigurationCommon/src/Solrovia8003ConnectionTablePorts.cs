namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Members are declared out of numeric order, so only the explicit values matter. They equal
    /// the same-named members of Solrovia8003PhysicalPort.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    /// <remarks>Used in the Connection Table configuration.</remarks>
    public enum Solrovia8003ConnectionTablePorts
    {
        Ethernet = 1,
        Ethernet2 = 8,
        ExpansionSlot1 = 3,
        ExpansionSlot2 = 4
    }
}
