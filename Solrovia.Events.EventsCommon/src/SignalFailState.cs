/*
 * Flags enum of signal states. Normal equals None (0), and the later names take the separate bits
 * 4, 8 and 16.
 */
using System;


namespace Solrovia.Events.EventsCommon
{
    [Flags]
    public enum SignalFailState
    {
        None = 0x00,

        Fail = 0x01,

        Low = 0x02,
        Normal = None,

        // Names the Zendenex translators (077) use.
        Failed = 4,
        Medium = 8,
        Restored = 16,
    }
}
