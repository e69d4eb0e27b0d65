using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms.Design;
using Solrovia.ApplicationServer.Common.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using System.Data;

namespace Solrovia.Client.Common.UITypeEditors
{
    /// <summary>
    /// UI editor for the DayType collection in the TaskRecurrence object.
    /// </summary>
    public class TaskDayTypeCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDayTypeCollectionEditor"/> class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public TaskDayTypeCollectionEditor()
        {
        }

        /// <summary>
        /// Gets the editor style used by the <see cref="UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,object)" /> method.
        /// </summary>
        /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that can be used to gain additional context information.</param>
        /// <returns>
        /// A <see cref="UITypeEditorEditStyle" /> value that indicates the style
        /// of editor used by the <see cref="UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,object)" /> method. If the <see cref="UITypeEditor" /> does
        /// not support this method, then <see cref="UITypeEditor.GetEditStyle" /> will return <see cref="UITypeEditorEditStyle.None" />.
        /// </returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a TaskRecurrence instance the style stays None and the grid offers no
            // drop-down.
            var editStyle = UITypeEditorEditStyle.None;

            if (context != null)
            {
                var taskRecurrence = context.Instance as TaskRecurrence;
                // Day types can be edited only when the recurrence repeats by day type.
                if ((taskRecurrence != null) && (taskRecurrence.RepeatType == TaskRepeatType.DayType))
                {
                    editStyle = UITypeEditorEditStyle.DropDown;
                }
            }

            return editStyle;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the <see cref="UITypeEditor.GetEditStyle" /> method.
        /// </summary>
        /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that can be used to gain additional context information.</param>
        /// <param name="provider">An <see cref="System.IServiceProvider" /> that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>The new value of the object. If the value of the object hasn't changed, this should return the same object it was passed.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var currentObject = value as string;

            var taskRecurrence = context.Instance as TaskRecurrence;
            System.Diagnostics.Debug.Assert(taskRecurrence != null,
                "Invalid Recurrence found while editing the DayType collection.");

            try
            {
                // The choices come from the day types of the task's region, so the list depends on
                // the region the task is in.
                var tableOfListboxData =
                    getListboxDataTable(getSelectedDayTypes(currentObject),
                        taskRecurrence.Task.TimeScheduleController.GetRegionDayTypes(taskRecurrence.Task.RegionId));

                // DayTypes and the returned value get the same string; the display step also
                // rebuilds DayTypeIds as a side effect.
                currentObject = taskRecurrence.DayTypes =
                    displayListboxAndUpdateValue(context, provider, tableOfListboxData);
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)taskRecurrence.Task).DisplayProvider.DisplayError(ex);
            }

            return currentObject;
        }

        private static ArrayList getSelectedDayTypes(string selectedElements)
        {
            var selectedDayTypes = new ArrayList();

            if (!string.IsNullOrEmpty(selectedElements))
            {
                var dayTypes = selectedElements.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var dayType in dayTypes)
                {
                    // Entries are not trimmed, because names are joined with a bare comma; a name
                    // with surrounding spaces will not match.
                    selectedDayTypes.Add(dayType);
                }
            }

            return selectedDayTypes;
        }

        //return a table containing a list of day types for the region with the current selected checked.
        private static DataTable getListboxDataTable(ArrayList currentlySelectedItems, DataTable returnedDataFromDatabase)
        {
            DataTable tableOfListboxData = new DataTable();
            tableOfListboxData.Locale = CultureInfo.InvariantCulture;
            tableOfListboxData.Columns.Add(new DataColumn("ObjectId", typeof(int)));
            tableOfListboxData.Columns.Add(new DataColumn("Name", typeof(string)));
            tableOfListboxData.Columns.Add(new DataColumn("Value", typeof(bool)));
            tableOfListboxData.AcceptChanges();

            foreach (DataRow rowRetrievedFromDatabase in returnedDataFromDatabase.Rows)
            {
                DataRow newRow = tableOfListboxData.NewRow();
                newRow["ObjectId"] = rowRetrievedFromDatabase["DayTypeId"];
                newRow["Name"] = rowRetrievedFromDatabase["DayTypeName"];
                // Ticks are matched on the day type name as an exact string, so renaming a day
                // type in the region unticks it.
                newRow["Value"] = currentlySelectedItems.Contains(rowRetrievedFromDatabase["DayTypeName"]);
                tableOfListboxData.Rows.Add(newRow);
                // The changes are accepted after each row so the checklist starts with no pending
                // edits.
                tableOfListboxData.AcceptChanges();
            }

            return tableOfListboxData;
        }

        private static string displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData)
        {
            var returnString = string.Empty;
            var recurrence = context.Instance as TaskRecurrence;
            System.Diagnostics.Debug.Assert(recurrence != null, "Invalid TaskRecurrence found in displayListBoxAndUpdateValue()");

            if ((tableOfListboxData != null) && (tableOfListboxData.Rows.Count > 0))
            {
                // The checklist is expected to write the operator's ticks back into the Value
                // column of this table.
                recurrence.CheckedListBoxDisplay.DisplayCheckedListBox(provider, tableOfListboxData);

                // Sorting by name gives a stable order whatever order the region returned, e.g.
                // "Holiday,Weekday"; DayTypeIds follows the same order.
                tableOfListboxData.DefaultView.Sort = "Name";
                //Create the string with all comma seprated check day types and update the DayTypeIds ArrayList
                recurrence.DayTypeIds.Clear();
                var strBuilder = new StringBuilder();

                foreach (DataRowView dataRowView in tableOfListboxData.DefaultView)
                {
                    if ((bool)dataRowView["Value"])
                    {
                        if (strBuilder.Length != 0)
                        {
                            strBuilder.Append(",");
                        }
                        strBuilder.Append(dataRowView["Name"]);
                        recurrence.DayTypeIds.Add((int)dataRowView["ObjectId"]);
                    }
                }

                // If nothing is ticked the result is an empty string and DayTypeIds is left empty.
                returnString = strBuilder.Length == 0 ? string.Empty : strBuilder.ToString();
            }
            else
            {
                ((Attributes.IPropertyObject)recurrence.Task).DisplayProvider.DisplayInfo("Task_Info_NoDayTypes", "Task_Caption_Info");
            }

            // An empty table shows a notice and returns an empty string, which the caller then
            // stores as DayTypes.
            return returnString;
        }
    }
}
