/*
 * Numbers the kinds of record that audit entries belong to. Reports is implicitly 9, and the
 * explicit values leave 10, 11 and 13 without a name.
 */
namespace Solrovia.ApplicationServer.Common
{
    public enum AuditRecordType
    {
        All,
        AlveViks,
        Security,
        ApplicationUser,
        Role,
        Operator,
        Communications,
        Commands,
        Tasks,
        Reports,

        Region = 12,

        ModemString = 14,
        Firmware = 15,
        Configuration = 16,

        License = 17,

        // Record type the dashboard audit query (038) names.
        ALARMRECORD = 18,
    }
}
