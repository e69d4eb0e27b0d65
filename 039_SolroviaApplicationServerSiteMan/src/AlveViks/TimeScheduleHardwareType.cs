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
        Controller8003
    }
}
