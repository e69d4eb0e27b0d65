/*
 * Elevator banks as bit flags, with Bank1 through Bank8 on bits 0 to 7; All (0xFF) sets exactly
 * those eight.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    /// <summary>
    /// Elevator bank type
    /// </summary>
    [Flags]
    public enum ElevatorBank
    {
        None = 0,

        Bank1 = 1 << 0,

        Bank2 = 1 << 1,

        Bank3 = 1 << 2,

        Bank4 = 1 << 3,

        Bank5 = 1 << 4,

        Bank6 = 1 << 5,

        Bank7 = 1 << 6,

        Bank8 = 1 << 7,

        All = 0xFF
    }
}
