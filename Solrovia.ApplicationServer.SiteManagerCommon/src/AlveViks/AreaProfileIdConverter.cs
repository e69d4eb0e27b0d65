/*
 * Binds the base database id converter to area profile objects, passing true as its flag.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class AreaProfileIdConverter : BaseDatabaseIdConverter
    {
        public AreaProfileIdConverter() : base(Messaging.OpenAlveVikType.AreaProfile, true)
        {
        }
    }
}
