/*
 * Supplies the base EBLClient with its transport and protocol: CreateLowLevelPort builds a
 * SecureTCPIPPort aimed at the host and port fixed at construction, and GetProtocol returns a
 * ProtocolV3 bound to the base class's InvokeControl.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.MonitoringSystem;
using BRARINIA.ZENRELIA.Protocol;
using System;
using System.Windows.Forms;
using Application = BRARINIA.ZENRELIA.Data.Application;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    internal class SecureTCPIPEBLClient : EBLClient
    {
        /// <summary>
        /// Readonly, so every port this client creates targets the same endpoint.
        /// </summary>
        private readonly string _Host;
        private readonly int _ServicePort;

        /// <summary>
        /// Passes null for both the invoke control and the application.
        /// </summary>
        public SecureTCPIPEBLClient(String host, Int32 port) :
            this(null, host, port, null)
        {
        }

        public SecureTCPIPEBLClient(Control invokeControl, String host,  Int32 port, Application application = null) :
            base(invokeControl, application)
        {
            _Host = host;
            _ServicePort = port;
        }

        public SecureTCPIPEBLClient(Control invokeControl, String system, String host, Int32 port, Application application = null) :
              base(invokeControl, system, application)
        {
            _Host = host;
            _ServicePort = port;
        }

        protected override ILowLevelPort CreateLowLevelPort()
        {
            return new SecureTCPIPPort() { HostName = _Host, Port = _ServicePort };
        }

        protected override IProtocol GetProtocol()
        {
            // A new ProtocolV3 is created on each call.
            return new ProtocolV3(InvokeControl);
        }
    }
}
