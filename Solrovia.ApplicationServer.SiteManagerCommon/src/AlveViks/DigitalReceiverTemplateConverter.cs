/*
 * Supplies a property-grid dropdown of digital receiver API templates, storing the template's
 * database ID in an int property. GetStandardValues asks the node's controller for all templates,
 * rebuilds the private name-to-ID dictionary with a zero entry first, and returns the IDs.
 * ConvertTo turns a stored ID into its display name, reloading the dictionary when a positive ID
 * is not yet cached. ConvertFrom turns a chosen name back into its ID. So ConvertFrom knows only
 * names loaded by an earlier GetStandardValues call, and errors are shown through the parent
 * object's DisplayProvider instead of being thrown.
 */
#region using directives
using System;
using Solrovia.Attributes;
using System.Data;
using System.ComponentModel;
using System.Linq.Expressions;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.ResourceManagement;
using System.Collections.Generic;
using System.Text;
using Solrovia.Core.Contracts;
#endregion using directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A <see cref="TypeConverter"/> to display a dropdown list of all valid digital receiver API templates for a property
    /// </summary>
    public class DigitalReceiverTemplateConverter : Int32Converter
    {
        /// <summary>
        /// <see cref="Dictionary{TKey,TValue}"/> to cache the names of Digital Receiver API templates to their DB IDs.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <inherited />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid offer a dropdown instead of a plain text box.
            return true;
        }

        /// <summary>
        /// Retrieve a list of valid options from a datatable
        /// </summary>
        /// <param name="context"></param>
        /// <returns>List of standard values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // When context is null or its Instance is not a node container, nothing is reloaded
            // and whatever the dictionary already holds is returned, which is empty on first use.
            AlveVikGenericNodeContainer node = null;

            if (context != null)
                node = context.Instance as AlveVikGenericNodeContainer;

            if (node != null)
            {
                try
                {
                    // The query runs on every call, so the dropdown reflects the current
                    // templates. If it throws, the clear below never runs and the previous entries
                    // remain.
                    DataTable data = node.ParentObject.Controller.GetAllDigitalReceiverTemplates();

                    // Clearing before rebuilding drops templates that no longer exist from the
                    // cache.
                    list.Clear();
                    // The zero entry is a "0. " prefix plus the localized none text, so a property
                    // value of 0 has a display name.
                    StringBuilder noneString = new StringBuilder();
                    noneString.Append("0. ");
                    noneString.Append(ResourceManager.GetString("GlobalObjectConverter_None"));
                    list[noneString.ToString()] = 0;

                    // Only templates whose TemplateType string equals the Zendenex enum name
                    // are offered.
                    foreach (DataRow row in data.AsEnumerable().Where(f => f.Field<string>("TemplateType") == Solrovia.Messaging.Enums.DigitalReceiverTemplateType.Zendenex.ToString()))
                    {
                        // The name comes from the row's Id and Description. Assigning through the
                        // indexer means a repeated name overwrites the earlier ID. A column that
                        // does not cast, such as a DBNull Description, throws into the catch
                        // below, and rows added before it stay in the dictionary.
                        string objName = CommonUtilities.FormatObjectName((int)row["Id"], (string)row["Description"]);
                        list[objName] = (int)row["Id"];
                    }
                }
                catch (Exception e)
                {
                    // A non-null node means context.Instance is a node container, so the cast
                    // below holds.
                    if (context != null)
                    {
                        AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        parent.DisplayProvider.DisplayError(e);
                    }
                }
            }

            // The grid receives the IDs, not the names, in dictionary order. It shows each one by
            // calling ConvertTo.
            StandardValuesCollection collection = new StandardValuesCollection(list.Values);
            return collection;
        }

        /// <inherited />
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True restricts the user to the listed entries, so typed text outside the dropdown is
            // not accepted as a value.
            return true;
        }

        /// <summary>
        /// If the destination type is integer, then we can convert
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool bResult = false;
            try
            {
                // Conversion to int is accepted directly, without asking the base converter.
                if (destinationType == typeof(int))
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

        /// <inherited />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The empty string is the result for an ID that has no entry even after a reload, and
            // for any caught exception.
            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // Only a positive ID missing from the cache triggers a reload. For example, a
                    // value of 7 not yet cached causes GetStandardValues to rebuild the
                    // dictionary, and the search below then either finds 7 or returns "". Zero and
                    // negative values never reload.
                    if ((int)value > 0 && !list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }
                    // This is a linear search by value, and the first matching key wins.
                    foreach (KeyValuePair<string, int> item in list)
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
                    // Every other pair of value and destination type is handled by Int32Converter.
                    return base.ConvertTo(context, culture, value, destinationType);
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
        /// If the source type is a string, then we can convert
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool bResult = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    bResult = true;
                }
                else
                {
                    bResult = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                parent.DisplayProvider.DisplayError(ex);
            }
            return bResult;
        }

        /// <inherited />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object result = null;
            try
            {
                string sValue = value as string;
                if (sValue != null)
                {
                    // A name not in the dictionary throws KeyNotFoundException. The catch shows it
                    // and null is returned.
                    result = list[sValue];
                }
                else
                {
                    // Non-string input, such as a number, is parsed by Int32Converter.
                    result = base.ConvertFrom(context, culture, value);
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
    }
}
