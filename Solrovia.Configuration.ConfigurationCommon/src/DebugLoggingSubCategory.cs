/*
 * Defines a bit-flag set of debug logging subcategories, each one a single bit, so any combination
 * of them fits in one integer mask.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    /// <summary>
    /// None (0) is the empty mask.
    /// </summary>
    [Flags]
    public enum DebugLoggingSubCategory
    {
        None = 0,

        /// <summary>
        /// The subcategories use bits 0 to 20. Add new ones from bit 21.
        /// </summary>
        DeviceLoop = 1 << 0,

        KeypadStateMachine = 1 << 1,

        FrontEndConnections = 1 << 2,

        GprsConnections = 1 << 3,

        DialupConnections = 1 << 4,

        Expressions = 1 << 5,

        AccessControl = 1 << 6,

        /// <summary>
        /// Flags combine by bitwise OR: DeviceLoop | Alarms is 1 + 128 = 129, and HasFlag(Alarms)
        /// on that value is true.
        /// </summary>
        Alarms = 1 << 7,

        TcpConnections = 1 << 8,

        OpenSolroviaConnections = 1 << 9,

        Rs232Connections = 1 << 10,

        Status = 1 << 11,

        WebServer = 1 << 12,

        SolroviaTimers = 1 << 13,

        OsdpDeviceLoop = 1 << 14,

        I2cData = 1 << 15,

        PowerSupplies = 1 << 16,

        InovonicsDeviceLoop = 1 << 17,

        InputState = 1 << 18,

        PeerToPeerOperation = 1 << 19,

        /// <summary>
        /// With every subcategory set, the mask is 2^21 − 1 = 2,097,151.
        /// </summary>
        Aperio = 1 << 20
    }
}
