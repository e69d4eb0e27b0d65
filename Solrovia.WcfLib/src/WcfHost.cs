using System;
using System.Reflection;
using System.ServiceModel;
using Solrovia.Diagnostics;

namespace Solrovia.WcfLib
{
    /// <summary>A WCF service this process offers.</summary>
    public interface IWcfHost : IDisposable
    {
        /// <summary>True while the service is open.</summary>
        bool IsActive { get; }
    }

    /// <summary>
    /// Offers a service instance (a singleton) under contract T at <see cref="WcfCommon.FormUri"/>.
    /// A host that fails to open logs the fault and stays inactive.
    /// </summary>
    public class WcfHost<T> : IWcfHost where T : class
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ServiceHost host;

        public WcfHost(string address, int port, object instance, bool secure, bool reliableAndOrderedSession)
        {
            try
            {
                host = open(typeof(T), address, port, instance, secure, reliableAndOrderedSession);
            }
            catch (Exception ex)
            {
                log.Error(EventId.ErrorOpeningWcfHost, "Failed to open WCF host " + WcfCommon.FormUri(address, port, typeof(T)), ex);
                host = null;
            }
        }

        public bool IsActive
        {
            get { return host != null && host.State == CommunicationState.Opened; }
        }

        /// <summary>Opens a further service of the instance, under contract TContract; throws a WcfException when it can't.</summary>
        public static ServiceHost InitHost<TContract>(string address, int port, object instance, bool reliableAndOrderedSession)
        {
            try
            {
                return open(typeof(TContract), address, port, instance, false, reliableAndOrderedSession);
            }
            catch (Exception ex)
            {
                log.Error(EventId.ErrorOpeningWcfHost, "Failed to open WCF host " + WcfCommon.FormUri(address, port, typeof(TContract)), ex);
                throw new WcfException("Failed to open WCF host " + WcfCommon.FormUri(address, port, typeof(TContract)), ex);
            }
        }

        private static ServiceHost open(Type contract, string address, int port, object instance, bool secure, bool reliableAndOrderedSession)
        {
            var result = new ServiceHost(instance);
            var binding = WcfCommon.CreateStandardBinding(reliableAndOrderedSession, 0, secure);
            // Under Mono a callback's reply would be taken by the dispatcher (see CallbackReplyBindingElement).
            var service = (ServiceContractAttribute)Attribute.GetCustomAttribute(contract, typeof(ServiceContractAttribute));
            if (WcfCommon.IsMono && service != null && service.CallbackContract != null)
                binding = CallbackReplyBindingElement.AddTo(binding);
            result.AddServiceEndpoint(contract, binding, WcfCommon.FormUri(address, port, contract));
            result.Open();
            log.InfoFormat("WCF host open at {0}", WcfCommon.FormUri(address, port, contract));
            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            var current = host;
            host = null;
            if (!disposing || current == null)
                return;
            try
            {
                current.Close(TimeSpan.FromSeconds(5));
            }
            catch (Exception)
            {
                current.Abort();
            }
        }
    }

    [Serializable]
    public class WcfException : Exception
    {
        public WcfException()
        {
        }

        public WcfException(string message)
            : base(message)
        {
        }

        public WcfException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected WcfException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
