/*
 * Selects who an area reset applies to; the value 0x02 has no name.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum AreaResetType
    {
        AllAlarmUsers = 0x00,
        AllStaffTypes = 0x01,
        EngineerType = 0x03,
    }
}
