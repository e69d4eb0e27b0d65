/*
 * Turns a collection of site group ids into a comma-separated list of site group names for a
 * property grid. On every call, ConvertTo reads the site groups from the controller of the edited
 * ExternalConnection, maps each id to its name, then looks up each requested id. Other conversions
 * go to StringConverter.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Solrovia.Attributes;

    /// <summary>
    /// Converts types between Site Group collections and string.
    /// </summary>
    public class SiteGroupCollectionConverter : StringConverter
    {
        /// <summary>
        /// Check if the standard value list is exclusive
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <returns>True if the standard value list is exclusive, false otherwise.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Not exclusive, so the value is not restricted to a standard list.
            return false;
        }

        /// <summary>
        /// Convert Managers to String
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="culture">Culture information.</param>
        /// <param name="value">Input object value</param>
        /// <param name="destinationType">Type to convert</param>
        /// <returns>String</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Remains empty when context is null, so the grid shows a blank cell.
            string retValue = string.Empty;
            try
            {
                if ((destinationType == typeof(string)) && (value is Collection<int>))
                {
                    if (context != null)
                    {
                        ExternalConnection externalConnection = context.Instance as ExternalConnection;

                        System.Collections.Generic.Dictionary<int, string> siteGroupList = new System.Collections.Generic.Dictionary<int, string>();

                        // The table may hold several rows per SiteGroupId. Only the first row's
                        // SiteGroupName is kept for each id, because the ContainsKey check skips
                        // later ones. SiteGroupId is parsed from its text with the invariant
                        // culture, so a non-numeric value throws and is reported through the
                        // catch.
                        DataTable siteGroups = externalConnection.Controller.GetSiteGroups();

                        foreach (DataRow siteGroupRow in siteGroups.Rows)
                        {
                            if (!siteGroupList.ContainsKey(int.Parse(siteGroupRow["SiteGroupId"].ToString(), CultureInfo.InvariantCulture)))
                            {
                                siteGroupList.Add(int.Parse(siteGroupRow["SiteGroupId"].ToString(), CultureInfo.InvariantCulture), siteGroupRow["SiteGroupName"].ToString());
                            }
                        }

                        if (((Collection<int>)value).Count > 0)
                        {
                            // Names are joined with a bare comma in the order of the collection,
                            // and ids with no matching site group are dropped. Example: ids {4, 9,
                            // 2} with 9 unknown, and names North and South for 4 and 2, give
                            // "North,South".
                            foreach (int id in (Collection<int>)value)
                            {
                                if (siteGroupList.ContainsKey(id))
                                {
                                    if (!string.IsNullOrEmpty(retValue))
                                    {
                                        retValue += ",";
                                    }

                                    retValue += siteGroupList[id];
                                }
                            }
                        }
                        else
                        {
                            // An empty collection gives an empty string.
                            retValue = "";
                        }
                    }
                }
                else
                {
                    // Other types fall to StringConverter, whose result is cast to string.
                    retValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }
    }
}
