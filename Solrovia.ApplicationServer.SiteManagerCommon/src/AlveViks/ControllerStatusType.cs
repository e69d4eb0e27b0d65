/*
 * Selects which controller status group applies; GraphicStatus (0) and Graphic (3) are distinct
 * values.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ControllerStatusType
    {
        GraphicStatus,
        NetworkStatus,
        PanelStatus,
        // Names the translation configuration (066) uses.
        Graphic = 3,
        Network = 4,
        Panel = 5,
        CardReader = 6,
    }
}
