/*
 * Returning true from GetStandardValuesExclusive limits the property to its standard values list,
 * so free text cannot be typed.
 */
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// ReadOnlyCollectionConverter
    /// </summary>
    public class ReadOnlyCollectionConverter : System.ComponentModel.StringConverter
    {

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
