/*
 * Edits a property that stores alarm triggers as an int bit mask, using a checked drop-down list.
 * The property name picks one of three alarm enums. getListOfSelectedAlarm decodes the incoming
 * mask into enum members and records the chosen enum type in a field, and initialAvalableList
 * fills the list of member names from that type. getListboxDataTable turns the names into rows,
 * checked where the member was decoded. displayListboxAndUpdateValue shows the list and folds the
 * checks back into the mask. The two fields carry state between these steps, so the steps must run
 * in this order within one EditValue call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using System.Drawing.Design;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Implement important_alarm_filter selection drop down editor
    /// </summary>
    public class ImportantAlarmFilterEditor : UITypeEditor
    {
        /// <summary>
        /// Holds the enum member names offered in the list, rebuilt on each call from
        /// importantAlarmType.
        /// </summary>
        private List<string> availImportantAlarms;
        /// <summary>
        /// Holds the enum chosen by the last recognized property name. It persists across calls on
        /// the same editor instance.
        /// </summary>
        private Type importantAlarmType;

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public ImportantAlarmFilterEditor()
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
            int selectedAlarmValue = 0;
            // The unboxing cast sits outside the try, so a value that is not a boxed int throws to
            // the caller instead of being shown by the display provider.
            selectedAlarmValue = (int)value;

            try
            {
                string propName = context.PropertyDescriptor.Name;
                ArrayList listOfSelectedAlarms = getListOfSelectedAlarm(selectedAlarmValue, propName);

                DataTable listboxItems = null;
                listboxItems = getListboxDataTable(listOfSelectedAlarms);

                displayListboxAndUpdateValue(context, provider, listboxItems, ref selectedAlarmValue);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // If something in the try throws, the error is shown and the mask is returned with
            // whatever bits had been changed before the exception. That is the entry value when
            // the failure comes before the list is shown.
            return selectedAlarmValue;
        }

        private ArrayList getListOfSelectedAlarm(int selectedAlarmValue, string propName)
        {
            ArrayList alarms = new ArrayList();

            // Decoding here tests fixed bits, while displayListboxAndUpdateValue re-encodes with
            // each enum member's numeric value. The mask therefore round-trips only while each
            // member's value equals the bit tested for it. Example: for TriggerRtuDialStatusAlarm,
            // a mask of 0x0A sets bits 0x02 and 0x08, giving FinalSet and PinError.
            switch (propName)
            {
                case "TriggerRtuDialCardAccessAlarm":
                    importantAlarmType = typeof(ImportantCardAccessAlarms);
                    if ((selectedAlarmValue & 0x01) != 0)
                        alarms.Add(ImportantCardAccessAlarms.Duress);
                    if ((selectedAlarmValue & 0x02) != 0)
                        alarms.Add(ImportantCardAccessAlarms.Invalid);
                    if ((selectedAlarmValue & 0x04) != 0)
                        alarms.Add(ImportantCardAccessAlarms.Valid);
                    break;

                case "TriggerRtuDialInternalAlarm":
                    importantAlarmType = typeof(ImportantInternalAlarms);
                    if ((selectedAlarmValue & 0x01) != 0)
                        alarms.Add(ImportantInternalAlarms.CardAccess);
                    if ((selectedAlarmValue & 0x02) != 0)
                        alarms.Add(ImportantInternalAlarms.LateToClose);
                    if ((selectedAlarmValue & 0x04) != 0)
                        alarms.Add(ImportantInternalAlarms.Offline);
                    if ((selectedAlarmValue & 0x08) != 0)
                        alarms.Add(ImportantInternalAlarms.Tamper);
                    break;

                case "TriggerRtuDialStatusAlarm":
                    importantAlarmType = typeof(ImportantStatusAlarms);
                    if ((selectedAlarmValue & 0x01) != 0)
                        alarms.Add(ImportantStatusAlarms.Duress);
                    if ((selectedAlarmValue & 0x02) != 0)
                        alarms.Add(ImportantStatusAlarms.FinalSet);
                    if ((selectedAlarmValue & 0x04) != 0)
                        alarms.Add(ImportantStatusAlarms.ModeChange);
                    if ((selectedAlarmValue & 0x08) != 0)
                        alarms.Add(ImportantStatusAlarms.PinError);
                    if ((selectedAlarmValue & 0x10) != 0)
                        alarms.Add(ImportantStatusAlarms.SubmodeChange);
                    if ((selectedAlarmValue & 0x20) != 0)
                        alarms.Add(ImportantStatusAlarms.Warning);
                    break;

                // An unrecognized name decodes nothing. It leaves importantAlarmType as an earlier
                // call on this instance set it, or null if there was no such call.
                default:
                    break;
            }

            if (importantAlarmType != null)
                initialAvalableList();

            return alarms;
        }

        private void initialAvalableList()
        {
            availImportantAlarms = new List<string>();

            if (importantAlarmType != null)
            {
                // Enum.GetNames returns names ordered by underlying value, so RemoveAt(0) drops
                // the member with the lowest value and the list never offers it. An enum with no
                // members would make RemoveAt throw.
                availImportantAlarms.AddRange(Enum.GetNames(importantAlarmType));
                availImportantAlarms.RemoveAt(0);
            }
        }

        private DataTable getListboxDataTable(ArrayList selectedAlarms)
        {
            DataTable listboxData = new DataTable();
            listboxData.Locale = System.Globalization.CultureInfo.InvariantCulture;
            listboxData.Columns.Add(new DataColumn("LogicalId", typeof(int)));
            listboxData.Columns.Add(new DataColumn("Name", typeof(string)));
            listboxData.Columns.Add(new DataColumn("EnumName", typeof(string)));
            listboxData.Columns.Add(new DataColumn("Value", typeof(bool)));
            listboxData.Columns.Add(new DataColumn("ObjectId", typeof(long)));
            listboxData.AcceptChanges();

            for (int i = 0; i < availImportantAlarms.Count; i++)
            {
                DataRow row = listboxData.NewRow();
                row["ObjectId"] = 0;
                row["LogicalId"] = 0;
                // The display text comes from a resource key built from the type and member name,
                // such as "ImportantStatusAlarms_Enum_PinError".
                row["Name"] = ResourceManager.GetString(importantAlarmType.Name + "_Enum_" + availImportantAlarms[i]);
                row["EnumName"] = availImportantAlarms[i];
                // Enum.Parse yields a boxed enum member, and ArrayList.Contains compares with
                // Equals. A row is therefore checked exactly when getListOfSelectedAlarm added
                // that member.
                row["Value"] = selectedAlarms.Contains(Enum.Parse(importantAlarmType, availImportantAlarms[i], true));
                listboxData.Rows.Add(row);
                listboxData.AcceptChanges();
            }
            return listboxData;
        }

        private void displayListboxAndUpdateValue(ITypeDescriptorContext context, IServiceProvider provider, DataTable tableOfListboxData, ref int selectedAlarmValue)
        {
            // With no rows, or when the edited object is not a Controller, the drop-down is not
            // shown and the mask keeps its incoming value.
            if ((tableOfListboxData != null) && (tableOfListboxData.Rows.Count > 0))
            {
                if (context.Instance is Controller)
                {
                    Controller controller = context.Instance as Controller;
                    controller.SelectionListForDropDown.DisplayCheckedListBox(provider, tableOfListboxData);

                    if (importantAlarmType == typeof(ImportantCardAccessAlarms))
                    {
                        // Starting from the incoming mask, each listed member's bit is set when
                        // its row is checked and cleared when it is not. Bits of members not in
                        // the list, such as the one dropped by initialAvalableList, keep their old
                        // state. Example, with member values equal to the tested bits: 0x0A with
                        // PinError unchecked and Warning checked gives 0x0A & ~0x08 = 0x02, then
                        // 0x02 | 0x20 = 0x22.
                        foreach (DataRowView listBoxItem in tableOfListboxData.DefaultView)
                        {
                            if ((bool)listBoxItem["Value"])
                                selectedAlarmValue = selectedAlarmValue | (int)(ImportantCardAccessAlarms)Enum.Parse(importantAlarmType, listBoxItem["EnumName"].ToString(), true);
                            else
                                selectedAlarmValue = selectedAlarmValue & ~((int)(ImportantCardAccessAlarms)Enum.Parse(importantAlarmType, listBoxItem["EnumName"].ToString(), true));
                        }
                    }
                    else if (importantAlarmType == typeof(ImportantInternalAlarms))
                    {
                        foreach (DataRowView listBoxItem in tableOfListboxData.DefaultView)
                        {
                            if ((bool)listBoxItem["Value"])
                                selectedAlarmValue = selectedAlarmValue | (int)(ImportantInternalAlarms)Enum.Parse(importantAlarmType, listBoxItem["EnumName"].ToString(), true);
                            else
                                selectedAlarmValue = selectedAlarmValue & ~((int)(ImportantInternalAlarms)Enum.Parse(importantAlarmType, listBoxItem["EnumName"].ToString(), true));
                        }
                    }
                    else if (importantAlarmType == typeof(ImportantStatusAlarms))
                    {
                        foreach (DataRowView listBoxItem in tableOfListboxData.DefaultView)
                        {
                            if ((bool)listBoxItem["Value"])
                                selectedAlarmValue = selectedAlarmValue | (int)(ImportantStatusAlarms)Enum.Parse(importantAlarmType, listBoxItem["EnumName"].ToString(), true);
                            else
                                selectedAlarmValue = selectedAlarmValue & ~((int)(ImportantStatusAlarms)Enum.Parse(importantAlarmType, listBoxItem["EnumName"].ToString(), true));
                        }
                    }
                }
            }
        }
    }
}
