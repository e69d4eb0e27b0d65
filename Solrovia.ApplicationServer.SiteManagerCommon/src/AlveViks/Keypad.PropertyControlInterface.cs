/*
 * Provides a drop-down property-grid editor for a keypad's display-area selection, which is stored
 * as a comma-separated string of integer logical IDs. EditValue parses the current string into IDs
 * and asks the keypad's controller for the site's display-area rows, with the request and reply
 * both carried as BinaryFormatter byte arrays. It then builds a check-list table that marks rows
 * whose LogicalId was already selected. After the checked list box is shown, the checked rows are
 * read back in LogicalId order to rebuild the string and to refill keypad.DisplayAreaIds with
 * their ObjectIds. Errors are reported through the instance's display provider.
 */
#define CODE_ANALYSIS

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Messaging;
using System.Security.Permissions;
using System.Text;
using System.Data;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class DisplayAreaCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public DisplayAreaCollectionEditor()
        {
        }

        #region UITypeEditor Members

        /// <summary>
        /// the editing style of the UITypeEditor is drop-down. 
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the property grid show an arrow button and host the editor in a
            // drop-down instead of a modal dialog.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Pop up the list box to edit the value of DisplayAreaList
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            Keypad keypad = null;
            // A value that is not a string becomes null, which the ID parser treats as no current
            // selection.
            string displayAreas = value as string;

            try
            {
                keypad = context.Instance as Keypad;
                ArrayList selectedIdList = getListOfSelectedLogicalId(displayAreas);

                DataTable returnedDataFromDatabase = null;
                // The request carries the area type and the keypad's site, and the reply is
                // expected to deserialize to a DataTable with Id, LogicalId and ObjectName
                // columns.
                object[] args = new object[] { OpenAlveVikType.DisplayArea, keypad.SiteId };
                byte[] buf = keypad.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(args));

                returnedDataFromDatabase =
                    SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buf);

                DataTable listBoxDataTable = getListboxDataTable(selectedIdList, returnedDataFromDatabase);

                // displayAreas is passed by ref so the helper can replace it; when no rows come
                // back it keeps its previous text.
                displayListboxAndUpdateValue(context, provider, listBoxDataTable, ref displayAreas);
                keypad.DisplayAreas = displayAreas;
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // If an exception occurred before the helper replaced it, the original string is
            // returned, so the property keeps its old value.
            return displayAreas;
        }


        #endregion 

        #region Helper Methods for EditValue method
        /// <summary>
        /// Get currently selected IDs into a list
        /// </summary>
        private static ArrayList getListOfSelectedLogicalId(string displayAreasString)
        {
            ArrayList selectedIdList = new ArrayList();
            if (!string.IsNullOrEmpty(displayAreasString))
            {
                // For example, "3, 5,,7" splits into "3", " 5" and "7", which are trimmed and
                // parsed to 3, 5 and 7; non-numeric text makes Convert throw, and that is caught
                // in EditValue.
                string[] ids = displayAreasString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string displayAreaId in ids)
                    selectedIdList.Add(Convert.ToInt32(displayAreaId.Trim(), System.Globalization.CultureInfo.InvariantCulture));
            }
            return selectedIdList;
        }

        private static DataTable getListboxDataTable(ArrayList selectedIdList, DataTable returnedDataFromDatabase)
        {
            DataTable listBoxDataTable = new DataTable();
            listBoxDataTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            listBoxDataTable.Columns.Add(new DataColumn("LogicalId", typeof(int)));
            listBoxDataTable.Columns.Add(new DataColumn("Name", typeof(string)));
            listBoxDataTable.Columns.Add(new DataColumn("Value", typeof(bool)));
            listBoxDataTable.Columns.Add(new DataColumn("ObjectId", typeof(long)));
            listBoxDataTable.AcceptChanges();

            // Only consecutive rows with the same Id are collapsed, so for Ids 10, 10, 11 two list
            // rows are built; starting at -1 keeps the first row for any non-negative Id.
            long lastProcessedDisplayAreaId = -1;
            foreach (DataRow row in returnedDataFromDatabase.Rows)
            {
                // The unboxing cast requires the Id column to hold Int64 values; any other type
                // throws InvalidCastException.
                long displayAreadId = (long)row["Id"];
                if (displayAreadId == lastProcessedDisplayAreaId)
                    continue;
                lastProcessedDisplayAreaId = displayAreadId;

                // For LogicalId 4 and ObjectName "Lobby" the shown text is "4. Lobby".
                StringBuilder displayAreaNameAsFormattedText = new StringBuilder();
                displayAreaNameAsFormattedText.Append(row["LogicalId"]);
                displayAreaNameAsFormattedText.Append(". ");
                displayAreaNameAsFormattedText.Append(row["ObjectName"]);

                DataRow listBoxRow = listBoxDataTable.NewRow();
                listBoxRow["ObjectId"] = row["Id"];
                listBoxRow["LogicalId"] = row["LogicalId"];
                listBoxRow["Name"] = displayAreaNameAsFormattedText.ToString();
                // ArrayList.Contains compares boxed values with Equals, so a match needs
                // row["LogicalId"] to be an Int32, the type the selected IDs were parsed into.
                if (selectedIdList.Contains(row["LogicalId"]))
                    listBoxRow["Value"] = true;
                else
                    listBoxRow["Value"] = false;
                listBoxDataTable.Rows.Add(listBoxRow);
                listBoxDataTable.AcceptChanges();
            }
 
            return listBoxDataTable;
        }

        private static void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData, ref string objectCollectionString)
        {
            // With an empty table, an informational message is shown, and both the string and
            // keypad.DisplayAreaIds are left as they were.
            if (tableOfListboxData != null && tableOfListboxData.Rows.Count > 0 )
            {
                StringBuilder builder = null; 
                Keypad keypad = context.Instance as Keypad;
                // The table itself is handed to the list box, and the loop below reads its Value
                // column afterwards to learn what is checked.
                keypad.SelectionListForDropDown
                                  .DisplayCheckedListBox(provider, tableOfListboxData);

                // DisplayAreaIds is rebuilt together with the string so both describe the same
                // selection.
                keypad.DisplayAreaIds.Clear();//we have a new selection and need to resync
                builder = new StringBuilder();
                // Sorting the view makes the string ascending whatever order the server returned;
                // checking 7 and then 3 yields "3,7".
                tableOfListboxData.DefaultView.Sort = "LogicalId";
                foreach (DataRowView row in tableOfListboxData.DefaultView)
                {
                    if ((bool)row["Value"])
                    {
                        if (builder.Length != 0)
                            builder.Append(",");
                        builder.Append(row["LogicalId"]);
                        keypad.DisplayAreaIds.Add((long)row["ObjectId"]);
                    }
                }
                // When nothing is checked, the property becomes an empty string.
                objectCollectionString = builder.Length == 0 ? string.Empty : builder.ToString();
            }
            else
            {
                // The resource key is built from the enum name, giving "Area_Info_NoDisplayArea".
                string info = "Area_Info_No" + Enum.GetName(typeof(OpenAlveVikType), OpenAlveVikType.DisplayArea);
                string caption = "Area_Info_Caption";
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo(info, caption);
            }
        }
        #endregion Helper Methods for EditValue method

    }
}
