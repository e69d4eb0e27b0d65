/*
 * Gathers every manager service contract into one service contract, so a single WCF channel
 * reaches all of them over one session. Its attributes repeat the shared namespace, required
 * session, encrypt-and-sign protection and ordered delivery that the member contracts declare. On
 * top of the inherited synchronous operations it adds one Begin/End pair, which lets recent events
 * be fetched without blocking a thread. Both methods are bound to the event manager's existing
 * GetRecentEvents message.
 */
using System;
using System.Net.Security;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required, ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    internal interface IServerSdkServiceAsync : 
          IServerSdkService
        , IVersion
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
        /// <summary>
        /// AsyncPattern = true makes WCF treat this Begin method and its End partner as one
        /// operation. The Action and ReplyAction values are the ones of
        /// IEventManagerSdkService.GetRecentEvents, so the message on the wire is the same as the
        /// synchronous call.
        /// </summary>
        [OperationContract(AsyncPattern = true,
            Action = "http://www.vendor.example/Vms/ServerSdkService/2018/IEventManagerSdkService/GetRecentEvents",
            ReplyAction = "http://www.vendor.example/Vms/ServerSdkService/2018/IEventManagerSdkService/GetRecentEventsResponse")]
        IAsyncResult BeginGetRecentEvents(AsyncCallback asyncCallback, Object asyncState);
        /// <summary>
        /// This method has no OperationContract of its own, because WCF pairs it with
        /// BeginGetRecentEvents by its name.
        /// </summary>
        EventsResult EndGetRecentEvents(IAsyncResult asyncResult);
    }
}
