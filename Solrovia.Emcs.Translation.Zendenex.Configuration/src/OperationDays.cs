/*
 * Day-of-week bit flags with Sunday as the lowest bit; Monday | Friday is 0x22 and all seven days
 * are 0x7F. Always is its own bit, 0x80, not the union of the days.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Flags]
    public enum OperationDays
    {
        None = 0x00,
        Sunday = 0x01,
        Monday = 0x02,
        Tuesday = 0x04,
        Wednesday = 0x08,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
        // Names the translation configuration (066) uses.
        Always = 128,
    }
}
