#define CODE_ANALYSIS
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Solrovia.Attributes;
using Solrovia.Messaging;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;
using Solrovia.Diagnostics;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    public class BriefcaseTypeDependantAndHourMinConverter : HourMinConverter
    {
        /// <summary>
        /// Check if you should allow the editor to change the value of the object.
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="sourceType">Source type of the data.</param>
        /// <returns>True if the value needs to be changed</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                Area area = context.Instance as Area;
                if (area != null)
                {
                    switch (area.BriefcaseWindowType)
                    {
                        case BriefcaseType.Duration:
                            {
                                //if duration was set to the maximum or zero, set it to 5 mins
                                if (area.BriefcaseWindowDuration.TotalMinutes == 255 || area.BriefcaseWindowDuration.TotalMinutes == 0)
                                {
                                    area.BriefcaseWindowDuration = new TimeSpan(0, 5, 0);
                                }
                                retVal = true;
                                break;
                            }
                        case BriefcaseType.Unlimited:
                            {
                                //if duration type was changed to Unlimited, set duration to 255 mins
                                area.BriefcaseWindowDuration = new TimeSpan(0, 255, 0);
                                break;
                            }
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                Solrovia.Attributes.IPropertyObject po = (Solrovia.Attributes.IPropertyObject)context.Instance;
                po.DisplayProvider.DisplayError(ex);
            }
            return retVal;
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    public class ReminderUserTypeDependantAndHourMinConverter : HourMinConverter
    {
        /// <summary>
        /// Check if you should allow the editor to change the value of the object.
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="sourceType">Source type of the data.</param>
        /// <returns>True if the value needs to be changed</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                Area area = context.Instance as Area;
                if (area != null)
                {
                    switch (area.ReminderUserType)
                    {
                        case ReminderUserType.None:
                        case ReminderUserType.Atm:
                            {
                                retVal = false;
                                break;
                            }
                        default:
                            {
                                retVal = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Solrovia.Attributes.IPropertyObject po = (Solrovia.Attributes.IPropertyObject)context.Instance;
                po.DisplayProvider.DisplayError(ex);
            }
            return retVal;
        }
    }

    /// <summary>
    /// Editor for Area linked collection
    /// </summary>
    public class LinkedAreaCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the LinkedAreaCollectionEditor class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public LinkedAreaCollectionEditor()
            : base()
        {
        }

        /// <summary>
        /// Gets the editor style used by the EditValue method.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that can be used 
        /// to gain additional context information.</param>
        /// <returns>Always UITypeEditorEditStyle.DropDown</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the value of the specified object using the editor style indicated by 
        /// the object's original Value
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that can be used 
        /// to gain additional context information.</param>
        /// <param name="provider">An System.IServiceProvider that this editor can use to 
        /// obtain services.</param>
        /// <param name="value">Original compressed list of linked areas.It is not guaranteed
        /// to be correct.</param>
        /// <returns>The new compressed value</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Area area = null;
            string originalObjectCollectionString = value as string;

            try
            {
                area = context.Instance as Area;
                ArrayList selectedIdList = getListOfSelectedLogicalId(originalObjectCollectionString);

                DataTable objectCollectionData = null;   // The set of Areas to display
                
                //request objects from the server
                Object[] info = new Object[] { OpenAlveVikType.Area, area.SiteId };
                byte[] serializedRequest = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(info);

                byte[] serializedReturn = area.Controller.GetAlveVikCollectionNodeContentDetail(serializedRequest);
                objectCollectionData = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(serializedReturn);

                DataTable listboxData = getListboxDataTable(area.Id, selectedIdList, objectCollectionData);

                displayListboxAndUpdateValue(context, provider, listboxData, ref originalObjectCollectionString);

                area.Areas = originalObjectCollectionString;
            }
            catch (Exception ex)
            {
                Solrovia.Attributes.IPropertyObject po = (Solrovia.Attributes.IPropertyObject)context.Instance;
                po.DisplayProvider.DisplayError(ex);
            }
            return originalObjectCollectionString;
        }

        private static ArrayList getListOfSelectedLogicalId(string linkedAreasString)
        {
            ArrayList selectedIdList = new ArrayList();
            if (!String.IsNullOrEmpty(linkedAreasString))
            {
                string[] split = linkedAreasString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string id in split)
                    selectedIdList.Add(Convert.ToInt32(id.Trim(), CultureInfo.InvariantCulture));
            }
            return selectedIdList;
        }

        private static DataTable getListboxDataTable(long areaId, ArrayList selectedIdList, DataTable returnedDataFromDatabase)
        {
            //resultant dataview to be passed to the editor for items to be populated
            DataTable dt = new DataTable();
            dt.Locale = CultureInfo.InvariantCulture;
            dt.Columns.Add(new DataColumn("LogicalId", typeof(int)));
            dt.Columns.Add(new DataColumn("Name", typeof(string)));
            dt.Columns.Add(new DataColumn("Value", typeof(bool)));
            dt.Columns.Add(new DataColumn("ObjectId", typeof(long)));

            dt.AcceptChanges();

            long prevObjectId = -1;
            foreach (DataRow row in returnedDataFromDatabase.Rows)
            {
                if ((long)row["Id"] == areaId) //exclude this area id from being used.
                {
                    continue;
                }

                if ((long)row["Id"] == prevObjectId) //exclude if its same as the previous one
                {
                    continue;
                }//Plz note that records are ordered by area id for this logic to work !!  

                prevObjectId = (long)row["Id"];

                StringBuilder nameToDisplay = new StringBuilder();
                nameToDisplay.Append(row["LogicalId"]);
                nameToDisplay.Append(". ");
                nameToDisplay.Append(row["ObjectName"]);

                DataRow dr = dt.NewRow();
                dr["ObjectId"] = row["Id"];
                dr["LogicalId"] = row["LogicalId"];
                dr["Name"] = nameToDisplay.ToString();
                if (selectedIdList.Contains(row["LogicalId"]))
                    dr["Value"] = true;
                else
                    dr["Value"] = false;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
            return dt;
        }

        private static void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData, ref string objectCollectionString)
        {
            if ((tableOfListboxData != null) && (tableOfListboxData.Rows.Count > 0))
            {
                StringBuilder compressedObjectCollection = null;
                Area area = context.Instance as Area;
                area.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);

                area.LinkedAreaIds.Clear();

                compressedObjectCollection = new StringBuilder();
                tableOfListboxData.DefaultView.Sort = "LogicalId"; // making sure that the list is populated in the sorted order
                foreach (DataRowView drv in tableOfListboxData.DefaultView)
                {
                    if ((bool)drv["Value"])
                    {
                        if (compressedObjectCollection.Length != 0)
                            compressedObjectCollection.Append(",");
                        compressedObjectCollection.Append(drv["LogicalId"]);
                        area.LinkedAreaIds.Add((Int64)drv["ObjectId"]);
                    }
                }

                if (compressedObjectCollection.Length == 0)
                    objectCollectionString = string.Empty;
                else
                    objectCollectionString = compressedObjectCollection.ToString();
            }
            else
            {
                string message = "Area_Info_No" + Enum.GetName(typeof(OpenAlveVikType), OpenAlveVikType.Area);
                string title = "Area_Info_Caption";

                Solrovia.Attributes.IPropertyObject po = (Solrovia.Attributes.IPropertyObject)context.Instance;
                po.DisplayProvider.DisplayInfo(message, title);
            }
        }
    }
}
