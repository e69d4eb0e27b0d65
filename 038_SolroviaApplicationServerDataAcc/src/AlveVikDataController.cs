using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.DataAccess;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.BaseObjects;
using Solrovia.ApplicationServer.SiteManagerCommon.ConfigurationObjects;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Core.Contracts.Configuration;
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
            return dataAccess.CreateAlveVik(id);
        }

        /// <summary>
        /// Gets the solrovia object generics in site.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns></returns>
        public virtual byte[] GetAlveVikGenericsInSite(byte[] payload)
        {
            byte[] result = null;
            object[] dataArray = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object[]>(payload);
            if (dataArray.Length >= 2)
            {
                OpenAlveVikType alveVikType = (OpenAlveVikType)dataArray[0];
                long siteId = (long)dataArray[1];
                bool includeDeletedStatus = false;
                if (dataArray.Length == 3)
                {
                    includeDeletedStatus = (bool)dataArray[2];
                }

                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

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
            if (dataArray.Length == 3)
            {
                OpenAlveVikType objType = (OpenAlveVikType)dataArray[0];
                long siteId = (long)dataArray[1];

                if (dataAccess == null)
                    dataAccess = new AlveVikDataAccess();

                var site = dataAccess.GetSiteExistingStatus(siteId);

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
            return (HardwareType)Enum.Parse(typeof(HardwareType), dataAccess.IdentifyRtuType(parentId));
        }

        #endregion
    }
}
