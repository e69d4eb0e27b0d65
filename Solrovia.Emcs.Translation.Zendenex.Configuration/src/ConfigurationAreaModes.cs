/*
 * Bit flags for area modes, combined with bitwise OR. The first eight single-bit modes fill the
 * low byte, and the later names take one bit each from 0x100 to 0x20000.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Flags]
    public enum ConfigurationAreaModes
    {
        None = 0x00,
        Day = 0x01,
        Night = 0x02,
        Restricted = 0x04,
        Cleaner = 0x08,
        Atm = 0x10,
        Guard = 0x20,
        Aux1 = 0x40,
        Aux2 = 0x80,
        /// <summary>
        /// All is 0xFF, which covers only Day to Aux2. It does not include Emergency or any later
        /// flag, so All | Emergency is 0x1FF.
        /// </summary>
        All = 0xFF,

        // Names the site manager (039) uses.
        Emergency = 0x100,
        FreeFlow = 0x200,
        Engineer = 0x400,
        Secure = 0x800,
        Shutdown = 0x1000,
        OnUnsealed = 0x2000,
        OnSealed = 0x4000,
        OffSealed = 0x8000,
        NotConfigured = 0x10000,
        Custom = 0x20000,
    }
}
