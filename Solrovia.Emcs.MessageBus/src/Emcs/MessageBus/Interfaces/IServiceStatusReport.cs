using System;
using System.ServiceModel;
using log4net.Core;
using Solrovia.ComponentState;
using Solrovia.Management;

namespace Solrovia.Emcs.MessageBus.Interfaces
{
    /// <summary>
    /// The service the server components report their status and live log to; the message bus
    /// offers it (ServiceStatusMonitor) and calls each reporting component back.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IServiceStatusReportCallback))]
    public interface IServiceStatusReport
    {
        [OperationContract(IsOneWay = true)]
        void Report(ServiceStatus serviceStatus, InterComponentCallsInfo callsInfo, SystemStateInfo systemStatusInfo, DateTime reportTimeStamp);

        [OperationContract(IsOneWay = true)]
        void Log(BaseLogicalAddress component, DateTime timeStamp, Level level, string message);
    }

    /// <summary>What the message bus asks of a reporting component.</summary>
    public interface IServiceStatusReportCallback
    {
        /// <summary>The component's clock (UTC), to measure the difference between the clocks.</summary>
        [OperationContract]
        DateTime Sync();

        [OperationContract(IsOneWay = true)]
        void SetLiveLogLevel(Level level);

        [OperationContract]
        Level GetLogLevel();

        [OperationContract(IsOneWay = true)]
        void SetLogLevel(Level level);
    }
}
