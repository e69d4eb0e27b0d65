/*
 * Contract for any type that can hand back an AlveVik instance.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public interface IAlveVikProvider
    {
        AlveVik GetAlveVik();
    }
}
