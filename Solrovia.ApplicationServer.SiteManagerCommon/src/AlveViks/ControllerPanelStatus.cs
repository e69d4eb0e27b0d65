using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Explicit values 0 to 6, pinned so that stored or transmitted numbers keep their meaning.
    /// </summary>
    [Serializable]
    public enum ControllerPanelStatus
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="mainUnitTamper")
        /// </summary>
        MainUnitTamper = 0,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="dcFail")
        /// </summary>
        DCFail = 1,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="batteryLow")
        /// </summary>
        BatteryLow = 2,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="acFail")
        /// </summary>
        ACFail = 3,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="globalSuspicion")
        /// </summary>
        GlobalSuspicion = 4,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="inputTamperOrBatteryLow")
        /// </summary>
        InputTamperOrBatteryLow = 5,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="inputTrouble")
        /// </summary>
        InputTrouble = 6,
        // Names the translation configuration (066) uses.
        Offline = 7,
        HashError = 8,
        Fault = 9,
        Reporting = 10,
        Reset = 11,
        Online = 12,
        POWFail = 13,
        InputsHardwareFault = 14,
        OutputsHardwareFault = 15,
        ReaderHardwareFault = 16,
        ConverterHardwareFault = 17,
        CabinetTamper = 18,
        InputsHardwareWarningLevel = 19,
        NormalPanels = 20,
    }
}
