/*
 * Answers server information queries (video network adapter, software version, product name). Each
 * one is forwarded to the system information service inside the base class's Execute, and the
 * service's value comes back unchanged.
 */
using System;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersServer;

internal class ServerInformationManager : SdkManagerBase, IServerInformationManager
{
    private readonly ISystemInformationManagerSdkService systemInformationManagerSdkService;

    internal ServerInformationManager(ISystemInformationManagerSdkService systemInformationManagerSdkService)
    {
        // A null service fails here, as an SdkException wrapping an ArgumentNullException, instead
        // of on the first query.
        this.systemInformationManagerSdkService = systemInformationManagerSdkService ?? throw new SdkException(new ArgumentNullException("systemInformationManagerSdkService"));
    }

    public NetworkAdapterInfo GetVideoNetworkAdapterInfo()
    {
        return Execute(() => systemInformationManagerSdkService.GetVideoNetworkAdapterInfo());
    }

    public string GetSoftwareVersion()
    {
        return Execute(() => systemInformationManagerSdkService.GetSoftwareVersion());
    }

    public string GetProductName()
    {
        return Execute(() => systemInformationManagerSdkService.GetProductName());
    }
}
