using System;
using System.Data;
using System.ServiceModel;
using Solrovia.Emcs.MessageBus.Enums;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.MessageBus.Interfaces
{
    /// <summary>
    /// The configuration service of the message bus (ConfigurationManagerServer): the server's
    /// configuration sections and the configuration data of the database, for the protocol
    /// services and other components.
    /// </summary>
    [ServiceContract]
    public interface IConfigurationManager
    {
        [OperationContract]
        bool VerifyApplicationVersion(string assemblyName, Version assemblyVersion);

        /// <summary>The section, binary serialized, as the type given (binary serialized) reads it.</summary>
        [OperationContract]
        byte[] GetConfigurationSection(string sectionName, byte[] typeAsBytes);

        [OperationContract]
        byte[] LoadConfiguration(MethodName methodName, byte[] argsAsBytes);

        [OperationContract]
        long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId);

        [OperationContract]
        DataTable[] CreateAlveVik(long objectId);

        [OperationContract]
        DataSet GetAlarmUser(int userId);

        [OperationContract]
        DataSet GetAlarmRole(int roleId);

        [OperationContract]
        DataTable GetTimeSchedule(int timeScheduleId);

        [OperationContract]
        DataTable GetFileContent(string fileName);

        [OperationContract]
        string GetDigitalReceiverTemplateXmlById(DigitalReceiverTemplateType templateType, string templateId);

        [OperationContract]
        DataTable GetDeviceElevatorLevelsOfOneSite(long siteId, long elevatorId);

        [OperationContract]
        DataTable GetAllCardProfiles();

        [OperationContract]
        int GetNextLogicalIdForAlveVik(long siteId, OpenAlveVikType objType);

        [OperationContract]
        DataTable GetAlveViksInSystem(OpenAlveVikType alveVikType);

        [OperationContract]
        DataTable GetAvailableSitesInOneNode(string alveVikType, long nodeId);

        [OperationContract]
        DataTable GetModemString();

        [OperationContract]
        DataTable[] GetAlveViksOfOneSiteAllDetails(long siteNumber, OpenAlveVikType objectType);

        [OperationContract]
        DataTable GetCommonPropertiesOfOneSite(long siteNumber);

        [OperationContract]
        DataTable GetUserGroups();

        [OperationContract]
        DataTable GetUsersOfOneSite(long siteId);

        [OperationContract]
        DataTable GetOpenMacrosOfOneSite(long siteId);

        [OperationContract]
        string GetDigitalReceiverTemplateXml(int id);

        [OperationContract]
        DataTable GetControllerKeypadLanguage(long siteId);

        [OperationContract]
        DataTable GetControllerConnectionTablesBySiteNo(long siteNo);

        [OperationContract]
        int GetPrimary8003CommunicationTable();

        [OperationContract]
        void SetControllerMasterKey(int nodeId, int controllerId, string masterKey);

        [OperationContract]
        void ResetControllerMasterKey(int nodeId, int controllerId);

        [OperationContract]
        DataTable GetAlveVikDetails(long id);

        [OperationContract]
        DataTable GetRegion(int regionId);

        [OperationContract]
        ushort GetSystemIdOfProtocolService(int protocolServiceId);
    }
}
