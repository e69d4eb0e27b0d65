/*
 * Converter for output ids whose list starts with a "none" entry at id 0.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class OutputIdConverter : BaseDatabaseIdConverter
    {
        public OutputIdConverter() : base(OpenAlveVikType.Output, true)
        { }
    }
}
