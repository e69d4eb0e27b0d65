namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Only one member, ModbusOutput, which is 0.
    /// </summary>
    public enum BmsOutputType
    {
        ModbusOutput,
        // Names the translation configuration (066) uses.
        IpMessage = 1,
        Digital = 2,
    }
}
