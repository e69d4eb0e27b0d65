/*
 * Lets the property grid show a List<int> of card format IDs as a comma-separated string of names.
 * The name-to-ID cache and its loading come from the base converter, through List and
 * GetStandardValues. ConvertTo reloads that cache when any ID in the value is not cached, then
 * joins the names of cached entries whose IDs appear in the value. A single int is handled the
 * same way as one ID. CanConvertFrom returns false, so this class offers no conversion from text
 * back to a value.
 */
#region using directives
using System;
using Solrovia.Attributes;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Globalization;
using System.ComponentModel;


#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A <see cref="TypeConverter"/> to display a checkbox list of valid card formats for Unit Enabling (which requires a List of int)
    /// </summary>
    public class GenericCardFormatIdConverter : GenericGlobalObjectConverter
    {
        public GenericCardFormatIdConverter()
            : base(Solrovia.Messaging.OpenAlveVikType.CardFormat)
        {
        }

        /// <summary>
        /// A <see cref="List{T}"/> of int destination type is valid
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool bResult = false;
            try
            {
                // List<int> is accepted here, in addition to whatever the base converter allows.
                if (destinationType == typeof(List<int>))
                {
                    bResult = true;
                }
                else
                {
                    bResult = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                parent.DisplayProvider.DisplayError(ex);
            }
            return bResult;
        }

        /// <summary>
        /// Converts a List of int to a comma-delimited string (which the Property Dropdown Editor is expecting)
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is List<int>)
                {
                    // Membership is tested through ICollection<int>.Contains, a linear search for
                    // each cache entry.
                    ICollection<int> values = (ICollection<int>)value;

                    // One missing ID is enough to reload the whole cache, and an empty list skips
                    // the reload. Unlike the single-int branch, an ID of 0 also counts as missing
                    // if the cache lacks it.
                    if (values.Count > 0 && values.Any(f => !List.ContainsValue(f)))
                        GetStandardValues(context);

                    StringBuilder builder = new StringBuilder();
                    // Names follow the cache's order, not the order of the value. For example,
                    // with cached entries A→1 and C→3 and a value of [3, 1], the result is "A, C".
                    // IDs still absent after the reload are left out, and a repeated ID adds its
                    // name only once.
                    foreach (KeyValuePair<string, int> item in List)
                    {
                        if (values.Contains(item.Value))
                        {
                            // The ", " separator goes only between names, so one match gives no
                            // separator and no match gives "".
                            if (builder.Length > 0)
                            {
                                builder.Append(", ");
                            }
                            builder.Append(item.Key);
                        }
                    }
                    result = builder.ToString();
                }
                else if (destinationType == typeof(string) && value is int)
                {
                    // As with the list, only a positive uncached ID triggers a reload, and an ID
                    // that is still unknown yields "".
                    if ((int)value > 0 && !List.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }
                    foreach (KeyValuePair<string, int> item in List)
                    {
                        if (item.Value == (int)value)
                        {
                            result = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    parent.DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Conversion from other types is not supported.
        /// </summary>
        /// <returns><value>False</value></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Returning false means the grid gets no conversion from string back to the list.
            return false;
        }
    }
}
