/*
 * Declares loading and saving of server-wide settings objects. The application server, message
 * bus, protocol service and system settings each have a get and save pair that returns and takes
 * the same data type. A separate method counts Active Directory users.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    [System.CLSCompliant(false)]
    public interface IFirebirdManagementController
    {
        #region - data saving/loading-

        int GetActiveDirectoryUsersCount();

        ApplicationServerSettingsData GetApplicationServerSettingsData();

        void SaveApplicationServerSettingsData(ApplicationServerSettingsData input);

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Messagebus")]
        MessagebusSettingsData GetMessagebusSettingsData();

        void SaveMessageBusSettingsData(MessagebusSettingsData input);

        ProtocolServiceSettingsData GetProtocolServiceSettingsData();

        void SaveProtocolServiceSettingsData(ProtocolServiceSettingsData input);

        SystemSettingsData GetSystemSettingsData();

        /// <summary>
        /// SystemSettingsData.Save passes itself to a method of this name on its Controller.
        /// </summary>
        void SaveSystemSettingsData(SystemSettingsData input);

        #endregion
    }
}
