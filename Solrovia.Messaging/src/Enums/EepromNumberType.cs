namespace Solrovia.Messaging.Enums
{
    public enum EepromNumberType
    {
        /// <summary>
        /// The value 0 selects Reboot rather than a chip, so a zero default does not point at any
        /// EEPROM.
        /// </summary>
        Reboot = 0,
        /// <summary>
        /// The internal eeprom 
        /// </summary>
        Internal = 1,
        /// <summary>
        /// The eeprom on the dongle
        /// </summary>
        Dongle = 2,

        /// <summary> 
        /// The internal access control eeprom. 
        /// </summary> 
        InternalAccessControl = 3,

        // Names the operator commands (037) use.
        Eeprom1 = 4,
    }
}
