using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Data;
using System.Globalization;
using System.Text;
using System.Drawing.Design;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Provides a dialog-box UI for editing the value of the Days Allowed property using a list type pop-up dialog.
	/// </summary>
	public class DaysAllowedEditor : UITypeEditor
	{
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		public DaysAllowedEditor()
		{
		}

		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		#region Item list functions

		/// <summary>
		/// Create the item collection to bind to the UI
		/// </summary>
		private static DataTable createTable()
		{

			DataTable table = new DataTable();
			// Invariant locale keeps the numeric comparison in the later Select filter independent
			// of the user's culture.
			table.Locale = CultureInfo.InvariantCulture;

			table.Columns.Add(new DataColumn("Id", typeof(int)));
			table.Columns.Add(new DataColumn("Name", typeof(string)));
			table.Columns.Add(new DataColumn("Value", typeof(bool)));
			table.AcceptChanges();

			return table;
		}

		/// <summary>
		/// Create all item skeletons and add them to the table 
		/// </summary>
		private static void createItemList(DataTable table)
		{
			string[] enumNames = Enum.GetNames(typeof(OperationDays));
			foreach (string enumName in enumNames)
			{
				OperationDays dayID = (OperationDays)Enum.Parse(typeof(OperationDays), enumName);
				// None gets no row, so an empty selection is stored as an empty string rather than
				// as None.
				if (dayID != OperationDays.None)
				{
					DataRow dataRow = table.NewRow();
					dataRow["Id"] = (int)dayID;
					dataRow["Name"] = Solrovia.ResourceManagement.ResourceManager.GetString("FixedAccess_Enum_OperationDays_" + enumName);
					dataRow["Value"] = false;
					table.Rows.Add(dataRow);
					// Each row is committed at once, so it starts Unchanged and only ticks made in
					// the dropdown differ from the loaded state.
					table.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// Set the current item from the given IsolationMode value.
		/// </summary>
		private static void setItemValue(DataTable table, string isolationMode)
		{
			if (!string.IsNullOrEmpty(isolationMode))
			{
				// RemoveEmptyEntries drops blanks from doubled or trailing commas, so
				// "Monday,,Friday," yields two names.
				string[] array = isolationMode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string day in array)
				{
					// Trim is needed because stored lists may carry spaces after commas; a name
					// that is not an OperationDays member throws here.
					OperationDays dayId = (OperationDays)Enum.Parse(typeof(OperationDays), day.Trim());
					DataRow[] dataRows = table.Select("Id = " + ((int)dayId).ToString());
					// A stored name with no row, such as None, leaves Select empty and this index
					// throws; EditValue catches it, reports it and returns the value unchanged.
					dataRows[0]["Value"] = true;
				}
			}
		}

		/// <summary>
		/// Check all the items in the table and return a string containing all the selected
		/// item names
		/// </summary>
		private static string itemsSelected(DataTable table)
		{
			string result;
			int numberSelected = 0;
			StringBuilder sb = new StringBuilder();
			// Output follows row order, not the order of the stored string, so "Friday,Monday" is
			// written back as it appears in the table.
			foreach (DataRow row in table.Rows)
			{
				if ((bool)row["Value"])
				{
					// GetName accepts the boxed int because it is the enum's underlying value,
					// turning the Id back into its member name for storage.
					sb.Append(Enum.GetName(typeof(OperationDays), row["Id"]));
					sb.Append(",");
					numberSelected++;
				}
			}
			result = sb.ToString();
			if (!string.IsNullOrEmpty(result))
			{
				// Drops only the final separator: "Monday,Friday," becomes "Monday,Friday". No
				// ticks gives an empty string, never null.
				result = result.Remove(result.LastIndexOf(","));
			}
			return result;
		}
		#endregion



		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Non-string input becomes null, and null ticks nothing in setItemValue.
			string selectedIsolationItems = value as string;

			try
			{
				FixedAccessSchedule fixedAccess = context.Instance as FixedAccessSchedule;
				if (fixedAccess != null)
				{
					// The order matters: rows must exist before saved names can tick them, and
					// ticks are read back only after the dropdown returns.
					DataTable table = createTable();
					createItemList(table);
					setItemValue(table, selectedIsolationItems);
					fixedAccess.SelectionListForDropdown.DisplayCheckedListBox(provider, table);
					selectedIsolationItems = itemsSelected(table);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);

			}
			// The caller's value is returned untouched when the instance is not a
			// FixedAccessSchedule or any step throws.
			return selectedIsolationItems;
		}
	}


	/// <summary>
	/// Provides a type-converter class for converting the DaysAllowed class.
	/// </summary>
	public class DaysAllowedConverter : System.ComponentModel.StringConverter
	{
		/// <summary>
		/// Gets whether this converter has a standard set of values.This implementation always returns true.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext instance</param>
		/// <returns>true</returns>
		public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Custom constructor for this class
		/// </summary>
		public DaysAllowedConverter()
		{
		}

		/// <summary>
		/// Convert the value according to the supplied culture and destination type.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext instance</param>
		/// <param name="culture">a CultureInfo instance.</param>
		/// <param name="value">An Object with the value being converted.</param>
		/// <param name="destinationType">The Type to convert the value to.</param>
		/// <returns>A Object that contains the result.</returns>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			string result = string.Empty;
			try
			{
				if (destinationType == typeof(System.String) &&
					value is string)
				{
					FixedAccessSchedule fixedAccessSchedule = context.Instance as FixedAccessSchedule;
					if (fixedAccessSchedule != null)
					{
						// The text comes from the instance's DaysAllowed, not from value; value
						// only has to be a string to take this branch.
						if (!string.IsNullOrEmpty(fixedAccessSchedule.DaysAllowed))
						{
							string[] days = fixedAccessSchedule.DaysAllowed.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							StringBuilder stringBuilder = new StringBuilder();

							foreach (string day in days)
							{
								// Localized names are joined with ", " for display, while the
								// stored form keeps bare enum names joined with ",".
								stringBuilder.Append(Solrovia.ResourceManagement.ResourceManager.GetString("FixedAccess_Enum_OperationDays_" + day.Trim()));
								stringBuilder.Append(", ");
							}
							result = stringBuilder.ToString();
							if (!string.IsNullOrEmpty(result))
								result = result.Remove(result.LastIndexOf(", "));
						}
					}
				}
				else
				{
					// Other conversions use the StringConverter behaviour; a non-string result
					// makes this cast throw into the catch below.
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);

			}
			// An error or a missing FixedAccessSchedule yields an empty string.
			return result;
		}
	}


	/// <summary>
	/// Provides a dialog-box UI for editing the value of the Area Mode property using a list type pop-up dialog.
	/// </summary>
	public class PointsIsolatedEditor : UITypeEditor
	{
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		public PointsIsolatedEditor()
		{
		}

		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		#region Item list functions

		/// <summary>
		/// Create the item collection to bind to the UI
		/// </summary>
		private static DataTable createTable()
		{

			DataTable table = new DataTable();
			table.Locale = CultureInfo.InvariantCulture;

			table.Columns.Add(new DataColumn("Id", typeof(int)));
			table.Columns.Add(new DataColumn("Name", typeof(string)));
			table.Columns.Add(new DataColumn("Value", typeof(bool)));
			table.AcceptChanges();

			return table;
		}

		/// <summary>
		/// Create all item skeletons and add them to the table 
		/// </summary>
		private static void createItemList(DataTable table)
		{
			string[] enumNames = Enum.GetNames(typeof(ConfigurationAreaModes));
			foreach (string enumName in enumNames)
			{
				ConfigurationAreaModes modeID = (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), enumName);
				// Both None and all are left out, so neither can be ticked or saved; a stored all
				// has no row and fails like an unknown mode.
				if ((modeID != ConfigurationAreaModes.None) && (modeID != ConfigurationAreaModes.All))
				{
					DataRow dataRow = table.NewRow();
					dataRow["Id"] = (int)modeID;
					dataRow["Name"] = Solrovia.ResourceManagement.ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_" + enumName);
					dataRow["Value"] = false;
					table.Rows.Add(dataRow);
					table.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// Set the current item from the given ConfigurationMode value.
		/// </summary>
		private static void setItemValue(DataTable table, string configurationMode)
		{
			if (!string.IsNullOrEmpty(configurationMode))
			{
				string[] array = configurationMode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string configArea in array)
				{
					// Trim is needed because stored lists may carry spaces after commas; a name
					// that is not a ConfigurationAreaModes member throws here.
					ConfigurationAreaModes configAreaID = (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), configArea.Trim());
					DataRow[] dataRows = table.Select("Id = " + ((int)configAreaID).ToString());
					dataRows[0]["Value"] = true;
				}
			}
		}

		/// <summary>
		/// Check all the items in the table and return a string containing all the selected
		/// item names
		/// </summary>
		private static string itemsSelected(DataTable table)
		{
			string result;
			int numberSelected = 0;
			StringBuilder sb = new StringBuilder();
			foreach (DataRow row in table.Rows)
			{
				if ((bool)row["Value"])
				{
					sb.Append(Enum.GetName(typeof(ConfigurationAreaModes), row["Id"]));
					sb.Append(",");
					numberSelected++;
				}
			}
			result = sb.ToString();
			if (!string.IsNullOrEmpty(result))
			{
				// "ModeA,ModeB," becomes "ModeA,ModeB"; no ticks gives an empty string.
				result = result.Remove(result.LastIndexOf(","));
			}
			return result;
		}
		#endregion



		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			string selectedIsolationItems = value as string;

			try
			{
				ServiceAccessHours serviceAccess = context.Instance as ServiceAccessHours;
				if (serviceAccess != null)
				{
					DataTable table = createTable();
					createItemList(table);
					setItemValue(table, selectedIsolationItems);
					serviceAccess.SelectionListForDropdown.DisplayCheckedListBox(provider, table);
					selectedIsolationItems = itemsSelected(table);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);

			}
			// The caller's value is returned untouched when the instance is not a
			// ServiceAccessHours or any step throws.
			return selectedIsolationItems;
		}
	}

	/// <summary>
	/// Provides a type-converter class for converting the PointsIsolatedEditor class.
	/// </summary>
	public class PointsIsolatedConverter : System.ComponentModel.StringConverter
	{
		/// <summary>
		/// Gets whether this converter has a standard set of values.This implementation always returns true.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext instance</param>
		/// <returns>true</returns>
		public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}


		/// <summary>
		/// Convert the value according to the supplied culture and destination type.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext instance</param>
		/// <param name="culture">a CultureInfo instance.</param>
		/// <param name="value">An Object with the value being converted.</param>
		/// <param name="destinationType">The Type to convert the value to.</param>
		/// <returns>A Object that contains the result.</returns>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			string result = string.Empty;
			try
			{
				if (destinationType == typeof(System.String) &&
					value is string)
				{
					ServiceAccessHours serviceAccessHours = context.Instance as ServiceAccessHours;
					if (serviceAccessHours != null)
					{
						// The text comes from the instance's PointsIsolated, not from value; value
						// only has to be a string to take this branch.
						if (!string.IsNullOrEmpty(serviceAccessHours.PointsIsolated))
						{
							string[] configurationAreas = serviceAccessHours.PointsIsolated.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

							StringBuilder stringBuilder = new StringBuilder();

							foreach (string configArea in configurationAreas)
							{
								stringBuilder.Append(Solrovia.ResourceManagement.ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_" + configArea.Trim()));
								stringBuilder.Append(", ");
							}
							result = stringBuilder.ToString();
							if (!string.IsNullOrEmpty(result))
								result = result.Remove(result.LastIndexOf(", "));

						}
					}
				}
				else
				{
					result = (string)base.ConvertTo(context, culture, value, destinationType);
				}
			}
			catch (Exception ex)
			{
				((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);

			}
			return result;
		}
	}
}
