/*
 * Configures the inherited logical-id converter for Area objects, passing true as the second
 * constructor argument.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class GenericAreaIdConverter : BaseGenericLogicalIdConverter
    {
        public GenericAreaIdConverter()
            : base(OpenAlveVikType.Area, true)
        {
        }
    }
}
