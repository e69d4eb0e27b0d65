using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Explicit values 0 to 7, one per status. These fit bit positions of a single byte. Keep the
    /// numbers fixed even if members are reordered.
    /// </summary>
    [Serializable]
    public enum ControllerGraphicStatus
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="networkTypeAlarm")
        /// </summary>
        NetworkTypeAlarm = 0,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="duressAlarm")
        /// </summary>
        DuressAlarm = 1,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="powerAlarm")
        /// </summary>
        PowerAlarm = 2,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="testMode")
        /// </summary>
        TestMode = 3,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="partialSeal")
        /// </summary>
        PartialSeal = 4,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="zoneIsolated")
        /// </summary>
        ZoneIsolated = 5,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="zoneAlarm")
        /// </summary>
        ZoneAlarm = 6,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="nightMode")
        /// </summary>
        NightMode = 7
    }
}
