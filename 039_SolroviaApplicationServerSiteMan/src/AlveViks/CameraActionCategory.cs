namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. The trailing comma is allowed and adds nothing.
    /// </summary>
    public enum CameraActionCategory
    {
        None,
        LocalOutput,
        WriteToDisk,
    }
}
