using Solrovia.ApplicationServer.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Core.Infrastructure.ObjectDisplay;
using Solrovia.Messaging;



namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class GenericReaderConverter : BaseGenericLogicalIdConverter
    {
        public GenericReaderConverter()
            : base(OpenAlveVikType.Reader, true)
        {
        }
    }
}
