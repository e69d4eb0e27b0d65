/*
 * User groups for reminders; None is 0, and StaffType1 to StaffType4 take 1 to 4.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ReminderUserType
    {
        None,
        StaffType1,
        StaffType2,
        StaffType3,
        StaffType4,
        Guard,
        Engineer,
        Maintenance,
        Atm
    }
}
