using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Bit flags that can be combined with OR, for example external plus access = 0x01 | 0x10 =
    /// 0x11. Each member must stay a distinct power of two so that tests with HasFlag or masks stay
    /// correct. None = 0 means no filter and must not be tested with HasFlag, which is always true
    /// for 0. All eight bits up to Spare 0x80 fill one byte.
    /// </summary>
    [Flags]
    public enum AlarmOrMessageTypeFilters
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="none")
        /// </summary>
        None = 0x00,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterExternalAlarm")
        /// </summary>
        FilterExternalAlarm = 0x01,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterInternalAlarm")
        /// </summary>
        FilterInternalAlarm = 0x02,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterStatusAlarm")
        /// </summary>
        FilterStatusAlarm = 0x04,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterModeAlarm")
        /// </summary>
        FilterModeAlarm = 0x08,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterAccessAlarm")
        /// </summary>
        FilterAccessAlarm = 0x10,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterOutputAlarm")
        /// </summary>
        FilterOutputAlarm = 0x20,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="filterOtherAlarm")
        /// </summary>
        FilterOtherAlarm = 0x40,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="spare")
        /// </summary>
        Spare = 0x80
    }
}
