namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Security.Permissions;
    using Solrovia.ApplicationServer.Common.CommandManagement.Commands.Elevators;
    using Solrovia.Attributes;

    /// <summary>
    /// Class to provide custom editor for Elevator Display Command
    /// </summary>
    public class DisplayElevatorLevelEditor : UITypeEditor
    {
        /// <summary>
        /// Creates a new instance of the System.Drawing.Design.UITypeEditor class.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public DisplayElevatorLevelEditor()
        {
        }

        /// <summary>
        /// Converter specific function
        /// </summary>
        /// <param name="context">Context Data</param>
        /// <returns>EditStyle of the converter</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Converter specific function
        /// </summary>
        /// <param name="context">Context Data</param> 
        /// <param name="provider">IService Provider</param>
        /// <param name="value">The corresponding property</param>
        /// <returns>The edited value</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        #if CODE_ANALYSIS
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        #endif
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var objectCollectionString = value as string;
            try
            {
                var checkedItemsList = getListOfSelectedLogicalId(objectCollectionString);
                var elevatorCommand = context.Instance as ElevatorCommand;
                
                var tableOfListboxData = new System.Data.DataTable
                {
                    Locale = CultureInfo.InvariantCulture,
                    Columns =
                    {
                        new System.Data.DataColumn("LogicalId", typeof(Int32)),
                        new System.Data.DataColumn("Name", typeof(string)),
                        new System.Data.DataColumn("Value", typeof(bool))
                    }
                };

                if (elevatorCommand.ElevatorLevelNumbers != null && elevatorCommand.SelectionListForDropDown != null)
                {
                    if (elevatorCommand.ElevatorLevelNumbers.Length == 0)
                    { return null; }

                    string[] levelString = elevatorCommand.ElevatorLevelNumbers.Split(new[] { ',' });

                    foreach (string levelText in levelString)
                    {
                        var levelValue = Int32.Parse(levelText, CultureInfo.InvariantCulture);
                        tableOfListboxData.Rows.Add(levelValue, "Level " + levelValue.ToString(CultureInfo.InvariantCulture),
                                checkedItemsList.Contains(levelValue));
                    }

                    displayListboxAndUpdateValue(context, provider, tableOfListboxData, ref objectCollectionString);
                }

            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return objectCollectionString;
        }

        /// <summary>
        /// Private method to get a list of the selected logical ids
        /// from a comma separated string.
        /// </summary>
        /// <param name="displayAreasString">comma separated selected logical ids</param>
        /// <returns>list of logical ids as ints</returns>
        private static ArrayList getListOfSelectedLogicalId(string displayAreasString)
        {
            var checkedItemsList = new ArrayList();
            if (!string.IsNullOrEmpty(displayAreasString))
            {
                string[] displayAreasArray = displayAreasString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string idText in displayAreasArray)
                    checkedItemsList.Add(Convert.ToInt32(idText.Trim(), CultureInfo.InvariantCulture));
            }

            return checkedItemsList;
        }

        /// <summary>
        /// Private method to display the selected items and encapsulate the manipulation
        /// in a standard way
        /// </summary>
        /// <param name="context">Type Descriptor Context</param>
        /// <param name="provider">Service Provider</param>
        /// <param name="tableOfListboxData">List of Items in the check box</param>
        /// <param name="objectCollectionString">selected item passed by reference</param>
        private static void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, System.Data.DataTable tableOfListboxData, ref string objectCollectionString)
        {
            if (tableOfListboxData != null && tableOfListboxData.Rows.Count > 0)
            {
                System.Text.StringBuilder elevatorCollectionSelectedList = null;               
                var elevatorCommonands = context.Instance as ElevatorCommand;               
                elevatorCommonands.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);               

                elevatorCollectionSelectedList = new System.Text.StringBuilder();
                tableOfListboxData.DefaultView.Sort = "LogicalId";
                foreach (System.Data.DataRowView drv in tableOfListboxData.DefaultView)
                {
                    if ((bool)drv["Value"])
                    {
                        if (elevatorCollectionSelectedList.Length != 0)
                                elevatorCollectionSelectedList.Append(",");
                        elevatorCollectionSelectedList.Append(drv["LogicalId"]);
                    }                    
                }

                objectCollectionString = elevatorCollectionSelectedList.Length == 0 ? string.Empty : elevatorCollectionSelectedList.ToString();
            }
        }
    }
}
