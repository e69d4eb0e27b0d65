using System;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// Converter for day types
    /// </summary>
    public class TaskRecurrenceDayTypesConverter : System.ComponentModel.StringConverter
    {
        /// <summary>
        /// Returns whether the collection of standard values is an exclusive list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marks any standard values offered for the property as the only allowed entries.
            return true;
        }
    }
}
