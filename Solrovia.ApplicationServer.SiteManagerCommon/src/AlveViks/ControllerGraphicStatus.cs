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
        NightMode = 7,
        // Names the translation configuration (066) uses.
        Offline = 8,
        Reset = 9,
        HashError = 10,
        TimeSetFail = 11,
        SRAMFail = 12,
        RAMFail = 13,
        FLASHFail = 14,
        ROMFail = 15,
        NormalPower = 16,
        ControllerNormal = 17,
        InitialisationMode = 18,
        LocalAccessMode = 19,
        BackupBatteryInUse = 20,
        MainsPowerDisturbed = 21,
        LocalSystemMemoryBarelyAdequate = 22,
        LocalSystemMemoryLow = 23,
    }
}
