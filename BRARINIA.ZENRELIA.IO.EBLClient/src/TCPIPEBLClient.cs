/*
 * Gives the base EBLClient a plain TCPIPPort for its connection and does not override the
 * protocol, so the base class's protocol is used. HostName and Port can change the host and port,
 * and CreateLowLevelPort reads them when it is called, so a change reaches only ports created
 * after it.
 */
using BRARINIA.ZENRELIA.Data;
using System;
using System.Windows.Forms;
using Application = BRARINIA.ZENRELIA.Data.Application;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    public class TCPIPEBLClient : EBLClient
    {
        private String _Host;
        private Int32 _ServicePort;

        /// <summary>
        /// Without host and port; set HostName and Port before Start.
        /// </summary>
        public TCPIPEBLClient() : this(null, null, 0, null)
        {
        }

        /// <summary>The control unit (its EBLnet web server) the client connects to on Start.</summary>
        public String HostName
        {
            get { return _Host; }
            set { _Host = value; }
        }

        /// <summary>
        /// The setter stores any value unchecked, including the zero the parameterless constructor
        /// leaves.
        /// </summary>
        public Int32 Port
        {
            get { return _ServicePort; }
            set { _ServicePort = value; }
        }

        public TCPIPEBLClient(String host, Int32 port) : this(null, host, port, null)
        {
        }

        public TCPIPEBLClient(Control invokeControl, String host, Int32 port, Application application = null) :
            base(invokeControl, application)
        {
            _Host = host;
            _ServicePort = port;
        }

        /// <summary>
        /// Same as the overload above, plus a system string forwarded to the base.
        /// </summary>
        public TCPIPEBLClient(Control invokeControl, String system, String host, Int32 port, Application application = null) :
            base(invokeControl, system, application)
        {
            _Host = host;
            _ServicePort = port;
        }

        protected override ILowLevelPort CreateLowLevelPort()
        {
            // The global:: prefix makes the name resolve to the TCPIPPort type in the IO
            // namespace.
            return new global::BRARINIA.ZENRELIA.IO.TCPIPPort() { HostName = _Host, Port = _ServicePort };
        }
    }
}
