/*
 * Holds the fault contracts a service can return and a base class that turns failed calls into SDK
 * exceptions. Subclasses wrap each call in Execute. Exceptions that
 * ExceptionHelper.IsCatchRequired rejects pass through unchanged, and the rest go to
 * GetSdkException. That method checks the exception against the SDK and fault types in turn and
 * returns the wrapper for the first match, or a plain SdkException if nothing matches.
 * ExceptionData copies an exception chain into a form that can be serialized.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal.Helpers;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// KnownType lets a fault declared as this base type carry an SdkAuthorizationFault detail,
    /// which GetSdkException looks for.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SdkAuthorizationFault))]
    internal class ServerSdkServiceFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public ExceptionData InnerException { get; set; }
    }

    [DataContract]
    internal class EntityAccessFault : ServerSdkServiceFault
    {
    }

    [DataContract]
    internal class SdkAuthorizationFault : ServerSdkServiceFault
    {
    }

    [DataContract]
    internal class ExceptionData
    {
        public ExceptionData()
        {
        }

        /// <summary>
        /// Builds one ExceptionData for each level of the InnerException chain by calling itself.
        /// </summary>
        internal ExceptionData(Exception exception)
        {
            Type = exception.GetType().ToString();
            Message = exception.Message;
            StackTrace = exception.StackTrace;

            if (exception.InnerException != null)
            {
                InnerException = new ExceptionData(exception.InnerException);
            }
        }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string StackTrace { get; set; }

        [DataMember]
        public ExceptionData InnerException { get; set; }

        public override string ToString()
        {
            // With no inner exception this is empty, and the result is type, message, a blank line
            // and then the stack trace.
            string inn = InnerException == null
                            ? ""
                            : string.Format("Inner exception: {0}\n", InnerException);
                            
            return Type +": " + Message + "\n" + inn + "\n" + StackTrace;
        }
    }

    [DataContract]
    internal class LogbookSearchFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public LogbookSearchFaultCode FaultCode { get; set; }
    }

    internal abstract class SdkManagerBase
    {
        protected void Execute(Action action)
        {
            try
            {
                action();
            }
            catch (Exception x) when (ExceptionHelper.IsCatchRequired(x, false))
            {
                throw GetSdkException(x);
            }
        }

        protected TResult Execute<TResult>(Func<TResult> func)
        {
            try
            {
                return func();
            }
            catch (Exception e) when (ExceptionHelper.IsCatchRequired(e, false))
            {
                throw GetSdkException(e);
            }
        }

        protected virtual SdkException GetSdkException(Exception exception)
        {
            // An existing SdkException is returned as it is, so wrapping a call twice does not
            // nest it.
            var sdkException = exception as SdkException;
            if (sdkException != null)
            {
                return sdkException;
            }

            var sdkAuthFault = exception as FaultException<SdkAuthorizationFault>;
            if (sdkAuthFault != null)
            {
                return new UnauthorizedAccessSdkException(sdkAuthFault.Detail.Message, sdkAuthFault);
            }

            var entityAccessFault = exception as FaultException<EntityAccessFault>;
            if (entityAccessFault != null)
            {
                // This message comes from the fault's Reason text, not from its detail.
                return new SdkException(entityAccessFault.Reason.ToString(), entityAccessFault);
            }

            var serverSdkFault = exception as FaultException<ServerSdkServiceFault>;
            if (serverSdkFault != null)
            {
                // An SdkAuthorizationFault sent through the base fault contract maps to the same
                // exception type as the typed fault above.
                if (serverSdkFault.Detail is SdkAuthorizationFault)
                {
                    return new UnauthorizedAccessSdkException(serverSdkFault.Detail.Message, serverSdkFault);
                }

                return new SdkException(serverSdkFault.Detail.Message, serverSdkFault);
            }


            var serverSdkArgFault = exception as FaultException<InvalidArgument>;
            if (serverSdkArgFault != null)
            {
                // This uses the FaultException's own Message rather than anything from its detail.
                return new SdkException(serverSdkArgFault.Message, serverSdkArgFault);
            }

            return new SdkException(exception);
        }
    }
}
