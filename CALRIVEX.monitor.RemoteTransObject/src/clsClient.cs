using System;
using System.Runtime.Remoting;               //注册channel
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;             //log

namespace CALRIVEX.monitor.RemoteTransObject
{
    public class ClsClient
    {
        /// <summary>
        /// Proxy to the remote object. It is null before make_client_channel succeeds and after
        /// Delete_Client.
        /// </summary>
        private CommonRemote MonitorClient = null;
        private IpcClientChannel ClientChannel_Monitor = null;
        /// <summary>
        /// Values 2, 3 and 4 select monitor2_log to monitor4_log. Any other value, including the
        /// default 0, writes to monitor1_log.
        /// </summary>
        public int MonitorWindowNumber = 0; 

        /// <summary>
        /// 通道定義(client)
        /// </summary>
        public void make_client_channel()
        {
            try
            {            
                //send to cleint channel
                OutputLog("[CALL]make_client_channel", LogLevel.FLOW);

                ClientChannel_Monitor = new IpcClientChannel();
                // Register channel (Mono refuses a secured IPC channel, so there it is registered
                // without, as the controller's channels are).
                ChannelServices.RegisterChannel(ClientChannel_Monitor, Type.GetType("Mono.Runtime") == null);

                // GetObject only builds a proxy and does not contact the server, so an absent
                // server shows up only later, as an exception inside sendmessage.
                MonitorClient = (CommonRemote)Activator.GetObject(typeof(CommonRemote), "ipc://controller_channel/message1");                

            }
            catch (Exception objEx)
            {
                // Failures are only logged. If registration threw, MonitorClient stays null and
                // later sends silently do nothing.
                OutputLog("[ERROR]make_client_channel" + objEx.Message, LogLevel.ERROR);
            }
        }

        /// <summary>
        /// client傳送dataflow服務器messge
        /// </summary>
        /// <param name="message"></param>
        public bool sendmessage(EventObj message)
        {
            try
            {
                //傳送訊息給dataflow server
                if (MonitorClient != null)
                {
                    // This is a synchronous remote call. Any channel or server exception lands in
                    // the catch and yields false.
                    MonitorClient.DataTrance(message);
                }

                message = null;
            }
            catch (Exception objEx)
            {
                OutputLog("[ERROR]sendmessage " + objEx.Message, LogLevel.ERROR);
                return false;
            }

            // True is also returned when MonitorClient is null, in which case nothing was sent.
            return true;
        }

        /// <summary>
        /// 刪除monitor client取消註冊
        /// </summary>
        public void Delete_Client()
        {
            try
            {
                OutputLog("[CALL]Delete_Client", LogLevel.FLOW);

                if (ClientChannel_Monitor != null)
                {
                    // The channel is unregistered so that a later make_client_channel can register
                    // a new one; registering a second channel under the same name throws.
                    ChannelServices.UnregisterChannel(ClientChannel_Monitor);
                    ClientChannel_Monitor = null;
                    OutputLog("ClientChannel_Monitor=null", LogLevel.FLOW);
                }

                if (MonitorClient != null)
                {
                    MonitorClient = null;
                    OutputLog("MonitorClient=null", LogLevel.FLOW);
                }
            }
            catch (Exception objEx)
            {
                OutputLog("[ERROR]Delete_Client " + objEx.Message, LogLevel.ERROR);
            }
        }

        // 寫入要紀錄的檔名(logName)、要紀錄的訊息(strLog)、紀錄等級(logLevel)        
        private void OutputLog(String strLog, LogLevel logLevel)
        {
            string sLogFile = "";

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

            // A writer is created and disposed on each call, so no file handle is held between log
            // entries.
            LogWriteClass WriteLog0 = new LogWriteClass(sLogFile);
            WriteLog0.OutputLog(strLog, logLevel);
            WriteLog0.Dispose();
            WriteLog0 = null; 
        }
    }
}
