/*
 * Base for the device isolate and de-isolate commands: it holds the chosen isolation type and the
 * mask of allowed types, and plugs a drop-down editor and a display converter into the EventType
 * property. When the grid edits EventType, IsolationTypesEditor builds a DataTable of the allowed
 * flag members, ticks the ones already chosen, hands the table to SelectionListForDropDown, then
 * ORs the ticked rows back into one value. IsolationTypesConverter turns the same flags into a
 * comma-separated list of localized names. Setting AllowedIsolations also resets EventType, so
 * that setter must run after MultipleSelection has its final value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Text;

using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Core.Contracts;
using SolroviaAttributes = Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Devices
{
    /// <summary>
    /// DeviceBase isolate commands
    /// Purpose:  Base class for the device isolate and de-isolate commands.
    /// </summary>
    [Serializable]
    public class DeviceBaseIsolateCommand : DeviceCommand
    {
        /// <summary>
        /// Drop-down editor for EventType; its static helpers share one DataTable whose columns
        /// depend on whether a checked multi-select list or a single list is shown.
        /// </summary>
        class IsolationTypesEditor : UITypeEditor
        {
            public IsolationTypesEditor()
            {
            }

            /// <summary>
            /// Gets the editor style.
            /// </summary>
            /// <param name="context">Type descriptor context.</param>
            /// <returns>Editor style.</returns>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            /// <summary>
            /// Edit the selected isolation types.
            /// </summary>
            /// <param name="context">Type descriptor context.</param>
            /// <param name="provider">Service provider.</param>
            /// <param name="value">Value.</param>
            /// <returns>Edited value.</returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // This unboxing sits outside the try, so a null or non-enum value throws to the
                // caller instead of being reported.
                EventSourceLatchOrIsolateType result = (EventSourceLatchOrIsolateType)value;

                try
                {
                    // If the instance is not a DeviceBaseIsolateCommand the cast yields null and
                    // the incoming value is returned unchanged.
                    DeviceBaseIsolateCommand devBase = context.Instance as DeviceBaseIsolateCommand;

                    if (devBase != null)
                    {
                        // Order matters: the schema is chosen first, rows are added only for
                        // allowed types, and then rows matching the current value are ticked, so
                        // the list opens showing the present selection.
                        var table = createTable(devBase.MultipleSelection);
                        createItemList(table, devBase.AllowedIsolations, devBase.MultipleSelection);
                        setItemValue(table, result, devBase.MultipleSelection);

                        // Both display calls receive the same table; whatever they leave in its
                        // Value column is what is read back below.
                        if (devBase.MultipleSelection)
                            devBase.SelectionListForDropDown.DisplayCheckedListBox(provider, table);
                        else
                            devBase.SelectionListForDropDown.DisplayListBox(provider, table);

                        // If no row has Value true afterwards, the result is None.
                        result = itemsSelected(table, devBase.MultipleSelection);
                    }
                }
                catch (Exception ex)
                {
                    ((SolroviaAttributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                // On an exception the original value is returned, since result is only reassigned
                // after the display call, and the error goes to the instance's display provider.
                return result;
            }

            /// <summary>
            /// Checked lists key rows by Id; single lists use LogicalId plus an Int64 ObjectId,
            /// which setItemValue and itemsSelected search instead.
            /// </summary>
            private static DataTable createTable(bool createCheckedListBox)
            {
                var result = new DataTable();
                // Invariant culture keeps the filter expressions later passed to Select
                // independent of the user's locale.
                result.Locale = CultureInfo.InvariantCulture;

                if (createCheckedListBox)
                {
                    result.Columns.Add(new DataColumn("Id", typeof(int)));
                    result.Columns.Add(new DataColumn("Name", typeof(String)));
                    result.Columns.Add(new DataColumn("Value", typeof(Boolean)));
                }
                else
                {
                    result.Columns.Add(new DataColumn("LogicalId", typeof(int)));
                    result.Columns.Add(new DataColumn("Name", typeof(String)));
                    result.Columns.Add(new DataColumn("Value", typeof(Boolean)));
                    result.Columns.Add(new DataColumn("ObjectId", typeof(Int64)));
                }

                // Leaves the empty table with no pending changes before rows are added.
                result.AcceptChanges();

                return result;
            }

            private static void createItemList(DataTable table, EventSourceLatchOrIsolateType allowedIsolations, bool createCheckedListBox)
            {
                // Enum.GetValues returns members sorted by their underlying values, so rows appear
                // in that order.
                foreach (EventSourceLatchOrIsolateType value in Enum.GetValues(typeof(EventSourceLatchOrIsolateType)))
                {
                    // A member is listed when any of its bits overlaps the allowed mask, and
                    // None_NeedsUIConfiguration is never listed; a mask made of two single-bit
                    // members yields those two rows plus any composite member sharing a bit.
                    if ((allowedIsolations & value) != EventSourceLatchOrIsolateType.None &&
                        value != EventSourceLatchOrIsolateType.None_NeedsUIConfiguration)
                    {
                        DataRow row = table.NewRow();

                        if (createCheckedListBox)
                        {
                            row["Id"] = (int)value;
                            // Label text comes from the DeviceLatchOrIsolateType_Enum_ resource
                            // key plus the member name, not from the enum type's own name.
                            row["Name"] = ResourceManager.GetString("DeviceLatchOrIsolateType_Enum_" + value.ToString());
                            row["Value"] = false;
                        }
                        else
                        {
                            row["LogicalId"] = (int)value;
                            row["Name"] = ResourceManager.GetString("DeviceLatchOrIsolateType_Enum_" + value.ToString());
                            row["Value"] = false;
                            // Stored as Int64 to match the column type; itemsSelected must
                            // therefore unbox it as long before narrowing.
                            row["ObjectId"] = (long)((int)value);
                        }

                        table.Rows.Add(row);
                        // Commits after every row, so the table handed to the list box has no
                        // pending row states.
                        table.AcceptChanges();
                    }
                }
            }

            private static void setItemValue(DataTable table, EventSourceLatchOrIsolateType selectedIsolation, bool createCheckedListBox)
            {
                // None clears every tick; any other value ticks the row of each overlapping member
                // that exists in the table.
                if (selectedIsolation == EventSourceLatchOrIsolateType.None)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        row["Value"] = false;
                    }
                }
                else
                {
                    foreach (EventSourceLatchOrIsolateType value in Enum.GetValues(typeof(EventSourceLatchOrIsolateType)))
                    {
                        // Members outside the allowed list have no row, so Select returns nothing
                        // and that bit is not shown as ticked.
                        if ((selectedIsolation & value) != EventSourceLatchOrIsolateType.None &&
                            value != EventSourceLatchOrIsolateType.None_NeedsUIConfiguration)
                        {
                            if (createCheckedListBox)
                            {
                                // Filter text is built from the member's int value, for example
                                // "Id = 4" for a value of 4; only the first matching row is
                                // ticked.
                                var rows = table.Select("Id = " + (int)value);

                                if (rows.Length > 0)
                                {
                                    rows[0]["Value"] = true;
                                }
                            }
                            else
                            {
                                // Single lists are searched by ObjectId, which holds the same
                                // number as LogicalId.
                                var rows = table.Select("ObjectId = " + (int)value);

                                if (rows.Length > 0)
                                {
                                    rows[0]["Value"] = true;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Rebuilds the flag value by ORing the members of every ticked row; a table with no
            /// ticked row gives None.
            /// </summary>
            private static EventSourceLatchOrIsolateType itemsSelected(DataTable table, bool createCheckedListBox)
            {
                EventSourceLatchOrIsolateType retVal = EventSourceLatchOrIsolateType.None;

                foreach (DataRow row in table.Rows)
                {
                    if ((Boolean)row["Value"] == true)
                    {
                        // ObjectId is boxed as Int64, so it is unboxed as long and then narrowed,
                        // since a direct int unbox would throw InvalidCastException; ticked rows
                        // holding 1 and 4 give 5.
                        EventSourceLatchOrIsolateType rowValue = (EventSourceLatchOrIsolateType)(createCheckedListBox ? ((int)row["Id"]) : ((int)(Int64)row["ObjectId"]));
                        retVal |= rowValue;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Type converter for EventType; returning true from GetStandardValuesExclusive marks its
        /// list of standard values as the only allowed choices.
        /// </summary>
        public class IsolationTypesConverter : EnumConverter
        {
            public IsolationTypesConverter(Type type)
                : base(type)
            {
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                string retVal = String.Empty;

                try
                {
                    // Only string conversion of this enum is customised; every other request goes
                    // to EnumConverter.
                    if ((destinationType == typeof(string)) && (value is EventSourceLatchOrIsolateType))
                    {
                        StringBuilder construct = new StringBuilder();
                        EventSourceLatchOrIsolateType source = (EventSourceLatchOrIsolateType)value;

                        // Walks members in Enum.GetValues order and appends the localized name of
                        // each overlapping member except None_NeedsUIConfiguration, each followed
                        // by ", ".
                        foreach (EventSourceLatchOrIsolateType valueInside in Enum.GetValues(typeof(EventSourceLatchOrIsolateType)))
                        {
                            if ((source & valueInside) != EventSourceLatchOrIsolateType.None &&
                                valueInside != EventSourceLatchOrIsolateType.None_NeedsUIConfiguration)
                            {
                                construct.Append(ResourceManager.GetString("DeviceLatchOrIsolateType_Enum_" + valueInside.ToString()));
                                construct.Append(", ");
                            }
                        }

                        retVal = construct.ToString();

                        // Removes the trailing separator: names A and B build "A, B, ", and
                        // cutting at the last ", " gives "A, B"; a value with no overlapping
                        // member yields an empty string.
                        if (!String.IsNullOrEmpty(retVal))
                            retVal = retVal.Remove(retVal.LastIndexOf(", "));
                    }
                    else
                    {
                        // The base result is cast to string; if that cast or the base call throws,
                        // the catch below reports the error and the empty string is returned.
                        retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                catch (System.Exception exception)
                {
                    ((SolroviaAttributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                }

                return retVal;
            }
        }

		#region Data Members
		/// <summary>
		/// EventType starts as Spare1 until AllowedIsolations is assigned.
		/// </summary>
		EventSourceLatchOrIsolateType	eventType = EventSourceLatchOrIsolateType.Spare1;
        /// <summary>
        /// No types are allowed by default, so the editor shows an empty list until a caller
        /// supplies the mask.
        /// </summary>
        EventSourceLatchOrIsolateType allowedIsolations = EventSourceLatchOrIsolateType.None;
		#endregion

		#region Properties

        /// <summary>
        /// Editor and TypeConverter attach the nested drop-down editor and name-list converter to
        /// this property in the property grid.
        /// </summary>
        [LocDisplayName("CommandManagement_DeviceIsolate_EventType_DisplayName")]
        [LocCategory("CommandManagement_DeviceIsolate_EventType_Category")]
		[Editor(typeof(DeviceBaseIsolateCommand.IsolationTypesEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(DeviceBaseIsolateCommand.IsolationTypesConverter))] 
		public EventSourceLatchOrIsolateType EventType
		{
			get { return eventType; }
			set { eventType = value; }
		}

        /// <summary>
        /// Overrides the virtual DeviceCommand property so that each assignment also picks a
        /// matching EventType.
        /// </summary>
        [Browsable(false)]
        public override EventSourceLatchOrIsolateType AllowedIsolations
        {
            get { return allowedIsolations; }
            set 
			{ 
				allowedIsolations = value;

				// GetType() matches only the exact DeviceDeisolateCommand type, not its
				// subclasses; for it with multiple selection the whole mask becomes EventType, so
				// the editor opens with every allowed row ticked. MultipleSelection is read at
				// this moment, so it must already be set.
				if (this.GetType() == typeof(DeviceDeisolateCommand) && this.MultipleSelection)
				{
					eventType = allowedIsolations;
				}
				else
				{
					// Otherwise EventType becomes the lowest-valued member that overlaps the mask;
					// with a zero mask nothing matches and EventType keeps its previous value.
					foreach (EventSourceLatchOrIsolateType eittemp in Enum.GetValues(typeof(EventSourceLatchOrIsolateType)))
					{
						if ((allowedIsolations & eittemp) != 0)
						{
							eventType = eittemp;
							break;
						}
					}
				}
			}
        }
		#endregion

		#region Constructors
		///<summary>
		/// Default constructor for DeviceBaseIsolateCommand
		///</summary>
		public DeviceBaseIsolateCommand() {}
		#endregion
    }
}
