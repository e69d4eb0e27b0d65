/*
 * Alarm area modes as combinable bit flags; Armed | Disarmed, for example, is 1 | 4 = 5.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmAreaModes
    {
        None = 0,
        Armed = 1 << 0,
        Restricted = 1 << 1,
        Disarmed = 1 << 2,
        Cleaner = 1 << 3,
        Atm = 1 << 4,
        Guard = 1 << 5,
        Aux1 = 1 << 6,
        Aux2 = 1 << 7,
        /// <summary>
        /// 0xFFFF sets bits 0 to 15, so it contains all eight defined mode bits.
        /// </summary>
        All = 0xFFFF
    }
}
