using System;
using System.ServiceModel;

namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// Version query that both SDK services offer. The proxies open a channel and ping the
    /// service with it.
    /// </summary>
    [ServiceContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018", SessionMode = SessionMode.Required)]
    internal interface IVersion
    {
        [OperationContract]
        Version GetVersion();
    }
}
