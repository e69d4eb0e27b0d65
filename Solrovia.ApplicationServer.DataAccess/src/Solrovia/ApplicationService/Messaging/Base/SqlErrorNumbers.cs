namespace Solrovia.ApplicationService.Messaging.Base
{
    /// <summary>
    /// Error numbers the configuration database's stored procedures raise, as the protocol-service
    /// data access compares them with SqlException.Number.
    /// </summary>
    /// <remarks>
    /// Written for the build: the enum was not in the repository and neither are the database
    /// scripts. DuplicateEntry is SQL Server's own unique-key violation (2627); the others are
    /// user-defined RAISERROR numbers (50001 and up) assigned here in alphabetical order, and
    /// must be set to the values the stored procedures raise before they are relied on.
    /// </remarks>
    public enum SqlErrorNumbers
    {
        DuplicateEntry = 2627,

        ControllerOverloaded1 = 50001,
        ControllerOverloaded2 = 50002,
        ControllerPortGroupDeleted = 50003,
        ControllerPortGroupVersionChanged = 50004,
        DuplicateLogicalId = 50005,
        DuplicatePort = 50006,
        DuplicatePortGroup = 50007,
        DuplicationControllerPortGroup = 50008,
        ExternalConnectionVersionChanged = 50009,
        ObjectUpdated = 50010,
        PortDuplicateIP = 50011,
        PortGroupDifferentPortTypes = 50012,
        PortGroupInUse = 50013,
        PortGroupWrongType = 50014,
        PortInUse = 50015,
        PortNoGroup = 50016,
        VersionChanged = 50017,
    }
}
