using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using ProtocolService = Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService;
using Solrovia.Server;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

using ResourceManager = Solrovia.ResourceManagement.ResourceManager;
using Solrovia.Emcs.ConfigurationContracts;

namespace Solrovia.ApplicationServer.AdminDataAccess
{
    /// <summary>
    /// Marked as not CLS-compliant because public members take ushort parameters, such as systemId
    /// in SaveExternalConnection and ListPortGroupProtocolServices.
    /// </summary>
    [CLSCompliant(false)]
    public class ProtocolServiceDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Cache of port property names and their database ids, filled on first use by
        /// getPortProperties. addPropertyValue also adds newly registered names here, so the cache
        /// can grow during a save.
        /// </summary>
        Dictionary<string, int> portProperties;

        /// <summary>
        /// Default Constructor for connection to Config DB
        /// </summary>
        public ProtocolServiceDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {

        }

        /// <summary>
        /// Constructor with external transaction
        /// </summary>
        /// <param name="transaction">transaction in which the rest of these operation need to take place.</param>
        public ProtocolServiceDataAccess(SqlTransaction transaction)
            : base(transaction)
        {

        }
        #region Public methods

        public DataTable PortGroupNumbers
        {
            get
            {
                return ExecuteScriptDataSet( "dbo.GetPortGroups", 30 ).Tables[ 0 ];
            }
        }

        public DataTable SerialPorts
        {
            get
            {
                return ExecuteScriptDataSet( "dbo.GetSerialPorts", 30 ).Tables[ 0 ];
            }
        }

        public DataTable TcpIPPorts
        {
            get
            {
                return ExecuteScriptDataSet( "dbo.GetTcpIPPorts", 30 ).Tables[ 0 ];
            }
        }

        public DataTable GetPortGroupPortsWithProperties( long protocolServiceId, int portGroupId )
        {
            return ExecuteSpParamsDataSet( "dbo.GetPortGroupPortsWithProperties", protocolServiceId, portGroupId ).Tables[ 0 ];
        }

        public DataTable GetProtocolServicePortGroups( long protocolServiceId )
        {
            return ExecuteSpParamsDataSet( "dbo.GetProtocolServicePortGroups", protocolServiceId ).Tables[ 0 ];
        }

        public DataTable GetControllerPortGroupPorts( int controllerPortGroupId )
        {
            return ExecuteSpParamsDataSet( "dbo.GetControllerPortGroupPorts", controllerPortGroupId ).Tables[ 0 ];
        }

        public DataTable ListPortsForControllerPortGroup( int controllerPortGroupId, bool ofPortGroup, int siteGroupId, long siteId, string portType )
        {
            string procedure = "dbo.ListPortsForControllerPortGroup";
            // Ids below 1 and a null or empty portType are sent as NULL rather than as their raw
            // values.
            object[] values = { controllerPortGroupId, ofPortGroup, siteGroupId < 1 ? DBNull.Value : (object)siteGroupId, siteId < 1 ? DBNull.Value : (object)siteId, string.IsNullOrEmpty( portType ) ? (object)DBNull.Value : portType };
            return ExecuteSpParamsDataSet( procedure, values ).Tables[ 0 ];
        }

        /// <summary>
        /// The returned id is the one passed in. It is not read back from the database.
        /// </summary>
        public int UpdatePortsToControllerPortGroup( int controllerPortGroupId, string updatedPorts )
        {
            ExecuteSpParamsVoid( "dbo.UpdatePortsToControllerPortGroup", controllerPortGroupId, updatedPorts );
            return controllerPortGroupId;
        }

        public DataTable GetProtocolServices( bool isGroupView )
        {
            return ExecuteSpParamsDataSet( "dbo.GetProtocolServices", isGroupView ).Tables[ 0 ];
        }

        public DataTable GetControllerPortGroups()
        {
            return ExecuteScriptDataSet( "dbo.GetControllerPortGroups", 30 ).Tables[0];
        }

        public DataTable GetControllerPortGroupNodesAndChildren()
        {
            return ExecuteScriptDataSet( "dbo.GetControllerPortGroupNodesAndChildren", 30 ).Tables[0];
        }

        public long DeleteProtocolService( long protocolServiceId )
        {
            // Empty user names are sent as NULL here and in DeleteExternalConnection and
            // SaveProtocolService. The other deletes and saves pass the name as it is.
            string user = Thread.CurrentPrincipal.Identity.Name;
            string procedure = "dbo.DeleteProtocolService";
            object[] values = { protocolServiceId, DateTime.UtcNow, (user.Length > 0 ? user : DBNull.Value as object), Enum.GetName( typeof(AuditActionType), AuditActionType.Deleted ), Enum.GetName( typeof(AuditSolroviaType), AuditSolroviaType.ProtocolService ) };
            ExecuteSpParamsVoid( procedure, values );
            return protocolServiceId;
        }

        /// <summary>
        /// Flattens the port's properties, maps them to property ids (registering unknown names on
        /// the way), then saves the port and its values together. Errors are written to debug
        /// output and rethrown with their original stack.
        /// </summary>
        public int SavePort( IPort newPort )
        {
            int resultPortId;

            try
            {
                DataTable properties = getObjectProperties( newPort );
                DataTable valuesToSave = getPropertiesToSave( properties );
                resultPortId = saveToPortTable( newPort, valuesToSave );
            }
            catch (Exception ex)
            {
                Debug.Write( ex.ToString() );
                throw;
            }
            return resultPortId;
        }

        /// <summary>
        /// Any failure, including a missing column or a parse error, is wrapped in a
        /// SolroviaException naming portId. An unrecognized protocol is not an error and returns
        /// null.
        /// </summary>
        public IPort GetPort( long portId )
        {
            IPort newPort = null;
            try
            {
                //---------------------------
                // Load Base Port Properties
                //---------------------------
                DataSet details = ExecuteSpParamsDataSet( "dbo.GetPort", portId );

                DataSet properties = ExecuteSpParamsDataSet( "dbo.GetPortPropertyValues", portId );

                //----------------------------
                // Add port specific properties
                //----------------------------
                newPort = createPortObject( details.Tables[0], properties.Tables[0] );
            }
            catch (Exception ex)
            {
                throw new Solrovia.Exceptions.SolroviaException( string.Format( CultureInfo.InvariantCulture, ResourceManager.GetString( "ProtocolServiceDataAccess_Error_CreatingPortObject" ), portId ), ex );
            }

            return newPort;
        }

        public int DeletePort( int portId )
        {
            ExecuteSpParamsVoid( "dbo.DeletePort", portId, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Deleted ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.Port ) );
            return portId;
        }

        public DataTable GetPortGroup( int portGroupId )
        {
            return ExecuteSpParamsDataSet("dbo.GetPortGroup", portGroupId).Tables[0];
        }

        public int SavePortGroup( ProtocolService.PortGroup portGroup )
        {
            try
            {
                // Null name and note are sent as empty strings. Version is sent so the procedure
                // can report VersionChanged when the row was edited since it was loaded.
                return ExecuteSpParamsT<int>( "dbo.SavePortGroup", portGroup.PortGroupId, portGroup.SystemId, portGroup.LogicalId, portGroup.ObjectName ?? string.Empty, portGroup.Note ?? string.Empty, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Created ), Enum.GetName( typeof( AuditActionType ), AuditActionType.Updated ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.PortGroup ), ((PropertyObjectBase)portGroup).Version );
            }
            catch (SqlException sqlError)
            {
                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.DuplicatePortGroup)
                {
                    string duplicateError = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicatePortGroup"), portGroup.LogicalId);
                    throw new Solrovia.Exceptions.SolroviaException(duplicateError, sqlError);
                }

                // The version and deleted cases append a hint to the server text and do not keep
                // the SqlException as the inner exception.
                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.VersionChanged)
                {
                    throw new Solrovia.Exceptions.SolroviaException(sqlError.Message + ResourceManager.GetString("ProtocolServiceDataAccess_Error_VersionError"));
                }

                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ObjectUpdated)
                {
                    throw new Solrovia.Exceptions.SolroviaException(sqlError.Message + ResourceManager.GetString("ProtocolServiceDataAccess_Error_DeletedError"));
                }
                throw new Solrovia.Exceptions.SolroviaException(sqlError.Message, sqlError);
            }
        }

        public int DeletePortGroup(int portGroupId)
        {
            try
            {
                ExecuteSpParamsVoid("dbo.DeletePortGroup", portGroupId, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.PortGroup));
            }
            catch (SqlException sqlError)
            {
                // In-use is reported with a fixed localized message. Every other SqlException is
                // rewrapped with its own text.
                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortGroupInUse)
                {
                    string duplicateError = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_DeletePortGroupInUse"));
                    throw new Solrovia.Exceptions.SolroviaException(duplicateError, sqlError);
                }
                throw new Solrovia.Exceptions.SolroviaException(sqlError.Message, sqlError);
            }
            return portGroupId;
        }

        public long SaveProtocolService( long alveVikId, string nodeType, int regionId, long nodeId, string objectName, long? parentId, int? logicalId, int version )
        {
            // -1 is only returned if the call does not assign a result. Any SqlException leaves
            // the method by throwing.
            long result = -1;

            try
            {
                // The trailing DBNull, 0 and true arguments fill the remaining positional
                // parameters of the generic SaveAlveVik procedure. The count and order must
                // match that procedure exactly.
                result = ExecuteSpParamsT<long>( "dbo.SaveAlveVik", alveVikId, nodeType, nodeId, objectName, parentId, logicalId, regionId, DBNull.Value, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name.Length > 0 ? (object)Thread.CurrentPrincipal.Identity.Name : DBNull.Value, Enum.GetName( typeof( AuditActionType ), AuditActionType.Created ), Enum.GetName( typeof( AuditActionType ), AuditActionType.Updated ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.ProtocolService ), version, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, 0, DBNull.Value, true);
            }
            catch (SqlException sqlError)
            {
                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.DuplicateEntry)
                {
                    string duplicateError = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicateProtocolService"), nodeId);
                    throw new Solrovia.Exceptions.SolroviaException(duplicateError, sqlError);
                }
                throw new Solrovia.Exceptions.SolroviaException(sqlError.Message, sqlError);
            }
            return result;
        }

        public int DeleteExternalConnection(int externalConnectionId)
        {
            string user = Thread.CurrentPrincipal.Identity.Name;
            string procedure = "dbo.DeleteExternalConnection";
            object[] values = { externalConnectionId, DateTime.UtcNow, (user.Length > 0 ? user : DBNull.Value as object), Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.ExternalConnection) };

            ExecuteSpParamsVoid(procedure, values);
            return externalConnectionId;
        }

        public int SaveExternalConnection( int externalApplicationId, ushort systemId, int logicalId, string description, string externalConnectionType, bool enabled, string connectionType, bool sendCommands, bool receiveEvents,
            string criticalLevel, int queueSize, int upperQueueThreshold, int lowerQueueThreshold, string subsystemTag, int subsystemPriority,
            int customSubscriptionTemplateId, object defaultStationId, int version, string sites, string properties )
        {
            int numberOfRecordsModified = -1;

            try
            {
                // enabled is passed after defaultStationId, not in declaration order, to match the
                // procedure's parameter order. Empty sites or properties strings are sent as null.
                numberOfRecordsModified = ExecuteSpParamsT<int>("dbo.SaveExternalConnection", externalApplicationId, systemId, logicalId, description, externalConnectionType, connectionType,
                    sendCommands, receiveEvents, criticalLevel, queueSize, upperQueueThreshold, lowerQueueThreshold, subsystemTag, subsystemPriority,
                    customSubscriptionTemplateId, defaultStationId, enabled, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.Created),
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Updated), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.ExternalConnection), version,
                    string.IsNullOrEmpty(sites) ? null : sites, string.IsNullOrEmpty(properties) ? null : properties);
            }
            catch (SqlException sqlError)
            {
                string error;
                switch (sqlError.Number)
                {
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ExternalConnectionVersionChanged:
                        error = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ExternalApplicationDataAccess_Error_VersionIncorrect"));
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortInUse:
                        error = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortInUse"));
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.DuplicateLogicalId:
                        error = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_DuplicateLogicalId"));
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortGroupWrongType:
                        error = ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortGroupContainsDifferentConnectionTypes");
                        break;
                    // Both overload error numbers map to the same message.
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ControllerOverloaded1:
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ControllerOverloaded2:
                        error = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_SamePortGroup");
                        break;
                    default:
                        error = sqlError.Message;
                        break;
                }
                throw new Solrovia.Exceptions.SolroviaException(error, sqlError);
            }
            return numberOfRecordsModified;
        }

        public DataTable GetControllerPortGroup( int controllerPortGroupId )
        {
            return ExecuteSpParamsDataSet( "dbo.GetControllerPortGroup", controllerPortGroupId ).Tables[0];
        }

        public int SaveControllerPortGroup( ProtocolService.ControllerPortGroup controllerPortGroup )
        {
            try
            {
                // IdleDisconnectTime is sent as ticks of 100 nanoseconds each. For example, 30
                // seconds is 300,000,000.
                return ExecuteSpParamsT<int>( "dbo.SaveControllerPortGroup", controllerPortGroup.ControllerPortGroupId, controllerPortGroup.LogicalId,
                    controllerPortGroup.ObjectName ?? string.Empty, controllerPortGroup.Note ?? string.Empty, controllerPortGroup.IdleDisconnectTime.Ticks, DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Created ),
                    Enum.GetName( typeof( AuditActionType ), AuditActionType.Updated ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.ControllerPortGroup ), ((PropertyObjectBase)controllerPortGroup).Version );
            }
            catch (SqlException sqlError)
            {
                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.DuplicationControllerPortGroup)
                {
                    string duplicateError = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicateControllerPortGroup"), controllerPortGroup.LogicalId);
                    throw new Solrovia.Exceptions.SolroviaException(duplicateError, sqlError);
                }

                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ControllerPortGroupVersionChanged)
                {
                    throw new Solrovia.Exceptions.SolroviaException(sqlError.Message + ResourceManager.GetString("ProtocolServiceDataAccess_Error_VersionError"));
                }

                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ControllerPortGroupDeleted)
                {
                    throw new Solrovia.Exceptions.SolroviaException(sqlError.Message + ResourceManager.GetString("ProtocolServiceDataAccess_Error_DeletedError"));
                }
                throw new Solrovia.Exceptions.SolroviaException(sqlError.Message, sqlError);
            }
        }

        public int DeleteControllerPortGroup( int controllerPortGroupId )
        {
            ExecuteSpParamsVoid( "dbo.DeleteControllerPortGroup", controllerPortGroupId, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Deleted ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.ControllerPortGroup ) );
            return controllerPortGroupId;
        }

        public DataTable GetControllerPortGroupConnection( int controllerPortGroupConnectionId )
        {
            return ExecuteSpParamsDataSet( "dbo.GetControllerPortGroupConnection", controllerPortGroupConnectionId ).Tables[ 0 ];
        }

        public DataTable GetControllerPortGroupConnections(int controllerPortGroupId)
        {
            return ExecuteSpParamsDataSet("dbo.GetControllerPortGroupConnections", controllerPortGroupId).Tables[0];
        }

        public int SaveControllerPortGroupConnection( ProtocolService.ControllerPortGroupConnection controllerPortGroupConnection )
        {
            try
            {
                // Enums are sent by name using ToString. TimeSpans are sent as ticks.
                // UseAlternativeRouter is sent as 1 or 0, while the other flags are passed as
                // bool.
                return ExecuteSpParamsT<int>( "dbo.SaveControllerPortGroupConnection", controllerPortGroupConnection.ControllerPortGroupConnectionId, controllerPortGroupConnection.ControllerPortGroupId, controllerPortGroupConnection.ProtocolServicePortGroupId,
                                    controllerPortGroupConnection.Metric, controllerPortGroupConnection.AllowOutgoing, controllerPortGroupConnection.DeliveryType.ToString(),
                                    controllerPortGroupConnection.ResponseTimeout.Ticks, controllerPortGroupConnection.AllowIncoming, controllerPortGroupConnection.RetryTime.Ticks, controllerPortGroupConnection.HighEventsPreferred,
                                    controllerPortGroupConnection.LowEventsAllowed, controllerPortGroupConnection.LowEventsCount, controllerPortGroupConnection.DataTransferAllowed, controllerPortGroupConnection.HeartbeatTypeLogicalId,
                                    controllerPortGroupConnection.UseAlternativeRouter ? 1 : 0, controllerPortGroupConnection.OperateInDisasterMode, controllerPortGroupConnection.EnableFullDataEncryption, controllerPortGroupConnection.ProtocolType.ToString(),
                                    controllerPortGroupConnection.HashAlgorithm.ToString(), DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Created ),
                                    Enum.GetName( typeof( AuditActionType ), AuditActionType.Updated ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.ControllerPortGroupConnection ), ((PropertyObjectBase)controllerPortGroupConnection).Version );
            }
            catch (SqlException sqlError)
            {
                // Only the shared VersionChanged and ObjectUpdated numbers are translated here.
                // Any other error keeps the server text.
                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.VersionChanged)
                {
                    throw new Solrovia.Exceptions.SolroviaException(sqlError.Message + ResourceManager.GetString("ProtocolServiceDataAccess_Error_VersionError"));
                }

                if (sqlError.Number == (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ObjectUpdated)
                {
                    throw new Solrovia.Exceptions.SolroviaException(sqlError.Message + ResourceManager.GetString("ProtocolServiceDataAccess_Error_DeletedError"));
                }
                throw new Solrovia.Exceptions.SolroviaException(sqlError.Message, sqlError);
            }
        }

        public int DeleteControllerPortGroupConnection( int controllerPortGroupConnectionId )
        {
            ExecuteSpParamsVoid( "dbo.DeleteControllerPortGroupConnection", controllerPortGroupConnectionId, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Deleted ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.ControllerPortGroupConnection ) );
            return controllerPortGroupConnectionId;
        }

        public DataTable ListControllerPortConnections( int siteNodeId, int controllerLogicalId )
        {
            var ds = ExecuteSpParamsDataSet( "dbo.ListControllerPortConnections", siteNodeId, controllerLogicalId );
            return ds.Tables[0];
        }

        public DataTable ListPortGroupProtocolServices( int portGroupLogicalId, ushort systemId )
        {
            var ds = ExecuteSpParamsDataSet( "dbo.ListProtocolServicesForPortGroup", portGroupLogicalId, systemId );
            return ds.Tables[0];
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Loads the name-to-id map on first read only. Later reads return the same dictionary, so
        /// names registered through addPropertyValue stay visible to later saves on this instance.
        /// </summary>
        public Dictionary<string, int> PortProperties
        {
            get
            {
                if (portProperties == null)
                    getPortProperties();
                return portProperties;
            }
        }

        DataTable getPortPropertyTable()
        {
            return ExecuteScriptDataSet("dbo.GetPortProperties", 30).Tables[0];
        }

        /// <summary>
        /// Column 1 of each row is taken as the property name and column 0 as its id. The id must
        /// be stored as an int, or the cast throws. A name that appears twice makes Dictionary.Add
        /// throw, so the procedure must return unique names.
        /// </summary>
        void getPortProperties()
        {
            DataTable properties = getPortPropertyTable();
            portProperties = new Dictionary<string, int>( properties.Rows.Count );
            for (int i = 0; i < properties.Rows.Count; i++)
                portProperties.Add( properties.Rows[i][1].ToString(), (int)properties.Rows[i][0] );
        }

        int savePortPropertyToDb(string propName)
        {
            return ExecuteSpParamsT<int>( "dbo.SavePortProperty", propName );
        }

        /// <summary>
        /// Starts from an empty two-column table with the invariant culture. The port fills it with
        /// one row per value to persist.
        /// </summary>
        static DataTable getObjectProperties( IPort newPort )
        {
            DataTable result = new DataTable( "PortProperties" );
            result.Locale = CultureInfo.InvariantCulture;
            result.Columns.Add( new DataColumn( "PropertyName", typeof( string ) ) );
            result.Columns.Add( new DataColumn( "PropertyValue", typeof( object ) ) );
            result.AcceptChanges();
            
            //-----------------------------------------
            // Get object properties in DataTable form
            //-----------------------------------------
            newPort.GetPropertiesToSave( result );
            return result;
        }

        /// <summary>
        /// Produces one output row per input row, in the same order. An empty input gives an empty
        /// table, which still serializes to a non-empty XML string in saveToPortTable.
        /// </summary>
        DataTable getPropertiesToSave( DataTable objectProperties )
        {
            DataTable result = new DataTable( "PortPropertyValues" );
            result.Locale = CultureInfo.InvariantCulture;
            result.Columns.Add( new DataColumn( "PortId", typeof( long ) ) );
            result.Columns.Add( new DataColumn( "PropertyId", typeof( int ) ) );
            result.Columns.Add( new DataColumn( "PropertyValue", typeof( object ) ) );
            result.Columns.Add( new DataColumn( "PropertyType", typeof( string ) ) );
            result.AcceptChanges();

            for (int i = 0; i < objectProperties.Rows.Count; i++)
            {
                addPropertyValue( result, objectProperties.Rows[i] );
            }
            
            return result;
        }

        /// <summary>
        /// Resolves the property name to its id. A name not yet known is registered in the database
        /// first, then cached, so the id written into the row always comes from either the cache or
        /// that insert.
        /// </summary>
        void addPropertyValue( DataTable valuesToSave,   DataRow curRow )
        {
            if (valuesToSave == null)
                throw new ArgumentNullException("valuesToSave");

            int propId;
            // The source row must hold a non-null string in PropertyName, or this cast throws.
            string propName = (string)(curRow["PropertyName"]);
            if (!PortProperties.TryGetValue( propName, out propId ))
            {
                propId = savePortPropertyToDb(propName);
                PortProperties.Add( propName, propId );
            }

            // PortId is never filled here and stays null in every row. Only PropertyId,
            // PropertyValue and PropertyType identify each value.
            DataRow row = valuesToSave.NewRow();
            row["PropertyId"] = propId;
            // Every value is flattened to text. A DBNull value becomes an empty string, and its
            // PropertyType is recorded as System.DBNull. For example, an int 9600 is stored as
            // "9600" with type "System.Int32".
            row["PropertyValue"] = curRow["PropertyValue"].ToString();
            row["PropertyType"] = curRow["PropertyValue"].GetType().ToString();
            
            valuesToSave.Rows.Add( row );
            // Rows are committed as they are added, so the table has no pending changes when it is
            // serialized in saveToPortTable.
            valuesToSave.AcceptChanges();
        }

        /// <summary>
        /// Writes the base port row plus all property values in one procedure call. The
        /// physical-layer fields are chosen by PhysicalProtocol, and the matching concrete type is
        /// then checked. A port whose class does not match its protocol keeps the empty defaults,
        /// so those fields are sent as NULL.
        /// </summary>
        int saveToPortTable( IPort port, DataTable properties)
        {
            try
            {
                string serialPortName = string.Empty;
                string tcpIPAddress = string.Empty;
                // -1 marks "no TCP port number" and is turned into NULL below. A real port number
                // of -1 therefore cannot reach the database.
                int tcpIPPortNumber = -1;

                if (port.PhysicalProtocol == PhysicalLayerProtocol.TcpIP)
                {
                    var tcpIpPort = port as ProtocolService.TcpIPPort;
                    if (tcpIpPort != null)
                    {
                        tcpIPAddress = tcpIpPort.TcpIPAddress;
                        tcpIPPortNumber = tcpIpPort.TcpIPPortNumber;
                    }
                }
                else if (port.PhysicalProtocol == PhysicalLayerProtocol.Dialup)
                {
                    var dialupPort = port as ProtocolService.DialupPort;
                    // Dialup ports reuse the serial port name parameter. The procedure sees no
                    // separate field for them.
                    if (dialupPort != null)
                        serialPortName = dialupPort.DialupPortName;
                }
                else if (port.PhysicalProtocol == PhysicalLayerProtocol.Serial)
                {
                    var serialPort = port as ProtocolService.SerialPort;
                    if (serialPort != null)
                        serialPortName = serialPort.SerialPortName;
                }

                string propertyValues = string.Empty;
                if (properties != null)
                {
                    StringBuilder sb = new StringBuilder();
                    // The property table is serialized as XML without schema. Setting NewLine to
                    // empty keeps the StringWriter's line breaks out of the text. The invariant
                    // culture keeps number and date formatting the same on every machine.
                    using (var sw = new StringWriter( sb, CultureInfo.InvariantCulture ))
                    {
                        sw.NewLine = string.Empty;
                        properties.WriteXml( sw, System.Data.XmlWriteMode.IgnoreSchema );
                        propertyValues = sb.ToString();
                    }
                }

                // Arguments are positional and must stay in the procedure's parameter order. Both
                // the Created and Updated action names are passed, along with Version for the
                // change check. An empty name, address or XML string is sent as NULL.
                return ExecuteSpParamsT<int>( "dbo.SavePort", port.PortId, port.AlveVikOwnerId, port.LogicalId, port.PortGroupId,
                    DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName( typeof( AuditActionType ), AuditActionType.Created ), Enum.GetName( typeof( AuditActionType ), AuditActionType.Updated ), Enum.GetName( typeof( AuditSolroviaType ), AuditSolroviaType.Port ),
                    !string.IsNullOrEmpty( serialPortName ) ? serialPortName : DBNull.Value as object,
                    !string.IsNullOrEmpty( tcpIPAddress ) ? tcpIPAddress : DBNull.Value as object, tcpIPPortNumber == -1 ? DBNull.Value as object : tcpIPPortNumber, port.Version,
                     !string.IsNullOrEmpty( propertyValues ) ? propertyValues : DBNull.Value as object );
            }
            catch (SqlException sqlError)
            {
                // Known procedure error numbers are mapped to localized messages. Any other
                // SqlException keeps its own text. The original exception is always kept as the
                // inner exception.
                string error;
                switch (sqlError.Number)
                {
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.VersionChanged:
                        error = ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortUpdated");
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.ObjectUpdated:
                        error = ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortDeleted");
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.DuplicatePort:
                        error = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_DuplicatePortProtocolService"), port.LogicalId, port.ProtocolServiceNodeId);
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortNoGroup:
                        error = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_WrongPortGroup"), port.PortGroupId);
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortInUse:
                        error = ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortComPortInUse");
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortDuplicateIP:
                        error = ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortComIPAddressInUse");
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortGroupDifferentPortTypes:
                        error = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortGroupContainsDifferentPortTypes"), port.PortGroupId );
                        break;
                    case (int)Solrovia.ApplicationService.Messaging.Base.SqlErrorNumbers.PortGroupWrongType:
                        error = ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortGroupContainsDifferentConnectionTypes");
                        break;
                    default:
                        error = sqlError.Message;
                        break;
                }
                throw new Solrovia.Exceptions.SolroviaException(error, sqlError);
            }
        }

        /// <summary>
        /// Builds the concrete port from the GetPort row and the property rows. Only the first
        /// details row is read. Null is returned when there is no PhysicalProtocol property, when
        /// there is more than one, or when its value names none of Serial, TcpIp or Dialup.
        /// </summary>
        static IPort createPortObject( DataTable objectDetails, DataTable objectProperties )
        {
            //--------------------------------------------
            // Check if the port type column has a valid value
            //--------------------------------------------
            DataRow[] row = objectProperties.Select("PropertyName = 'PhysicalProtocol'");
            if (row.GetLength(0) == 1)
            {
                //--------------------------------------------
                // determine what type of port is being requested
                //--------------------------------------------
                if (row[0]["PropertyValue"].ToString() == Enum.GetName( typeof( Emcs.ConfigurationContracts.PhysicalLayerProtocol ), Emcs.ConfigurationContracts.PhysicalLayerProtocol.Serial ))
                {
                    ProtocolService.SerialPort newSerialPort = new ProtocolService.SerialPort();
                    // these fields are provided by stored procedure - base port properties
                    newSerialPort.PortId = Int32.Parse( objectDetails.Rows[0]["Id"].ToString(), CultureInfo.InvariantCulture );             //--Port Id
                    newSerialPort.AlveVikOwnerId = Int64.Parse( objectDetails.Rows[0]["AlveVikOwnerId"].ToString(), CultureInfo.InvariantCulture );  //--AlveVikOwnerId
                    newSerialPort.ProtocolServiceNodeId = Int64.Parse( objectDetails.Rows[0]["NodeId"].ToString(), CultureInfo.InvariantCulture );       //--NodeId
                    newSerialPort.LogicalId = Int32.Parse( objectDetails.Rows[0]["LogicalId"].ToString(), CultureInfo.InvariantCulture );          //--LogicalId
                    newSerialPort.PortGroupId = Int32.Parse( objectDetails.Rows[0]["PortGroupId"].ToString(), CultureInfo.InvariantCulture );        //--PortGroupId
                    ((PropertyObjectBase)newSerialPort).Version = Int32.Parse( objectDetails.Rows[0]["Version"].ToString(), CultureInfo.InvariantCulture );

                    // Every property row is applied, including PhysicalProtocol itself. Names with
                    // no matching public property on the port class are skipped in
                    // setPropertyValue.
                    for (int i = 0; i < objectProperties.Rows.Count; i++)
                    {
                        setPropertyValue( (string)(objectProperties.Rows[i]["PropertyName"]), objectProperties.Rows[i]["PropertyValue"], newSerialPort, PhysicalLayerProtocol.Serial );
                    }
                    return newSerialPort;
                }
                else if (row[0]["PropertyValue"].ToString() == Enum.GetName( typeof( Emcs.ConfigurationContracts.PhysicalLayerProtocol ), Emcs.ConfigurationContracts.PhysicalLayerProtocol.TcpIP ))
                {
                    ProtocolService.TcpIPPort newTcpIPPort = new ProtocolService.TcpIPPort();
                    // these fields are provided by stored procedure - base port properties
                    newTcpIPPort.PortId = (int)objectDetails.Rows[0]["Id"];                           //--Port Id
                    newTcpIPPort.AlveVikOwnerId = (long)objectDetails.Rows[0]["AlveVikOwnerId"];    //--AlveVikOwnerId
                    newTcpIPPort.ProtocolServiceNodeId = (long)objectDetails.Rows[0]["NodeId"];             //--NodeId
                    newTcpIPPort.LogicalId = (int)objectDetails.Rows[0]["LogicalId"];                 //--LogicalId
                    newTcpIPPort.PortGroupId = (int)objectDetails.Rows[0]["PortGroupId"];             //--PortGroupId
                    ((PropertyObjectBase)newTcpIPPort).Version = (int)objectDetails.Rows[0]["Version"];

                    for (int i = 0; i < objectProperties.Rows.Count; i++)
                    {
                        setPropertyValue( (string)(objectProperties.Rows[i]["PropertyName"]), objectProperties.Rows[i]["PropertyValue"], newTcpIPPort, PhysicalLayerProtocol.TcpIP );
                    }
                    return newTcpIPPort;
                }
                else if (row[0]["PropertyValue"].ToString() == Enum.GetName( typeof( Emcs.ConfigurationContracts.PhysicalLayerProtocol ), Emcs.ConfigurationContracts.PhysicalLayerProtocol.Dialup ))
                {
                    ProtocolService.DialupPort newDialupPort = new ProtocolService.DialupPort();
                    // these fields are provided by stored procedure - base port properties
                    newDialupPort.PortId = (int)objectDetails.Rows[0]["Id"];                             //--Port Id
                    newDialupPort.AlveVikOwnerId = (long)objectDetails.Rows[0]["AlveVikOwnerId"];      //--AlveVikOwnerId
                    newDialupPort.ProtocolServiceNodeId = (long)objectDetails.Rows[0]["NodeId"];               //--NodeId
                    newDialupPort.LogicalId = (int)objectDetails.Rows[0]["LogicalId"];                   //--LogicalId
                    newDialupPort.PortGroupId = (int)objectDetails.Rows[0]["PortGroupId"];               //--PortGroupId
                    ((PropertyObjectBase)newDialupPort).Version = (int)objectDetails.Rows[0]["Version"];

                    for (int i = 0; i < objectProperties.Rows.Count; i++)
                    {
                        setPropertyValue( (string)(objectProperties.Rows[i]["PropertyName"]), objectProperties.Rows[i]["PropertyValue"], newDialupPort, PhysicalLayerProtocol.Dialup );
                    }
                    return newDialupPort;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets one stored value onto the port by reflection, using the property's declared type.
        /// Unknown names are ignored. DBNull goes to setNullPropertyInfoValue. Enums are parsed
        /// from their case-sensitive name, and the value must be a string. DateTime must be in
        /// round-trip "o" format and is taken as UTC when no offset is present. TimeSpan text such
        /// as "00:05:00" gives five minutes. Anything else goes through Convert.ChangeType with the
        /// invariant culture, so "9600" becomes an int 9600.
        /// </summary>
        static void setPropertyValue( string propName, object value, IPort port, PhysicalLayerProtocol protocol )
        {
            if (protocol == PhysicalLayerProtocol.Serial)
            {
                var serialPort = port as ProtocolService.SerialPort;
                // The protocol argument decides which cast is used. If the port is not of the
                // matching class, the cast yields null and GetType throws a
                // NullReferenceException.
                if (value == DBNull.Value)
                {
                    var propInfo = serialPort.GetType().GetProperty(propName);
                    setNullPropertyInfoValue( propInfo, port, protocol );
                }
                else
                {
                    var propInfo = serialPort.GetType().GetProperty(propName);
                    if (propInfo != null)
                    {
                        if (propInfo.PropertyType.IsEnum)
                            serialPort.GetType().GetProperty(propName).SetValue(serialPort, Enum.Parse(propInfo.PropertyType, (string)value), null);
                        else if (propInfo.PropertyType == typeof(DateTime))
                            serialPort.GetType().GetProperty(propName).SetValue(serialPort, DateTime.ParseExact(value.ToString(), "o", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal), null);
                        else if (propInfo.PropertyType == typeof(TimeSpan))
                            serialPort.GetType().GetProperty(propName).SetValue(serialPort, TimeSpan.Parse(value.ToString()), null);
                        else
                            serialPort.GetType().GetProperty(propName).SetValue(serialPort, Convert.ChangeType(value, propInfo.PropertyType, CultureInfo.InvariantCulture), null);
                    }
                }
            }
            else if (protocol == PhysicalLayerProtocol.TcpIP)
            {
                var tcpIpPort = port as ProtocolService.TcpIPPort;
                if (value == DBNull.Value)
                {
                    var propInfo = tcpIpPort.GetType().GetProperty(propName);
                    setNullPropertyInfoValue( propInfo, port, protocol );
                }
                else
                {
                    var propInfo = tcpIpPort.GetType().GetProperty(propName);
                    if (propInfo != null)
                    {
                        if (propInfo.PropertyType.IsEnum)
                            tcpIpPort.GetType().GetProperty(propName).SetValue(tcpIpPort, Enum.Parse(propInfo.PropertyType, (string)value), null);
                        else if (propInfo.PropertyType == typeof(DateTime))
                            tcpIpPort.GetType().GetProperty(propName).SetValue(tcpIpPort, DateTime.ParseExact(value.ToString(), "o", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal), null);
                        else if (propInfo.PropertyType == typeof(TimeSpan))
                            tcpIpPort.GetType().GetProperty(propName).SetValue(tcpIpPort, TimeSpan.Parse(value.ToString()), null);
                        else
                            tcpIpPort.GetType().GetProperty(propName).SetValue(tcpIpPort, Convert.ChangeType(value, propInfo.PropertyType, CultureInfo.InvariantCulture), null);
                    }
                }
            }
            else if (protocol == PhysicalLayerProtocol.Dialup)
            {
                var dialupPort = port as ProtocolService.DialupPort;
                if (value == DBNull.Value)
                {
                    var propInfo = dialupPort.GetType().GetProperty(propName);
                    setNullPropertyInfoValue( propInfo, port, protocol );
                }
                else
                {
                    var propInfo = dialupPort.GetType().GetProperty(propName);
                    if (propInfo != null) {
                        if (propInfo.PropertyType.IsEnum)
                            dialupPort.GetType().GetProperty(propName).SetValue(dialupPort, Enum.Parse(propInfo.PropertyType, (string)value), null);
                        else if (propInfo.PropertyType == typeof(DateTime))
                            dialupPort.GetType().GetProperty(propName).SetValue(dialupPort, DateTime.ParseExact(value.ToString(), "o", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal), null);
                        else if (propInfo.PropertyType == typeof(TimeSpan))
                            dialupPort.GetType().GetProperty(propName).SetValue(dialupPort, TimeSpan.Parse(value.ToString()), null);
                        else
                            dialupPort.GetType().GetProperty(propName).SetValue(dialupPort, Convert.ChangeType(value, propInfo.PropertyType, CultureInfo.InvariantCulture), null);
                    }
                }
            }
        }

        //--------------------------------
        // Set Default values if Null
        //--------------------------------
        static void setNullPropertyInfoValue( PropertyInfo propInfo, IPort port, PhysicalLayerProtocol protocol )
        {
            if (propInfo != null)
            {
                if (protocol == PhysicalLayerProtocol.Serial)
                {
                    var serialPort = port as ProtocolService.SerialPort;
                    if (propInfo.PropertyType == typeof(string))
                        propInfo.SetValue(serialPort, string.Empty, null);
                    else if (propInfo.PropertyType.IsValueType)
                        propInfo.SetValue(serialPort, default(int), null);
                }
                else if (protocol == PhysicalLayerProtocol.TcpIP)
                {
                    var tcpIpPort = port as ProtocolService.TcpIPPort;
                    if (propInfo.PropertyType == typeof(string))
                        propInfo.SetValue(tcpIpPort, string.Empty, null);
                    else if (propInfo.PropertyType.IsValueType)
                        propInfo.SetValue(tcpIpPort, default(int), null);
                }
                else if (protocol == PhysicalLayerProtocol.Dialup)
                {
                    var dialupPort = port as ProtocolService.DialupPort;
                    if (propInfo.PropertyType == typeof(string))
                        propInfo.SetValue(dialupPort, string.Empty, null);
                    else if (propInfo.PropertyType.IsValueType)
                        propInfo.SetValue(dialupPort, default(int), null);
                }
            }
        }
        #endregion
    }
}
