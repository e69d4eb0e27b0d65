/*
 * Supplies property-grid conversion and editing for enum-valued properties, and the CODE_ANALYSIS
 * symbol keeps the SuppressMessage attributes below in the build. The hardware type converter
 * rebuilds a fixed list of localized names mapped to hardware types each time the grid asks for
 * standard values. The checked-list-box editor turns a flags enum into a DataTable with one row
 * per member, checks the rows whose bits are set in the current value, shows them in a drop-down
 * and ORs the checked Ids back into a value. The string converter renders the same value as a
 * comma-separated list of localized names, using the same resource key pattern as the editor so
 * both show the same labels.
 */
#define CODE_ANALYSIS

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms.Design;
using Solrovia.ResourceManagement;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Attributes;
using Solrovia.Diagnostics;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
#pragma warning disable 1591

    // HardwareType converter - return specific list of types.
    public class HardwareType8003Converter : GenericEnumConverter<HardwareType>
    {
        public HardwareType8003Converter(Type type) : base(type) { }

        /// <summary>
        /// Builds the drop-down from seventeen hardware types, each labelled by a resource string
        /// whose key is the prefix plus that type's device class name.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection values = null;

            try
            {
                // The inherited List is cleared first so repeated calls do not pile up entries
                // from earlier calls.
                List.Clear();
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia1064Cri)), HardwareType.Solrovia1064Cri);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia1064IO)), HardwareType.Solrovia1064IO);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia1068)), HardwareType.Solrovia1068);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia1076Cri)), HardwareType.Solrovia1076Cri);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia1076IO)), HardwareType.Solrovia1076IO);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8003)), HardwareType.Solrovia8003);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia1062)), HardwareType.Solrovia1062);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8201)), HardwareType.Solrovia8201);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8203O)), HardwareType.Solrovia8203O);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8204I)), HardwareType.Solrovia8204I);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8205)), HardwareType.Solrovia8205);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8207)), HardwareType.Solrovia8207);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.SolroviaSart)), HardwareType.SolroviaSart);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8209)), HardwareType.Solrovia8209);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8303)), HardwareType.Solrovia8303);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8501)), HardwareType.Solrovia8501);
                List.Add(ResourceManager.GetString("ObjectExplorerGeneral_" + CommonUtilities.HardwareTypeToDeviceClassName(HardwareType.Solrovia8502)), HardwareType.Solrovia8502);

                // The grid receives the hardware type values, not the display strings that key
                // them.
                values = new StandardValuesCollection((ICollection)List.Values);
            }
            catch (Exception ex)
            {
                // On failure values stays null, and the error is shown only when a context exists,
                // whose Instance must then be an IPropertyObject.
                if (context != null)
                {
                    IPropertyObject PropertyObject = (IPropertyObject)context.Instance;
                    PropertyObject.DisplayProvider.DisplayError(ex);
                }
            }

            return values;
        }
	}

    // Generic Enum Checkedlistbox Editor for use with normal .NET enums.
    public class GenericEnumCheckedListBoxEditor<T> : UITypeEditor where T : struct
    {
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public GenericEnumCheckedListBoxEditor() : base() { }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the grid show an arrow button that calls EditValue.
            return UITypeEditorEditStyle.DropDown;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The cast runs outside the try, so a value that is not a T throws to the caller
            // instead of reaching the error display.
            T ret = (T)value;
            try
            {

                // When the instance is not a node container, the incoming value is returned
                // unchanged.
                AlveVikGenericNodeContainer node = context.Instance as AlveVikGenericNodeContainer;
                if (node != null)
                {
                    // Setup control.
                    DataTable table = createTable();

                    // Pack enums into values
                    createItemList(table);

                    // Checks must be set after every row exists, because rows are looked up by Id.
                    setItemValue(table, ret);

                    // Display checkedlist box.
                    node.ParentObject.SelectionListForDropDown.DisplayCheckedListBox(provider, table);

                    // Extract what has been selected
                    ret = itemsSelected(table);
                }
            }
            catch (Exception ex)
            {
                // The handler casts context.Instance directly, so it assumes a node container even
                // when that test failed.
                AlveVikGenericNodeContainer node = (AlveVikGenericNodeContainer)context.Instance;
                AlveVikGeneric PropertyObject;
                PropertyObject = node.ParentObject;
                PropertyObject.DisplayProvider.DisplayError(ex);
            }

            // If an exception occurred, ret still holds the incoming value unless the selection
            // had already been read back.
            return ret;
        }

        // Create the table
        private static DataTable createTable()
        {
            // Id holds a member's integer value, Name its localized label, and Value the check-box
            // state.
            DataTable table = new DataTable();
            table.Locale = CultureInfo.InvariantCulture;
            table.Columns.Add(new DataColumn("Id", typeof(int)));
            table.Columns.Add(new DataColumn("Name", typeof(String)));
            table.Columns.Add(new DataColumn("Value", typeof(Boolean)));
            table.AcceptChanges();

            return table;
        }

        private static void createItemList(DataTable table)
        {
            foreach (Enum i in Enum.GetValues(typeof(T)))
            {
                DataRow row = table.NewRow();
                // Converting each member to int gives the Id that later serves as its bit mask.
                row["Id"] = Convert.ToInt32(i, CultureInfo.InvariantCulture);
                // Concatenating the member gives its name, so the key is the prefix, the enum type
                // name and the member name.
                row["Name"] = ResourceManager.GetString("AlveVikGeneric_Enum_" + typeof(T).Name + "_" + i);
                row["Value"] = false;
                table.Rows.Add(row);
                table.AcceptChanges();
            }
        }

        private static void setItemValue(DataTable table, T selected)
        {          
            int sel = Convert.ToInt32(selected, CultureInfo.InvariantCulture);
            foreach (Enum i in Enum.GetValues(typeof(T))) 
            {
                int bit = Convert.ToInt32(i, CultureInfo.InvariantCulture);

                // Worked example: for a current value of 5, a member of 4 gives 5 & 4 = 4 and is
                // checked, and a member of 2 gives 0 and stays unchecked. A member whose value is
                // 0 is never checked.
                if ((sel & bit) != 0)
                {
                    // Only the first matching row is set, so when two members share a value only
                    // one of their rows is checked.
                    table.Select("Id = " + bit)[0]["Value"] = true;
                }
            }
        }

        // What items have been selected?
        // Rebuild the flags from the table
        private static T itemsSelected(DataTable table)
        {
            int val = 0;
            foreach (DataRow row in table.Rows)
            {
                // Worked example: if the rows with Id 1 and Id 4 are checked, val becomes 1 | 4 =
                // 5.
                if ((Boolean)row["Value"] == true)
                    val |= (int)row["Id"];
            }

            // Parsing the numeric string yields the combined value even when no single named
            // member equals it, such as 5.
            return (T)Enum.Parse(typeof(T), val.ToString());
        }
    }

    // Generic Enum to string converter.
    public class GenericEnumStringConverter<T> : StringConverter where T : struct
    {
        /// <summary>
        /// Returning true limits the grid to the standard values list and blocks free text.
        /// </summary>
        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                // Only an exact T going to string gets the flag rendering; every other case goes
                // to the base StringConverter. A null value throws here and ends in the catch.
                if (destinationType == typeof(string) && value.GetType() == typeof(T))
                {
                    T isflags = (T)value;

                    StringBuilder retFlags = new StringBuilder();
                    int iFlags = Convert.ToInt32(isflags, CultureInfo.InvariantCulture);

                    foreach (Enum i in Enum.GetValues(typeof(T)))
                    {
                        int o = Convert.ToInt32(i, CultureInfo.InvariantCulture);

                        // This uses the same bit test as the editor, so a member of 0 never
                        // appears in the text.
                        if ((iFlags & o) != 0)
                        {
                            retFlags.Append(ResourceManager.GetString("AlveVikGeneric_Enum_" + typeof(T).Name + "_" + i));
                            retFlags.Append(", ");
                        }
                    }
                    ret = retFlags.ToString();
                    // Worked example: with bits 1 and 4 set the builder holds "A, B, ", and
                    // removing from the last separator leaves "A, B". When no bits are set, the
                    // result is an empty string.
                    if (!string.IsNullOrEmpty(ret))
                        ret = ret.Remove(ret.LastIndexOf(", "));
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                // The handler needs context to be non-null and its Instance to be a node
                // container.
                AlveVikGenericNodeContainer node = (AlveVikGenericNodeContainer)context.Instance;
                AlveVikGeneric PropertyObject;
                PropertyObject = node.ParentObject;
                PropertyObject.DisplayProvider.DisplayError(ex);
            }

            return ret;
        }
    }

    /// <summary>
    /// Binds the checked-list-box editor to DebugLoggingSubCategory so that property can be edited
    /// by ticking members.
    /// </summary>
    public class DebugLoggingSubCategoryEditor : GenericEnumCheckedListBoxEditor<DebugLoggingSubCategory>
    {
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public DebugLoggingSubCategoryEditor() : base() { }
    }

    /// <summary>
    /// Binds the flag-to-text rendering to DebugLoggingSubCategory so the grid shows the same
    /// labels the editor offers.
    /// </summary>
    public class DebugLoggingSubCategoryStringConverter : GenericEnumStringConverter<DebugLoggingSubCategory>
    {
    }
#pragma warning restore 1591
}
