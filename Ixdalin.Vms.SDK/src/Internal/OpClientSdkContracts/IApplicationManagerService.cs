using System;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    /// <summary>
    /// Mode, display and user of the operator client.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018", SessionMode = SessionMode.Required)]
    internal interface IApplicationManagerService
    {
        [OperationContract]
        string GetUserGroupName();

        [OperationContract]
        string GetUserName();

        /// <summary>
        /// Guid.Empty as server id means the server the client is logged on to.
        /// </summary>
        [OperationContract]
        void FireUserEvent(int nr, Guid serverId);

        [OperationContract]
        bool IsInPlaybackMode();

        [OperationContract]
        bool IsInLiveMode();

        [OperationContract]
        void SwitchToLiveOrPlayback(bool toPlayback);

        [OperationContract]
        void SwitchToAlarmOrNormal(bool toAlarm);

        [OperationContract]
        void ShowMessage(string message);

        [OperationContract]
        void Speak(string text);

        [OperationContract]
        bool AreAnyAlarmsShownInAlarmDisplay();
    }
}
