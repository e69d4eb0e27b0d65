using System;
using System.Collections;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.ResourceManagement;

namespace Solrovia.Client.Common.UITypeEditors
{
    /// <summary>
    /// UI editor for the ContextType collection in the
    /// ActiveDirectory section in the advanced settings.
    /// </summary>
    public class ContextOptionsCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextOptionsCollectionEditor"/> class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public ContextOptionsCollectionEditor()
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
            // Without a context or settings object the style stays None, so the grid shows no
            // drop-down button and EditValue is never offered.
            var editStyle = UITypeEditorEditStyle.None;

            if (context != null)
            {
                var settingsData = context.Instance as ApplicationServerSettingsData;
                if (settingsData != null)
                {
                    // The option list applies only to local Active Directory authentication; in
                    // every other mode the property is shown but cannot be edited.
                    if (settingsData.SolroviaSecurityAuthenticationMode ==
                        Configuration.AuthenticationMode.ActiveDirectoryLocal)
                    {
                        editStyle = UITypeEditorEditStyle.DropDown;
                    }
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

            var applicationServerSettings = context.Instance as ApplicationServerSettingsData;
            System.Diagnostics.Debug.Assert(applicationServerSettings != null,
                "Invalid ContexType found while editing the ContexType collection.");

            try
            {
                // The stored string is parsed first so that the options already saved come up
                // ticked in the checklist.
                var tableOfListboxData =
                    getListboxDataTable(getSelectedContexTypes(currentObject));

                // The settings object and the returned value get the same string, so the grid and
                // the stored configuration stay in step.
                currentObject = applicationServerSettings.ContextOptionsString =
                    displayListboxAndUpdateValue(context, provider, tableOfListboxData);
            }
            catch (Exception ex)
            {
                // Any failure is shown to the operator and the value read at entry is returned,
                // leaving the property unchanged.
                applicationServerSettings.DisplayProvider.DisplayError(ex);
            }

            return currentObject;
        }

        private static ArrayList getSelectedContexTypes(string selectedElements)
        {
            var selectedContexTypes = new ArrayList();

            if (!string.IsNullOrEmpty(selectedElements))
            {
                // Entries are trimmed because the saved form joins them with ", "; "A, B" must
                // yield "A" and "B" so they match the enum names.
                var contexTypes = selectedElements.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);

                foreach (var contexType in contexTypes)
                {
                    selectedContexTypes.Add(contexType.Trim());
                }
            }

            return selectedContexTypes;
        }

        //return a table containing a list of contrext types defined in the ContextOptions enums with the current
        //selected ciontext types checked
        private static DataTable getListboxDataTable(ArrayList currentlySelectedItems)
        {
            // The invariant locale keeps the table's comparisons and formatting the same whatever
            // the operator's culture.
            var tableOfListboxData = new DataTable();
            tableOfListboxData.Locale = System.Globalization.CultureInfo.InvariantCulture;
            tableOfListboxData.Columns.Add(new DataColumn("ObjectId", typeof (int)));
            tableOfListboxData.Columns.Add(new DataColumn("Name", typeof (string)));
            tableOfListboxData.Columns.Add(new DataColumn("Value", typeof (bool)));
            tableOfListboxData.Columns.Add(new DataColumn("Enum", typeof (string)));
            tableOfListboxData.AcceptChanges();

            // One row is made for every ContextOptions member, so a member added to the enum
            // appears in the list with no other change.
            foreach (ContextOptions contextType in Enum.GetValues(typeof (ContextOptions)))
            {
                var newRow = tableOfListboxData.NewRow();
                newRow["ObjectId"] = (int) contextType;
                // The label is looked up under the key
                // "ApplicationServerConfiguration_ContextOptions_" followed by the member name, so
                // every member needs a matching resource entry.
                newRow["Name"] =
                    ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_" +
                                              contextType.ToString());
                // The match is on the exact, case-sensitive member name; a saved name that no
                // longer exists is dropped when the result is written back.
                newRow["Value"] = currentlySelectedItems.Contains(contextType.ToString());
                // The member name, not the translated label, is what gets written back, so saved
                // settings do not depend on the display language.
                newRow["Enum"] = contextType.ToString(); //do not translate
                tableOfListboxData.Rows.Add(newRow);
                // The changes are accepted after each row so the table reaches the checklist with
                // no pending edits.
                tableOfListboxData.AcceptChanges();
            }

            return tableOfListboxData;
        }

        private static string displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider,
            DataTable tableOfListboxData)
        {
            var returnString = string.Empty;
            System.Diagnostics.Debug.Assert(context.Instance != null,
                "Invalid ContextType found in displayListBoxAndUpdateValue()");

            var settingsData = context.Instance as ApplicationServerSettingsData;
            if ((tableOfListboxData != null) && (tableOfListboxData.Rows.Count > 0))
            {
                // The checked-list display is expected to write the operator's ticks back into the
                // Value column of this table before the string is built.
                settingsData.CheckedListBoxDisplay.DisplayCheckedListBox(provider, tableOfListboxData);

                //Create the string with all comma seprated checked context types
                var strBuilder = new System.Text.StringBuilder();

                // Rows come out in the order they were added, which is enum order, so the saved
                // string lists options in that order, for example "Negotiate, Sealing".
                foreach (DataRowView dataRowView in tableOfListboxData.DefaultView)
                {
                    if ((bool) dataRowView["Value"])
                    {
                        if (strBuilder.Length != 0)
                        {
                            strBuilder.Append(", ");
                        }
                        strBuilder.Append(dataRowView["Enum"]);
                    }
                }

                // If nothing is ticked the result is an empty string, which clears every option.
                returnString = strBuilder.Length == 0 ? string.Empty : strBuilder.ToString();
            }
            else
            {
                // An empty table shows a notice and returns an empty string, which the caller then
                // stores.
                settingsData.DisplayProvider.DisplayInfo("Task_Info_NoDayTypes", "Task_Caption_Info");
            }

            return returnString;
        }
    }
}
