namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Selects whether a BACnet point is read as a digital or an analog input.
    /// </summary>
    public enum BacNetPoint
    {
        DigitalInput = 0x00,
        AnalogInput = 0x01,
        // Names the translation configuration (066) uses.
        IoPoint = 2,
        Virtual = 3,
    }
}
