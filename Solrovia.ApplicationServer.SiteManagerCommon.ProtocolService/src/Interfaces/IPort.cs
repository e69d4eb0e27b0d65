using System;
using System.Collections.ObjectModel;
using System.Data;
using Solrovia.ApplicationServer.Common.TimeScheduling;
using Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Server;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
	/// Define interface which the port has to implement to be able to communicat with Controller.
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IPort
	{
		/// <summary>
		/// Gets or sets the controller for the port.
		/// </summary>
		/// <value>The controller.</value>
		[System.ComponentModel.Browsable(false)]
		IProtocolServiceController Controller { get; set; }

		/// <summary>
		/// Gets or sets the port id.
		/// </summary>
		/// <value>The port id.</value>
		[System.ComponentModel.Browsable(false)]
		int PortId { get; set; }

		/// <summary>
		/// Gets or sets the solrovia object owner id.
		/// </summary>
		/// <value>The solrovia object owner id.</value>
		[System.ComponentModel.Browsable(false)]
		long AlveVikOwnerId { get; set; }

		/// <summary>
		/// Gets or sets the solrovia object owner system id.
		/// </summary>
		/// <value>The solrovia object owner system id.</value>
		ushort AlveVikOwnerSystemId { get; set; }

		/// <summary>
		/// Gets or sets the protocol service node id.
		/// </summary>
		/// <value>The protocol service node id.</value>
		long ProtocolServiceNodeId { get; set; }

		/// <summary>
		/// Gets or sets the port group id.
		/// </summary>
		/// <value>The port group id.</value>
		int PortGroupId { get; set; }

		/// <summary>
		/// Gets or sets the logical id.
		/// </summary>
		/// <value>The logical id.</value>
		int LogicalId { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		[System.ComponentModel.Browsable(false)]
		int Version { get; set; }

		/// <summary>
		/// Gets or sets the physical protocol type for the port.
		/// </summary>
		/// <value>The type of the phsyical protocol.</value>
		PhysicalLayerProtocol PhysicalProtocol { get; set; }

		/// <summary>
		/// Gets the properties to save.
		/// </summary>
		/// <param name="propertiesToFill">The properties to fill.</param>
		void GetPropertiesToSave(DataTable propertiesToFill);
	}

    /// <summary>
    /// Not CLS-compliant because members use the unsigned and CLS-noncompliant types of this
    /// namespace.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IProtocolServiceController
	{

        #region - protocol service -

        /// <summary>
        /// The view type selects which shape of rows the returned table holds.
        /// </summary>
        DataTable GetProtocolServices(ProtocolServiceConfigViewType viewType);

        ProtocolService.ProtocolService GetProtocolService(long alveVikId);
		/// <summary>
		/// The returned long is the protocol service id after the save.
		/// </summary>
		long SaveProtocolService(ProtocolService.ProtocolService protocolService);

		/// <summary>
		/// Deletion uses the same long id that GetProtocolService takes.
		/// </summary>
		long DeleteProtocolService(long protocolServiceId);

        /// <summary>
        /// The caller passes the concrete section type to read the named section as.
        /// </summary>
        ServerConfigurationSection GetConfigurationSection(string sectionName, Type sectionType);

        /// <summary>
        /// The group numbers come back as a byte array, so each number fits in 0 to 255.
        /// </summary>
        byte[] GetPortGroupNumbers();

        #endregion

        #region - port group

        /// <summary>
        /// One row per port group of the given protocol service.
        /// </summary>
        DataTable GetProtocolServicePortGroups(long protocolServiceId);

        /// <summary>
        /// A port group is identified by both the protocol service id and the group id.
        /// </summary>
        DataTable GetPortGroupPortsWithProperties(long protocolServiceId, int portGroupId);

        PortGroup GetPortGroup(int portGroupId);

        /// <summary>
        /// The int returned by the save and delete methods below comes from the implementation; its
        /// meaning is not fixed here.
        /// </summary>
        int SavePortGroup(PortGroup portGroup);

        int DeletePortGroup(int portGroupId);

        #endregion

        #region - port -

        /// <summary>
        /// Returns the interface, so callers get whichever concrete port type is stored.
        /// </summary>
        IPort GetPort(int portId);

        /// <summary>
        /// Serial and TCP/IP port numbers come back as byte arrays, one byte each.
        /// </summary>
        byte[] GetSerialPorts();

        byte[] GetTcpIPPorts();

		/// <summary>
		/// Saves the port.
		/// </summary>
		/// <param name="port">The port.</param>
		/// <returns></returns>
		int SavePort(IPort port);

		/// <summary>
		/// Deletes the port.
		/// </summary>
		/// <param name="portId">The port id.</param>
		/// <returns></returns>
		int DeletePort(int portId);

		#endregion

		#region - external connection -

        /// <summary>
        /// Connections use int ids, unlike protocol services, which use long ids.
        /// </summary>
        ExternalConnection GetExternalConnection(int id);

        DataTable GetExternalConnections();

		/// <summary>
		/// Saves the external connection.
		/// </summary>
		/// <param name="externalConnection">The external connection.</param>
		/// <returns></returns>
		int SaveExternalConnection(ExternalConnection externalConnection);

		/// <summary>
		/// Deletes the external connection.
		/// </summary>
		/// <param name="externalConnectionId">The external connection id.</param>
		/// <returns></returns>
		int DeleteExternalConnection(int externalConnectionId);

		#endregion

        #region - communication connection -

        DataTable GetProtocolServiceConnectionSummary();

		#endregion

        #region - region -

        DataTable GetRegions();

        Region GetRegion(int regionId);

        #endregion

        #region - controller port group -

        /// <summary>
        /// Returns system ids as a table; ports carry a ushort owner system id.
        /// </summary>
        DataTable GetSystemIds();

        byte[] GetControllerPortGroups();

        ControllerPortGroup GetControllerPortGroup(int controllerPortGroupId);

        int SaveControllerPortGroup(ControllerPortGroup controllerPortGroup);

        int DeleteControllerPortGroup(int controllerPortGroupId);

        #endregion

        #region - controller port group connection -

        ControllerPortGroupConnection GetControllerPortGroupConnectionObj(int controllerPortGroupConnectionId);

        DataTable GetControllerPortGroupConnection(int controllerPortGroupConnectionId);

        DataTable GetControllerPortGroupConnections(int controllerPortGroupId);

        int SaveControllerPortGroupConnection(ControllerPortGroupConnection controllerPortGroupConnection);

        int DeleteControllerPortGroupConnection(int controllerPortGroupConnectionId);

        #endregion

        #region - getting particular configuration data -

        DataTable GetSitesByGroupRange(int rangeId);

        DataTable ListDigitalReceiverTemplates();

        DataTable GetSiteGroups();

        DataTable GetControllersOfControllerPortGroup(int controllerPortGroupId);

        /// <summary>
        /// The flags and ids together narrow the port list; siteId is a long while siteGroupId is
        /// an int.
        /// </summary>
        DataTable ListPortsForControllerPortGroup(int controllerPortGroupId, bool ofPortGroup, int siteGroupId, long siteId, string portType);

        DataTable GetSites();

        #endregion

        #region - data saving/loading-

        /// <summary>
        /// Ports listed in removedPorts are removed from the group along with the table changes
        /// being saved.
        /// </summary>
        void SavePortsControllerPortGroup(int controllerPortGroupId, DataTable dataTable, Collection<int> removedPorts);

        /// <summary>
        /// Site numbers are long values, matching the siteId parameter above.
        /// </summary>
        void UpdateControllerConnections(long[] siteNumbers);

        #endregion
    }
}
