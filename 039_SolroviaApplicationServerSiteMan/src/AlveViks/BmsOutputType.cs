namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Only one member, ModbusOutput, which is 0.
    /// </summary>
    public enum BmsOutputType
    {
        ModbusOutput
    }
}
