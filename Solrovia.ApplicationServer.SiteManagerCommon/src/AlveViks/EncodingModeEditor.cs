using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// editor for selecting the encoding modes in the property grid.
    /// </summary>
    #region EncodingModeEditor
    public class EncodingModeEditor : UITypeEditor 
    {
        /// <summary>
        /// Holds the enum names, not the localized text, so each row can be parsed back to a flag
        /// and its resource key built.
        /// </summary>
        private List<string> availEncodingModes;
        /// <summary>
        /// Initializes a new instance of the EncodingModeEditor class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public EncodingModeEditor()
        {
            // The order added here is the row order of the checked list shown to the user.
            availEncodingModes = new List<string>(3);
            availEncodingModes.Add(EncodingTypeModes.Dcd.ToString());
            availEncodingModes.Add(EncodingTypeModes.Cts.ToString());
            availEncodingModes.Add(EncodingTypeModes.Rts.ToString());
        }
        /// <summary>
        /// returns the edit style for the Encoding Mode values; no editing is offered for protocols with a fixed encoding
        /// </summary>
        /// <param name="context">Parent element which contains all values</param>
        /// <returns>The edit style</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // A drop-down is the default, including when there is no context or the instance is of
            // another type.
            UITypeEditorEditStyle returnValue = UITypeEditorEditStyle.DropDown;
            if(context != null)
            {
                if (context.Instance is AsynchronousDriverParameter)
                {
                    AsynchronousDriverParameter instance = context.Instance as AsynchronousDriverParameter;
                    if (instance.Protocol != null)
                    {
                        // Exact type comparison is used, so a subclass of either protocol still
                        // gets the drop-down.
                        if (instance.Protocol.GetType() == typeof(EpcpOverSerialProtocol))
                            returnValue = UITypeEditorEditStyle.None;
                        else if (instance.Protocol.GetType() == typeof(DeviceLoopProtocol))
                            returnValue = UITypeEditorEditStyle.None;
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// this method will display the selection of modes to the user so that user can select the modes and 
        /// once the user confirm the selection this will update the avaliable encoding mode value and 
        /// shows it to the user.
        /// </summary>
        /// <param name="context">parent object instance of UI Editor values</param>
        /// <param name="provider">container of Service object</param>
        /// <param name="value">UI value</param>
        /// <returns>The Editor value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int encodingModeValue = 0;
            // The value must be a boxed int; any other type throws here, outside the try, before
            // any error display.
            encodingModeValue = (int)value;

            try
            {
                ArrayList SelectedEncodingModeValue = getListOfSelectedEncodingMode(encodingModeValue);
                DataTable tableOfListboxData = null;
                tableOfListboxData = getListboxDataTable(SelectedEncodingModeValue);
                displayListboxAndUpdateValue(context, provider, tableOfListboxData, ref encodingModeValue);
                
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // If an exception occurs, the value as far as it was updated is returned and the error
            // is shown.
            return encodingModeValue;
        }

        /// <summary>
        /// this method will return the list of values of avaliable encoding modes based 
        /// on the respective input value.
        /// </summary>
        /// <param name="encodingModeValue">input value</param>
        /// <returns>the list of modes values</returns>
        private static ArrayList getListOfSelectedEncodingMode(int encodingModeValue)
        {
            // Holds EncodingTypeModes values, boxed, so Contains in getListboxDataTable compares
            // enum values.
            ArrayList SelectedEncodingModeValue = new ArrayList();
            if ((encodingModeValue & (int)EncodingTypeModes.Cts) != 0)
                SelectedEncodingModeValue.Add(EncodingTypeModes.Cts);
            if ((encodingModeValue & (int)EncodingTypeModes.Dcd) != 0)
                SelectedEncodingModeValue.Add(EncodingTypeModes.Dcd);
            if ((encodingModeValue & (int)EncodingTypeModes.Rts) != 0)
                SelectedEncodingModeValue.Add(EncodingTypeModes.Rts);

            return SelectedEncodingModeValue;
        }

        /// <summary>
        /// Builds one row per available mode, with Name holding the localized text and Value
        /// showing whether the flag is currently set.
        /// </summary>
        private DataTable getListboxDataTable(ArrayList selectedEncodingModes)
        {
            DataTable tableOfListboxData = new DataTable();

            tableOfListboxData.Locale = CultureInfo.InvariantCulture;
            DataColumn dc = new DataColumn("LogicalId", typeof(int));
            tableOfListboxData.Columns.Add(dc);
            dc = new DataColumn("Name", typeof(string));
            tableOfListboxData.Columns.Add(dc);
            dc = new DataColumn("Value", typeof(bool));
            tableOfListboxData.Columns.Add(dc);
            dc = new DataColumn("ObjectId", typeof(long));
            tableOfListboxData.Columns.Add(dc);


            // Rows are accepted as soon as they are added, so the checked list starts with no
            // pending changes.
            tableOfListboxData.AcceptChanges();

            for (int i = 0; i < availEncodingModes.Count; i++)
            {
                DataRow dr = tableOfListboxData.NewRow();
                // ObjectId and LogicalId are always 0; only Name and Value are used when the
                // result is read back.
                dr["ObjectId"] = 0;
                dr["LogicalId"] = 0;
                dr["Name"] = ResourceManager.GetString("EncodingTypeModes_Enum_" + availEncodingModes[i].ToString());
                // The enum name is parsed without case sensitivity, then boxed for comparison with
                // the selected modes.
                dr["Value"] = selectedEncodingModes.Contains(Enum.Parse(typeof(EncodingTypeModes), availEncodingModes[i],true));
                tableOfListboxData.Rows.Add(dr);
                tableOfListboxData.AcceptChanges();
            }
            return tableOfListboxData;
        }

        /// <summary>
        /// this method will display the table list box data to the user and will update the modes based on the 
        /// user choice of encoding modes.
        /// </summary>
        /// <param name="context">referance of parent object instance of UI values</param>
        /// <param name="provider"> container of service object</param>
        /// <param name="tableOfListboxData">Data tabel of List box items</param>
        /// <param name="encodingModeValue">user selected encoding mode</param>
        private static void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData, ref int encodingModeValue)
        {
            if (tableOfListboxData != null)
            {
                if (tableOfListboxData.Rows.Count > 0)
                {
                    // Only an AsynchronousDriverParameter can show the list; for any other
                    // instance the value comes back unchanged.
                    if (context.Instance is AsynchronousDriverParameter)
                    {
                        AsynchronousDriverParameter instance = context.Instance as AsynchronousDriverParameter;
                        instance.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);
                        // Each row either sets or clears its own flag, so bits outside the listed
                        // modes are left as they were.
                        foreach (DataRowView item in tableOfListboxData.DefaultView)
                        {
                            if ((bool)item["Value"])
                            {
                                // The Name cell holds localized resource text, which is mapped back
                                // to its enum value.
                                encodingModeValue = (int)getEncodingModeFromText(item["Name"].ToString()) | encodingModeValue;
                            }
                            else
                            {
                                // Clearing uses the inverted flag; for example, Cts unchecked with
                                // value 0b111 leaves only the other two bits set.
                                encodingModeValue = ~((int)getEncodingModeFromText(item["Name"].ToString())) & encodingModeValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the mode whose localized text matches the given text, or parses it as an enum name.
        /// </summary>
        private static EncodingTypeModes getEncodingModeFromText(string text)
        {
            foreach (EncodingTypeModes mode in Enum.GetValues(typeof(EncodingTypeModes)))
            {
                if (ResourceManager.GetString("EncodingTypeModes_Enum_" + mode.ToString()) == text)
                    return mode;
            }
            return (EncodingTypeModes)Enum.Parse(typeof(EncodingTypeModes), text, true);
        }
    }
    #endregion
}
