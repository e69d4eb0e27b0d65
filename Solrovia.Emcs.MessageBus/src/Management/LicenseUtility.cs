using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using Solrovia.Configuration;
using Solrovia.Licensing;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace Solrovia.Management
{
    /// <summary>
    /// Checks the server licence: the licence file (appSettings "LicenseFile", License.xml beside
    /// the configuration file by default) must carry a valid signature for the public key of
    /// appSettings "LicensePublicKey", be bound to this computer and to every active core
    /// server of the cluster, and allow the connected clients. A failed check answers the message
    /// to publish; its grace period begins with the first failed check and is kept in the dynamic
    /// configuration until a check passes.
    /// </summary>
    public static class LicenseUtility
    {
        public const string LicenseFileSetting = "LicenseFile";
        public const string PublicKeySetting = "LicensePublicKey";
        public const string GracePeriodSetting = "LicenseGracePeriodBegins";

        public static readonly TimeSpan ValidLicenseCheckPeriod = TimeSpan.FromHours(1);
        public static readonly TimeSpan InvalidLicenseCheckPeriod = TimeSpan.FromMinutes(5);

        /// <summary>Null when the licence allows the cluster as it runs; else the message telling why not.</summary>
        public static LicenseSystemMessage CheckLicense(IList<string> clusterMachineIds, int clientCount, int mcsCount, int playerCount, int coreServicesCount)
        {
            var path = ConfigurationManager.AppSettings[LicenseFileSetting];
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(DynamicConfiguration.FilePath), "License.xml");

            if (!File.Exists(path))
                return new InvalidLicenseSystemMessage(gracePeriodBegins(), InvalidLicenseType.MissingLicense);

            var license = LicensingTools.ReadLicense(File.ReadAllText(path), ConfigurationManager.AppSettings[PublicKeySetting]);
            if (license.Status != LicenseStatus.Verified)
                return new InvalidLicenseSystemMessage(gracePeriodBegins(), InvalidLicenseType.CorruptedLicense);

            var licensedServers = (license.ServerIDs ?? new List<ComputerID>()).Select(s => s.SignatureString).ToList();
            if (!license.ValidateComputer() || clusterMachineIds.Any(id => !licensedServers.Contains(id)))
                return new InvalidLicenseSystemMessage(gracePeriodBegins(), InvalidLicenseType.InvalidServer);

            if (clientCount > license.ClientCount)
                return new LicenseExceededSystemMessage(gracePeriodBegins(), "Clients", license.ClientCount, clientCount);

            DynamicConfiguration.SetConfigurationValue(GracePeriodSetting, string.Empty);
            return null;
        }

        private static DateTime gracePeriodBegins()
        {
            DateTime begins;
            var stored = DynamicConfiguration.GetConfigurationValue(GracePeriodSetting);
            if (!DateTime.TryParse(stored, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out begins))
            {
                begins = DateTime.UtcNow;
                DynamicConfiguration.SetConfigurationValue(GracePeriodSetting, begins.ToString("o", CultureInfo.InvariantCulture));
            }
            return begins;
        }
    }
}
