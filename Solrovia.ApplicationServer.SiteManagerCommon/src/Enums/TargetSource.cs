/*
 * Source kinds; Area is 0, the value of an unassigned field.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    public enum TargetSource
    {
        Area,
        Input,
        Output,
        DoorAndReader,
        Timer
    }
}
