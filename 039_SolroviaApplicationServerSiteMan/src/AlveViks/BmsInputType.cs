using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. Modbus inputs are split into digital and analogue.
    /// </summary>
    public enum BmsInputType
    {
        None,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnetInput,

        ModbusDigitalInput,

        ModbusAnalogueInput
    }
}
