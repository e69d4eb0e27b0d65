namespace Solrovia.Messaging.Enums
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the level of security associated with the access point.  'Blocked' and 'Unlocked' represent special states,
    /// while 'CardOnly', 'CardAndPin' and 'GinCode' are security modes.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Defaults to Blocked mode.")]
    [Flags]
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    public enum AccessPointLevel
    {
        /// <summary>
        /// Access point is blocked.
        /// </summary>
        Blocked = 0,

        /// <summary>
        /// Access point requires card and pin.
        /// </summary>
        CardAndPin = 0x01,

        /// <summary>
        /// Access point requires card.
        /// </summary>
        CardOnly = 0x02,

        /// <summary>
        /// Access point requires gin code.
        /// </summary>
        GinCode = 0x04,

        /// <summary>
        /// Access point is unlocked.
        /// </summary>
        Unlocked = 0x08,

        /// <summary>
        /// Egress state.
        /// </summary>
        Egress = 0x10,

        /// <summary>
        /// Operator command required.
        /// </summary>
        OperatorCommand = 0x80,

        // Names the Zendenex translators (077) use.
        AddOnly = 32,
        Authorised = 64,
        Closed = 256,
        Default = 512,
        Exit = 1024,
        Function5 = 2048,
        Function6 = 4096,
        Function7 = 8192,
        Invalid = 16384,
        Lockdown = 32768,
        NoAccess = 65536,
        Open = 131072,
        Valid = 262144,
    }
}
