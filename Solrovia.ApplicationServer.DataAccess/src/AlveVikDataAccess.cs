using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Diagnostics;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using Solrovia.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using CommonSADLViewer = Solrovia.ApplicationServer.SiteManagerCommon;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// class of solrovia data access and concrete method.
    /// </summary>
    [System.CLSCompliant(false)]
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
        #region Constants
        private const int DefaultIPPortGroup = 1;
        private const int DefaultModemPortGroup = 2;
        private const int DefaultGprsPortGroup = 3;
        #endregion

        Dictionary<string, int> alveVikProperties;
        static Assembly appServerCommonAssembly = null;
        static Assembly solroviaConfigurationCommonAssembly = null;
        readonly IDictionary<long, AlveVik> alveViksCache = new Dictionary<long, AlveVik>();
        readonly IAlveVikChange alveVikChange = null;

        /// <summary>
        /// Set this field to override default of CommonSADLViewer and point to an assembly whose types are
        /// loaded instead of those in CommonSADLViewer to create <see cref="AlveVik"/>s.
        /// </summary>
        internal Assembly AppServerCommonTestAssembly = null;

        #region Constructors
        /// <summary>
        /// initializes a new instance of the <see cref="T:AlveVikDataAccess" /> class.
        /// </summary>
        public AlveVikDataAccess(IAlveVikChange alveVikChange)
            : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
            // The base class reads the "Config" connection string. If that entry is missing,
            // ConnectionStrings returns null and construction throws before this line runs.
            this.alveVikChange = alveVikChange;
        }

        /// <summary>
        /// Uses the "Config" connection string and reports changes to no one; the object
        /// controller (AlveVikDataController) creates its data access so.
        /// </summary>
        public AlveVikDataAccess()
            : this((IAlveVikChange)null)
        {
        }

        /// <summary>
        /// initializes a new instance of the <see cref="T:AlveVikDataAccess" /> class.
        /// </summary>
        public AlveVikDataAccess(SqlTransaction transaction, IAlveVikChange alveVikChange)
            : base(transaction)
        {
            // This overload runs inside the caller's transaction, and the caller keeps ownership
            // of that transaction.
            this.alveVikChange = alveVikChange;
        }
        /// <summary>
        /// initializes a new instance of the <see cref="T:AlveVikDataAccess" /> class.
        /// </summary>
        public AlveVikDataAccess(string connectionString, IAlveVikChange alveVikChange)
            : base(connectionString)
        {
            this.alveVikChange = alveVikChange;
        }
        #endregion

        /// <summary>
        /// Gets the existing Solrovia Properties
        /// </summary>
        private Dictionary<string, int> AlveVikProperties
        {
            get
            {
                // The field is filled lazily on first use. If the loader leaves it null, every
                // later access queries the database again.
                if (alveVikProperties == null)
                {
                    // load the Solrovia object properties form the database.
                    getExistingSolroviaProperties();
                }
                return alveVikProperties;
            }
        }

        /// <summary>
        /// Gets assembly with AlveViks model
        /// </summary>
        private static Assembly AppServerCommonAssembly
        {
            get
            {
                // check to see if the dll is already loaded
                if (appServerCommonAssembly == null)
                {
                    // if not already loaded get a loaded assembly to find the Managers dll location
                    appServerCommonAssembly = typeof(AlveVik).Assembly;
                }
                return appServerCommonAssembly;
            }
        }

        /// <summary>
        /// Gets assembly with AlveViks model
        /// </summary>
        private static Assembly SolroviaConfigurationCommonAssembly
        {
            get
            {
                // check to see if the dll is already loaded
                if (solroviaConfigurationCommonAssembly == null)
                {
                    // if not already loaded get a loaded assembly to find the Configuration Common dll location
                    solroviaConfigurationCommonAssembly = typeof(Area8003Configuration).Assembly;
                }
                return solroviaConfigurationCommonAssembly;
            }
        }

        public DataTable UploadErrors { get; internal set; }
        public ICollection<object> UnsavedAlveViks { get; internal set; }

        public IDictionary<long, AlveVik> AlveViksCache
        {
            get { return alveViksCache; }
        }

        #region AlveVikBase

        /// <summary>
        /// Counts the active solrovia objects.
        /// </summary>
        /// <param name="objType">Solrovia object type</param>
        /// <returns>number of active solrovia object</returns>
        public int CountActiveAlveViks(string objType)
        {
            int count = this.ExecuteSpParamsT<int>("dbo.CountActiveAlveViks", new object[] { objType });
            return count;
        }

        /// <summary>
        /// Counts the objects with specified property.
        /// </summary>
        /// <param name="objType">solrovia object type flags</param>
        /// <returns>count of objects.</returns>
        public int CountObjectsWithProperty(string objType)
        {
            int count = this.ExecuteSpParamsT<int>("dbo.CountObjectsWithProperty", new object[] { objType });
            return count;
        }

        /// <summary>
        /// Save the property values of a solrovia object into database
        /// </summary>
        /// <param name="alveVikId">solrovia object identifier</param>
        /// <param name="propertiesXml">property values as xml</param>
        public void SavePropertyValues(long alveVikId, string propertiesXml)
        {
            string procName = "dbo.SavePropertyValues";

            // A null or empty XML string is sent as DBNull, so the procedure never receives an
            // empty string for the properties.
            this.ExecuteSpParamsVoid(procName, new object[] { alveVikId,
                                                        (string.IsNullOrEmpty(propertiesXml) ? DBNull.Value as object : propertiesXml as object)
            });
        }

        #endregion

        #region AlveVik Comms

        /// <summary>
        /// AlveVik get ProtocolServicePortConnections
        /// </summary>
        /// <returns></returns>
        public DataSet GetProtocolServicePortConnections()
        {
            DataSet ds = this.ExecuteScriptDataSet("dbo.GetProtocolServicePortConnections", 30);
            return ds;
        }
        #endregion

        #region Solrovia Object Sites

        /// <summary>
        /// Get all SOLROVIA Sites from database.
        /// </summary>
        /// <returns>table containing all sites</returns>
        public DataTable GetAllSites()
        {
            // Tables[0] throws if the procedure returns no result set. An empty table is returned
            // as is. This holds for every single-table query in this class.
            return this.ExecuteScriptDataSet("dbo.GetAllSites", 30).Tables[0];
        }
        #endregion

        #region AlveVikController

        /// <summary>
        /// Get all SOLROVIA Controller from database.
        /// </summary>
        /// <returns>table containing all controllers</returns>
        public DataTable GetAllControllers()
        {
            return this.ExecuteScriptDataSet("dbo.GetAllControllers", 30).Tables[0];
        }

        /// <summary>
        /// Gets all controllers of one site.
        /// </summary>
        /// <param name="siteId">solrovia site identifier</param>
        /// <returns>controllers of one site.</returns>
        public DataTable GetControllersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetControllersOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Get all controller ids.
        /// </summary>
        /// <returns>all controller ids in the specified range</returns>
        public DataTable GetAllControllerIds()
        {
            return this.ExecuteScriptDataSet("dbo.GetAllControllerIds", 30).Tables[0];
        }
        #endregion

        #region AlveVikDevice

        public DataTable GetDeviceElevatorLevelsOfOneSite(long siteId, long elevatorId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetDeviceElevatorLevelsOfOneSite", siteId, elevatorId).Tables[0];
        }

        /// <summary>
        /// Get AlveVikEfmDevice of one SOLROVIA site
        /// </summary>
        /// <param name="siteId">ID of the site</param>
        /// <returns>AlveVikEfmDevice of one SOLROVIA site</returns>
        public DataTable GetAlveVikEfmDeviceOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAlveVikEfmDeviceOfOneSite", siteId).Tables[0];
        }

        #endregion

        #region AlveVikInput/AlveVikOutput

        /// <summary>
        /// Gets the outputs of one site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>outputs of one site.</returns>
        public DataTable GetOutputsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetOutputsOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the outputs of one generic SOLROVIA object site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>outputs of one retail site.</returns>
        public DataTable GetOutputsOfOneAlveVikGenericSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetOutputsOfOneAlveVikGenericSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the inputs of one site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>inputs of one site.</returns>
        public DataTable GetInputsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetInputsOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the point areas of one site.
        /// </summary>
        /// <param name="siteNo">number of site.</param>
        /// <returns>
        /// Point areas of one site.
        /// </returns>
        public DataTable GetPointAreasOfOneSite(int siteNo)
        {
            // This takes a site number, not the database site id used by most other queries.
            DataTable dtResult = this.ExecuteSpParamsDataSet("dbo.GetPointAreasOfOneSite", siteNo).Tables[0];

            return dtResult;
        }

        /// <summary>
        /// Gets the inputs of one generic SOLROVIA object site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>inputs of one site.</returns>
        public DataTable GetInputsOfOneAlveVikGenericSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetInputsOfOneAlveVikGenericSite", siteId).Tables[0];
        }

        /// <summary>
        /// Get available Input for Activation
        /// </summary>
        /// <param name="siteId"> Id of the site</param>
        /// <param name="activationId">ActivationId</param>
        /// <returns>DataTable</returns>
        public DataTable GetInputUsingActivation(long siteId, long activationId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetInputUsingActivation", siteId, activationId).Tables[0];
        }

        /// <summary>
        /// Gets the analogue inputs of one site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>analogue inputs of one site.</returns>
        public DataTable GetAnalogueInputsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAnalogueInputsOfOneSite", siteId).Tables[0];
        }

        #endregion

        #region AlveVikDoorController

        /// <summary>
        /// Gets the door controllers of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>list of door controllers of one site.</returns>
        public DataTable GetDoorControllersOfOneSite(long siteId)
        {
            //// execute the procedure for search.
            return this.ExecuteSpParamsDataSet("dbo.GetDoorControllersOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikReader

        /// <summary>
        /// Gets the readers of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identitfier</param>
        /// <returns>readers of one site.</returns>
        public DataTable GetReadersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetReadersOfOneSite", siteId).Tables[0];

        }
        #endregion

        #region AlveVikDoor

        /// <summary>
        /// Gets the doors of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>doors of one site.</returns>
        public DataTable GetDoorsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetDoorsOfOneSite", siteId).Tables[0];
            
        }

        /// <summary>
        /// Gets the doors of one generic SOLROVIA object site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>doors of one site.</returns>
        public DataTable GetDoorsOfOneAlveVikGenericSite(long siteId)
        {
            //// execute the procedure for search.
            return this.ExecuteSpParamsDataSet("dbo.GetDoorsOfOneAlveVikGenericSite", siteId).Tables[0];

            
        }
        #endregion

        #region AlveVikArea

        /// <summary>
        /// Gets all areas with all detail of one solrovia site.
        /// </summary>
        /// <param name="siteNumber">site identifier</param>
        /// <returns>all areas with all detail of one solrovia site.</returns>
        public ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area> GetAreasAllDetailsOfOneSite(long siteNumber)
        {
            ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area> areas = new List<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area>();

            List<DataTable> dataTables = new List<DataTable>();
            // The procedure returns the tables for every area back to back, so the loop below
            // depends on their order and count.
            DataSet set = ExecuteSpParamsDataSet("dbo.GetAreasAllDetails", siteNumber);
            foreach (DataTable table in set.Tables)
            {
                // Important, because the DataTable contains the 'refreshed' attribute, which makes further
                // calls to ExecuteSpParamsDataSet fail. To get around this, we create a copy of the DataTable here.
                dataTables.Add(table.Copy());
            }
            DataTable[] tables = dataTables.ToArray();

            //// get next four tables, because each area has four tables
            //// table[i] is area self, [i + 1] is common properties, [i + 2] is hardware type, [i + 3] is linked areas
            int number = (tables.Length - 1) / 4;
            int i = 0;

            // The index i moves by four in the finally block, so the next area starts at tables[i]
            // whether or not the body returned early.
            for (int j = 0; j < number; j++)
            {
                //// result set for the return result of each row.
                object areaRow = null;
                DataTable areaSelfTable = tables[i];
                DataTable commonProperties = tables[i + 1];
                DataTable hardwareTypeTable = tables[i + 2];
                DataTable linkedAreasTable = tables[i + 3];

                try
                {
                    int tableIndex = 0;
                    // createNextObject may leave areaRow null, so the hardware type step runs only
                    // when an object was created.
                    createNextObject(areaSelfTable, commonProperties, ref tableIndex, ref areaRow, string.Empty);
                    if (areaRow != null)
                    {
                        setAlveVikAreaInfo(hardwareTypeTable, ref areaRow);
                    }
                    if (areaRow == null) continue;
                    setLinkedAreaInfo(linkedAreasTable, (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area)areaRow);

                    // Common property values are loaded only for areas that declare common
                    // property names. This avoids a second lookup for areas that have none.
                    bool areaHasCommonProperties = (areaRow as Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik).CommonPropertyNames.Count > 0;
                    if (areaHasCommonProperties) setCommonPropertiesValue(ref areaRow);

                    areas.Add((Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area)areaRow);
                }

                catch (Exception exc)
                {
                    // Any failure while building an area, including a bad cast, stops the whole
                    // load. It is rethrown with the site number so the site can be found in the
                    // log, and the cause is kept as the inner exception.
                    throw new Exceptions.SolroviaException(
                        string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", ResourceManager.GetString("AlveVikDataAccess_Error_CreatingAlveVik"), 
                        siteNumber), exc);
                }

                finally
                {
                    //// increment of table counter variable.
                    i += 4;
                }
            }

            return areas;
        }

        /// <summary>
        /// Gets all solrovia objects of one type with all detail of one solrovia site.
        /// </summary>
        /// <param name="siteNumber">site identifier</param>
        /// <param name="objectType">solrovia object type</param>
        /// <returns>all solrovia objects of the type with all detail of one solrovia site.</returns>
        public ICollection<AlveVik> GetAlveViksOfOneSiteAllDetails(long siteNumber, OpenAlveVikType objectType)
        {
            ICollection<AlveVik> alveViks = new List<AlveVik>();

            List<DataTable> dataTables = new List<DataTable>();
            // The enum name, not its numeric value, is sent, so renaming an OpenAlveVikType
            // member changes what the procedure receives.
            DataSet set = ExecuteSpParamsDataSet("dbo.GetAlveViksOfOneSiteAllDetails", siteNumber, objectType.ToString());
            foreach (DataTable table in set.Tables)
            {
                // copy each DataTable so that further calls to ExecuteSpParamsDataSet do not fail.
                dataTables.Add(table.Copy());
            }
            DataTable[] tables = dataTables.ToArray();

            //// each object has six tables: object self, common properties, hardware type,
            //// linked areas, keypad display areas and macro rules.
            int number = (tables.Length - 1) / 6;
            int i = 0;

            for (int j = 0; j < number; j++)
            {
                object objectRow = null;
                DataTable objectSelfTable = tables[i];
                DataTable commonProperties = tables[i + 1];
                DataTable hardwareTypeTable = tables[i + 2];
                DataTable linkedAreasTable = tables[i + 3];
                DataTable keypadDisplayAreasTable = tables[i + 4];
                DataTable macroRulesTable = tables[i + 5];

                try
                {
                    int tableIndex = 0;
                    // tableIndex starts at 0 for each object because every object has its own self
                    // table.
                    createNextObject(objectSelfTable, commonProperties, ref tableIndex, ref objectRow, string.Empty);
                    if (objectRow != null)
                    {
                        setAlveVikAreaInfo(hardwareTypeTable, ref objectRow);
                    }

                    // Only the first matching branch runs, so a type that derives from another
                    // checked type must be tested before its base type.
                    if (objectRow is CommonSADLViewer.AlveViks.Site)
                    {
                        // Rows[0] requires the site table to hold at least one row. The (int)
                        // unboxing requires RegionId to come back as a SQL int, and any other
                        // column type throws.
                        if (objectSelfTable.Rows[0]["RegionId"] != DBNull.Value)
                        {
                            ((CommonSADLViewer.AlveViks.Site)objectRow).Region = (int)objectSelfTable.Rows[0]["RegionId"];
                        }
                    }
                    else if (objectRow is CommonSADLViewer.AlveViks.Area)
                    {
                        setLinkedAreaInfo(linkedAreasTable, (CommonSADLViewer.AlveViks.Area)objectRow);
                    }
                    else if (objectRow is CommonSADLViewer.AlveViks.Keypad)
                    {
                        setDisplayAreasOfKeypadInfo(keypadDisplayAreasTable, (CommonSADLViewer.AlveViks.Keypad)objectRow);
                    }
                    else if (objectRow is CommonSADLViewer.AlveViks.Macro)
                    {
                        ((CommonSADLViewer.AlveViks.Macro)objectRow).SetMacroRules(macroRulesTable);
                    }
                    else if (objectRow is CommonSADLViewer.AlveViks.Device)
                    {
                        CommonSADLViewer.AlveViks.Device device = (CommonSADLViewer.AlveViks.Device)objectRow;
                        // Only Inovonic devices with a controller-port receiver are handled here.
                        // The casts assume DeviceHardware is a DeviceSolroviaInovonic and that the
                        // port's protocol setting is an InovonicsProtocol.
                        if (device.HardwareType == HardwareType.SolroviaInovonics
                            && ((DeviceSolroviaInovonic)device.DeviceHardware).ReceiverType == InovonicReceiverType.Controller)
                        {
                            // take the general parameters from the protocol of the controller port the receiver uses
                            DeviceSolroviaInovonic inovonicHardware = (DeviceSolroviaInovonic)device.DeviceHardware;
                            // This builds the port object by a further lookup, so each such device
                            // costs one extra database call.
                            SolroviaPort port = (SolroviaPort)CreateAlveVik(inovonicHardware.ControllerPortUsed);
                            inovonicHardware.InovonicsGeneralParameterSetting = ((InovonicsProtocol)port.PortProtocolSetting).LinkLevel.InovonicsGeneralParameterSetting;
                        }
                    }

                    // The `is` check keeps the common property step from running on a row that is
                    // not a AlveVik.
                    bool hasCommonProperties = objectRow is AlveVik && ((AlveVik)objectRow).CommonPropertyNames.Count > 0;
                    if (hasCommonProperties) setCommonPropertiesValue(ref objectRow);

                    alveViks.Add((AlveVik)objectRow);
                }

                catch (Exception exc)
                {
                    // This wraps the failure in the same way as the area loader, so callers see a
                    // single exception type with the site number in the message.
                    throw new Exceptions.SolroviaException(
                        string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", ResourceManager.GetString("AlveVikDataAccess_Error_CreatingAlveVik"),
                        siteNumber), exc);
                }

                finally
                {
                    //// increment of table counter variable.
                    i += 6;
                }
            }

            return alveViks;
        }
        #endregion

        #region AlveVikPortController
        #endregion

        #region Port

        #endregion

        #region AlveVikKeypad

        /// <summary>
        /// Gets the keypads of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>keypads of one site.</returns>
        public DataTable GetKeypadsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetKeypadsOfOneSite", siteId).Tables[0];

        }
        #endregion

        #region AlveVikTimer

        /// <summary>
        /// Gets the timers of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>timers of one site.</returns>
        public DataTable GetTimersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetTimersOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikTrigger

        /// <summary>
        /// Gets the triggers of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>triggers of one site.</returns>
        public DataTable GetTriggersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetTriggersOfOneSite", siteId).Tables[0];
        }

        #endregion

        #region AlveVikMacro

        /// <summary>
        /// Gets the macros of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>macros of one site.</returns>
        public DataTable GetMacrosOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetMacrosOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikElevator

        /// <summary>
        /// Gets the Elevators of one site.
        /// </summary>
        /// <param name="siteId">Elevator identifier</param>
        /// <returns>Elevatorss of one Elevators.</returns>
        public DataTable GetElevatorsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetElevatorsOfOneSite", siteId).Tables[0];

        }
        #endregion

        #region BmsAlveVik
        /// <summary>
        /// Gets the Bms Devices of one site.
        /// </summary>
        /// <param name="siteId">Bms Devices identifier</param>
        /// <returns>Bms Devicess of one Bms Devices.</returns>
        public DataTable GetBmsDevicesOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsDevicesOfOneSite", siteId).Tables[0];

        }

        /// <summary>
        /// Gets the Bms Device Types of one site.
        /// </summary>
        /// <param name="siteId">Bms Devices identifier</param>
        /// <returns>Bms Devicess Types of one Bms Devices.</returns>
        public DataTable GetBmsDeviceTypesOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsDeviceTypesOfOneSite", siteId).Tables[0];

        }

        /// <summary>
        /// Gets the Bms Inputs of one site.
        /// </summary>
        /// <param name="siteId">Bms Inputs identifier</param>
        /// <returns>Bms Inputs of one Bms Input.</returns>
        public DataTable GetBmsInputsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsInputsOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the Bms Actions of one site.
        /// </summary>
        /// <param name="siteId">Bms Actions identifier</param>
        /// <returns>Bms Actions of one Bms Action.</returns>
        public DataTable GetBmsActionsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsActionsOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the Bms outputs of one site.
        /// </summary>
        /// <param name="siteId">Bms outputs identifier</param>
        /// <returns>Bms outputs of one Bms Input.</returns>
        public DataTable GetBmsOutputsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsOutputsOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikConnectedRemoteDevice - dependent to remote device
        // these methods are run-time call only. this query was dependent to the each RemoteDevice and used to get all items which are attached to specific remote device.
        /// <summary>
        /// Gets the inputs of site connected to device.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>inputs of site connected to device.</returns>
        public DataTable GetInputsOfOneSiteConnectedToDevice(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetInputsOfOneSiteConnectedToDevice", siteId, parentId).Tables[0];
        }

        /// <summary>
        /// Gets the Cameras of site connected to device.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>Cameras of site connected to device.</returns>
        public DataTable GetCamerasOfOneSiteConnectedToDevice(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetCamerasOfOneSiteConnectedToDevice", siteId, parentId).Tables[0];
        }

        /// <summary>
        /// Gets the outputs of site connected to device.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>outputs of site connected to device.</returns>
        public DataTable GetOutputsOfOneSiteConnectedToDevice(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetOutputsOfOneSiteConnectedToDevice", siteId, parentId).Tables[0];
        }

        /// <summary>
        /// Gets Bms Inputs of site connected to device.
        /// </summary>
        /// <param name="siteId">Bms Input identifier</param>
        /// <param name="parentId">parent Device id</param>
        /// <param name="inputType">inputType</param>
        /// <returns>Bms Inputs of site connected to device.</returns>
        public DataTable GetBmsInputsOfOneSiteConnectedToDevice(long siteId, long parentId, string inputType)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsInputsOfOneSiteConnectedToDevice", siteId, parentId, inputType).Tables[0];
        }

        /// <summary>
        /// Gets Bms Outputs of site connected to device.
        /// </summary>
        /// <param name="siteId">Bms Output identifier</param>
        /// <param name="parentId">parent Device id</param>
        /// <returns>Bms Outputs of site connected to device.</returns>
        public DataTable GetBmsOutputsOfOneSiteConnectedToDevice(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetBmsOutputsOfOneSiteConnectedToDevice", siteId, parentId).Tables[0];
        }

        /// <summary>
        /// Gets the vaults of one site.
        /// </summary>
        /// <param name="siteId">Vault identifier</param>
        /// <returns>Vaults of one site.</returns>
        public DataTable GetVaultsOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetVaultsOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the Cameras of one site.
        /// </summary>
        /// <param name="siteId">Camera identifier</param>
        /// <returns>Camera of one site.</returns>
        public DataTable GetCamerasOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetCamerasOfOneSite", siteId).Tables[0];
        }

        /// <summary>
        /// Gets the macros of site connected to controller.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>macros of site connected to controller.</returns>
        public DataTable GetMacrosOfOneSiteConnectedToController(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetMacrosOfOneSiteConnectedToController", siteId, parentId).Tables[0];
        }

        /// <summary>
        /// Gets the vaults of site connected to controller.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>vaults of site connected to controller.</returns>
        public DataTable GetVaultsOfOneSiteConnectedToController(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetVaultsOfOneSiteConnectedToController", siteId, parentId).Tables[0];
        }
        #endregion

        #region AlveVikPowerSupplies

        /// <summary>
        /// Gets the Power Supplies of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>list of Power Supplies of one site.</returns>
        public DataTable GetPowerSuppliesOfOneSite(long siteId)
        {
            //// execute the procedure for search.
            return this.ExecuteSpParamsDataSet("dbo.GetPowerSuppliesOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikAreaProfile

        /// <summary>
        /// Gets the area profiles of one site.
        /// </summary>
        /// <param name="siteId">solrovia site identifier</param>
        /// <returns>area profiles of one site.</returns>
        public DataTable GetAreaProfilesOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAreaProfilesOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikCardType

        /// <summary>
        /// Gets the Card types of one site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>Card types of one site.</returns>
        public DataTable GetCardTypesOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetCardTypesOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikCounter
        /// <summary>
        /// Gets the counters of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>counters of one site.</returns>
        public DataTable GetCountersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetCountersOfOneSite", siteId).Tables[0];

        }

        /// <summary>
        /// Gets the PulseCounters of site connected to device.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="deviceId">parent Device id</param>
        /// <returns>Counters of site connected to device.</returns>
        public DataTable GetPulseCountersConnectedToDevice(long siteId, long deviceId)
        {
            // The procedure takes its parameters by position, so the counter category name must
            // stay between the site id and the device id.
            return this.ExecuteSpParamsDataSet("dbo.GetPulseCountersConnectedToDevice", siteId, CounterCategory.NormalPulseCounter.ToString(), deviceId).Tables[0];
        }
        #endregion

        #region SolroviaObjecGpip

        /// <summary>
        /// Gets the GPIPs of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>list of GPIPs of one site.</returns>
        public DataTable GetGpipOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetGpipOfOneSite", siteId).Tables[0];

        }
        #endregion

        #region multi-purpose solrovia object functions

        /// <summary>
        /// Get solrovia object data of one solrovia site
        /// </summary>
        /// <param name="siteId">ID of the site</param>
        /// <param name="alveVik">Solrovia Object</param>
        /// <returns>Solrovia Objects of one solrovia site</returns>
        public DataTable GetAlveViksOfOneSite(long siteId, string alveVik)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAlveViksOfOneSite", siteId, alveVik).Tables[0];
        }

        /// <summary>
        /// Gets the AlveViks of all sites/RTUs that use type specified.
        /// </summary>
        /// <param name="type">type of AlveVikat, for example Site</param>
        /// <returns>data table containing entries</returns>
        public DataTable GetAlveViksOfAllSiteInNewRtu(OpenAlveVikType type)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAlveViksOfAllSite", type.ToString()).Tables[0];
        }

        /// <summary>
        /// Get CommonTimeSchedules
        /// </summary>
        /// <param name="id">time schedule id</param>
        /// <param name="hardwareType">hardware type</param>
        /// <param name="scheduleXml">common time schedule settings</param>
        /// <returns>common time schedule list</returns>
        public DataTable GetCommonTimeSchedules(int id, string hardwareType, string scheduleXml)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetCommonTimeSchedules", id, hardwareType, scheduleXml).Tables[0];
        }

        /// <summary>
        /// Gets the ports of one site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent identifier.</param>
        /// <returns>ports of one site.</returns>
        public DataTable GetPortsOfOneSiteConnectedToController(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetPortsOfOneSiteConnectedToController", siteId, parentId).Tables[0];
        }
        #endregion

        #region ConnectedAnalogueAlveVik

        /// <summary>
        /// Gets the analogue inputs of site connected to controller.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>analogue inputs of site connected to controller.</returns>
        public DataTable GetAnalogueInputsOfOneSiteConnectedToController(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAnalogueInputsOfOneSiteConnectedToDevice", siteId, parentId).Tables[0];
        }
        #endregion

        #region CardProfile
        /// <summary>
        /// Get cards profiles attached to this site.
        /// </summary>
        public DataTable GetAllCardProfiles()
        {
            DataTable dataTable = this.ExecuteScriptDataSet("dbo.GetAllCardProfiles", 30).Tables[0];
            return dataTable;
        }
        #endregion

        #region AlveViksInSystem
        /// <summary>
        /// Gets all SOLROVIA Objects of the specified Type in all Sites.
        /// </summary>
        /// <returns>table of all objects.</returns>
        public DataTable GetAlveViksInSystem(OpenAlveVikType alveVikType)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAlveViksInSystem", alveVikType.ToString()).Tables[0];
        }
        #endregion AlveViksInSystem

        #region TimeSchedule

        /// <summary>
        /// Get Time Schedules
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetAllTimeSchedules()
        {
            return this.ExecuteScriptDataSet("dbo.GetAllTimeSchedules", 30).Tables[0];
        }
        #endregion

        #region TimeSchedule

        /// <summary>
        /// Gets the readers of one generic SOLROVIA object site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <returns>readers of one site.</returns>
        public DataTable GetReadersOfOneAlveVikGenericSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetReadersOfOneAlveVikGenericSite", siteId).Tables[0];

        }
        #endregion

        #region generic solrovia object functions

        /// <summary>
        /// Gets the devices of one generic SOLROVIA object site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="limitToEnabled">true if should only return enabled devices, false otherwise.
        /// Controller communication port enabled flag is tested.</param>
        /// <returns>list of devices of one site.</returns>
        public DataTable GetDevicesOfOneAlveVikGenericSite(long siteId, bool limitToEnabled = false)
        {
            //// execute the procedure for search.
            DataTable dataTable = this.ExecuteSpParamsDataSet("dbo.GetDevicesOfOneAlveVikGenericSite", siteId, limitToEnabled ? 1 : 0).Tables[0];
            return dataTable;
        }

        /// <summary>
        /// Gets the ports of one generic SOLROVIA object site.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="limitToEnabled">true if should only return ports enabled, false otherwise.
        /// Port enabled flag is tested.</param>
        /// <returns>list of ports of one site.</returns>
        public DataTable GetPortsOfOneAlveVikGenericSite(long siteId, bool limitToEnabled = false)
        {
            //// execute the procedure for search.
            DataTable dataTable = this.ExecuteSpParamsDataSet("dbo.GetPortsOfOneAlveVikGenericSite", siteId, limitToEnabled ? 1 : 0).Tables[0];
            return dataTable;
        }

        /// <summary>
        /// Gets the Solrovia Object Generics of one site.
        /// </summary>
        /// <param name="siteId">SOLROVIA site identifier</param>
        /// <returns>list of Solrovia Object Generics of one site.</returns>
        public DataTable GetAlveVikGenericsOfOneSite(long siteId, string objectType, bool limitToEnabled = false)
        {
            //// execute the procedure for search.
            DataTable dataTable = this.ExecuteSpParamsDataSet("dbo.GetAlveVikGenericsOfOneSite", siteId, objectType, limitToEnabled ? 1 : 0).Tables[0];
            return dataTable;
        }
        #endregion

        #region ConnectedSolroviaUserObject

        /// <summary>
        /// Gets the Added Users of solrovia openobject site.
        /// </summary>
        /// <param name="siteId">OpenObject identifier</param>
        /// <returns>List of Added user</returns>
        public DataTable GetUsersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetUsersOfOneSite", siteId).Tables[0];
        }
        #endregion

        #region AlveVikOpenMacro

        /// <summary>
        /// Gets the open macros of one site.
        /// </summary>
        /// <param name="siteId">database site identifier</param>
        /// <returns>open macros of one site.</returns>
        public DataTable GetOpenMacrosOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetOpenMacrosOfOneSite", siteId).Tables[0];
        }

        #endregion

        /// <summary>
        /// Gets the solrovia site identifier from site number.
        /// </summary>
        /// <param name="siteNumber">number assigned by SOLROVIA</param>
        /// <returns>solrovia site identifer</returns>
        public DataTable GetSiteIdFromSiteNumber(long siteNumber)
        {
            // This turns the external site number into the database site id that most queries here
            // expect.
            return this.ExecuteSpParamsDataSet("dbo.GetSiteIdFromSiteNumber", siteNumber).Tables[0];
        }


        /// <summary>
        /// Gets the solrovia alarm message Users of site connected to controller.
        /// </summary>
        /// <param name="siteId">site identifier</param>
        /// <param name="parentId">parent id</param>
        /// <returns>alarm message Users of site connected to controller.</returns>
        public DataTable GetSolroviaAlarmUsersOfOneSiteConnectedToController(long siteId, long parentId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetSolroviaAlarmUsersOfOneSiteConnectedToController", siteId, parentId).Tables[0];
        }

        public DataTable GetSolroviaAlarmUsersOfOneSite(long siteId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetSolroviaAlarmUsersOfOneSite", siteId).Tables[0];
        }

        #region SolroviaProperties 

        /// <summary>
        /// Gets the property values of one solrovia object.
        /// </summary>
        /// <param name="poId">solrovia object identifier</param>
        /// <returns>property values of one solrovia object.</returns>
        public DataSet GetPropertyValuesOfOneAlveVik(long poId)
        {
            // The whole DataSet is returned, so the caller decides how to read each result set.
            return this.ExecuteSpParamsDataSet("GetPropertyValuesOfOneAlveVik", poId);
        }
        #endregion

        #region[ AlveVik xml]

        /// <summary>
        /// Gets the referenced by objects.
        /// </summary>
        /// <param name="referencedObjects">referenced open objects.</param>
        /// <returns>solrovia openobject that has reference to this openobject.</returns>
        public DataTable GetReferencedByObject(string referencedObjects, string properties)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetReferencedByObject", referencedObjects, properties).Tables[0];
        }

        /// <summary>
        /// Get AlveVik referenced by OpenObject using Properties
        /// and availability on the New AlveVik setting only
        /// This will used by Import facility.
        /// </summary>
        /// <param name="properties">properties</param>
        /// <returns>DataTable</returns>
        public DataTable GetReferencedByOpenObject(string properties)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetReferencedByOpenObject", properties).Tables[0];
        }


        /// <summary>
        /// Get list of site.
        /// </summary>
        /// <param name="siteRangeId">SiteRange Id</param>
        public DataTable GetAllSitesInSiteRange(int siteRangeId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetSitesInSiteRange", siteRangeId).Tables[0];
        }

        /// <summary>
        /// Get list of sites in given Site Range.
        /// </summary>
        /// <param name="siteNumberFrom">first site number</param>
        /// <param name="siteNumberTo">last site number</param>
        public DataTable GetSitesInRange(int siteNumberFrom, int siteNumberTo)
        {
            // Both ends of the range are passed to the procedure, which decides whether they are
            // included.
            return this.ExecuteSpParamsDataSet("dbo.GetSitesInRange", siteNumberFrom, siteNumberTo).Tables[0];
        }

        #endregion AlveVikxml

        #region Commands to ORC
        /// <summary>
        /// Gets the solrovia object collection node child.
        /// </summary>
        /// <param name="objType">solrovia object type</param>
        /// <param name="siteId">site identifier</param>
        /// <param name="filterId">filter identifier</param>
        /// <returns>solrovia object collection node child.</returns>
        public DataTable GetAlveVikCollectionNodeChild(OpenAlveVikType objType, long siteId, int filterId)
        {
            // This stays empty for the special types, which use the shared procedure and pass the
            // type name instead of a type-specific one.
            string sqlcmd = string.Empty;
            bool isSpecialNode = false;

            switch (objType)
            {
                case OpenAlveVikType.Controller:
                    sqlcmd = "dbo.GetControllerCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Device:
                case OpenAlveVikType.EfmDevice:
                    sqlcmd = "dbo.GetDeviceCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Output:
                    sqlcmd = "dbo.GetOutputCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Input:
                    sqlcmd = "dbo.GetInputCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.DoorController:
                    sqlcmd = "dbo.GetDoorControllerCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Reader:
                    sqlcmd = "dbo.GetReaderCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Door:
                    sqlcmd = "dbo.GetDoorCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Area:
                    sqlcmd = "dbo.GetAreaCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Keypad:
                    sqlcmd = "dbo.GetKeypadCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Timer:
                    sqlcmd = "dbo.GetTimerCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Trigger:
                    sqlcmd = "dbo.GetTriggerCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Macro:
                    sqlcmd = "dbo.GetMacroCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.RTUPort:
                    sqlcmd = "dbo.GetPortCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Vault:
                    sqlcmd = "dbo.GetVaultCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Camera:
                    sqlcmd = "dbo.GetCameraCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.PowerSupply:
                    sqlcmd = "dbo.GetPowerSupplyCollectionNodesOfFilter";
                    break;

                case OpenAlveVikType.Elevator:
                    sqlcmd = "dbo.GetElevatorCollectionNodesOfFilter";
                    break;

                // Because the logic of these objects will be the same, we can use an or expression.
                case OpenAlveVikType.User:
                case OpenAlveVikType.RemoteDevice:
                case OpenAlveVikType.Card:
                case OpenAlveVikType.DiscreteInput:
                case OpenAlveVikType.AnalogueInput:
                case OpenAlveVikType.DiscreteOutput:
                case OpenAlveVikType.AnalogueOutput:
                case OpenAlveVikType.BmsDevice:
                case OpenAlveVikType.BmsActions:
                case OpenAlveVikType.BmsInputs:
                case OpenAlveVikType.BmsOutputs:
                case OpenAlveVikType.TimeSchedule:
                case OpenAlveVikType.DeviceGroup:
                    isSpecialNode = true;
                    break;

                // An unlisted type returns null without querying, so callers must handle a null
                // table as well as an empty one.
                default:
                    return null;
            }

            // For special types the type name is passed as the third parameter. The other
            // procedures take only the site and filter.
            if (isSpecialNode)
            {
                // we have to call other stored procedure at the moment,
                // since we can`t map CollectionNodeType to OpenAlveVikTypes new stored procedures can`t handle.

                    return this.ExecuteSpParamsDataSet("dbo.GetAlveVikCollectionNodesOfFilter", siteId, filterId, objType.ToString()).Tables[0];
            }
            else
            {
                return this.ExecuteSpParamsDataSet(sqlcmd, siteId, filterId).Tables[0];
            }
        }

        /// <summary>
        /// Gets the site collection node child.
        /// </summary>
        /// <param name="filterId">filter identifier.</param>
        /// <returns>site collection node child.</returns>
        public DataTable GetSiteCollectionNodeChild(int filterId)
        {
            DataTable dt = this.ExecuteSpParamsDataSet("dbo.GetSiteCollectionNodesOfFilter", filterId).Tables[0];
            return dt;
        }

        public DataTable GetTopSiteCollectionNodeChild(int filterId, int siteNumber)
        {
            DataTable dt = this.ExecuteSpParamsDataSet("dbo.GetTopSiteCollectionNodesOfFilterBySiteNumber", filterId, siteNumber).Tables[0];
            return dt;
        }
        #endregion

        /// <summary>
        /// Gets the solrovia solrovia objects for a site (device specific).
        /// </summary>
        /// <param name="siteId">The site identifier.</param>
        /// <returns>Solrovia objects that are not on an rtu.</returns>
        public DataTable GetAlveVikLogicalId(long? siteId)
        {
            // A null site id calls the procedure with no parameters, so the procedure's own
            // default decides the scope. A value is passed as the single parameter.
            if (siteId == null || !siteId.HasValue)
            {
                return this.ExecuteScriptDataSet("dbo.GetAlveVikLogicalId", 30).Tables[0];
            }

            return this.ExecuteSpParamsDataSet("dbo.GetAlveVikLogicalId", siteId.Value).Tables[0];
        }
    }

}
