/*
 * Bit flags for event activation, combined with bitwise OR; for example, DeviceTamper |
 * AlarmRestore is 0x09.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Flags]
    public enum EventActivations
    {
        None = 0x00,
        DeviceTamper = 0x01,
        EngineeringMode = 0x02,
        TestMode = 0x04,
        AlarmRestore = 0x08,
        CommunicationFailure = 0x10,
        // Names the translation configuration (066) uses.
        GroupArmed = 32,
        /// <summary>
        /// GroupArmed, just above, continues the bit sequence at 0x20 after CommunicationFailure
        /// (0x10), and the list ends with GroupTampers at 0x200.
        /// </summary>
        GroupDisarmed = 64,
        GroupDay = 128,
        GroupAlarms = 256,
        GroupTampers = 512,
    }
}
