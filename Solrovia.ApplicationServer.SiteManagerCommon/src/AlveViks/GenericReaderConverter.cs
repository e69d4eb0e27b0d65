/*
 * Reader-type logical id converter whose choices begin with a None entry of id 0.
 */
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
