/*
 * Declares the data-access contract for alve viks, sites, controllers, communication hardware and
 * protocol services, extending IDataAccessBasic and IDataAccessSpecific. Reads return ADO.NET
 * DataTable, DataSet or DataRow objects rather than typed models, and most updates return void.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.Server;

namespace Solrovia.ApplicationServer.DataAccess
{
	/// <summary>
	/// Marked not CLS-compliant because GetCommunicationHardwareDetail takes ushort and uint
	/// parameters, which fall outside the Common Language Specification.
	/// </summary>
	[CLSCompliant(false)]
	public interface IAlveVikDataAccess: IDataAccessBasic, IDataAccessSpecific
	{
		DataTable GetAllAlveViks();
		DataTable GetSiteAlveViks(int siteNumber);
		/// <summary>
		/// objId, nodeId and logicalId are nullable, so callers can pass no value for them.
		/// </summary>
		DataSet GetPhysicalHierarchyData(long? objId, string nodeType, long? nodeId, string alveVikType, long? logicalId);
		DataRow GetAlveVik(long id);
		object CreateAlveVik(long objectId);
		long SaveAlveVik(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik newObj);
		DataTable GetPortsOfOneSiteConnectedToController(long siteId, long parentId);
		DataSet GetCommunicationHardwareDetail(NodeType type, ushort systemId, uint logicalId);
		DataTable GetCommunicationHardware(int siteNumber);
		DataTable GetCommunicationHardware(int siteNumberFrom, int siteNumberTo);
		DataTable GetProtocolServices();
		DataTable GetSitesInRange(int siteNumberFrom, int siteNumberTo);
		void UpdateControllerPort(long controllerId, int portLogicalId, string ipAddress);
		void DecommissionController(long controllerId);
		DataSet GetProtocolServicePortConnections();
		void UpdateControllerConnections(long controllerId, ControllerConnectionCollection connections);
		void BulkUpdateAlveVikProperty(int alveVikPropertyId, ICollection<long> alveVikIds,
			OpenAlveVikType objectType, string value);
		/// <summary>
		/// Unlike the overload above, this one takes a collection of property ids, while still
		/// taking a single string value.
		/// </summary>
		void BulkUpdateAlveVikProperty(ICollection<int> alveVikPropertyIds, ICollection<long> alveVikIds,
			OpenAlveVikType objectType, string value);
		DataTable GetBulkUpdateSiteCollectionNodes(string alveVikPropertyName, OpenAlveVikType objectType);
		/// <summary>
		/// The defaults null and 0 are compiled into each caller, so changing them requires
		/// recompiling callers.
		/// </summary>
		DataTable GetBulkUpdateSiteCollectionNodes(string alveVikPropertyName, OpenAlveVikType objectType,
			string propertyPath, string hardwareTypes = null, long siteId = 0);
		void UpdateControllerFirmwareVersion(long controllerId, string activeVersion, string standbyVersion, string activeChip);

		DataTable GetPointAreasOfOneSite(int siteNo);
	}
}
