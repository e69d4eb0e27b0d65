using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using CALRIVEX.Lib.WriteLog;

namespace CALRIVEX.Lib.RemoteTransObject
{
    /// <summary>
    /// Controller side of the link to the monitor windows: publishes CommonRemote as
    /// ipc://controller_channel/message1, where the monitors' clients send their messages, and
    /// raises each message as SendReceiveMessage on the channel's thread.
    /// </summary>
    public class ClsServer
    {
        public const string PortName = "controller_channel";
        public const string ObjectName = "message1";

        private CommonRemote Controller_Server = null;
        private IpcChannel ServerChannel_Controller = null;

        public event CallEventHandler SendReceiveMessage;

        /// <summary>
        /// Registers the channel and publishes the object; throws when the channel can't be made
        /// (e.g. another controller owns the port).
        /// </summary>
        public void create_server_channel()
        {
            OutputLog("[CALL]create_server_channel", LogLevel.FLOW);

            IDictionary channelProperties = new Hashtable();
            // Named for itself, so that it can stand beside other IPC channels of the process.
            channelProperties["name"] = PortName;
            channelProperties["portName"] = PortName;
            // Only processes of the current account may connect.
            channelProperties["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

            ServerChannel_Controller = new IpcChannel(channelProperties, null, serverProvider);
            ChannelServices.RegisterChannel(ServerChannel_Controller, false);

            Controller_Server = new CommonRemote();
            Controller_Server.SendReceiveMessage += new CallEventHandler(Controller_Server_SendReceiveMessage);
            RemotingServices.Marshal(Controller_Server, ObjectName, typeof(CommonRemote));
        }

        private void Controller_Server_SendReceiveMessage(EventObj eventMsg)
        {
            CallEventHandler handler = SendReceiveMessage;
            if (handler != null)
            {
                handler(eventMsg);
            }
        }

        /// <summary>
        /// Withdraws the object and unregisters the channel.
        /// </summary>
        public void Delete_server()
        {
            OutputLog("[CALL]Delete_server", LogLevel.FLOW);
            try
            {
                if (Controller_Server != null)
                {
                    RemotingServices.Disconnect(Controller_Server);
                    Controller_Server.SendReceiveMessage -= Controller_Server_SendReceiveMessage;
                    Controller_Server = null;
                }
                if (ServerChannel_Controller != null)
                {
                    ChannelServices.UnregisterChannel(ServerChannel_Controller);
                    ServerChannel_Controller = null;
                }
            }
            catch (Exception objEx)
            {
                OutputLog("[ERROR]Delete_server " + objEx.Message, LogLevel.ERROR);
            }
        }

        internal static void OutputLog(string strLog, LogLevel logLevel)
        {
            LogWriteClass writeLog = new LogWriteClass("controller_log");
            writeLog.OutputLog(strLog, logLevel);
            writeLog.Dispose();
        }
    }
}
