
/*
 * Forwards configuration export requests, with the archive file name and overwrite flag unchanged,
 * to the system information SDK service through the inherited Execute wrapper. That service,
 * supplied at construction, is the class's only state.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using Vms.SDK.Internal.ServerSdkContracts;

    internal class ConfigurationManager : SdkManagerBase, IConfigurationManager
    {
        private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;

        internal ConfigurationManager(ISystemInformationManagerSdkService systemInformationManagerSdkService)
        {
            this.systemInformationManagerSdkService = systemInformationManagerSdkService;
        }

        public void ExportConfiguration(string archiveFileName, bool overwrite)
        {
            Execute(() =>
            {
                systemInformationManagerSdkService.ExportConfiguration(archiveFileName, overwrite);
            });
        }
    }
}
