/*
 * Numbers the kinds of object an audit entry refers to. Names from None to UserGroup take implicit
 * values 0 to 25, and the explicit block continues at 26.
 */
namespace Solrovia.ApplicationServer.Common
{
    public enum AuditSolroviaType
    {
        None,
        AlveVik,
        Role,
        ApplicationUser,
        SiteGroup,
        PortGroup,
        Task,
        Port,
        DayType,
        StandardWeek,
        Region,
        Calendar,
        TimeSchedule,
        TimeInterval,
        AlarmRole,
        AlarmUser,
        ExternalApplication,
        ControllerPortGroup,
        ControllerPortGroupConnection,
        SoftwarePackage,
        SoftwarePackageFile,
        ModemString,
        Firmware,
        Configuration,
        License,
        /// <summary>
        /// UserGroup is implicitly 25, so BackEnd = 26 follows without a gap. Adding a member
        /// earlier would give two names the same number.
        /// </summary>
        UserGroup,

        // Names the data access (038) writes into audit rows.
        BackEnd = 26,
        Controller = 27,
        ExternalConnection = 28,
        ProtocolService = 29,
        SiteManagerRole = 30,
        SiteManagerSiteGroup = 31,
        SiteManagerUser = 32,
        SoftwarePackageEntry = 33,
        SoftwarePackageHeader = 34,
        User = 35,
    }
}
