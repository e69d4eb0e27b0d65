namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Values are positional from Undefined = 0 and do not line up with Solrovia1058PhysicalPort.
    /// For example, Network is 6 here but 4 there.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Solrovia1057PhysicalPort
    {
        Undefined,
        Ethernet,
        Pstn,
        Rap,
        RS232Port2,
        Mezzanine1,
        Network,
        Mezzanine2,
        Diagnostics,
        RS232Port1,
        RS485Port1,
        RS485Port2,
        RS485Port3,
    }

}
