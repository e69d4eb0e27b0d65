/*
 * Configures the inherited logical-id converter for Area objects and reports that it cannot
 * convert a value from any source type.
 */
using System;
using System.ComponentModel;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class GenericAreaIdsConverter : BaseGenericLogicalIdConverter
    {
        public GenericAreaIdsConverter()
            : base(OpenAlveVikType.Area)
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Returning false for every context and source type tells callers that no value can be
            // converted into this type.
            return false;
        }
    }
}
