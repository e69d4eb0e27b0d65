namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <remarks>Used for the QuickConnect configuration.</remarks>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Solrovia8003PhysicalPort
    {
        /// <summary>
        /// Explicit values from 0 to 8. Solrovia8003ConnectionTablePorts reuses 1, 3, 4 and 8.
        /// </summary>
        Undefined = 0,
        Ethernet = 1,
        RS485 = 2,
        ExpansionSlot1 = 3,
        ExpansionSlot2 = 4,
        UsbDevice = 5,
        UsbHost = 6,
        RS232 = 7,
        Ethernet2 = 8
    }
}
