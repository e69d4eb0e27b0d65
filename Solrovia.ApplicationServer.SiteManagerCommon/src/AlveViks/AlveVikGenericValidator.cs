/*
 * Checks one configuration object from a site's tree against the rows the controller returns for
 * the same site. ValidateNode picks a private validator from the object's runtime type; each
 * validator fetches site tables through getAlveVikGenericsInSite, then runs limit checks and
 * duplicate checks over DataTable rows in a fixed order, stopping at the first failure and
 * returning its resource message through the out parameter. Limits come from attributes on
 * configuration types, mostly MaximumNodesAttribute entries on Device8003Configuration keyed by
 * node type. CheckUsersSetup is a separate entry point for the user rows of a site. The only
 * shared state is the read-only assembly used to turn stored class names into types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Helps validate AlveVik Generics
	/// </summary>
	public sealed class AlveVikGenericValidator
	{
		/// <summary>
		/// Assembly used to resolve the "__ClassName" text of a row into a Type. Assembly.GetType
		/// returns null for a name it does not hold, and IsAssignableFrom(null) is false, so such
		/// rows are never counted by the limit checks.
		/// </summary>
		static readonly Assembly solroviaConfigurationCommonAssembly = typeof(Area8003Configuration).Assembly;

		/// <summary>
		/// Private constructor, so the class cannot be instantiated; every member is static.
		/// </summary>
		private AlveVikGenericValidator()
		{
		}

		/// <summary>
		/// Validate an existing node
		/// </summary>
		/// <param name="container">Alvevik to validate</param>
		/// <param name="siteId">Site Id</param>
		/// <param name="databaseId">Database Id of object to validate</param>
		/// <param name="controller">Alvevik controller to get objects</param>
		/// <param name="errorMessage">Error message explains which check failed</param>
		/// <returns>true if validation succeeded</returns>
		public static bool ValidateNode(AlveVikGenericNodeContainer container, long siteId, long databaseId, IAlveVikController controller, out string errorMessage)
		{
			bool returnValue = true; 
			errorMessage = string.Empty;

			// Read before the null-controller test, so a null container fails here even in offline
			// use.
			ConfigurationBase dataObject = container.DataObject;

			// With no controller there are no site tables to compare against, so every object is
			// accepted unchecked.
			if (controller == null) // Offline usage 
            {
				return true; 
            }

			// Only the first matching test runs, so a type that passes more than one test is
			// handled by the earliest branch. A type that passes none keeps returnValue true with
			// an empty message.
			if (dataObject is Device8003Configuration)
			{
				returnValue = validateController(siteId, databaseId, controller, out errorMessage);
			}
			else if (dataObject is ExpansionCardDeviceConfigurationBase)
			{
				returnValue = validateExpansionCard(container, siteId, databaseId, controller, out errorMessage);
			}
			else if (dataObject is DeviceLoopDeviceConfigurationBase)
			{
				returnValue = validateDevice(dataObject, siteId, databaseId, controller, out errorMessage);
			}
			else if (dataObject is Area8003Configuration)
			{
				returnValue = validateArea(dataObject, siteId, controller, out errorMessage);
			}
			else if (dataObject is Reader8003LegacyWiegandConfiguration)
			{
				returnValue = validateReader(dataObject, siteId, databaseId, controller, out errorMessage);
			}
			else if (dataObject is Door8003Configuration)
			{
				returnValue = validateDoor(dataObject, siteId, controller, out errorMessage);
			}
			else if (dataObject is Input8003Configuration)
			{
				returnValue = validateInput(dataObject, siteId, databaseId, controller, out errorMessage);
			}
			else if (dataObject is Output8003Configuration)
			{
				returnValue = validateOutput(dataObject, siteId, databaseId, controller, out errorMessage);
			}
			else if (dataObject is Port8003ConfigurationBase)
			{
				returnValue = validatePort(dataObject, siteId, databaseId, controller, out errorMessage);
			}
			
			return returnValue;
		}

		/// <summary>
		/// Check if there is at least one engineering user
		/// This is done between download and online verify because we should verify if users exists.
		/// Note that only after verification the users are uploaded.		
		/// </summary>
		/// <param name="siteId">Id of site of Intruder detection</param>
		/// <param name="controller">Alvevik controller</param>
		/// <param name="error">message to show</param>
		/// <returns>False if no users is found.</returns>
		public static bool CheckUsersSetup(long siteId, IAlveVikController controller, out string error)
		{
			error = string.Empty;
			// Unlike ValidateNode there is no offline shortcut: a null controller fails here with
			// a NullReferenceException.
			Site site = (Site)controller.GetAlveVik(siteId);
			// The request is an object array of the OpenUser type and the site id, sent in
			// binary-serialized form. The reply is deserialized back into a DataTable.
			byte[] bytes = controller.GetAlveVikCollectionNodeContentDetail(new object[] { OpenAlveVikType.OpenUser, site.Id }.SerializeToByteArrayUsingBinaryFormatter());
			DataTable getOpenUserTable = bytes.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>();

			// The three tests run in order, so the most basic gap is reported: no users at all,
			// then no user whose GroupId is the engineer group, then no user outside it. The
			// method passes only with at least one engineer and one other user.
			if (getOpenUserTable.AsEnumerable().Count() == 0)
			{
				error = ResourceManager.GetString("AlveVikGeneric_Warn_NoUsersForEN");
				return false;
			}
			else if (!getOpenUserTable.AsEnumerable().Any(f => f.Field<int>("GroupId") == (int)NodeGroupType.Engineer))
			{
				error = ResourceManager.GetString("AlveVikGeneric_Warn_NoEngineerForEN");
				return false;
			}
			else if (!getOpenUserTable.AsEnumerable().Any(f => f.Field<int>("GroupId") != (int)NodeGroupType.Engineer))
			{
				error = ResourceManager.GetString("AlveVikGeneric_Warn_NoNonEngineerForEN");
				return false;
			}

			return true;
		}

		private static bool validateController(long siteId, long databaseId, IAlveVikController controller, out string errorMessage)
		{
			bool returnValue = true;
			errorMessage = string.Empty;

			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Node, controller);
			// When databaseId is 0, any Node row already in the site is enough to reject. For
			// example, a site with one controller row gets the MultipleControllers message.
			if (databaseId == 0 && devices.Rows.Count >= 1)
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_MultipleControllers");
				returnValue = false;
			}

			return returnValue;
		}

		private static bool validateDevice(
			ConfigurationBase dataObject,
			long siteId, 
			long databaseId,
			IAlveVikController controller, 
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			int numberOfDevices = 0;

			Type deviceType = dataObject.GetType();

			// Only enabled devices are fetched here (limitToEnabled true), so disabled siblings do
			// not count toward the maximum.
			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Device, controller, true);


			ConfigurationBase device = dataObject as ConfigurationBase;
			if (device is NodeConfiguration)
			{
				enabled = ((NodeConfiguration) device).Enabled;
			}

			// The maximum is found by matching the exact runtime type against NodeType on the
			// MaximumNodesAttribute list of Device8003Configuration. If there is no match,
			// numberOfDevices stays 0 and the limit test is skipped.
			IEnumerable<Attribute> maximumAttributes =
				typeof (Device8003Configuration).GetCustomAttributes(typeof (MaximumNodesAttribute));
			if (maximumAttributes.Any())
			{
				MaximumNodesAttribute maxDevices =
					maximumAttributes.Cast<MaximumNodesAttribute>().Where(a => a.NodeType == deviceType).FirstOrDefault();

				if (maxDevices != null)
				{
					numberOfDevices = maxDevices.Maximum;
				}
			}
			// The limit applies only to a new (databaseId 0), enabled object of a type with a
			// positive maximum. It counts siblings under the same ParentDeviceId. For example, a
			// maximum of 4 with four such siblings already present fails.
			if (databaseId == 0
			    && enabled
			    && numberOfDevices > 0
			    && !checkDeviceLimit(devices, databaseId, ((DeviceLoopDeviceConfigurationBase) dataObject).ParentDeviceId, deviceType, numberOfDevices))
			{
				errorMessage = string.Format(CultureInfo.InvariantCulture,
					ResourceManager.GetString("AlveVikGeneric_Error_Maximum" + deviceType.Name), numberOfDevices);
				returnValue = false;
			}
			else if (duplicateControllerDeviceLogicalAddress(dataObject as DeviceLoopDeviceConfigurationBase, siteId, controller, out errorMessage))
			{
				returnValue = false;
			}
			else if (duplicateDeviceAddress(dataObject as DeviceLoopDeviceConfigurationBase, siteId, databaseId, controller, out errorMessage))
			{
				returnValue = false;
			}

				// Only 8 keypads allowed per 8003
				// Since the keypad id is assigned when saving the DataObject we
				// check here
			else if (deviceType == typeof (Device8003KeypadConfiguration) && dataObject.Id > 8 && enabled)
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_KeypadIdExceeded");
				returnValue = false;
			}

			return returnValue;
		}

		private static bool validateExpansionCard(
			AlveVikGenericNodeContainer container,
			long siteId,
			long databaseId,
			IAlveVikController controller, 
			out string errorMessage)
		{
			ConfigurationBase dataObject = container.DataObject;
			bool returnValue = true;
			errorMessage = string.Empty;
			
			// The full device table, disabled rows included, is used for the slot limit, the
			// duplicate slot check and the parent hardware lookup.
			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Device, controller);

			// The slot limit is the Maximum of the RangeAttribute on ExpansionCardSlot, capped at
			// 4. For example, a Range maximum of 8 gives a limit of 4. With no RangeAttribute the
			// limit test is skipped.
			RangeAttribute range =
				typeof (ExpansionCardDeviceConfigurationBase).GetProperty("ExpansionCardSlot").GetCustomAttribute(
					typeof (RangeAttribute)) as RangeAttribute;

			if 
			( 
				range != null &&
				!checkDeviceLimit
				(
					devices, 
					databaseId, 
					((ExpansionCardDeviceConfigurationBase) dataObject).ParentDeviceId,
					typeof (ExpansionCardDeviceConfigurationBase), 
					range.Maximum > 4 ? 4 : range.Maximum
				)
			)
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_ExpansionSlotsExceeded");
				returnValue = false;
			}
			else if (duplicateExpanionSlot(devices, dataObject as ExpansionCardDeviceConfigurationBase, databaseId, out errorMessage))
			{
				returnValue = false;
			}
			else if (!validCardInSlot(devices, dataObject as ExpansionCardDeviceConfigurationBase, siteId, databaseId, controller, out errorMessage))
			{
				returnValue = false;
			}
			else if (!validSartChildNodesToCreate(container, databaseId, out errorMessage))
			{
				returnValue = false;
			}

			return returnValue;
		}

		private static bool validateReader(
			ConfigurationBase dataObject,
			long siteId,
			long databaseId,
			IAlveVikController controller,
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			errorMessage = string.Empty;
			
			Type nodeType = dataObject.GetType();

			// Two tables are fetched: the full one for the point-number duplicate check, and an
			// enabled-only one for the count limit. The same pattern is used for inputs, outputs
			// and ports.
			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Reader, controller);
			DataTable newObjectCollection = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Reader, controller, true);
			
			Reader8003LegacyWiegandConfiguration readerConfiguration = dataObject as Reader8003LegacyWiegandConfiguration;

			if (dataObject is NodeConfiguration)
			{
				enabled = (((NodeConfiguration) dataObject).Enabled);
			}

			// A disabled reader skips the limit but is still checked for a duplicate point number
			// on its parent.
			if (enabled && !checkNodeLimit(dataObject.Id, nodeType, newObjectCollection, out errorMessage))
			{
				returnValue = false;
			}
			else if (duplicatePointNumberOnReader(devices, readerConfiguration, databaseId, out errorMessage))
			{
				returnValue = false;
			}

			return returnValue;
		}

		private static bool validateDoor(
			ConfigurationBase dataObject,
			long siteId,
			IAlveVikController controller,
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			errorMessage = string.Empty;

			Type nodeType = dataObject.GetType();

			// Doors have only the count limit. A disabled door is accepted without any check
			// against the site.
			DataTable newObjectCollection = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Door, controller, true);

			if (dataObject is NodeConfiguration)
			{
				enabled = ((NodeConfiguration) dataObject).Enabled;
			}

			if (enabled && !checkNodeLimit(dataObject.Id, nodeType, newObjectCollection, out errorMessage))
			{
				returnValue = false;
			}

			return returnValue;
		}

		private static bool validateInput(
			ConfigurationBase dataObject,
			long siteId,
			long databaseId,
			IAlveVikController controller, 
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			errorMessage = string.Empty;
			
			Type nodeType = dataObject.GetType();

			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Input, controller);
			DataTable newObjectCollection= getAlveVikGenericsInSite(siteId, OpenAlveVikType.Input, controller, true);

			Input8003Configuration input = dataObject as Input8003Configuration;

			if (dataObject is NodeConfiguration)
			{
				enabled = ((NodeConfiguration)dataObject).Enabled;
			}

			// Same order as for readers: the limit on enabled objects only, then the duplicate
			// PointNumberOnParent check among inputs with the same parent.
			if (enabled && !checkNodeLimit(dataObject.Id, nodeType, newObjectCollection, out errorMessage))
			{
				returnValue = false;
			}
			else if (duplicatePointNumberOnInput(devices, input, databaseId, out errorMessage))
			{
				returnValue = false;
			}

			return returnValue;
		}

		private static bool validateOutput(
			ConfigurationBase dataObject,
			long siteId,
			long databaseId,
			IAlveVikController controller,
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			errorMessage = string.Empty;

			Type nodeType = dataObject.GetType();

			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Output, controller);
			DataTable newObjectCollection = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Output, controller, true);

			Output8003Configuration output = dataObject as Output8003Configuration;

			if (dataObject is NodeConfiguration)
			{
				enabled = ((NodeConfiguration) dataObject).Enabled;
			}

			// Same order as for readers: the limit on enabled objects only, then the duplicate
			// PointNumberOnParent check among outputs with the same parent.
			if (enabled && !checkNodeLimit(dataObject.Id, nodeType, newObjectCollection, out errorMessage))
			{
				returnValue = false;
			}
			else if (duplicatePointNumberOnOutput(devices, output, databaseId, out errorMessage))
			{
				returnValue = false;
			}
			return returnValue;
		}

		private static bool validatePort(
			ConfigurationBase dataObject,
			long siteId,
			long databaseId,
			IAlveVikController controller,
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			errorMessage = string.Empty;

			Type nodeType = dataObject.GetType();

			DataTable ports = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Port, controller);
			DataTable newObjectCollection = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Port, controller, true);

			Port8003ConfigurationBase port = dataObject as Port8003ConfigurationBase;

			if (dataObject is NodeConfiguration)
			{
				enabled = ((NodeConfiguration) dataObject).Enabled;
			}

			// The port limit is applied only to a new, enabled port. Then an unset
			// PortNumberOnParent is rejected before the duplicate test. The duplicate test uses
			// duplicateValue, so it compares against every port in the site rather than only ports
			// with the same parent.
			if (databaseId == 0 && enabled && !checkPortLimit(nodeType, newObjectCollection, out errorMessage))
			{
				returnValue = false;
			}
			else if (port.PortNumberOnParent == Solrovia8003PhysicalPort.Undefined)
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_PointNumberOnParentNotSet");
				returnValue = false;
			}
			else if (duplicatePointNumberOnPort(ports, port, databaseId, out errorMessage))
			{
				returnValue = false;
			}
			else if (dataObject is Port8003IPPortConfiguration && !checkIpAdress(port as Port8003IPPortConfiguration, out errorMessage))
			{
				returnValue = false;
			}
			
			return returnValue;
		}

		private static bool validateArea(
			ConfigurationBase dataObject,
			long siteId,
			IAlveVikController controller,
			out string errorMessage)
		{
			bool returnValue = true;
			bool enabled = true;
			errorMessage = string.Empty;

			Type nodeType = dataObject.GetType();
			DataTable newObjectCollection = getAlveVikGenericsInSite(siteId, OpenAlveVikType.IntruderArea, controller, true);
			
			Area8003Configuration area = dataObject as Area8003Configuration;

			// The enabled flag comes from Area8003Configuration itself. A non-area object keeps
			// the default of true.
			if (area != null)
			{
				enabled = area.Enabled;
			}
			
			// Check if area is enabled
			if (enabled && !checkNodeLimit(dataObject.Id, nodeType, newObjectCollection, out errorMessage))
			{
				returnValue = false;
			}

			return returnValue;
		}

		private static DataTable getAlveVikGenericsInSite(
			long siteId, 
			OpenAlveVikType type, 
			IAlveVikController controller,
			bool limitToEnabled = false)
		{
			// The request is an object array of the type, site id and limitToEnabled, sent in
			// binary-serialized form. The deserialized table is copied with DataTable.Copy, so
			// callers get their own table.
			byte[] bytes = controller.GetAlveVikGenericsInSite(new object[] { type, siteId, limitToEnabled }.SerializeToByteArrayUsingBinaryFormatter());
			return bytes.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();
		}
		
		private static bool checkDeviceLimit(
			DataTable table, 
			long databaseId, 
			int parentDeviceId, 
			Type deviceType, 
			int limit)
		{
			int numberOfDevices = 0;
			// Only a new object (databaseId 0) is counted. Otherwise the count stays 0 and the
			// check passes whenever limit is positive.
			if (databaseId == 0)
			{
				// Counts rows with the same ParentDeviceId whose stored class resolves to
				// deviceType or a type derived from it. The result is true while the count is
				// below the limit; for example, 3 siblings with a limit of 4 passes, and 4 fails.
				foreach (DataRow row in table.AsEnumerable().Where(f => f.Field<int>("ParentDeviceId") == parentDeviceId))
				{
					string className = (string) row["__ClassName"];
					Type type = solroviaConfigurationCommonAssembly.GetType(className);
					if (deviceType.IsAssignableFrom(type))
						numberOfDevices++;
				}
			}
			return numberOfDevices < limit;
		}

		// To be used to restrict number of nodes in controller or devices like areas and such
		// Not to be used for compexes network limitations
		private static bool checkNodeLimit(
			int logicalId, 
			Type nodeType, 
			DataTable table, 
			out string errorMessage)
		{
			bool returnValue = true;
			errorMessage = string.Empty;

			// The maximums for every node type are read from attributes on
			// Device8003Configuration, whatever nodeType is. A type without a matching attribute
			// has no limit.
			IEnumerable<Attribute> maximumAttributes =
				typeof(Device8003Configuration).GetCustomAttributes(typeof(MaximumNodesAttribute));

			if (maximumAttributes.Any())
			{
				MaximumNodesAttribute maxDevices = maximumAttributes.Cast<MaximumNodesAttribute>()
					.Where(a => a.NodeType == nodeType).FirstOrDefault();

				if (maxDevices != null)
				{
					// Rows with the same LogicalId as the object are left out, so an existing node
					// does not count against itself. For example, with a maximum of 4 and four
					// enabled rows, an edit of one of them sees 3 and passes, while a new id sees
					// 4 and fails.
					if (table.AsEnumerable()
						.Where(f => !f.Field<int>("LogicalId").Equals(logicalId)).Count() >= maxDevices.Maximum)
					{
						errorMessage = string.Format(CultureInfo.InvariantCulture,
							ResourceManager.GetString("AlveVikGeneric_Error_Maximum" + nodeType.Name), maxDevices.Maximum);
						returnValue = false;
					}
				}
			}
			
			return returnValue;
		}

		private static bool checkPortLimit(
			Type portType, 
			DataTable table, 
			out string errorMessage)
		{
			bool returnValue = true;
			errorMessage = string.Empty;
			int numberOfPorts = 0;

			IEnumerable<Attribute> maximumAttributes =
				typeof(Device8003Configuration).GetCustomAttributes(typeof(MaximumNodesAttribute));

			if (maximumAttributes.Any())
			{
				MaximumNodesAttribute maxDevices = maximumAttributes.Cast<MaximumNodesAttribute>()
					.Where(a => a.NodeType == portType).FirstOrDefault();

				if (maxDevices != null)
				{
					// Unlike checkNodeLimit, rows are counted by class, including derived classes,
					// across the whole site rather than by LogicalId. The new port is not yet in
					// the table.
					foreach (DataRow row in table.Rows)
					{
						string className = (string) row["__ClassName"];
						Type type = solroviaConfigurationCommonAssembly.GetType(className);
						if (portType.IsAssignableFrom(type)) numberOfPorts++;
					}

					if (numberOfPorts >= maxDevices.Maximum)
					{
						errorMessage = string.Format(CultureInfo.InvariantCulture,
							ResourceManager.GetString("AlveVikGeneric_Error_Maximum" + portType.Name), maxDevices.Maximum);
						returnValue = false;
					}
				}
			}

			return returnValue;
		}

		private static bool duplicateValue(
			DataTable table,
			long databaseId,
			string propertyName,
			int propertyValue, 
			string reportError, 
			out string errorMessage)
		{
			// Reading the column as int? means a null value never equals propertyValue, so empty
			// cells are never reported as duplicates. The row whose Id equals databaseId is the
			// object itself and is skipped.
			DataRow row = table.AsEnumerable().Where(f => f.Field<long>("Id") != databaseId && f.Field<int?>(propertyName) == propertyValue)
				.FirstOrDefault();

			return checkTableForDuplicates(row, reportError, out errorMessage);
		}

		private static bool duplicateValue(
			DataTable table, 
			long databaseId, 
			string propertyName, 
			string propertyValue, 
			string reportError, 
			out string errorMessage)
		{
			// String overload. Port numbers reach it as the enum value's name text, so the stored
			// column must hold the same text to match.
			DataRow row = table.AsEnumerable()
				.Where(f => f.Field<long>("Id") != databaseId && f.Field<string>(propertyName) == propertyValue).FirstOrDefault();

			return checkTableForDuplicates(row, reportError, out errorMessage);
		}

		private static bool duplicateValueWhenSameParent(
			DataTable table, 
			int parentDeviceId, 
			long databaseId, 
			string propertyName, 
			int propertyValue, 
			string reportError, 
			out string errorMessage)
		{
			// Same as duplicateValue, but only rows under the same ParentDeviceId are compared.
			// The same point number on different parents is allowed.
			DataRow row = table.AsEnumerable()
				.Where(f => f.Field<int>("ParentDeviceId") == parentDeviceId && f.Field<long>("Id") != databaseId 
					&& f.Field<int?>(propertyName) == propertyValue)
				.FirstOrDefault();

			return checkTableForDuplicates(row, reportError, out errorMessage);
		}

		private static bool checkTableForDuplicates(
			DataRow row, 
			string reportError, 
			out string errorMessage)
		{
			// Returns true when a conflicting row exists. The message comes from
			// "AlveVikGeneric_Error_" plus reportError, with the first conflicting row's formatted
			// LogicalId and ObjectName as its argument.
			bool returnValue = false;
			errorMessage = string.Empty;
			if (row != null)
			{
				returnValue = true;
				string objectName = CommonUtilities.FormatObjectName((int) row["LogicalId"], (string) row["ObjectName"]);
				errorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_" + reportError), objectName);
			}
			return returnValue;
		}

		private static bool duplicateControllerDeviceLogicalAddress(
			DeviceLoopDeviceConfigurationBase node,
			long siteId,
			IAlveVikController controller,
			out string errorMessage)
		{
			
			// The full Node table is searched for a controller whose LogicalId equals the device's
			// Id.
			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Node, controller);
			DataRow row = devices.AsEnumerable()
				.Where(f => f.Field<int>("LogicalId") == node.Id).FirstOrDefault();

			return checkTableForDuplicates(row, "ControllerDeviceAddressDuplicated", out errorMessage);
		}

		private static bool duplicateDeviceAddress(
			DeviceLoopDeviceConfigurationBase node,
			long siteId,
			long databaseId,
			IAlveVikController controller,
			out string errorMessage)
		{
			DataTable devices = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Device, controller);
			return duplicateValue(devices, databaseId, "DeviceLoopAddress", node.DeviceLoopAddress, 
				"DeviceLoopAddressDuplicated" , out errorMessage);
		}

		private static bool duplicateExpanionSlot(
			DataTable table,
			ExpansionCardDeviceConfigurationBase node,
			long databaseId,
			out string errorMessage)
		{
			return duplicateValueWhenSameParent(table, node.ParentDeviceId, databaseId, "ExpansionCardSlot", node
				.ExpansionCardSlot, "ExpansionCardSlotDuplicated", out errorMessage);
		}

		private static bool duplicatePointNumberOnReader(
			DataTable table,
			Reader8003LegacyWiegandConfiguration node,
			long databaseId,
			out string errorMessage)
		{
			return
				duplicateValueWhenSameParent(table, node.ParentDeviceId, databaseId, "PointNumberOnParent", node.PointNumberOnParent,
					"ReaderPointNumberDuplicated", out errorMessage);
		}

		private static bool duplicatePointNumberOnInput(
			DataTable table,
			Input8003Configuration node,
			long databaseId,
			out string errorMessage)
		{
			return
				duplicateValueWhenSameParent(table, node.ParentDeviceId, databaseId, "PointNumberOnParent", node.PointNumberOnParent,
					"InputPointNumberDuplicated", out errorMessage);
		}

		private static bool duplicatePointNumberOnOutput(
			DataTable table,
			Output8003Configuration node,
			long databaseId,
			out string errorMessage)
		{
			return
				duplicateValueWhenSameParent(table, node.ParentDeviceId, databaseId, "PointNumberOnParent", node.PointNumberOnParent,
					"OutputPointNumberDuplicated", out errorMessage);
		}

		private static bool duplicatePointNumberOnPort(
			DataTable table,
			Port8003ConfigurationBase node,
			long databaseId,
			out string errorMessage)
		{
			return duplicateValue(table, databaseId, "PortNumberOnParent", node.PortNumberOnParent.ToString(), "PortPointNumberDuplicated", out errorMessage);
		}

		private static bool checkIpAdress(
			Port8003IPPortConfiguration node,
			out string errorMessage)
		{
			bool returnValue = true;
			errorMessage = string.Empty;

			if (!CommonUtilities.IsValidIPAddress(node.IPAddress))
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_InvalidIpAddress");
				returnValue = false;
			}
			else if (!CommonUtilities.IsValidIPAddress(node.SubnetMask))
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_InvalidSubnetMask");
				returnValue = false;
			}
			else if (node.DnsServer != "0.0.0.0" && !CommonUtilities.IsValidIPAddress(node.DnsServer))
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_InvalidDnsServer");
				returnValue = false;
			}
			else if (node.DefaultGateway != "0.0.0.0" && !CommonUtilities.IsValidIPAddress(node.DefaultGateway))
			{
				errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_InvalidDefaultGateway");
				returnValue = false;
			}

			return returnValue;
		}

		// Some expansion cards are not valid for specific panels and slots.
		// Any card can be added to slot 1 or 2.
		private static bool validCardInSlot(
			DataTable devices, 
			ExpansionCardDeviceConfigurationBase node, 
			long siteId,
			long databaseId,
			IAlveVikController controller, 
			out string errorMessage)
		{
			HardwareType parentHardwareType = HardwareType.Unknown;
			
			// Set before any test, so every false return below carries this message unless it is
			// replaced. When the method returns true the text also remains, and
			// validateExpansionCard's next check overwrites it.
			errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_InvalidExpansionCardInSlot");

			// The parent's HardwareType text is parsed by name. A value that is not a HardwareType
			// name makes Enum.Parse throw, and a missing or empty value leaves Unknown.
			string hardwareValue = devices.AsEnumerable().Where(f => f.Field<int>("LogicalId") == node.ParentDeviceId)
				.Select(f => f.Field<string>("HardwareType")).FirstOrDefault();
			if (!string.IsNullOrEmpty(hardwareValue))
				parentHardwareType = (HardwareType) Enum.Parse(typeof (HardwareType), hardwareValue);

			// If the hardware type is unknown it can be that the controller has not been created yet
			// so we retrieve another way
			if (parentHardwareType == HardwareType.Unknown)
			{
				// Fallback: if the parent id matches a controller row, the parent is taken to be
				// the 8003 hardware type.
				DataTable nodes = getAlveVikGenericsInSite(siteId, OpenAlveVikType.Node, controller);
				
				if (nodes.AsEnumerable().Any(f => f.Field<int>("LogicalId") == node.ParentDeviceId))
					parentHardwareType = HardwareType.Solrovia8003;
			}
			// Do not allow this expansion board to be created on an 8003
			if (node.HardwareType == Solrovia.Core.Contracts.HardwareType.Solrovia8008J && parentHardwareType == HardwareType.Solrovia8003)
				return false;

			var cardLimit = false;

			// For an 8501 parent, a ChildCountAttribute on Device8501DCConfiguration for the
			// card's exact type caps new cards under that parent. Siblings are counted as
			// Device8208ExpansionConfiguration or derived types.
			if (parentHardwareType == HardwareType.Solrovia8501)
			{
				ChildCountAttribute childCount =
					typeof (Device8501DCConfiguration).GetCustomAttributes(typeof (ChildCountAttribute), false).Cast
						<ChildCountAttribute>().Where(t => t.ChildType == node.GetType()).FirstOrDefault();

				if (childCount != null &&
					 !checkDeviceLimit(devices, databaseId, node.ParentDeviceId, typeof(Device8208ExpansionConfiguration), childCount.Count))
				{
					errorMessage = string.Format(CultureInfo.InvariantCulture,
						ResourceManager.GetString("AlveVikGeneric_Error_Maximum" + node.GetType().Name), childCount.Count);
					return false;
				}
			}

			// Any combination allowed for Slot 1 and 2
			if (node.ExpansionCardSlot == 1 || node.ExpansionCardSlot == 2)
				return true;
			else
			{
				// For slots above 2, only the listed card types are allowed on an 8003 or 8501
				// parent. Any other parent type, including Unknown, leaves cardLimit false and the
				// card is rejected.
				switch (parentHardwareType)
				{
					case HardwareType.Solrovia8003:
					    switch (node.HardwareType)
					    {
					        // Only 8008 of type A and B are compatible with an 8003
					        case Solrovia.Core.Contracts.HardwareType.Solrovia8008A:
					        case Solrovia.Core.Contracts.HardwareType.Solrovia8008B:
					            cardLimit = true;
					            break;
					    }
					    break;
                    case HardwareType.Solrovia8501:
				        switch (node.HardwareType)
				        {
				            // Only 8008 of type A, B and J are compatible with an 8501
				            case Solrovia.Core.Contracts.HardwareType.Solrovia8008A:
				            case Solrovia.Core.Contracts.HardwareType.Solrovia8008B:
				            case Solrovia.Core.Contracts.HardwareType.Solrovia8008J:
				                cardLimit = true;
				                break;
				        }
                        break;
				}
				
			}
			return cardLimit;
		}

		/// <summary>
		/// Ensure that at least the number of inputs and outputs specified are created
		/// </summary>
		/// <param name="container">Node container containing settings</param>
		/// <param name="databaseId">Database Id of object to validate</param>
		/// <param name="errorMessage">Message describing error</param>
		/// <returns>false if not valid</returns>
		private static bool validSartChildNodesToCreate(AlveVikGenericNodeContainer container, long databaseId, out string errorMessage)
		{
			bool returnValue = true;
			errorMessage = string.Empty;

			Device8208ExpansionConfiguration expansionBoard =
				container.DataObject as Device8208ExpansionConfiguration;

			// If inputs or outputs configured on an 8208 expansion board are to be autocreated
			if (expansionBoard != null && databaseId == 0 && container.AutoCreate)
			{
				// Auto-creation with zero inputs and zero outputs is rejected.
				if (container.NumberOfInputs == 0 && container.NumberOfOutputs == 0)
				{
					errorMessage = ResourceManager.GetString("AlveVikGeneric_Error_NoInputsOutputsToCreate");
					return false;
				}
				
				// Check here that the maximum allowed is not exceeded.
				List<Type> types = new List<Type> { typeof(Input8003Configuration), typeof(Output8003Configuration) };

				// The counts come from ChildCountAttribute entries declared directly on the
				// board's runtime type (inherit false). A child type with no attribute has no
				// upper bound.
				IEnumerable<ChildCountAttribute> attributes =
					expansionBoard.GetType().GetCustomAttributes(typeof (ChildCountAttribute), false).Cast<ChildCountAttribute>()
						.Where(t => types.Contains(t.ChildType));

				foreach (ChildCountAttribute attribute in attributes)
				{
					if (attribute.ChildType == typeof (Input8003Configuration))
					{
						// For example, an attribute Count of 8 with NumberOfInputs 10 fails and
						// reports 8. An equal count passes.
						if (container.NumberOfInputs > attribute.Count)
						{
							errorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_ExceedInputs"), attribute.Count);
							returnValue = false;
						}
					}
					else if (attribute.ChildType == typeof (Output8003Configuration))
					{
						if (container.NumberOfOutputs > attribute.Count)
						{
							errorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikGeneric_Error_ExceedOutputs"), attribute.Count);
							returnValue = false;
						}
					}
					// The loop stops at the first exceeded count. Attribute order from reflection
					// is not fixed, so when both counts are too high, either message may be the
					// one reported.
					if (!returnValue)
					{
						break;
					}
					
				}
			}

			return returnValue;
		}

	}
}
