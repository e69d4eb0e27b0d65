namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Implicit numbering starting at None = 0. Reordering would change the meaning of existing
    /// audit records.
    /// </summary>
    public enum AuditActionType
    {
        None,
        Delete,
        Create,
        Modified,
        FailedUsername,
        FailedLoginPassword,
        AccountLocked,
        AccountUnlocked,
        BlacklistControllerInsert,
        BlacklistControllerUpdate,
        BlacklistControllerRemove,
        CommandExecute,
        CommandSecurityFailed,
        TaskExecute,
        Report,
        AccountLogOn,
        AccountLogOff,
        WebPortalAccountLogOn,
        WebPortalAccountLogOff,
        DashboardLicenseExceeded,
        ReportingLicenseExceeded,
        Approved,
        Unapproved,
    }
}
