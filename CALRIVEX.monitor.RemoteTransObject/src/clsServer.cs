/*
 * Publishes a CommonRemote instance on an IPC port named "monitor_channel" plus a caller-given
 * suffix, and relays each message it receives to SendReceiveMessage subscribers asynchronously.
 * create_server_channel registers the channel, hooks the object's event, then marshals the object
 * as "message1". Monitor_Published records whether marshalling succeeded, so Delete_server knows
 * whether a disconnect is needed. Incoming messages also set MonitorWindowNumber, which chooses
 * the log file for later entries. Delete_server unregisters the channel, disconnects the object
 * until that succeeds, and unhooks the handler.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;               //注册channel
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;             //log


namespace CALRIVEX.monitor.RemoteTransObject
{
    public class ClsServer
    {
        private CommonRemote Monitor_Server = null;
        private IpcChannel ServerChannel_Monitor = null;
        private bool Monitor_Published = false;
        /// <summary>
        /// This stays 0, so logs go to monitor1_log, until the first incoming message sets it.
        /// </summary>
        private int MonitorWindowNumber = 0; 

        /// <summary>
        /// Subscribers are invoked on the thread pool, not on the remoting thread that received the
        /// call.
        /// </summary>
        public event CallEventHandler SendReceiveMessage;


        /// <summary>
        /// 通道定義(server)
        /// </summary>
        public void create_server_channel(string param)
        {
            OutputLog("[CALL]create_server_channel",LogLevel.FLOW);

            IDictionary channelProperties = new Hashtable();
            channelProperties["portName"] = "monitor_channel" + param;
            // Access to the pipe is limited to the account name of the current Windows identity.
            channelProperties["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Low restricts which types the binary formatter will deserialize, so EventObj and its
            // contents must stay within that level.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

            ServerChannel_Monitor = new IpcChannel(channelProperties, null, serverProvider);
            // Exceptions from channel creation or registration are not caught here and propagate
            // to the caller. Only the Marshal failure below is logged.
            ChannelServices.RegisterChannel(ServerChannel_Monitor, false);

            //主動建立monitor object
            Monitor_Server = new CommonRemote();
            // The handler is hooked before publishing, so no message can arrive while no handler
            // is attached.
            Monitor_Server.SendReceiveMessage += new CallEventHandler(Monitor_Server_SendReceiveMessage);


            try
            {
                // make remote monitor_server instance
                RemotingServices.Marshal(Monitor_Server, "message1", typeof(CommonRemote));
                // This is set only after Marshal succeeds. Delete_server skips Disconnect when it
                // is false.
                Monitor_Published = true;
            }
            catch (System.Runtime.Remoting.RemotingException objEx)
            {
                OutputLog("[ERROR]create_server_channel" + objEx.Message, LogLevel.ERROR);
            }

        }

        void Monitor_Server_SendReceiveMessage(EventObj eventMsg)
        {
            //indicate monitor num
            MonitorWindowNumber = eventMsg.MonitorWindowNumber ;

            if (SendReceiveMessage != null)
            {
                // The event delegate is passed as the async state so callback can call EndInvoke
                // on it. The remote caller returns without waiting for the handlers.
                SendReceiveMessage.BeginInvoke(eventMsg, new AsyncCallback(callback), SendReceiveMessage);
                           
            }

            eventMsg = null;
        }

        /// <summary>
        /// Because this method is static, errors always go to monitor1_log, whatever
        /// MonitorWindowNumber holds. EndInvoke rethrows any handler exception, which is logged
        /// here.
        /// </summary>
        internal static void callback(IAsyncResult ar)
        {
            CallEventHandler del = (CallEventHandler)ar.AsyncState;

            if (del != null)
            {
                try
                {
                    del.EndInvoke(ar);
                }
                catch (Exception objEx)
                {
                    LogWriteClass WriteLog0 = new LogWriteClass("monitor1_log");
                    WriteLog0.OutputLog("[ERROR]callback" + objEx.Message, LogLevel.ERROR);
                    WriteLog0.Dispose();
                }
            }
            ar = null; 
            del = null;
        }


        /// <summary>
        /// 刪除monitor server取消註冊
        /// </summary>
        public void Delete_server()
        {
            OutputLog("[CALL]Delete_server", LogLevel.FLOW);

            try
            {
                if (ServerChannel_Monitor != null)
                {
                    ChannelServices.UnregisterChannel(ServerChannel_Monitor);
                    ServerChannel_Monitor = null;
                    OutputLog("ServerChannel_Monitor=null", LogLevel.FLOW);
                }

                if (Monitor_Server != null)
                {
                    // If the object was never published, result is true and no Disconnect is
                    // attempted.
                    bool result = !Monitor_Published || RemotingServices.Disconnect(Monitor_Server);
                    //確定monitor是否離開    20130903 add => 若無則刪除process時monitor會當機(當機發生於新monitor執行load時無法登入)
                    while (result == false)
                    {
                        // The loop polls every 100 ms with no attempt limit and exits only when
                        // Disconnect returns true.
                        System.Threading.Thread.Sleep(100);
                        result = RemotingServices.Disconnect(Monitor_Server);
                    }

                    // Unhooking stops the discarded object from calling back into this instance.
                    Monitor_Server.SendReceiveMessage -= Monitor_Server_SendReceiveMessage;
                    Monitor_Server = null;
                    // These are reset so that a later create_server_channel starts from a clean
                    // state.
                    Monitor_Published = false;
                    OutputLog("Monitor_Server=null", LogLevel.FLOW);

                }
            }
            catch (Exception objEx)
            {
                OutputLog("[ERROR]Delete_server" + objEx.Message, LogLevel.ERROR);
            }
        }

        // 寫入要紀錄的檔名(logName)、要紀錄的訊息(strLog)、紀錄等級(logLevel)        
        private void OutputLog(String strLog, LogLevel logLevel)
        {
            string sLogFile = "";

            // For example, after a message carrying MonitorWindowNumber 3, later entries go to
            // monitor3_log; 0 or any value outside 2 to 4 goes to monitor1_log.
            switch (MonitorWindowNumber)
            {
                case (2):
                    sLogFile = "monitor2_log";
                    break;
                case (3):
                    sLogFile = "monitor3_log";
                    break;
                case (4):
                    sLogFile = "monitor4_log";
                    break;
                default:
                    sLogFile = "monitor1_log";
                    break;
            }

            LogWriteClass WriteLog0 = new LogWriteClass(sLogFile);
            WriteLog0.OutputLog(strLog, logLevel);
            WriteLog0.Dispose();
            WriteLog0 = null;              
        }

        
    }
}
