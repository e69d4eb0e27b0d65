/*
 * Edits a comma-separated list of elevator group numbers through a checked drop-down list.
 * EditValue builds a table of groups 1 to 8, all unchecked, and checks the rows named in the
 * current string. It then passes the table to the edited object's drop-down and rebuilds the
 * string from the rows whose Value is true. The table is the only state passed between the
 * helpers, so they must run in that order. Any exception is shown through the edited object's
 * display provider, and the incoming value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Attributes;
using Solrovia.Messaging;
using System.Security.Permissions;
using System.Drawing.Design;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class ElevatorGroupsEditor : UITypeEditor
    {
        #region Public Methods

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public ElevatorGroupsEditor()
        {
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string selectedGroups = value as string;
            try
            {
                ElevatorInterfaceOverSerialGeneralParameter groupTable = context.Instance as ElevatorInterfaceOverSerialGeneralParameter;
                // An instance of any other type gets its incoming value back untouched, and no
                // list is shown.
                if (groupTable != null)
                {
                    DataTable table = createTable();
                    createItemList(table);
                    setItemValue(table, selectedGroups);

                    groupTable.SelectionListForDropDown.DisplayCheckedListBox(provider, table);
                    // This reads the same table after the drop-down returns, so the result
                    // reflects whatever Value flags the table holds then. If an earlier step
                    // throws, this assignment is skipped and the old string is returned.
                    selectedGroups = itemsSelected(table);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return selectedGroups;
        }

        #endregion

        #region Help Functions

        private static DataTable createTable()
        {
            DataTable table = new DataTable();
            table.Locale = System.Globalization.CultureInfo.InvariantCulture;
            table.Columns.Add(new DataColumn("Id", typeof(int)));
            table.Columns.Add(new DataColumn("Name", typeof(string)));
            table.Columns.Add(new DataColumn("Value", Type.GetType("System.Boolean")));
            table.AcceptChanges();

            return table;
        }

        private static void createItemList(DataTable table)
        {
            // Group numbers are fixed at 1 to 8. Id holds the number and Name holds its text, so
            // row 3 has Id 3 and Name "3".
            for (int i = 1; i <= 8; i++)
            {
                DataRow row = table.NewRow();
                row["Id"] = i;
                row["Name"] = Convert.ToString(i, System.Globalization.CultureInfo.CurrentCulture);
                row["Value"] = false;
                table.Rows.Add(row);
                table.AcceptChanges();
            }
        }

        private static void setItemValue(DataTable table, string selectedGroups)
        {
            if (!string.IsNullOrEmpty(selectedGroups))
            {
                string[] groupsSelected = selectedGroups.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string i in groupsSelected)
                {
                    // Each entry is matched by a filter expression on Id. An entry with no
                    // matching row, such as "9", makes Select return an empty array, so indexing
                    // it throws and EditValue shows the error. Empty entries such as the middle of
                    // "1,,3" are dropped by the split.
                    table.Select("Id = " + i)[0]["Value"] = true;
                }
            }
        }

        private static string itemsSelected(DataTable table)
        {
            StringBuilder groupSelected = new StringBuilder();
            foreach (DataRow i in table.Rows)
            {
                if ((bool)i["Value"])
                {
                    groupSelected.Append(i["Id"]);
                    groupSelected.Append(",");
                }
            }
            string returnValue = groupSelected.ToString();
            if (!string.IsNullOrEmpty(returnValue))
            {
                // Checked rows 2 and 5 give "2,5,", which is trimmed here to "2,5". With no rows
                // checked the builder is empty, and an empty string is returned, not null.
                returnValue = returnValue.Remove(returnValue.LastIndexOf(","));
            }
            return returnValue;
        }

        #endregion
    }
}
