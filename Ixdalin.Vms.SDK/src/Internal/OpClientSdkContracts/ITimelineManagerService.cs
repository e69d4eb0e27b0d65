using System;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.OpClientSdkContracts
{
    /// <summary>
    /// Playback timeline of the operator client.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/OpClientSdkService/2018", SessionMode = SessionMode.Required)]
    internal interface ITimelineManagerService
    {
        /// <summary>
        /// Takes a TimelineCommand value.
        /// </summary>
        [OperationContract]
        void ExecuteCommandInTimeline(int command);

        [OperationContract]
        double GetPlaySpeed();

        [OperationContract]
        void SetPlaySpeed(double value);

        [OperationContract]
        void SetCurrentPosition(DateTime position, bool isLocalTime);

        [OperationContract]
        DateTime GetCurrentPosition(bool inLocalTime);
    }
}
