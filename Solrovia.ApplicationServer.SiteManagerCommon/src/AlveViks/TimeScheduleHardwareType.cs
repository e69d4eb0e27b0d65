namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. The numbers in the member names are model names, not values.
    /// </summary>
    public enum TimeScheduleHardwareType
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="none")
        /// </summary>
        None,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="reader8001")
        /// </summary>        
        Reader8001,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="area8001")
        /// </summary>        
        Area8001,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="controller8003")
        /// </summary>
        Controller8003,
        // Names the translation configuration (066) uses.
        Reader7000 = 4,
        Reader6000 = 5,
        Holiday = 6,
        Hardware = 7,
    }
}
