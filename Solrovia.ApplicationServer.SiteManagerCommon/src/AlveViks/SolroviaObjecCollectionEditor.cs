/*
 * Gives a property-grid drop-down editor for collection properties whose value is a
 * comma-separated list of logical ids. GetEditStyle decides from the edited instance's type
 * whether the editor is offered and, for AlveVik instances, stores the RTU hardware type in
 * rtuType. displayListboxAndUpdateValue reads rtuType later, so it relies on GetEditStyle having
 * run first on the same editor. EditValue parses the current string, fetches candidate rows for
 * the property's object type through the instance's Controller, and builds a listbox table with
 * current selections checked. displayListboxAndUpdateValue shows the list, then rebuilds the
 * string and the instance's AlveVikAreaInfo rows from the checked entries.
 */
#define CODE_ANALYSIS

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Data;
using Solrovia.Attributes;
using Solrovia.Serialization;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// SuppressMessage only has effect because CODE_ANALYSIS is defined at the top of this file.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Objec")]
    public class SolroviaObjecCollectionEditor : UITypeEditor
    {
        #region constructor

        /// <summary>
        /// The LinkDemand requires the immediate caller to hold unrestricted environment
        /// permission.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public SolroviaObjecCollectionEditor()
        {
            // Unknown until GetEditStyle records a type, so an AlveVik edited without GetEditStyle
            // having run is treated as having no checked list.
            this.rtuType = HardwareType.Unknown;
        }
        #endregion constructor

        #region private member

        /// <summary>
        /// This member is used to store the RTU hardware type that selection list should reference to.
        /// </summary>
        /// <remarks>
        /// Normally the RTU hardware type is set to "Unknown".
        /// For some special RTU (AlveVik.IdentifyRtuType), this member will be set correctly.
        /// </remarks>
        private HardwareType rtuType;
        #endregion private member

        #region override

        /// <summary>
        /// rewrite GetEditStyle, return UITypeEditorEditStyle
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // A null context, or an instance type not matched below, gets no editor button.
            UITypeEditorEditStyle editStyle = UITypeEditorEditStyle.None;
            if (context != null)
            {
                object componentType = context.Instance;
                // Instance is dereferenced without a check, so a non-null context is expected to
                // carry an instance.
                Type componentClass = componentType.GetType();

                // AreaContent always gets the drop-down and leaves rtuType unchanged.
                if (componentClass == typeof(AreaContent))
                {
                    editStyle = UITypeEditorEditStyle.DropDown;
                }
                //For Door or DoorController can set the edit type directly.
                //Because later:  IdentifyRtuType() maybe need capability info.
                //BT-1028:RTU: DVR-3 SM: Problem to display the child devices on
                //the Door Controller and Elevator Controller
                //Strengthen the processing of the case, if the DoorController or Door 
                //using to display the sub element, they need to read the capability message 
                //to recognize RTU type of the current device.Thereby solving the problem of 
                //sub device not display.
                else if (componentClass == typeof(Door) || componentClass == typeof(DoorController))
                {
                    // No editor for these two types, and rtuType is not updated, so it keeps the
                    // value set by any earlier call on this editor.
                    editStyle = UITypeEditorEditStyle.None;
                    //BT-1038:RTU: Unknown hardware type when try to configure associated devices
                    //to Readers or Keypads of the controller.Detail info for this bug:In addition
                    //to "door" or "door controller" object of data, other objects add sub devices 
                    //before the need to determine the type of their own hardware, "GetEditStyle"
                    //function has not yet identified device hardware type, leading to their 
                    //sub-device cannot be displayed.
                    if (!((AlveVik)componentType).IsRtuTypeIdentified)
                        ((AlveVik)componentType).IdentifyRtuType();
                }
                else if (componentType is AlveVik)
                {
                    //Since both ZendenexF and Solrovia1064I can capture some information after read capability message, 
                    //it is necessary to identify the RTU, then get their selection list per their variant.
                    if (!((AlveVik)componentType).IsRtuTypeIdentified)
                        ((AlveVik)componentType).IdentifyRtuType();
                    // Stored on the editor so displayListboxAndUpdateValue can choose between
                    // single and checked lists for this instance.
                    this.rtuType = ((AlveVik)componentType).RtuType;
                    // An unidentified RTU type gets no editor button, so EditValue is not offered
                    // for it.
                    if (this.rtuType == HardwareType.Unknown)
                        editStyle = UITypeEditorEditStyle.None;//This is equivalent to don't to implement UITypeEditorEditStyle
                    else
                        editStyle = UITypeEditorEditStyle.DropDown;
                }
            }
            return editStyle;
        }

        /// <summary>
        /// 重载EditValue
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns>the comma separated list of selected logical IDs</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Only one of these is set, depending on the instance type. The switch below reads
            // areaAlveVik for every property except Areas, which reads solroviaObj. A property
            // used on the other kind of instance meets a null and the exception is shown by the
            // catch.
            AlveVik solroviaObj = null;
            AreaContent areaAlveVik = null;
            OpenAlveVikType type = default(OpenAlveVikType);

            // A non-string value becomes null, which parses to an empty selection list.
            string alveVikCollectionString = value as string;
            try
            {
                //It may call this method with "AreaContent" instance.
                if (context.Instance is AreaContent)
                {
                    areaAlveVik = context.Instance as AreaContent;
                }
                //In the most of case, it called with "AlveVik" instance.
                else if (context.Instance is AlveVik)
                {
                    solroviaObj = context.Instance as AlveVik;
                }

                // Entries that are not integers make Convert.ToInt32 throw, which the catch
                // reports and the original value is returned.
                ArrayList listOfSelectedLogicalId = getListOfSelectedLogicalId(alveVikCollectionString);

                DataTable tableOfListboxData = null;

                // Each case asks the server for all objects of one OpenAlveVikType in the site and
                // turns the reply into listbox rows. An unmatched property name leaves the table
                // null and type at its default, which leads to the "no items" message.
                switch (context.PropertyDescriptor.Name)
                {
                    case "Controllers":
                        // Same request format as DeviceIdConverter: a [type, siteId] array
                        // serialized with BinaryFormatter, answered with a serialized DataTable.
                        object[] dataController = new object[] { OpenAlveVikType.Controller, areaAlveVik.SiteId };
                        byte[] returnedTableForController = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataController));
                        type = OpenAlveVikType.Controller;
                        // AreaId is passed so isAvailable can drop rows of the two area-bound RTU
                        // types that belong to another area.
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForController));
                        break;
                    case "Devices":
                        object[] dataDevice = new object[] { OpenAlveVikType.Device, areaAlveVik.SiteId };
                        byte[] returnedTableForDevice = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataDevice));
                        type = OpenAlveVikType.Device;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForDevice));
                        break;
                    case "Inputs":
                        object[] dataInput = new object[] { OpenAlveVikType.Input, areaAlveVik.SiteId };
                        byte[] returnedTableForInput = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataInput));
                        type = OpenAlveVikType.Input;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForInput));
                        break;
                    case "Outputs":
                        object[] dataOutput = new object[] { OpenAlveVikType.Output, areaAlveVik.SiteId };
                        byte[] returnedTableForOutput = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataOutput));
                        type = OpenAlveVikType.Output;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForOutput));
                        break;
                    case "DoorControllers":
                        object[] dataDoorController = new object[] { OpenAlveVikType.DoorController, areaAlveVik.SiteId };
                        byte[] returnedTableForDoorController = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataDoorController));
                        type = OpenAlveVikType.DoorController;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForDoorController));
                        break;
                    case "Readers":
                        object[] dataReader = new object[] { OpenAlveVikType.Reader, areaAlveVik.SiteId };
                        byte[] returnedTableForReader = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataReader));
                        type = OpenAlveVikType.Reader;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForReader));
                        break;
                    case "Doors":
                        object[] dataDoor = new object[] { OpenAlveVikType.Door, areaAlveVik.SiteId };
                        byte[] returnedTableForDoor = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataDoor));
                        type = OpenAlveVikType.Door;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForDoor));
                        break;
                    case "Keypads":
                        object[] dataKeypad = new object[] { OpenAlveVikType.Keypad, areaAlveVik.SiteId };
                        byte[] returnedTableForKeypad = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataKeypad));
                        type = OpenAlveVikType.Keypad;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForKeypad));
                        break;
                    case "Vaults":
                        object[] dataVault = new object[] { OpenAlveVikType.Vault, areaAlveVik.SiteId };
                        byte[] returnedTableForVault = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataVault));
                        type = OpenAlveVikType.Vault;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForVault));
                        break;
                    case "Cameras":
                        object[] dataCamera = new object[] { OpenAlveVikType.Camera, areaAlveVik.SiteId };
                        byte[] returnedTableForCamera = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataCamera));
                        type = OpenAlveVikType.Camera;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForCamera));
                        break;
                    case "AnalogInputs":
                        object[] dataAnalog = new object[] { OpenAlveVikType.AnalogInput, areaAlveVik.SiteId };
                        byte[] returnedTableForAnalog = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataAnalog));
                        type = OpenAlveVikType.AnalogInput;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForAnalog));
                        break;
                    case "ElevatorControllers":
                        object[] dataElevatorController = new object[] { OpenAlveVikType.ElevatorController, areaAlveVik.SiteId };
                        byte[] returnedTableForElevatorController = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataElevatorController));
                        type = OpenAlveVikType.ElevatorController;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForElevatorController));
                        break;
                    case "Elevators":
                        object[] dataElevator = new object[] { OpenAlveVikType.Elevator, areaAlveVik.SiteId };
                        byte[] returnedTableForElevator = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataElevator));
                        type = OpenAlveVikType.Elevator;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForElevator));
                        break;
                    case "VaultControllers":
                        object[] dataVaultController = new object[] { OpenAlveVikType.VaultController, areaAlveVik.SiteId };
                        byte[] returnedTableForVaultController = areaAlveVik.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(dataVaultController));
                        type = OpenAlveVikType.VaultController;
                        tableOfListboxData = getListboxDataTable(areaAlveVik.AreaId, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTableForVaultController));
                        break;
                    case "Areas":
                        object[] data = new object[] { OpenAlveVikType.Area, solroviaObj.SiteId };
                        byte[] returnedTable = solroviaObj.Controller.
                            GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(data));
                        type = OpenAlveVikType.Area;
                        // The object's own Id goes in the areaId slot, but getListboxDataTable
                        // skips the area check for Area, so it is not consulted.
                        tableOfListboxData = getListboxDataTable(solroviaObj.Id, type, listOfSelectedLogicalId,
                            SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(returnedTable));
                        break;
                }

                // The string is replaced only when the table has rows and a selection list was
                // shown. Otherwise it keeps its incoming value.
                displayListboxAndUpdateValue(context, provider, tableOfListboxData, ref alveVikCollectionString, type);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // On an exception the incoming string (or null) is returned, so the property keeps its
            // old value.
            return alveVikCollectionString;
        }

        #endregion

        #region private method

        /// <summary>
        /// 讲逗号隔开的ID列表转化成ArrayList
        /// </summary>
        /// <param name="objectCollectionString">逗号隔开的ID列表</param>
        /// <returns>ArrayList</returns>
        private static ArrayList getListOfSelectedLogicalId(string objectCollectionString)
        {
            // Turns "1, 3,,7" into the boxed Int32 values 1, 3 and 7. Empty entries are dropped
            // and spaces trimmed; null or empty input gives an empty list.
            ArrayList listOfSelectedLogicalId = new ArrayList();

            if (!string.IsNullOrEmpty(objectCollectionString))
            {
                // Values are boxed Int32, so the Contains check in getListboxDataTable matches
                // only when the LogicalId column also holds Int32 values.
                string[] selectedIdList = objectCollectionString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string id in selectedIdList)
                    listOfSelectedLogicalId.Add(Convert.ToInt32(id.Trim(), CultureInfo.InvariantCulture));
            }

            return listOfSelectedLogicalId;
        }

        /// <summary>
        /// 生成一张数据表
        /// </summary>
        /// <param name="areaId">area ID</param>
        /// <param name="selectionListType">对象类型</param>
        /// <param name="selectedIdList">已选择的ID列表</param>
        /// <param name="returnedDataFromDatabase">查询UI cache返回的几big table</param>
        /// <returns>数据库的table</returns>
        private static DataTable getListboxDataTable(long areaId, OpenAlveVikType selectionListType,
                                          ArrayList selectedIdList, DataTable returnedDataFromDatabase)
        {
            //Every type except Area should check the area assignment.
            bool needToCheckArea = true;

            // LogicalId and Name are shown to the user. Value holds the checked state that the
            // selection list control changes. ObjectId is the database Id later written into
            // AlveVikAreaInfo.
            DataTable tableOfListboxData = new DataTable();
            tableOfListboxData.Locale = CultureInfo.InvariantCulture;
            tableOfListboxData.Columns.Add(new DataColumn("LogicalId", typeof(Int32)));
            tableOfListboxData.Columns.Add(new DataColumn("Name", typeof(string)));
            tableOfListboxData.Columns.Add(new DataColumn("Value", typeof(bool)));
            tableOfListboxData.Columns.Add(new DataColumn("ObjectId", typeof(Int64)));
            tableOfListboxData.AcceptChanges();

            // Area lists are not filtered by area; every other type passes each row through
            // isAvailable.
            if (selectionListType == OpenAlveVikType.Area)
                needToCheckArea = false;
            // Holds the previous row's Id so consecutive rows with the same Id produce one entry.
            // For Ids 5, 5, 6 the table gets rows for 5 and 6; a repeat separated by another Id is
            // added again.
            Int64 objectId = -1;
            foreach (DataRow row in returnedDataFromDatabase.Rows)
            {
                //RTU should check whether its area in assigned to the registered area.
                if (needToCheckArea && !isAvailable(row, areaId))
                {
                    //Skip
                }
                else
                {
                    // The comparison unboxes Id, so the column must hold Int64 values.
                    if ((Int64)row["Id"] == objectId)
                    {
                        continue;
                    }
                    objectId = (Int64)row["Id"];
                    StringBuilder name = new StringBuilder();
                    name.Append(row["LogicalId"]);
                    name.Append(". ");
                    name.Append(row["ObjectName"]);

                    DataRow newRow = tableOfListboxData.NewRow();
                    newRow["ObjectId"] = row["Id"];
                    newRow["LogicalId"] = row["LogicalId"];
                    newRow["Name"] = name.ToString();

                    // A row starts checked when its logical id is in the current property string;
                    // e.g. "2,5" pre-checks LogicalId 2 and 5 only.
                    if (selectedIdList.Contains(row["LogicalId"]))
                        newRow["Value"] = true;
                    else
                        newRow["Value"] = false;

                    tableOfListboxData.Rows.Add(newRow);
                    // Each row is committed as it is added, so the table handed to the list
                    // control has no pending changes.
                    tableOfListboxData.AcceptChanges();
                }
            }

            return tableOfListboxData;
        }

        /// <summary>
        /// Check if the RTU's area is in the area container.
        /// </summary>
        /// <param name="row">The data row of the RTU</param>
        /// <param name="areaId">The ID of area container</param>
        /// <returns>ture:it is the configrtion;false:it is not the confifuration</returns>
        private static bool isAvailable(System.Data.DataRow row, long areaId)
        {
            // Uses the RtuType column when the reply has one, otherwise HardwareType. Only rows of
            // the two hardware types tested here are limited by area. Such a row is available when
            // its AreaId is DBNull or equals areaId, e.g. AreaId 4 passes for areaId 4 and AreaId
            // 9 does not. Every other type passes.
            HardwareType rtuType;
            // Enum.Parse throws on text that names no HardwareType, which ends the whole EditValue
            // call through its catch.
            if (row.Table.Columns.Contains("RtuType"))
                rtuType = (HardwareType)Enum.Parse(typeof(HardwareType), row["RtuType"].ToString());
            else
                rtuType = (HardwareType)Enum.Parse(typeof(HardwareType), row["HardwareType"].ToString());
            //[BT-1104:1057 page issue]
            if (rtuType == HardwareType.Solrovia1057
                || rtuType == HardwareType.Solrovia1058)
            {
                //STC_616095
                //This method cause exception if you change to - System.Convert.ToInt64(row["AreaId"])
                return row["AreaId"] == System.DBNull.Value || (Int64)row["AreaId"] == areaId;
            }
            else
                //If it is not a door, always return true.
                return true;
        }

        /// <summary>
        /// 弹出一个listbox让用户重新选择
        /// </summary>
        /// <param name="context">打开弹出窗口的属性</param>
        /// <param name="provider">打开弹出窗口的服务</param>
        /// <param name="tableOfListboxData">table of data</param>
        /// <param name="objectCollectionString">用户重新选择后的字符串</param>
        private void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData,
                                                  ref string objectCollectionString, OpenAlveVikType selectionListType)
        {
            //There are some setting on that tab.
            if (tableOfListboxData != null && tableOfListboxData.Rows.Count > 0)
            {
                // Stays null unless the instance is an AlveVik or AreaContent, since only those
                // branches create it.
                StringBuilder objectCollectionStringSb = null;
                if (context.Instance is AlveVik)
                {
                    AlveVik comm = context.Instance as AlveVik;

                    // For an AlveVik the association table is emptied first, so afterwards it
                    // holds only the entries checked in this edit.
                    comm.AlveVikAreaInfo.Rows.Clear();
                    comm.AlveVikAreaInfo.AcceptChanges();

                    //These RTU types and keypads use a single selection list, the others a checked list.
                    if (this.rtuType == HardwareType.Solrovia1058
                        || this.rtuType == HardwareType.Solrovia1057
                        || this.rtuType == HardwareType.Solrovia8001
                        || this.rtuType == HardwareType.Solrovia8002
                        || comm is Keypad
                        )
                        comm.SelectionListForDropDown.DisplayListBox(provider, tableOfListboxData);
                    else
                    {
                        // An Unknown RTU type returns here after AlveVikAreaInfo was already
                        // cleared, leaving the property string unchanged.
                        if (this.rtuType == HardwareType.Unknown)
                            return;
                        comm.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);
                    }
                    // The list control has now updated each row's Value, so the checked rows can
                    // be read back.
                    objectCollectionStringSb = new StringBuilder();
                    //sort by LogicalId
                    tableOfListboxData.DefaultView.Sort = "LogicalId";

                    // Walks the view sorted by LogicalId, so the string comes out ascending:
                    // checking 7, 2 and 5 yields "2,5,7".
                    foreach (DataRowView newRow in tableOfListboxData.DefaultView)
                    {
                        if ((bool)newRow["Value"])
                        {
                            if (objectCollectionStringSb.Length != 0)
                                objectCollectionStringSb.Append(",");
                            objectCollectionStringSb.Append(newRow["LogicalId"]);
                            // Adds (ObjectId, type) by column position, so AlveVikAreaInfo's first
                            // two columns must accept those values in that order.
                            comm.AlveVikAreaInfo.Rows.Add(newRow["ObjectId"], selectionListType);
                        }
                    }
                    // Commits the rebuilt association rows on the AlveVik.
                    comm.AlveVikAreaInfo.AcceptChanges();
                }
                else if (context.Instance is AreaContent)
                {
                    AreaContent comm = context.Instance as AreaContent;

                    // AreaContent always uses the checked list and does not consult rtuType.
                    comm.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);
                    objectCollectionStringSb = new StringBuilder();
                    //sort by LogicalId
                    tableOfListboxData.DefaultView.Sort = "LogicalId";

                    DataRow[] rows;
                    foreach (DataRowView newRow in tableOfListboxData.DefaultView)
                    {
                        // Finds an existing association by ObjectId (the SelectedId column) rather
                        // than by logical id. Rows are then added only when absent and removed
                        // only when present. Entries for objects not in this list are left as they
                        // are.
                        rows = comm.AlveVikAreaInfo.Select("SelectedId = "
                                                                + (newRow["ObjectId"] == null
                                                                    ? null
                                                                    : newRow["ObjectId"].ToString()));
                        // A checked row with no association adds one, and an unchecked row with
                        // one removes it. For example, unchecking LogicalId 3 deletes its
                        // SelectedId row, while a row already checked before is not duplicated.
                        if ((bool)newRow["Value"])
                        {
                            if (objectCollectionStringSb.Length != 0)
                                objectCollectionStringSb.Append(",");
                            objectCollectionStringSb.Append(newRow["LogicalId"]);
                            if (rows.Length == 0)
                                comm.AlveVikAreaInfo.Rows.Add(newRow["ObjectId"], selectionListType);
                        }
                        else
                        {
                            //Use the object id to find. not logic id.
                            if (rows.Length != 0)
                                comm.AlveVikAreaInfo.Rows.Remove(rows[0]);
                        }
                    }
                    // Commits the additions and removals on the AreaContent's table.
                    comm.AlveVikAreaInfo.AcceptChanges();
                }

                // When nothing is checked the property becomes "0", not an empty string.
                objectCollectionString = objectCollectionStringSb.Length == 0 ? "0" : objectCollectionStringSb.ToString();
            }
            else
            {
                // With no candidate rows, an info message is shown using a key built from the type
                // name, e.g. "Area_Info_NoKeypad", and the property string is left as it was.
                string message = "Area_Info_No" + Enum.GetName(typeof(OpenAlveVikType), selectionListType);
                string caption = "Area_Info_Caption";
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayInfo(message, caption);
            }
        }
        #endregion
    }
}
