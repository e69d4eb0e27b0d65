using System.Data;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.MessageBus.Contracts
{
    /// <summary>
    /// The configuration data of the protocol services, as the configuration manager reads and
    /// writes it in the configuration database.
    /// </summary>
    public interface IProtocolServiceDataAccess
    {
        DataTable GetBlackListedControllers();

        DataTable GetControllerSecurityInfo(long? controllerId);

        DataTable GetControllerBasicProperties();

        DataTable GetProtocolServicePorts(int protocolServiceId);

        DataTable GetSiteTimeZones();

        DataTable[] GetAlveVik(long objectId);

        long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId);

        DataSet GetAlarmUser(int userId);

        DataSet GetAlarmRole(int roleId);

        DataTable GetTimeSchedule(int timeScheduleId);

        DataTable GetFileContent(string fileName);

        string GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType templateType, string templateId);

        string GetDigitalReceiverTemplateXml(int id);

        DataTable GetDeviceElevatorLevelsOfOneSite(long siteId, long elevatorId);

        DataTable GetAllCardProfiles();

        int GetNextLogicalIdForAlveVik(long siteId, OpenAlveVikType objectType);

        DataTable GetAlveViksInSystem(OpenAlveVikType alveVikType);

        DataTable GetModemString();

        DataTable[] GetAlveViksOfOneSiteAllDetails(long siteNumber, OpenAlveVikType objectType);

        DataTable GetCommonPropertiesOfOneSite(long siteNumber);

        DataTable GetUserGroups();

        DataTable GetUsersOfOneSite(long siteId);

        DataTable GetOpenMacrosOfOneSite(long siteId);

        DataTable GetControllerKeypadLanguage(long siteId);

        DataTable GetControllerConnectionTablesBySiteNo(long siteNo);

        void SetControllerMasterKey(int nodeId, int controllerId, string masterKey);

        void ResetControllerMasterKey(int nodeId, int controllerId);

        DataTable GetAlveVikDetails(long id);
    }
}
