/*
 * Builds and holds a WCF net.tcp channel to one named service on a server, and routes calls to it
 * through Call. OpenChannel creates the ChannelFactory once, opens a channel, logs on with a first
 * GetVersion call, marks the proxy connected and arms a one-shot timer. The timer's Ping repeats
 * GetVersion and rearms itself. The isConnected flag, serviceInstance and the timer are shared by
 * OpenChannel, Ping, the channel's Faulted and Closed handlers, and Call. Losing the channel
 * clears serviceInstance, after which Call throws until OpenChannel runs again. Credentials travel
 * in the security header, or as log-on message headers when the security mode is None.
 */
using System;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Authentication;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;
using System.Threading;

using ServiceSecurityTokenParameters = System.ServiceModel.Security.Tokens.SecurityTokenParameters;

namespace Ixdalin.Vms.SDK.Internal
{
    // The authentication mechanism is implemented in this file!
    internal class ServiceProxyBase<TServiceInterface> : IDisposable where TServiceInterface : class, IVersion
    {
        /// <summary>
        /// Together with AuthApplicationTypeSdk and the user name, this forms the composite user
        /// name that CreateChannelFactory sends.
        /// </summary>
        private const string AuthenticationModeSingleUser = "SingleUser";
        private const string AuthApplicationTypeSdk = "Sdk";
        /// <summary>
        /// Placed between the three parts of the composite user name.
        /// </summary>
        private readonly string separator = Environment.NewLine;
        /// <summary>
        /// When false, the binding gets no transport protection and no credentials are attached.
        /// </summary>
        private readonly bool authentify;
        /// <summary>
        /// Delay before each ping. The timer is one-shot, so after a failed ping no further ping
        /// runs until OpenChannel arms it again.
        /// </summary>
        private readonly int DefaultPollingTimeInMilliseconds = 60000;
        private readonly string serviceName;
        /// <summary>
        /// Passed to the binding's MaxReceivedMessageSize; the default is 20000000 bytes.
        /// </summary>
        private readonly long maxReceivedMessageSize;
        /// <summary>
        /// The default of -1 keeps the binding's own reader quota, while any value of 0 or more
        /// replaces MaxArrayLength.
        /// </summary>
        private readonly int readerQuotasMaxArrayLength;
        /// <summary>
        /// Kept as a read-only SecureString and turned back into text only when the credentials are
        /// built.
        /// </summary>
        private readonly SecureString password;
        private readonly string serverName;
        private readonly string userName;
        private readonly int portNumber;
        /// <summary>
        /// Created stopped in the first constructor. The second constructor leaves it null.
        /// </summary>
        private readonly Timer pingTimer;
        /// <summary>
        /// Read and written by both raise methods, so Connected and ConnectionLost fire only on a
        /// real change of state.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Null until OpenChannel runs, and set back to null when the channel closes or faults.
        /// </summary>
        private TServiceInterface serviceInstance;
        /// <summary>
        /// Once true, Call refuses to run and further Dispose calls return at once.
        /// </summary>
        protected bool disposed;

        internal event EventHandler ConnectionLost;
        internal event EventHandler Connected;

        /// <summary>
        /// Server, user and service name must be non-empty. The password may be null and becomes
        /// empty. The port number is not checked.
        /// </summary>
        internal ServiceProxyBase(string serverName, string user, string password, int portNumber,
            string serviceName, bool authentify = true, long maxReceivedMessageSize = 20000000,
            int readerQuotasMaxArrayLength = -1)
        {
            if (string.IsNullOrEmpty(serverName))
            {
                throw new SdkException("Missing connection data - please specify a serverName");
            }

            if (string.IsNullOrEmpty(user))
            {
                throw new SdkException("Missing connection data - please specify a user");
            }

            if (string.IsNullOrEmpty(serviceName))
            {
                throw new SdkException("Missing connection data - please specify a serviceName");
            }

            this.authentify = authentify;
            this.maxReceivedMessageSize = maxReceivedMessageSize;
            this.readerQuotasMaxArrayLength = readerQuotasMaxArrayLength;
            this.serverName = serverName;
            userName = user;
            this.password = ToSecureString(password ?? string.Empty);
            this.portNumber = portNumber;
            this.serviceName = serviceName;
            pingTimer = new Timer(state =>
            {
                Ping();
            }, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Wraps a ready service instance. No factory, credentials or ping timer are created, so
        /// Call works on this instance directly.
        /// </summary>
        internal ServiceProxyBase(TServiceInterface service)
        {
            serviceInstance = service;
        }

        internal TServiceInterface Service
        {
            get { return serviceInstance; }
        }

        internal ChannelFactory<TServiceInterface> ChannelFactory { get; private set; }

        internal void OpenChannel()
        {
            try
            {
                // The factory is built once and reused by later OpenChannel calls, so the binding
                // and credentials are fixed at the first open.
                if (ChannelFactory == null)
                {
                    ChannelFactory = CreateChannelFactory();
                }

                // Each open creates a new channel. The cast goes through object because
                // TServiceInterface is not statically an ICommunicationObject.
                serviceInstance = ChannelFactory.CreateChannel();
                ((ICommunicationObject)(object)serviceInstance).Faulted += (sender, args) => ChannelClosed((ICommunicationObject)sender, true);
                ((ICommunicationObject)(object)serviceInstance).Closed += (sender, args) => ChannelClosed((ICommunicationObject)sender, false);
                // The log-on call must succeed before Connected fires and the timer starts. If it
                // throws, both are skipped and one of the catch blocks below wraps the error.
                GetVersionWithLogOn();
                RaiseConnectedEvent();
                // The period is Infinite, so the timer fires once and Ping rearms it.
                pingTimer.Change(DefaultPollingTimeInMilliseconds, Timeout.Infinite);
            }
            catch (TargetInvocationException te)
            {
                // A timeout wrapped in a TargetInvocationException is unwrapped, so the
                // SdkException carries the TimeoutException itself.
                if (te.InnerException is TimeoutException)
                {
                    throw new SdkException(te.InnerException);
                }

                throw new SdkException(te);
            }
            catch (TimeoutException te)
            {
                throw new SdkException(te);
            }
            catch (MessageSecurityException se)
            {
                // The three security exceptions derive from CommunicationException, so they must
                // be caught before it. This case reports the user name and keeps only the inner
                // exception.
                throw new SdkException("Authentication failed for: " + userName, se.InnerException);
            }
            catch (SecurityNegotiationException se)
            {
                throw new SdkException(se);
            }
            catch (SecurityAccessDeniedException se)
            {
                throw new SdkException(se);
            }
            catch (CommunicationException ce)
            {
                // A socket timeout gets its own message; any other communication error is wrapped
                // unchanged.
                var socketException = ce.InnerException as SocketException;
                if (socketException != null && socketException.SocketErrorCode == SocketError.TimedOut)
                {
                    throw new SdkException("No message have been received from the remote host for the specified" +
                                           " time period. The connection is considered to be needless or broken.", ce);
                }

                throw new SdkException(ce);
            }
            catch (AuthenticationException ae)
            {
                throw new SdkException("Authentication failed for: " + userName, ae);
            }
        }

        protected ChannelFactory<TServiceInterface> CreateChannelFactory()
        {
            ContractDescription contractDescription = ContractDescription.GetContract(typeof(TServiceInterface));
            // The security mode comes from NetTcpSecurityMode.
            var netTcpBinding = new NetTcpBinding(NetTcpSecurityMode) { MaxReceivedMessageSize = maxReceivedMessageSize };

            if (authentify)
            {
                // With authentication the transport is encrypted and signed, and the message
                // carries a user name credential.
                netTcpBinding.Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;
                netTcpBinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            }
            else
            {
                netTcpBinding.Security.Transport.ProtectionLevel = ProtectionLevel.None;
                netTcpBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
            }

            if (readerQuotasMaxArrayLength >= 0)
            {
                netTcpBinding.ReaderQuotas.MaxArrayLength = readerQuotasMaxArrayLength;
            }

            // For example, server "srv1", port 5390 and service "Alarm" give host srv1, port 5390
            // and a path ending in /Alarm.
            var url = $"net.tcp://{serverName}:{portNumber}/BVMS/{serviceName}";
            // WCF compares the server's identity against this fixed DNS name rather than against
            // the host name in the address.
            var ep = new EndpointAddress(new Uri(url), new DnsEndpointIdentity("IxdalinVms"));

            // int.MaxValue milliseconds, about 24.8 days, is used as both clock skew and session
            // key renewal interval.
            Binding bindingWithTimeouts = AdjustLocalClientSettings(
                netTcpBinding,
                TimeSpan.FromMilliseconds(int.MaxValue));

            var endpoint = new ServiceEndpoint(contractDescription, bindingWithTimeouts, ep);

            ClientCredentials credentials = new ClientCredentials();
            credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.None;
            endpoint.Behaviors.Add(credentials);

            if (authentify)
            {
                // The separator goes between the parts, so user "op" becomes SingleUser, a line
                // break, Sdk, a line break, op.
                credentials.UserName.UserName = string.Format("{1}{0}{2}{0}{3}", separator, AuthenticationModeSingleUser, AuthApplicationTypeSdk, userName);
                // This is the only place where the password is turned back into plain text.
                credentials.UserName.Password = ToPlainString(password);
            }

            return new ChannelFactory<TServiceInterface>(endpoint);
        }

        // The security mode of the net.tcp binding comes from the setting IXDALIN_VMS_NETTCP_SECURITY
        // (a SecurityMode name, read from the environment); without it the binding uses
        // TransportWithMessageCredential. "None" is for runtimes whose WCF has no message security
        // over net.tcp (Mono).
        internal static SecurityMode NetTcpSecurityMode
        {
            get
            {
                SecurityMode mode;
                // The generic TryParse is case-sensitive and also accepts numbers. "None" or "0"
                // give None, while "none", an unknown name or an unset variable (null) fall back
                // to TransportWithMessageCredential.
                return Enum.TryParse(Environment.GetEnvironmentVariable("IXDALIN_VMS_NETTCP_SECURITY"), out mode)
                    ? mode
                    : SecurityMode.TransportWithMessageCredential;
            }
        }

        internal const string LogOnHeaderNamespace = "http://www.vendor.example/Vms/SdkLogOn";

        // Without message security the credentials cannot travel in the security header, so they
        // go as message headers with the first call of the session, which logs the session on.
        private void GetVersionWithLogOn()
        {
            // This behavior was added to the endpoint in CreateChannelFactory.
            var credentials = ChannelFactory.Endpoint.Behaviors.Find<ClientCredentials>();
            // In both branches GetVersion is the first call of the session.
            if (!authentify || NetTcpSecurityMode != SecurityMode.None || credentials == null)
            {
                serviceInstance.GetVersion();
                return;
            }

            // The scope attaches the headers only to calls made inside this using block. The
            // channel can be cast to IContextChannel because WCF channels implement it.
            using (new OperationContextScope((IContextChannel)serviceInstance))
            {
                var headers = OperationContext.Current.OutgoingMessageHeaders;
                // The header carries the composite user name built in CreateChannelFactory, not
                // the bare user.
                headers.Add(MessageHeader.CreateHeader("UserName", LogOnHeaderNamespace, credentials.UserName.UserName));
                headers.Add(MessageHeader.CreateHeader("Password", LogOnHeaderNamespace, credentials.UserName.Password));
                serviceInstance.GetVersion();
            }
        }

        private void Ping()
        {
            try
            {
                // Runs through Call, so a cleared instance or a disposed proxy gives an
                // SdkException. That exception is ignored and the timer is not rearmed.
                Call(service => service.GetVersion());
                pingTimer.Change(DefaultPollingTimeInMilliseconds, Timeout.Infinite);
            }
            catch (SdkException)
            {
                //Do nothing
            }
            catch (TimeoutException)
            {
                RaiseConnectionLostEvent();
            }
            catch (CommunicationException)
            {
                // Communication errors pass through Call unchanged and end here. They report the
                // lost connection and leave the timer stopped.
                RaiseConnectionLostEvent();
            }
        }

        /// <summary>
        /// Runs from the Faulted or Closed handler attached in OpenChannel. ConnectionLost is
        /// raised only if the proxy was connected.
        /// </summary>
        private void ChannelClosed(ICommunicationObject sender, bool isFaulted)
        {
            RaiseConnectionLostEvent();
            sender.Faulted -= (obj, args) => ChannelClosed((ICommunicationObject)obj, true);
            sender.Closed -= (obj, args) => ChannelClosed((ICommunicationObject)obj, false);
            if (isFaulted)
            {
                // A faulted channel cannot be closed normally, so Abort releases it.
                sender.Abort();
            }

            // From now on Call and Ping fail with SdkException until OpenChannel builds a new
            // channel.
            serviceInstance = null;
        }

        private void RaiseConnectionLostEvent()
        {
            if (isConnected)
            {
                isConnected = false;
                ConnectionLost?.Invoke(this, EventArgs.Empty);
            }
        }

        private void RaiseConnectedEvent()
        {
            if (!isConnected)
            {
                isConnected = true;
                Connected?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Precondition: an open channel and a proxy that is not disposed. Only a TimeoutException
        /// is converted. Every other exception from the action propagates unchanged.
        /// </summary>
        internal void Call(Action<TServiceInterface> action)
        {

            if (serviceInstance == null || disposed)
            {
                throw new SdkException("There is no connection to the BVMS CentralServer. Please open a new one.");
            }

            try
            {
                action(serviceInstance);
            }
            catch (TimeoutException ex)
            {
                // If the timeout left the factory faulted, it is aborted. The flag travels in the
                // exception as IsSdkServiceFaulted.
                bool servicefaulted = (ChannelFactory.State == CommunicationState.Faulted);
                if (servicefaulted)
                {
                    ChannelFactory.Abort();
                }

                throw new SdkCommunicationException(ex, servicefaulted);
            }
        }

        /// <summary>
        /// The same rules as the void Call, but it returns the function's result.
        /// </summary>
        internal TResult Call<TResult>(Func<TServiceInterface, TResult> func)
        {
            if (serviceInstance == null || disposed)
            {
                throw new SdkException("There is no connection to the BVMS CentralServer. Please open a new one.");
            }

            try
            {
                return func(serviceInstance);
            }
            catch (TimeoutException ex)
            {
                bool servicefaulted = (ChannelFactory.State == CommunicationState.Faulted);
                if (servicefaulted)
                {
                    ChannelFactory.Abort();
                }

                throw new SdkCommunicationException(ex, servicefaulted);
            }
        }

        /// <summary>
        /// The binding is converted into a CustomBinding to reach its elements. The clock skew is
        /// set on whichever security element kind is present, including the bootstrap elements of
        /// secure conversation tokens, and then the TCP pool settings are changed. The
        /// CustomBinding is returned.
        /// </summary>
        internal static Binding AdjustLocalClientSettings(Binding binding, TimeSpan maxClockSkew)
        {

            var customBinding = new CustomBinding(binding);
            var securityBindingElement = customBinding.Elements.Find<SecurityBindingElement>();

            if (securityBindingElement != null)
            {
                AdjustLocalClientSettings(securityBindingElement, maxClockSkew);
                var securityBindingWithSupportingTokens = securityBindingElement as TransportSecurityBindingElement;
                if (securityBindingWithSupportingTokens != null)
                {
                    var supportingTokenParameters = securityBindingWithSupportingTokens.EndpointSupportingTokenParameters;
                    if (supportingTokenParameters != null)
                    {
                        var endorsingTokenParametersCollection = supportingTokenParameters.Endorsing;
                        if (endorsingTokenParametersCollection != null)
                        {
                            // Endorsing tokens of the secure conversation kind have their
                            // bootstrap element adjusted too, through the overload below.
                            foreach (var securityTokenParameters in endorsingTokenParametersCollection)
                            {
                                AdjustLocalClientSettings(securityTokenParameters, maxClockSkew);
                            }
                        }
                    }
                }
                else
                {
                    var symmetricSecurityBindingElement = securityBindingElement as SymmetricSecurityBindingElement;
                    if (symmetricSecurityBindingElement != null)
                    {
                        AdjustLocalClientSettings(symmetricSecurityBindingElement.ProtectionTokenParameters, maxClockSkew);
                    }
                    else
                    {
                        var asymmetricSecurityBindingElement = securityBindingElement as AsymmetricSecurityBindingElement;
                        if (asymmetricSecurityBindingElement != null)
                        {
                            var supportingTokenParameters = asymmetricSecurityBindingElement.EndpointSupportingTokenParameters;
                            if (supportingTokenParameters != null)
                            {
                                var endorsingTokenParametersCollection = supportingTokenParameters.Endorsing;
                                if (endorsingTokenParametersCollection != null)
                                {
                                    foreach (var securityTokenParameters in endorsingTokenParametersCollection)
                                    {
                                        AdjustLocalClientSettings(securityTokenParameters, maxClockSkew);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Adjust TCP transport settings.
            var tcpTransportBindingElement = customBinding.Elements.Find<TcpTransportBindingElement>();
            if (tcpTransportBindingElement != null)
            {
                // Both limits are set to zero, so the pool keeps no idle connections for reuse.
                tcpTransportBindingElement.ConnectionPoolSettings.IdleTimeout = TimeSpan.FromMinutes(0);
                tcpTransportBindingElement.ConnectionPoolSettings.MaxOutboundConnectionsPerEndpoint = 0;
            }

            return customBinding;
        }

        /// <summary>
        /// Only secure conversation tokens carry a nested binding element. Null and other token
        /// kinds are left as they are.
        /// </summary>
        private static void AdjustLocalClientSettings(ServiceSecurityTokenParameters securityTokenParameters, TimeSpan maxClockSkew)
        {
            if (securityTokenParameters != null)
            {
                var secureConversationSecurityTokenParameters = securityTokenParameters as SecureConversationSecurityTokenParameters;
                if (secureConversationSecurityTokenParameters != null)
                {
                    AdjustLocalClientSettings(secureConversationSecurityTokenParameters.BootstrapSecurityBindingElement, maxClockSkew);
                }
            }
        }

        private static void AdjustLocalClientSettings(SecurityBindingElement securityBindingElement, TimeSpan maxClockSkew)
        {
            if (securityBindingElement != null)
            {
                // Both settings get the same value, which is int.MaxValue milliseconds when called
                // from CreateChannelFactory.
                securityBindingElement.LocalClientSettings.MaxClockSkew = maxClockSkew;
                securityBindingElement.LocalClientSettings.SessionKeyRenewalInterval = maxClockSkew;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed parts are released only when disposing is true, but disposed is set in both
        /// cases. Close can throw on a faulted or stalled factory, so those two exceptions fall
        /// back to Abort.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // The null check is needed because the second constructor creates no timer.
                pingTimer?.Dispose();
                if (ChannelFactory != null)
                {
                    try
                    {
                        ChannelFactory.Close();
                    }
                    catch (CommunicationException)
                    {
                        ChannelFactory.Abort();
                    }
                    catch (TimeoutException)
                    {
                        ChannelFactory.Abort();
                    }
                }
            }

            disposed = true;
        }

        private static SecureString ToSecureString(string plain)
        {
            // Each character is appended in order. An empty string gives an empty SecureString.
            SecureString secure = plain.Aggregate(new SecureString(), (s, c) =>
            {
                s.AppendChar(c);
                return s;
            });
            // Made read-only so the stored password cannot be changed afterwards.
            secure.MakeReadOnly();
            return secure;
        }

        private static string ToPlainString(SecureString secure)
        {
            // The unmanaged BSTR copy is freed in finally, so it is released even if the
            // conversion throws.
            IntPtr ptr = Marshal.SecureStringToBSTR(secure);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.FreeBSTR(ptr);
            }
        }
    }
}
