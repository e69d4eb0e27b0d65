/*
 * Provides a drop-down checked list for choosing the site groups of an ExternalConnection in a
 * property grid. EditValue builds an in-memory DataTable with one row per site group read from the
 * connection's controller and marks the groups already in the connection's SiteGroups. It shows
 * the table through SelectionListForDropDown, then rewrites SiteGroups from the rows left checked.
 * The selection is applied to the connection directly, not through the returned value.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Security.Permissions;

    using Solrovia.Attributes;

    /// <summary>
    /// Site Group collection editor
    /// </summary>
    public class SiteGroupCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the SiteGroupCollectionEditor class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public SiteGroupCollectionEditor() 
            : base()
        {
        }

        /// <summary>
        /// Gets the editor style
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <returns>Drop down list.</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the grid open the list inside the property cell rather than in a
            // modal dialog.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the System.Drawing.Design.UITypeEditor.GetEditStyle method.
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <param name="provider">Service provider</param>
        /// <param name="value">Object to edit</param>
        /// <returns>Selected values as status.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Whatever was passed in is returned at the end as it was, as a Collection<int>, or
            // null if it has another type.
            Collection<int> list = value as Collection<int>;

            try
            {
                ExternalConnection externalConnection = context.Instance as ExternalConnection;

                // LogicalId and ObjectId both receive the site group id and Name its display name.
                // Value holds whether the group is checked and is read back after the list is
                // shown.
                DataTable itemsCheckedListBox = new DataTable();

                itemsCheckedListBox.Locale = CultureInfo.InvariantCulture;

                itemsCheckedListBox.Columns.Add(new DataColumn("LogicalId", typeof(int)));
                itemsCheckedListBox.Columns.Add(new DataColumn("Name", typeof(string)));
                itemsCheckedListBox.Columns.Add(new DataColumn("Value", typeof(bool)));
                itemsCheckedListBox.Columns.Add(new DataColumn("ObjectId", typeof(int)));

                itemsCheckedListBox.AcceptChanges();

                DataTable siteGroups = externalConnection.Controller.GetSiteGroups();

                // Starting at -1 means the first row is added unless its id is -1. After that, a
                // row is skipped only when its id equals the one just before it, so repeated ids
                // collapse only when they are adjacent. Example: ids 1, 1, 2 give two rows.
                int prevSiteGroupId = -1;
                int siteGroupId = 0;
                foreach (DataRow siteGroup in siteGroups.Rows)
                {
                    siteGroupId = int.Parse(siteGroup["SiteGroupId"].ToString(), CultureInfo.InvariantCulture);
                    if (prevSiteGroupId != siteGroupId)
                    {
                        itemsCheckedListBox.Rows.Add(new object[] { siteGroupId, siteGroup["SiteGroupName"].ToString(), externalConnection.SiteGroups.Contains(int.Parse(siteGroup["SiteGroupId"].ToString(), CultureInfo.InvariantCulture)), int.Parse(siteGroup["SiteGroupId"].ToString(), CultureInfo.InvariantCulture) });
                        prevSiteGroupId = siteGroupId;
                    }
                }

                // Commits the added rows before the table is shown.
                itemsCheckedListBox.AcceptChanges();

                externalConnection.SelectionListForDropDown.DisplayCheckedListBox(provider, itemsCheckedListBox);

                // SiteGroups is cleared and refilled from the rows whose Value is true, in
                // DefaultView order. If any earlier step throws, this is skipped and SiteGroups
                // keeps its old contents.
                externalConnection.SiteGroups.Clear();

                foreach (DataRowView rowView in itemsCheckedListBox.DefaultView)
                {
                    if ((bool)rowView["Value"])
                    {
                        externalConnection.SiteGroups.Add((int)rowView["ObjectId"]);
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return list;
        }
    }
}
