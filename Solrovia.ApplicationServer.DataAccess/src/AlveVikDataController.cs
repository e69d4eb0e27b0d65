using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.AdminDataAccess;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.DataAccess;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Solrovia Object Data Controller
    /// </summary>
    public class AlveVikDataController : IAlveVikController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlveVikDataController"/> class.
        /// </summary>
        protected AlveVikDataController()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlveVikDataController"/> class.
        /// </summary>
        /// <param name="dataAccess">The data access.</param>
        public AlveVikDataController(AlveVikDataAccess dataAccess)
        {
            // The argument may be null; most members below create an AlveVikDataAccess on first
            // use and keep it, but GetAlveVik and DeleteAlveVik use the field as given.
            this.dataAccess = dataAccess;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the data access.
        /// </summary>
        /// <value>The data access.</value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected AlveVikDataAccess dataAccess;

        /// <summary>
        /// Gets or sets the configuration data access.
        /// </summary>
        /// <value>The configuration data access.</value>
        public ConfigurationDataAccess ConfigurationDataAccess { get; set; }

        #endregion

        #region IAlveVikController Members

        /// <summary>
        /// Gets the solrovia object.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public AlveVik GetAlveVik(long id)
        {
            // This uses the field directly, with no lazy creation, so the controller must have
            // been built with a data access.
            return (AlveVik)dataAccess.CreateAlveVik(id);
        }

        /// <summary>
        /// Gets the solrovia object generics in site.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public virtual byte[] GetAlveVikGenericsInSite(byte[] payload)
        {
            byte[] result = null;
            // The payload is {OpenAlveVikType type, long siteId, optional bool includeDeleted}.
            // With fewer than two items the result is null. The casts unbox exactly, so the site
            // id must arrive boxed as a long; a boxed int throws InvalidCastException.
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            if (dataArray.Length >= 2)
            {
                OpenAlveVikType alveVikType = (OpenAlveVikType)dataArray[0];
                long siteId = (long)dataArray[1];
                bool includeDeletedStatus = false;
                // The deleted flag is read only when there are exactly three items. With four or
                // more items it stays false.
                if (dataArray.Length == 3)
                {
                    includeDeletedStatus = (bool)dataArray[2];
                }

                // A controller built through the protected constructor has no data access yet. The
                // one created here is kept for later calls.
                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

                // GEN_TIMEZONE and PORT have their own queries. Every other type goes to the
                // generic query under its enum name, so renaming an enum member changes the type
                // string the query receives.
                switch (alveVikType)
                {
                    case OpenAlveVikType.GEN_TIMEZONE:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(
                            dataAccess.GetDevicesOfOneAlveVikGenericSite(siteId, includeDeletedStatus));
                        break;
                    case OpenAlveVikType.PORT:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(
                            dataAccess.GetPortsOfOneAlveVikGenericSite(siteId, includeDeletedStatus));
                        break;

                    default:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(
                            dataAccess.GetAlveVikGenericsOfOneSite(siteId, alveVikType.ToString(), includeDeletedStatus));
                        break;
                }

            }
            return result;
        }

        /// <summary>
        /// Deletes the solrovia object.
        /// </summary>
        /// <param name="id">The id.</param>
        public void DeleteAlveVik(long id)
        {
            // Like GetAlveVik, this needs the data access passed to the constructor.
            dataAccess.DeleteAlveVik(id);
        }

        /// <summary>
        /// Gets the solrovia object collection node.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public byte[] GetAlveVikCollectionNode(byte[] payload)
        {
            byte[] result = null;

            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            // The payload is {OpenAlveVikType type, long siteId, long id}. Any other length
            // returns null, and the third item must also be a boxed long.
            if (dataArray.Length == 3)
            {
                OpenAlveVikType objType = (OpenAlveVikType)dataArray[0];
                long siteId = (long)dataArray[1];

                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

                var site = dataAccess.GetSiteExistingStatus(siteId);

                // A missing row makes the site count as absent. A DBNull in DeletedStatus throws
                // on the bool cast. For a live site, only the elevator types give a result and
                // every other type returns null.
                if (site.Rows.Count > 0 && !(bool)site.Rows[0]["DeletedStatus"])
                {
                    switch (objType)
                    {
                        case OpenAlveVikType.ELEVATOR:
                        case OpenAlveVikType.LINK_ELEVATOR:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetDeviceElevatorLevelsOfOneSite(siteId, (long)dataArray[2]));
                            break;
                        default:
                            break;
                    }
                }
                else
                    result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetDeviceElevatorLevelsOfOneSite(siteId, (long)dataArray[2]));
            }

            return result;
        }

        /// <summary>
        /// Gets the solrovia object collection node content detail.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public byte[] GetAlveVikCollectionNodeContentDetail(byte[] payload)
        {
            byte[] result = null;
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);

            // The payload is exactly {OpenAlveVikType type, long siteId}. Types not listed in the
            // switch return null.
            if (dataArray.Length == 2)
            {
                OpenAlveVikType objType = (OpenAlveVikType)dataArray[0];
                long siteId = (long)dataArray[1];
                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

                switch (objType)
                {
                    case OpenAlveVikType.BMSDEVICE:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetBmsDevicesOfOneSite(siteId));
                        break;

                    case OpenAlveVikType.BMS_INPUT:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetBmsInputsOfOneSite(siteId));
                        break;

                    case OpenAlveVikType.BMS_ACTION:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetBmsActionsOfOneSite(siteId));
                        break;

                    case OpenAlveVikType.BMS_OUTPUT:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetBmsOutputsOfOneSite(siteId));
                        break;

                    case OpenAlveVikType.CONTROLLER:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetControllersOfOneSite(siteId));
                        break;

                    case OpenAlveVikType.USER:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetUsersOfOneSite(siteId));
                        break;
                    case OpenAlveVikType.SOLROVIA_ALARM_USER:
                        result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetSolroviaAlarmUsersOfOneSite(siteId));
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the device type of ssite.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public byte[] GetBmsDeviceTypesOfOneSite(byte[] payload)
        {
            byte[] result = null;
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);

            // The payload is exactly {long siteId}. Any other length returns null.
            if (dataArray.Length == 1)
            {
                long siteId = (long)dataArray[0];
                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();
                result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetBmsDeviceTypesOfOneSite(siteId));
            }
            return result;
        }

        /// <summary>
        /// Gets the BMS inputs connected to a device.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public byte[] GetBmsInputsConnectedToDevice(byte[] payload)
        {
            byte[] result = null;
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);

            // The payload is {long siteId, long deviceId, string bmsDeviceType}. The string cast
            // also accepts null.
            if (dataArray.Length == 3)
            {
                long siteId = (long)dataArray[0];
                long deviceId = (long)dataArray[1];
                string bmsDeviceType = (string)dataArray[2];

                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

                result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetBmsInputsOfOneSiteConnectedToDevice(siteId, deviceId, bmsDeviceType));
            }

            return result;
        }

        /// <summary>
        /// Gets the solrovia objects of one site connected to a particular parent object.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public byte[] GetAlveViksOfOneSiteConnectedToParticularParentObject(byte[] payload)
        {
            byte[] result = null;
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            if (dataArray.Length == 3)
            {
                OpenAlveVikType objType = (OpenAlveVikType)dataArray[0];
                long siteId = (long)dataArray[1];
                long parentId = (long)dataArray[2];

                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

                var site = dataAccess.GetSiteExistingStatus(siteId);
                // When the site is live, the result comes from the type-specific query, and
                // unlisted types give null. Otherwise the caller receives the site status table
                // itself, which is empty when the site does not exist.
                if (site.Rows.Count > 0 && !(bool)site.Rows[0]["DeletedStatus"])
                {
                    switch (objType)
                    {
                        case OpenAlveVikType.OUTPUT:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetOutputsOfOneSiteConnectedToDevice(siteId, parentId));
                            break;
                        case OpenAlveVikType.INPUT:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetInputsOfOneSiteConnectedToDevice(siteId, parentId));
                            break;
                        case OpenAlveVikType.MACRO:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetMacrosOfOneSiteConnectedToController(siteId, parentId));
                            break;
                        case OpenAlveVikType.VAULT:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetVaultsOfOneSiteConnectedToController(siteId, parentId));
                            break;
                        case OpenAlveVikType.CAMERA:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetCamerasOfOneSiteConnectedToDevice(siteId, parentId));
                            break;
                        case OpenAlveVikType.PORT:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetPortsOfOneSiteConnectedToController(siteId, parentId));
                            break;
                        case OpenAlveVikType.ANALOGUE_INPUT:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetAnalogueInputsOfOneSiteConnectedToController(siteId, parentId));
                            break;
                        case OpenAlveVikType.SOLROVIA_ALARM_USER:
                            result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(dataAccess.GetSolroviaAlarmUsersOfOneSiteConnectedToController(siteId, parentId));
                            break;
                        default:
                            break;
                    }
                }
                else
                    result = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(site);
            }
            return result;
        }

        /// <summary>
        /// Gets the modem string.
        /// </summary>
        /// <returns></returns>
        public DataTable GetModemString()
        {
            // The configuration data access is created on first use and kept, in the same way as
            // the object data access.
            if (ConfigurationDataAccess == null)
                ConfigurationDataAccess = new ConfigurationDataAccess();
            return ConfigurationDataAccess.GetModemString();
        }

        /// <summary>
        /// Identifies the type of the rtu.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        /// <returns></returns>
        public HardwareType IdentifyRtuType(long parentId)
        {
            if (dataAccess == null)
                dataAccess = new AlveVikDataAccess();
            // Enum.Parse is case-sensitive. It throws ArgumentException when the stored name is
            // not a HardwareType member and ArgumentNullException when the name is null.
            return (HardwareType)Enum.Parse(typeof(HardwareType), dataAccess.IdentifyRtuType(parentId));
        }

        #endregion

        #region IAlveVikController members added for the build

        // The members below were missing from this class although it declares IAlveVikController
        // (the interface in 039 is a later version). They delegate to the data access classes of
        // this assembly, in the transaction of the object data access when it has one; the
        // payload ones use the layouts the site objects (039) send.

        private AlveVikDataAccess objects
        {
            // Every member in this region reaches the object data access through this getter, so
            // none of them depends on the constructor having supplied one.
            get
            {
                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();
                return dataAccess;
            }
        }

        /// <summary>
        /// Payload {OpenAlveVikType type, long siteId, int filterId} (-1: no filter); returns the
        /// serialized DataTable of the site's objects of that type.
        /// </summary>
        public byte[] GetAlveVikCollectionNodeChild(byte[] payload)
        {
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            var objType = (OpenAlveVikType)dataArray[0];
            // Convert accepts a boxed int, long or numeric string, unlike the exact casts used
            // above. A payload with fewer than two items throws IndexOutOfRangeException.
            long siteId = Convert.ToInt64(dataArray[1], CultureInfo.InvariantCulture);
            int filterId = dataArray.Length > 2 ? Convert.ToInt32(dataArray[2], CultureInfo.InvariantCulture) : -1;
            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(objects.GetAlveVikCollectionNodeChild(objType, siteId, filterId));
        }

        public DataTable GetTimeSchedules(long siteId)
        {
            return timeSchedules().GetTimeSchedulesOfSite(siteId);
        }

        /// <summary>
        /// The common (CentreUI) properties are kept by the site manager; in the data access the
        /// stored object is already the synchronised one, so the area is returned as it is.
        /// </summary>
        public Area SyncCommonAreaProperties(Area areaObj)
        {
            return areaObj;
        }

        /// <summary>
        /// As SyncCommonAreaProperties: the object is returned as it is.
        /// </summary>
        public AlveVik SyncCommonProperties(AlveVik alveVik)
        {
            return alveVik;
        }

        public void UpdateAlveVik(AlveVik alveVik)
        {
            objects.SaveAlveVik(alveVik);
        }

        public DataTable GetInputOutputEnabledDevicesOfOneSite(OpenAlveVikType objType, long siteId)
        {
            // The data access takes its arguments in the reverse order, site first and then type.
            return objects.GetInputOutputEnabledDevicesOfOneSite(siteId, objType);
        }

        public void RemoveDependantInputsOutputs(long objId)
        {
            objects.RemoveDependentInputsOutputs(objId);
        }

        /// <summary>
        /// Payload {string nodeType, long nodeId, string objectType, int logicalId}, for example
        /// {"Site", siteNumber, "Reader", 4}; returns the serialized long id (0 or less: none).
        /// </summary>
        public byte[] GetAlveVikId(byte[] payload)
        {
            // All four items are required. A shorter payload throws IndexOutOfRangeException.
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            long id = objects.GetAlveVikId(
                Convert.ToString(dataArray[0], CultureInfo.InvariantCulture),
                Convert.ToInt64(dataArray[1], CultureInfo.InvariantCulture),
                Convert.ToString(dataArray[2], CultureInfo.InvariantCulture),
                Convert.ToInt32(dataArray[3], CultureInfo.InvariantCulture));
            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<long>(id);
        }

        public DataTable GetControllerPortGroups()
        {
            // When the object data access has a transaction, the port groups are read inside that
            // same transaction.
            var protocolServices = objects.Transaction != null ? new ProtocolServiceDataAccess(objects.Transaction) : new ProtocolServiceDataAccess();
            return protocolServices.GetControllerPortGroups();
        }

        /// <summary>
        /// All sites of the GMS database (connection string "Gms").
        /// </summary>
        public DataTable GetGmsSites()
        {
            return gms().GetGmsSites(string.Empty);
        }

        /// <summary>
        /// Saves a GMS site row (SiteNumber, SiteName, Street, City, State, Zip) as a new site and
        /// returns its id.
        /// </summary>
        public int ImportGmsSites(DataRow site)
        {
            // The row is checked before the column reads, so a null row gives
            // ArgumentNullException and never a NullReferenceException.
            if (site == null) throw new ArgumentNullException("site");
            var newSite = new Site
            {
                SiteNumber = Convert.ToInt64(site["SiteNumber"], CultureInfo.InvariantCulture),
                SiteName = Convert.ToString(site["SiteName"], CultureInfo.InvariantCulture),
                Street = Convert.ToString(site["Street"], CultureInfo.InvariantCulture),
                City = Convert.ToString(site["City"], CultureInfo.InvariantCulture),
                State = Convert.ToString(site["State"], CultureInfo.InvariantCulture),
                ZipCode = Convert.ToString(site["Zip"], CultureInfo.InvariantCulture),
            };
            // The id returned by SaveAlveVik is narrowed to int for the interface.
            return (int)objects.SaveAlveVik(newSite);
        }

        public DataTable GetRegions()
        {
            return timeSchedules().GetRegions();
        }

        public DataTable GetAlveViksInSystem(OpenAlveVikType objType)
        {
            return objects.GetAlveViksInSystem(objType);
        }

        public DataTable GetAllTimeSchedules()
        {
            return objects.GetAllTimeSchedules();
        }

        public DataTable GetAllControllers()
        {
            return objects.GetAllControllers();
        }

        public DataTable GetAllDigitalReceiverTemplates()
        {
            var templates = objects.Transaction != null ? new DigitalReceiverTemplateDataAccess(objects.Transaction) : new DigitalReceiverTemplateDataAccess();
            return templates.ListDigitalReceiverTemplates();
        }

        /// <summary>
        /// Queues the downloads of a system object (schedule, calendar, card profile, macro, user
        /// ...) for the sites whose objects refer to it.
        /// </summary>
        public void InsertSystemObjectToPendingConfig(OpenAlveVikType objectType, long objectId, List<long> addedSiteIds = null, List<long> deletedSiteIds = null, bool alteredSitesOnly = false)
        {
            // Macro and User are passed on with no referencing table. Every other type first looks
            // up the objects that refer to it, leaving out the references made through settings.
            DataTable referencing = objectType == OpenAlveVikType.Macro || objectType == OpenAlveVikType.User
                ? null
                : GetReferencedByObject(objectId, objectType, false);
            objects.InsertSystemObjectToPendingConfig(objectType, objectId, referencing, addedSiteIds, deletedSiteIds, alteredSitesOnly);
        }

        public DataTable GetSiteCollectionNodeChild()
        {
            // -1 is the same value GetAlveVikCollectionNodeChild passes when the payload has no
            // filter.
            return objects.GetSiteCollectionNodeChild(-1);
        }

        /// <summary>
        /// The objects that refer to the object: dbo.GetReferencedByObject with the object id, and
        /// the type name as the property list; with includeOtherObjects also the objects that
        /// refer to the type through their settings (dbo.GetReferencedByOpenObject).
        /// </summary>
        public DataTable GetReferencedByObject(long id, OpenAlveVikType objType, bool includeOtherObjects)
        {
            // The id is formatted with the invariant culture, so the list item holds only digits
            // and a possible minus sign. The type goes in by its enum name.
            DataTable result = objects.GetReferencedByObject(selectedItems(id.ToString(CultureInfo.InvariantCulture)), selectedItems(objType.ToString()));
            if (includeOtherObjects)
            {
                // Merge appends the rows of the second table. Rows are combined only when the
                // first table has a primary key.
                result.Merge(objects.GetReferencedByOpenObject(selectedItems(objType.ToString())));
            }
            return result;
        }

        /// <summary>
        /// Payload {long siteId, long deviceId}; returns the serialized DataTable of the pulse
        /// counters on the device.
        /// </summary>
        public byte[] GetPulseCountersConnectedToDevice(byte[] payload)
        {
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<DataTable>(objects.GetPulseCountersConnectedToDevice(
                Convert.ToInt64(dataArray[0], CultureInfo.InvariantCulture), Convert.ToInt64(dataArray[1], CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// The per-type counts of the site; global objects are counted by the procedure as it
        /// stands, so includeGlobalObjects does not change the result.
        /// </summary>
        public DataTable GetCountAlveViksOfOneSite(long siteId, bool includeGlobalObjects)
        {
            return objects.GetCountAlveViksOfOneSite(siteId);
        }

        private TimeScheduleDataAccess timeSchedules()
        {
            // The schedule data access joins the object data access's transaction when there is
            // one, so its reads see the same transaction's work.
            return objects.Transaction != null ? new TimeScheduleDataAccess(objects.Transaction) : new TimeScheduleDataAccess();
        }

        private static GmsDataAccess gms()
        {
            // The connection string is looked up on every call. When it is absent,
            // ConfigurationErrorsException is thrown before any database access.
            var connection = ConfigurationManager.ConnectionStrings["Gms"];
            if (connection == null)
                throw new ConfigurationErrorsException("No \"Gms\" connection string is configured.");
            return new GmsDataAccess(connection.ConnectionString);
        }

        /// <summary>
        /// The procedures' list form: each comma item as a SelectedItem element.
        /// </summary>
        private static string selectedItems(string commaSeparated)
        {
            // For example, "12, 7" gives
            // <DocumentElement><SelectedItem><ItemProperty>12</ItemProperty></SelectedItem><SelectedItem><ItemProperty>
            // 7</ItemProperty></SelectedItem></DocumentElement>. Items are not trimmed, so the
            // leading space stays.
            var xml = new StringBuilder("<DocumentElement>");
            // Blank items are skipped, so an empty or all-comma input gives an empty
            // <DocumentElement></DocumentElement>. A null input throws NullReferenceException.
            foreach (var item in commaSeparated.Split(',').Where(i => i.Trim().Length > 0))
            {
                // Escape replaces &, <, >, quote and apostrophe with entities, so an item cannot
                // break the XML.
                xml.AppendFormat(CultureInfo.InvariantCulture, "<SelectedItem><ItemProperty>{0}</ItemProperty></SelectedItem>", System.Security.SecurityElement.Escape(item));
            }
            xml.Append("</DocumentElement>");
            return xml.ToString();
        }

        #endregion
    }
}
