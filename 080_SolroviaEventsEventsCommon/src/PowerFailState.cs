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
        Normal = None
    }
}
