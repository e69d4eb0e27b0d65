/*
 * Bit flags for condition-driven activation, combined with bitwise OR; for example, EntryDelay |
 * Lockout is 0x11.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Flags]
    public enum ConditionActivations
    {
        None = 0x00,
        EntryDelay = 0x01,
        ExitDelay = 0x02,
        AntiFalse = 0x04,
        ExitWarning = 0x08,
        Lockout = 0x10,
        Ambush = 0x20,
        // Names the translation configuration (066) uses.
        Secure = 64,
        /// <summary>
        /// Secure, just above, takes 64, the bit after Ambush (0x20), and each later name doubles,
        /// ending with OnCorrectOpenCloseTime at 2048.
        /// </summary>
        Alarm = 128,
        Access = 256,
        Tamper = 512,
        CertifiedSTD55131 = 1024,
        OnCorrectOpenCloseTime = 2048,
    }
}
