namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// The values are implicit, so new members must be appended at the end to keep stored numbers
    /// valid.
    /// </summary>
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
        UserGroup,
    }
}
