/*
 * Numbers the kinds of action an audit entry can record. The first 23 names take implicit values 0
 * to 22, and the later names carry explicit values 23 to 37, so the two groups do not overlap.
 */
namespace Solrovia.ApplicationServer.Common
{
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
        /// <summary>
        /// Unapproved is implicitly 22, just before the explicit block. A member added above it
        /// would shift Unapproved to 23, giving it the same number as Add.
        /// </summary>
        Unapproved,

        // Names the data access (038) writes into audit rows.
        Add = 23,
        Change = 24,
        ClientInsert = 25,
        ClientUpdate = 26,
        Created = 27,
        Del = 28,
        Deleted = 29,
        DiscoBlockItem = 30,
        DiscoSaveComplete = 31,
        DiscoUnblockItem = 32,
        Insert = 33,
        InsertUpdate = 34,
        Saved = 35,
        Update = 36,
        Updated = 37,
    }
}
