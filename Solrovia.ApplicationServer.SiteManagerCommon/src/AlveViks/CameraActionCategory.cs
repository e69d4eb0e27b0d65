/*
 * Camera action categories; None is 0, the default, and the explicit members continue from 3 to 7
 * without gaps.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum CameraActionCategory
    {
        None,
        LocalOutput,
        WriteToDisk,
        // Names the translation configuration (066) uses.
        CameraUserDefined = 3,
        CameraOnOff = 4,
        ViewOnly = 5,
        OpenLoop = 6,
        ClosedLoop = 7,
    }
}
