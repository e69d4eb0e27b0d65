namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Master is 0.
    /// </summary>
    public enum ModbusInterfaceMode
    {
        Master = 0x00,
        Listen = 0x01,
    }
}
