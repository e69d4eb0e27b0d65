/*
 * Writes messages to the logbook and exports logbook entries to a CSV file through the logbook
 * service, running each call inside Execute. It also overrides the base class's exception
 * conversion. A logbook search fault becomes a LogbookSearchSdkException that carries the fault's
 * message and a translated result code. Any other exception is left to the base conversion.
 */
namespace Ixdalin.Vms.SDK.Internal.ManagersServer
{
    using System;
    using System.ServiceModel;
    using ServerSdkContracts;

    internal class Logbook : SdkManagerBase, ILogbook
    {
        private readonly ILogbookManagerSdkService logbookService;

        internal Logbook(ILogbookManagerSdkService logbookService)
        {
            this.logbookService = logbookService;
        }

        public void Write(string message)
        {
            // The message and the export arguments are passed to the service as given, with no
            // checks in this class.
            Execute(() => this.logbookService.Write(message));
        }

        public void ExportLogbookEntriesToCsvFile(LogbookSearchParameters searchParams, string fileName)
        {
            Execute(() => this.logbookService.ExportLogbookEntriesToCsvFile(searchParams, fileName));
        }

        protected override SdkException GetSdkException(Exception exception)
        {
            // The as cast gives null for any other exception type. That includes a FaultException
            // whose detail is not a LogbookSearchFault, and such exceptions fall through to the
            // base method.
            var faultException = exception as FaultException<LogbookSearchFault>;
            if (faultException != null)
            {
                return new LogbookSearchSdkException(faultException.Detail.Message, ConvertToResultCode(faultException.Detail.FaultCode));
            }

            return base.GetSdkException(exception);
        }

        /// <summary>
        /// Maps each LogbookSearchFaultCode to the LogbookSearchResultCode of the same name, for
        /// example Timeout to Timeout. A value outside the eight listed cases throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static LogbookSearchResultCode ConvertToResultCode(LogbookSearchFaultCode faultCode)
        {
            switch (faultCode)
            {
                case LogbookSearchFaultCode.Success:
                    return LogbookSearchResultCode.Success;
                case LogbookSearchFaultCode.Timeout:
                    return LogbookSearchResultCode.Timeout;
                case LogbookSearchFaultCode.Cancelled:
                    return LogbookSearchResultCode.Cancelled;
                case LogbookSearchFaultCode.ErrorOpeningDatabase:
                    return LogbookSearchResultCode.ErrorOpeningDatabase;
                case LogbookSearchFaultCode.ErrorCommunication:
                    return LogbookSearchResultCode.ErrorCommunication;
                case LogbookSearchFaultCode.ErrorSqlUnknown:
                    return LogbookSearchResultCode.ErrorSqlUnknown;
                case LogbookSearchFaultCode.ErrorUnknown:
                    return LogbookSearchResultCode.ErrorUnknown;
                case LogbookSearchFaultCode.InputOutputError:
                    return LogbookSearchResultCode.InputOutputError;
                default:
                    throw new ArgumentOutOfRangeException(nameof(faultCode), $"LogbookSearchResultCode enum value {faultCode} is not defined.");
            }
        }
    }
}
