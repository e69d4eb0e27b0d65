/*
 * Supplies the time schedule dropdown on top of GenericGlobalObjectConverter. It replaces the base
 * loading with its own query, while the base conversions read the same inherited List. The list
 * starts with a zero entry and keeps only schedules whose hardware type is None or Controller8003,
 * keyed and valued by LogicalId.
 */
#region using directives
using System;
using Solrovia.Attributes;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Text;
using System.Linq;
using Solrovia.ResourceManagement;
#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A <see cref="TypeConverter"/> to display a dropdown list of all valid time schedules for a property
    /// </summary>
    public class GenericTimeScheduleConverter : GenericGlobalObjectConverter
    {
        /// <summary>
        /// Passes the TimeSchedule object type to the base converter.
        /// </summary>
        public GenericTimeScheduleConverter()
            : base(Solrovia.Messaging.OpenAlveVikType.TimeSchedule)
        {
        }

        /// <summary>
        /// Retrieve a list of valid options from a datatable
        /// </summary>
        /// <param name="context"></param>
        /// <returns>List of standard values</returns>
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
                    DataTable data = node.ParentObject.Controller.GetAllTimeSchedules();

                    // Clearing happens after the query succeeds, so a failing query keeps the
                    // previous entries.
                    List.Clear();
                    StringBuilder noneString = new StringBuilder();
                    noneString.Append("0. ");
                    noneString.Append(ResourceManager.GetString("GlobalObjectConverter_None"));
                    List[noneString.ToString()] = 0;

                    // The column is compared as text with the enum member names. A null or any
                    // other hardware type matches neither, so that row is skipped.
                    foreach (DataRow row in data.AsEnumerable().Where(f => f.Field<string>("TimeScheduleHardwareType") == TimeScheduleHardwareType.None.ToString() || f.Field<string>("TimeScheduleHardwareType") == TimeScheduleHardwareType.Controller8003.ToString()))
                    {
                        // LogicalId is both part of the displayed name and the stored value. A
                        // repeated name keeps the last LogicalId.
                        string objName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                        List[objName] = (int)row["LogicalId"];
                    }
                }
                catch (Exception e)
                {
                    if (context != null)
                    {
                        AlveVikGeneric parent = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        parent.DisplayProvider.DisplayError(e);
                    }
                }
            }

            // Logical IDs are returned in List order, and the grid shows each one through the base
            // ConvertTo.
            StandardValuesCollection collection = new StandardValuesCollection(List.Values);
            return collection;
        }
    }
}
