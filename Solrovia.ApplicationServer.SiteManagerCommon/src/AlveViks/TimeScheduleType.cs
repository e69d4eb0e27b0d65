/*
 * Schedule use: Reader (0), the default, or Alarm (1).
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum TimeScheduleType
    {
        Reader,
        Alarm,
    }
}
