using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// The service as the server offers it: every manager contract and the version query on one
    /// session. IServerSdkServiceAsync adds the client's asynchronous form of GetRecentEvents.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IServerSdkService :
          IVersion
        , ICameraManagerSdkService
        , IInputManagerSdkService
        , IVirtualInputManagerSdkService
        , IEventManagerSdkService
        , IAlarmManagerSdkService
        , IDeviceManagerSdkService
        , IDomeCameraManagerSdkService
        , IRelayManagerSdkService
        , ICompoundEventManagerSdkService
        , IAllegiantManagerSdkService
        , IIntrusionPanelManagerSdkService
        , ILogbookManagerSdkService
        , IMonitorManagerSdkService
        , IScheduleManagerSdkService
        , ISendManagerSdkService
        , ISystemInformationManagerSdkService
        , ISequenceManagerSdkService
        , IAlarmConfigurationManagerSdkService
        , IAccessSystemDoorManagerSdkService
        , IAccessSystemReaderManagerSdkService
    {
    }
}
