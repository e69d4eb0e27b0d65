/*
 * Builds the dropdown of modems for a port node. GetStandardValues does its work only when the
 * parent's updated data object is a NodeConfiguration. It then reads the controller's modem table
 * and rebuilds the inherited name-to-ID List. A zero entry is labelled by the port's configuration
 * type: dialup, GPRS, or no zero entry for other types. Display conversions are inherited from
 * BaseGenericLogicalIdConverter.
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
using Solrovia.Core.Contracts;
#endregion using directives

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A custom <see cref="TypeConverter"/> to display a dropdown list for the modem at the specified port
    /// </summary>
    public class GenericModemTypeConverter : BaseGenericLogicalIdConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Design requirement- display user-friendly message instead of exception.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVikGenericNodeContainer node = null;

            if (context != null)
                node = context.Instance as AlveVikGenericNodeContainer;

            if (node != null)
            {
                try
                {
                    // If the updated object is not a NodeConfiguration, the List is left unchanged
                    // and its current values are returned.
                    NodeConfiguration updated = node.ParentObject.GetUpdatedDataObject() as NodeConfiguration;

                    if (updated != null)
                    {
                        var data = node.ParentObject.Controller.GetModemString();
                        List.Clear();
                        if (node.ParentObject.DataObject is Port8003DialupPortConfiguration)
                            List[CommonUtilities.FormatObjectName(0, ResourceManager.GetString("ModemStringType_Enum_Default"))] = 0;
                        else if (node.ParentObject.DataObject is Port8003GprsPortConfiguration)
                            List[CommonUtilities.FormatObjectName(0, ResourceManager.GetString("AlveVik_ObjectName_None"))] = 0;

                        foreach (DataRow row in data.Rows)
                        {
                            // Both ID columns are read as long (Int64) and narrowed to int. Rows
                            // with TypeId 0 or a null InitializationString are left out of the
                            // dropdown.
                            if ((long)row["TypeId"] == 0L || row["InitializationString"].Equals(DBNull.Value))
                                continue;

                            // The displayed number is TypeId, but the stored value is the row's
                            // Id. For example, a row with TypeId 2 and Id 15 is shown with 2 and
                            // stores 15. Rows whose names repeat overwrite each other.
                            string modemName = CommonUtilities.FormatObjectName((int)(long)row["TypeId"], (string)row["ModemType"]);
                            List[modemName] = (int)(long)row["Id"];
                        }
                    }
                }
                catch (Exception e)
                {
                    if (context != null)
                    {
                        // A non-null node means context.Instance is a
                        // AlveVikGenericNodeContainer, so this cast holds.
                        AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        parent.DisplayProvider.DisplayError(e);
                    }
                }
            }

            // Values are returned whether or not the rebuild ran, so a failed load shows the
            // previous entries.
            return new StandardValuesCollection(List.Values);
        }
    }
}
