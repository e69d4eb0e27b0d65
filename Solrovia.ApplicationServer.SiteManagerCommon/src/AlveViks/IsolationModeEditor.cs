using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using System.Text;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class is used to edit isolation mode property.
    /// </summary>
    public class IsolationModeEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsolationModeEditor" /> class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public IsolationModeEditor()
        {
        }

        /// <summary>
        /// Gets the type of editor.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>Returns the editor type.</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the value.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="provider">Defines the provider.</param>
        /// <param name="value">Defines the value.</param>
        /// <returns>Returns the edit value.</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // This is null when value is not a string. SetItemValue then checks nothing, and
            // unless the user checks items, ItemsSelected returns "None".
            string isolationMode = value as string;

            try
            {
                Input input = context.Instance as Input;
                // For any other context object, no drop-down is shown and the value is returned as
                // given.
                if (input != null)
                {
                    // Creates a table to be used with the drop down.
                    DataTable table = CreateTable();

                    // Populate the table with the items to be used in the drop down.
                    CreateItemList(table);

                    // Sets the selected items for the dropdown.
                    SetItemValue(table, isolationMode);

                    input.SelectionListForDropDown.DisplayCheckedListBox(provider, table);

                    // Grab the items selected.
                    isolationMode = ItemsSelected(table);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return isolationMode;
        }

        /// <summary>
        /// Creates a datatable.
        /// </summary>
        /// <returns>Returns the created datatable.</returns>
        private static DataTable CreateTable()
        {
            DataTable table = new DataTable();
            // Invariant locale keeps the Select filter in SetItemValue independent of the user's
            // culture.
            table.Locale = CultureInfo.InvariantCulture;
            table.Columns.Add(new DataColumn("Id", typeof(int)));
            table.Columns.Add(new DataColumn("Name", typeof(string)));
            table.Columns.Add(new DataColumn("Value", typeof(bool)));
            table.AcceptChanges();

            return table;
        }

        /// <summary>
        /// Creates a list of items to be displayed in the CheckListBox.
        /// </summary>
        /// <param name="table">Defines the table.</param>
        private static void CreateItemList(DataTable table)
        {
            // Populates the table. 
            foreach (string s in Enum.GetNames(typeof(ConfigurationAreaModes)))
            {
                ConfigurationAreaModes configAreaMode = (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), s);

                // All and None get no rows. ItemsSelected writes them back when every row or no
                // row is checked.
                if (configAreaMode != ConfigurationAreaModes.All && configAreaMode != ConfigurationAreaModes.None)
                {
                    DataRow dataRow = table.NewRow();
                    dataRow["Id"] = (int)configAreaMode;
                    dataRow["Name"] = ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_" + s);
                    dataRow["Value"] = false;
                    table.Rows.Add(dataRow);
                    // Accepting after each row leaves every row Unchanged, so later edits to
                    // "Value" are the only pending changes.
                    table.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Sets the items that should be selected in the CheckListBox.
        /// </summary>
        /// <param name="table">Defines the table.</param>
        /// <param name="isolationMode">Defines the value to be looked for.</param>
        private static void SetItemValue(DataTable table, string isolationMode)
        {
            if (!string.IsNullOrEmpty(isolationMode))
            {
                string[] isolationModes = isolationMode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in isolationModes)
                {
                    // Enum.Parse throws on a name that ConfigurationAreaModes lacks. The catch in
                    // EditValue then reports it, the drop-down is skipped, and the incoming value
                    // is returned unchanged.
                    ConfigurationAreaModes configAreaMode = (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), s.Trim());

                    // All or None ends the loop, so any names after it are ignored. For example,
                    // "x,All" checks every row.
                    if (configAreaMode == ConfigurationAreaModes.All)
                    {
                        // Activates all items checked value.
                        foreach (DataRow row in table.Rows)
                        {
                            row["Value"] = true;
                        }

                        break;
                    }
                    else if (configAreaMode == ConfigurationAreaModes.None)
                    {
                        // Means none of the items should be activated.
                        foreach (DataRow rowToReturn in table.Rows)
                        {
                            rowToReturn["Value"] = false;
                        }

                        break;
                    }
                    else
                    {
                        // Looks for the required item in the table and activates it.
                        DataRow[] row = table.Select("Id = " + (int)configAreaMode);
                        row[0]["Value"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the names of the items that are checked.
        /// </summary>
        /// <param name="table">Defines the table.</param>
        /// <returns>Returns the checked items.</returns>
        private static string ItemsSelected(DataTable table)
        {
            string returnValue;
            int selectedItemCount = 0;
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dataRow in table.Rows)
            {
                if ((bool)dataRow["Value"])
                {
                    // Id holds the integer, and GetName turns it back into the member name. Names
                    // are joined with "," and no space, which both converter and parser accept
                    // because they split on ',' and trim.
                    sb.Append(Enum.GetName(typeof(ConfigurationAreaModes), dataRow["Id"]));
                    sb.Append(",");
                    selectedItemCount++;
                }
            }

            // Collapsing to None or All is what lets these two literals round-trip through
            // SetItemValue. With 4 rows, checking all 4 gives "All", and checking 0 gives "None".
            if (selectedItemCount == 0)
            {
                returnValue = ConfigurationAreaModes.None.ToString();
            }
            else if (selectedItemCount == table.Rows.Count)
            {
                returnValue = ConfigurationAreaModes.All.ToString();
            }
            else
            {
                returnValue = sb.ToString();

                // Removes the last comma from the string.
                if (!string.IsNullOrEmpty(returnValue))
                {
                    // This drops the trailing comma, so "a,b," becomes "a,b".
                    returnValue = returnValue.Remove(returnValue.LastIndexOf(","));
                }
            }

            return returnValue;
        }
    }
}
