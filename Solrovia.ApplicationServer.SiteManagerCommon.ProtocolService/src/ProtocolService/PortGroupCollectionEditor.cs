namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using global::System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using global::System.Drawing.Design;
    using System.Security.Permissions;

    /// <summary>
    /// Provides a facility to allow a user to select the logical ports to associate with a protocol service.
    /// </summary>
    public class PortGroupCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PortGroupCollectionEditor"/> class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public PortGroupCollectionEditor()
        {
        }

        /// <summary>
        /// Gets the edit style used by the <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)"/> method.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <returns>
        /// A <see cref="T:System.Drawing.Design.UITypeEditorEditStyle"/> value that indicates the style of editor used by the <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)"/> method. If the <see cref="T:System.Drawing.Design.UITypeEditor"/> does not support this method, <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle(System.ComponentModel.ITypeDescriptorContext)"/> will return <see cref="F:System.Drawing.Design.UITypeEditorEditStyle.None"/>.
        /// </returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the property grid show a drop-down button. EditValue then shows the
            // checked list inside that drop-down through the provider.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the specified object value using the editor style provided by <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle"/>.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <param name="provider">An <see cref="T:System.IServiceProvider"/> that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>
        /// The new value of the object. If the object is not changed, this method should return the same object it was passed.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not critical to application.")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The incoming list is updated in place, and that same instance is returned, so
            // anything holding it sees the new selection.
            List<int> result = value as List<int>;

            try
            {
                // Only a port group list link gets the drop-down. For any other instance the value
                // comes back unchanged.
                ExternalConnectionProtocolServicePortGroupListLink protocolServicePortGroupList = context.Instance as ExternalConnectionProtocolServicePortGroupListLink;

                if (protocolServicePortGroupList != null)
                {
                    // create a local table that will be used for the editor drop down
                    System.Data.DataTable checkedItemsTable = new System.Data.DataTable();
                    // The invariant culture keeps the table's comparisons and sorting independent
                    // of the user's locale.
                    checkedItemsTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    checkedItemsTable.Columns.Add(new System.Data.DataColumn("LogicalId", typeof(int)));
                    checkedItemsTable.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
                    checkedItemsTable.Columns.Add(new System.Data.DataColumn("Value", typeof(bool)));
                    checkedItemsTable.Columns.Add(new System.Data.DataColumn("ObjectId", typeof(int)));
                    checkedItemsTable.AcceptChanges();

                    // populate from the port groups - the next three code lines are just a deep clone
                    byte[] serializedArray = protocolServicePortGroupList.Parent.Controller.GetPortGroupNumbers();
                    System.Data.DataTable dtSource = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<System.Data.DataTable>(serializedArray);
                    System.Data.DataTable dtCopy = dtSource.Copy();
                    foreach (System.Data.DataRow dr in dtCopy.Rows)
                    {
                        // Each row's Id fills both LogicalId and ObjectId. Value starts ticked
                        // when that Id is already in the list. The shown name is the CompoundId
                        // text, then ".", then ObjectName.
                        Solrovia.Emcs.MessageBus.CompoundId alveVikCompoundId = new Solrovia.Emcs.MessageBus.CompoundId(dr, null, null);
                        checkedItemsTable.Rows.Add(
                            int.Parse(dr["Id"].ToString(), System.Globalization.CultureInfo.InvariantCulture),
                            alveVikCompoundId + "." + dr["ObjectName"],
                            result.Contains(int.Parse(dr["Id"].ToString(), System.Globalization.CultureInfo.InvariantCulture)),
                            int.Parse(dr["Id"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
                    }

                    // The table starts the drop-down with no pending changes, so later changes in
                    // Value come only from the user's ticks.
                    checkedItemsTable.AcceptChanges();
                    // Value is read straight after this call, so the user's ticks must be in the
                    // table by the time it returns.
                    protocolServicePortGroupList.Parent.SelectionListForDropDown.DisplayCheckedListBox(provider, checkedItemsTable);
                    // The list is rebuilt from the ticked rows, so ids that the controller no
                    // longer offers as port groups are dropped.
                    result.Clear();

                    // No filter is set on the default view, so every row is visited.
                    foreach (System.Data.DataRowView dr in checkedItemsTable.DefaultView)
                    {
                        if ((bool)dr["Value"])
                        {
                            result.Add((int)dr["ObjectId"]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ((ExternalConnectionProtocolServicePortGroupListLink)context.Instance).Parent.DisplayProvider.DisplayError(e);
            }

            // This is also returned after an error. The list then holds whatever it had when the
            // exception was raised.
            return result;
        }
    }
}
