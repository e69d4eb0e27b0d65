namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Controller is 0 and is the default.
    /// </summary>
    public enum ModbusTransmissionMode
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="controller")
        /// </summary>
        Controller,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="ascii")
        /// </summary>        
        Ascii,
        // Names the translation configuration (066) uses.
        Rtu = 2,
        ASCII = Ascii,
        RTU = 4,
    }
}
