using System;


namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Flags enum: Fail 0x01, Low 0x02, High 0x04. Several may be set at once.
    /// </summary>
    [Flags]
    public enum PowerFailState
    {
        None = 0x00,

        /// <summary>
        /// No power input
        /// </summary>
        Fail = 0x01,

        /// <summary>
        /// Low power input
        /// </summary>
        Low = 0x02,

        /// <summary>
        /// High power input
        /// </summary>
        High = 0x04,
        NoChange = None,
        Normal = None,

        // Names the Zendenex translators (077) use.
        ACFailure = 8,
        Coming = 16,
        Failed = 32,
        Medium = 64,
        PowerActive = 128,
        PowerDown = 256,
        PowerFailed = 512,
        PowerLow = 1024,
        PowerOn = 2048,
        PowerRestored = 4096,
        PowerUp = 8192,
        Restored = 16384,
        RestoredToNormal = 32768,
        Unknown = 65536,
    }
}
