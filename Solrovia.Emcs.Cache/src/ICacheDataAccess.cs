/*
 * Contract for listing a controller's port connections as a data table.
 */
using System.Data;

namespace Solrovia.Emcs.Cache
{
    internal interface ICacheDataAccess
    {
        DataTable ListControllerPortConnections(int siteNodeId, int controllerLogicalId);
    }
}
