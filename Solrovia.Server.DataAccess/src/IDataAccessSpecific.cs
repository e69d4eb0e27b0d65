/*
 * Declares the server's data queries, which mostly return ADO.NET DataTable or DataSet results
 * that callers read row by row, plus a few scalar lookups for ids.
 */
using System.Data;

namespace Solrovia.Server
{
    public interface IDataAccessSpecific
    {
        DataTable GetExternalConnections();
        /// <summary>
        /// A DataSet rather than a DataTable, so one call for a connection id can carry several
        /// result tables.
        /// </summary>
        DataSet GetExternalConnection(int id);
        DataTable GetAvailableSitesInOneNode(string alveVikType, long nodeId);
        DataTable GetSystemIds();
        DataTable GetBlacklistedControllers();
        DataTable GetRegion(int regionId);
        DataTable GetPortsOfOneSite(long siteId);
        DataTable GetDirectlyConnectedControllers();
        DataTable GetAreasOfOneSite(long siteId);
        DataTable GetDevicesOfOneSite(long siteId);
        DataTable GetExternalConnectionSiteRanges(Messaging.NodeType nodeType, ushort systemId, uint logicalId);

        /// <summary>
        /// Resolves a node and object pair, both given by type name and id, to the single object id
        /// used by GetAlveVikDetails.
        /// </summary>
        long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId);
        DataTable GetAlveVikDetails(long id);

        /// <summary>
        /// Returns a ushort, the same type as the systemId that GetExternalConnectionSiteRanges
        /// takes.
        /// </summary>
        ushort GetSystemIdOfProtocolService(int protocolServiceId);

        DataTable GetServerStaticInfo();
        DataSet GetServerDynamicInfo(string publication);
        /// <summary>
        /// The static and dynamic database info both come back as DataSets, so each can hold
        /// several tables.
        /// </summary>
        DataSet GetDatabaseStaticInfo();
        DataSet GetDatabaseDynamicInfo();
    }
}
