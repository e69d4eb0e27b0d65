/*
 * Enables card profile selection on a LegacyReader. The property named CardProfile1 is selectable
 * on any LegacyReader, and any other property using this converter only when the reader model is
 * Cp17DesfireSfi. CanConvertFrom returns the same answer, so text entry follows the same rule.
 */
using System;
using Solrovia.Messaging;
using Solrovia.Attributes;
using System.ComponentModel;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class CardProfileConverter : GlobalObjectConverter
    {
        public CardProfileConverter() : base(OpenAlveVikType.CardProfile, true)
        {

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts false, so an instance that is not a LegacyReader, or a caught error, leaves
            // the property with neither a value list nor text entry.
            bool result = false;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (context.PropertyDescriptor.Name == "CardProfile1")
                    {
                        result = true;
                    }
                    else if (obj.Model == ReaderModelType.Cp17DesfireSfi)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }
}
