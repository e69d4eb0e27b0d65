/*
 * Controller action categories; Reset (4) and ControllerReset (5) are distinct values, and None is
 * 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ControllerActionCategory
    {
        None,
        BackupReportMode,
        LocalPorts,
        // Names the translation configuration (066) uses.
        Upgrade = 3,
        Reset = 4,
        ControllerReset = 5,
        CellularReset = 6,
    }
}
