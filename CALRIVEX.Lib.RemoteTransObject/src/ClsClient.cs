using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using CALRIVEX.Lib.WriteLog;

namespace CALRIVEX.Lib.RemoteTransObject
{
    /// <summary>
    /// Controller side of the link to one monitor window: the window started with argument N
    /// publishes ipc://monitor_channelN/message1, and sendmessage calls it there. Each client has
    /// its own named client channel, so the controller can hold one per window. The channel is
    /// registered without the secured option (Mono refuses a secured IPC client channel); the
    /// monitor's port admits only the current account.
    /// </summary>
    public class ClsClient
    {
        private CommonRemote MonitorClient = null;
        private IpcClientChannel ClientChannel = null;

        /// <summary>
        /// Connects to the window started with this argument. Failures are logged; sendmessage
        /// then returns false.
        /// </summary>
        public void make_client_channel(string param)
        {
            ClsServer.OutputLog("[CALL]make_client_channel " + param, LogLevel.FLOW);
            try
            {
                IDictionary properties = new Hashtable();
                properties["name"] = "controller_client" + param;
                ClientChannel = new IpcClientChannel(properties, new BinaryClientFormatterSinkProvider());
                ChannelServices.RegisterChannel(ClientChannel, false);
                MonitorClient = (CommonRemote)Activator.GetObject(typeof(CommonRemote), "ipc://monitor_channel" + param + "/message1");
            }
            catch (Exception objEx)
            {
                ClsServer.OutputLog("[ERROR]make_client_channel " + objEx.Message, LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Sends the message; false when there is no connection or the call failed.
        /// </summary>
        public bool sendmessage(EventObj message)
        {
            if (MonitorClient == null)
            {
                return false;
            }
            try
            {
                MonitorClient.DataTrance(message);
            }
            catch (Exception objEx)
            {
                ClsServer.OutputLog("[ERROR]sendmessage " + objEx.Message, LogLevel.ERROR);
                return false;
            }
            return true;
        }

        public void Delete_Client()
        {
            ClsServer.OutputLog("[CALL]Delete_Client", LogLevel.FLOW);
            try
            {
                MonitorClient = null;
                if (ClientChannel != null)
                {
                    ChannelServices.UnregisterChannel(ClientChannel);
                    ClientChannel = null;
                }
            }
            catch (Exception objEx)
            {
                ClsServer.OutputLog("[ERROR]Delete_Client " + objEx.Message, LogLevel.ERROR);
            }
        }
    }
}
