/*
 * Provides the drop-down editor that lets a user pick which regions a non-public day type applies
 * to. GetEditStyle offers the drop-down only for a DayType whose IsPublic is false. EditValue
 * builds a check-list table of the controller's regions, marks those already in the day type's
 * DayTypeRegionInfo, and passes the table to displayListboxAndUpdateValue. That method shows the
 * list, rewrites DayTypeRegionInfo from the checked rows, and decides whether the day type is
 * public. It then returns the comma-separated region ids as the new property value.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// RegionObjectCollectionEditor : UITypeEditor
    /// </summary>
    public class RegionObjectCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// RegionObjectCollectionEditor construtor.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public RegionObjectCollectionEditor()
        {
        }

        /// <summary>
        /// Edit style for property attributes view.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The style stays None unless the instance is exactly a DayType, because a subclass
            // fails the GetType comparison.
            UITypeEditorEditStyle returnValue = UITypeEditorEditStyle.None;

            if (context != null)
            {
                object cInstance = context.Instance;
                Type oType = cInstance.GetType();

                if (oType == typeof(DayType))
                {
                    // Public day types get no editor, so their regions cannot be picked here.
                    if (!((DayType)cInstance).IsPublic)
                        returnValue = UITypeEditorEditStyle.DropDown;
                    else
                        returnValue = UITypeEditorEditStyle.None;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Edit event for property attributes view.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // needs to be underlying type 
            DayType cDayType;

            // Starts as the incoming value, which is returned unchanged if the instance is not a
            // DayType or the list is empty.
            string returnValue = value as string;
            
            DataTable tableOfListboxData = null;
            DataTable tableOfSelectedRegions = null;

            try
            {
                if (context.Instance is DayType)
                {
                    cDayType = context.Instance as DayType;

                    tableOfSelectedRegions = cDayType.DayTypeRegionInfo;
                    // The controller's region table supplies the candidates, and the day type's
                    // current selections decide which of them start checked.
                    tableOfListboxData = getListboxDataTable(tableOfSelectedRegions, cDayType.Controller.GetRegions());
                }

                displayListboxAndUpdateValue(context, provider, tableOfListboxData, ref returnValue);
            }
            catch (Exception exc)
            {
                IPropertyObject currentObject = (IPropertyObject)context.Instance;
                currentObject.DisplayProvider.DisplayError(exc);
            }
            return returnValue;
        }

        private static DataTable getListboxDataTable(DataTable selectedRegions, DataTable allRegions)
        {
            DataTable tableOfListboxData = new DataTable();
   
            tableOfListboxData.Locale = System.Globalization.CultureInfo.InvariantCulture;
            // ObjectId, Name and Value are the columns read back after the list closes; Value
            // holds each region's checked state.
            tableOfListboxData.Columns.Add(new DataColumn("ObjectId", typeof(int)));
            tableOfListboxData.Columns.Add(new DataColumn("Name", typeof(string)));
            tableOfListboxData.Columns.Add(new DataColumn("Value", typeof(bool)));
            tableOfListboxData.AcceptChanges();

            // Holds the previous row's Id, so consecutive rows with the same Id produce one list
            // entry, while equal Ids that are not adjacent are each added.
            int regionId = -1;

            foreach (DataRow row in allRegions.Rows)
            {
                if ((int)row["Id"] != regionId)
                {
                    regionId = (int)row["Id"];
                    DataRow dr = tableOfListboxData.NewRow();

                    dr["ObjectId"] = row["Id"];
                    dr["Name"] = row["RegionName"];
					// A region is checked when any selected-region row has a matching
					// SelectedRegionId; for example, Id 7 becomes the filter "SelectedRegionId =
					// 7".
					dr["Value"] = ((selectedRegions.Select("SelectedRegionId = " + ((int)row["Id"]).ToString()).Length != 0) ? true : false);

                    tableOfListboxData.Rows.Add(dr);
                    tableOfListboxData.AcceptChanges();
                }
            }

            return tableOfListboxData;
        }

        private static void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData, ref string regionCollectionString)
        {
            // A null or empty list leaves both the caller's value and the day type untouched.
            if ((tableOfListboxData != null) && (tableOfListboxData.Rows.Count > 0))
            {
                StringBuilder stringBuilderOfRegionIds = null;

                if (context.Instance is DayType)
                {
                    DayType cDayType = context.Instance as DayType;

                    // The stored selections are cleared before the list is shown and rebuilt from
                    // the Value flags as they stand after DisplayCheckedListBox returns.
                    cDayType.DayTypeRegionInfo.Rows.Clear();
                    cDayType.DayTypeRegionInfo.AcceptChanges();

                    cDayType.SelectionListForDropdown.DisplayCheckedListBox(provider, tableOfListboxData);

                    stringBuilderOfRegionIds = new StringBuilder();

                    // Sorting by Name sets the order of both the id string and the rebuilt rows;
                    // for example, checked East (3) and North (7) give "3,7".
                    tableOfListboxData.DefaultView.Sort = "Name";

                    foreach (DataRowView row in tableOfListboxData.DefaultView)
                    {
                        if ((bool)row["Value"])
                        {
                            if (stringBuilderOfRegionIds.Length != 0)
                                stringBuilderOfRegionIds.Append(",");

                            stringBuilderOfRegionIds.Append(row["ObjectId"]);

                            // Rows are added as ObjectId then Name, so the first two columns of
                            // DayTypeRegionInfo must accept these values in that order.
                            cDayType.DayTypeRegionInfo.Rows.Add(new object[2] { row["ObjectId"], row["Name"] });
                        }
                    }

                    cDayType.DayTypeRegionInfo.AcceptChanges();

                    // The filters become "Value = True" and "Value = False". When no region or
                    // every region is checked, the day type is made public and its region rows are
                    // dropped; otherwise it is marked not public.
                    if ((tableOfListboxData.Select("Value = " + true).Length == 0) || (tableOfListboxData.Select("Value = " + false).Length == 0))
                    {
                        cDayType.IsPublic = true;

                        cDayType.DayTypeRegionInfo.Rows.Clear();
                        cDayType.DayTypeRegionInfo.AcceptChanges();
                    }
                    else
                        cDayType.IsPublic = false;

                    // Public day types get an empty string; otherwise the result is the joined
                    // ids.
                    regionCollectionString = ((stringBuilderOfRegionIds.Length != 0) && !cDayType.IsPublic) ? stringBuilderOfRegionIds.ToString() : String.Empty;
                }
            }
        }
    }
}
