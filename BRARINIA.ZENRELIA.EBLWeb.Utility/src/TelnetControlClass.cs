/*
 * Logs into a device over telnet on TCP port 23 and answers text prompts from a script. SentTelnet
 * drives the whole exchange. Open resolves the host and connects the shared clientSocket, and a
 * fixed option-negotiation block goes out through Write. Read is then called in a loop, and each
 * received byte is filtered into a text accumulator that is matched first against login messages
 * and then against the caller's SendDataPack entries, with answers sent through sock_Send. Format,
 * Reboot and CloseTelnet only build such scripts and return SentTelnet's status code.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    /// <summary>
    /// 實作standard telnet,目前只有作login with username password
    /// </summary>
    public class TelnetControlClass
    {
        #region ///Telnet option constants

        // Telnet command values 
        /// <summary>Subnegotiation End</summary> 
        private const byte cmdSE = 240;
        /// <summary>No Operation</summary> 
        private const byte cmdNOP = 241;
        /// <summary>Data Mark</summary> 
        private const byte cmdDM = 242;
        /// <summary>Break</summary> 
        private const byte cmdBRK = 243;
        /// <summary>Suspend process</summary> 
        private const byte cmdIP = 244;
        /// <summary>Abort output</summary> 
        private const byte cmdAO = 245;
        /// <summary>Are you there?</summary> 
        private const byte cmdAYT = 246;
        /// <summary>Erase characters</summary> 
        private const byte cmdEC = 247;
        /// <summary>Erase line</summary> 
        private const byte cmdEL = 248;
        /// <summary>Go ahead</summary> 
        private const byte cmdGA = 249;
        /// <summary>Subnegotiation begin</summary> 
        private const byte cmdSB = 250;
        /// <summary>Client will perform option</summary> 
        private const byte cmdWILL = 251;
        /// <summary>Client won't perform option</summary> 
        private const byte cmdWONT = 252;
        /// <summary>Client asks server to perform option</summary> 
        private const byte cmdDO = 253;
        /// <summary>Client asks server not to perform option</summary> 
        private const byte cmdDONT = 254;
        /// <summary>Reserved as a data byte (IAC IAC is const 255)</summary> 
        private const byte cmdIAC = 255;

        // Telnet option values
        /// <summary>No GA of output</summary> 
        private const byte op_suppress_go_ahead = 3;
        /// <summary>Negotiate about status</summary> 
        private const byte op_status = 5;
        /// <summary>Indicates local echo otion</summary> 
        private const byte op_echo = 1;
        /// <summary>Timing mark option indicator</summary> 
        private const byte op_timing_mark = 6;
        /// <summary>Terminal type</summary> 
        private const byte op_terminal_type = 24;
        /// <summary>Terminal window size</summary> 
        private const byte op_window_size = 31;
        /// <summary>Terminal speed</summary> 
        private const byte op_terminal_speed = 32;
        /// <summary>Remote flow control</summary> 
        private const byte op_remote_flow_control = 33;
        /// <summary>Telnet line mode</summary> 
        private const byte op_linemode = 34;
        /// <summary>Environment variables</summary> 
        private const byte op_environment_variables = 36;

        #endregion

        /// <summary>
        /// Raised by Open right after Connect succeeds, passing the connected socket; not raised
        /// when connecting throws.
        /// </summary>
        public delegate void ConnectEventHandler(Socket client);
        public event ConnectEventHandler Connect;

        /// <summary>
        /// Raised by Close after the socket has been shut down and closed.
        /// </summary>
        public delegate void DisconnectEventHandler();
        public event DisconnectEventHandler Disconnect;

        /// <summary>
        /// Raised by Read after each successful Receive with the whole freshly allocated buffer;
        /// only the first count bytes returned by Read hold received data.
        /// </summary>
        public delegate void ReceiveEventHandler(byte[] ReceiveData);
        public event ReceiveEventHandler Receive;

        /// <summary>
        /// Raised by both Write overloads after the socket send, with the complete array that was
        /// passed to Write.
        /// </summary>
        public delegate void SendEventHandler(byte[] SendData);
        public event SendEventHandler Send;
        private Socket clientSocket;
        private int port;
        private int Port
        {
            get { return port; }
            set { port = value; }
        }
        private string host = "";
        private string Host
        {
            get { return host; }
            set { host = value; }
        }
        /// <summary>
        /// Milliseconds; Open copies it to the socket's ReceiveTimeout, so it bounds each blocking
        /// Read, not the connect.
        /// </summary>
        private int timeout;
        private int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        //Buffer size
        private int MAX_BUFFER_SIZE = 2048;

        private void DisposedEvent(object sender, EventArgs e)
        {
            Close(clientSocket);
        }

        /// <summary>
        /// Check is Opened
        /// </summary>
        /// <returns></returns>
        private bool Opened()
        {
            // Connected reflects the socket's last operation, so this stays true after a
            // successful Open until a send or receive fails or the socket is closed.
            return clientSocket != null && clientSocket.Connected;
        }

        /// <summary>
        /// Open Client
        /// </summary>
        private void Open()
        {
            try
            {
                IPEndPoint client_ep;
                // Only the first address returned by DNS is tried; a lookup failure falls into the
                // outer catch and is only printed.
                client_ep = new IPEndPoint(Dns.GetHostAddresses(host)[0], port);

                clientSocket = new Socket(client_ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.ReceiveTimeout = timeout;

                // Connect failures are printed and swallowed, leaving the socket unconnected;
                // SentTelnet detects this through Opened.
                try
                {
                    // Connect to remote
                    clientSocket.Connect(client_ep);

                    // Call Connect() event
                    if (Connect != null)
                        Connect(clientSocket);

                }
                catch (ArgumentNullException ane)
                {
                    Console.WriteLine("ArgumentNullException : {0}", ane.ToString());
                }
                catch (SocketException se)
                {
                    Console.WriteLine("SocketException : {0}", se.ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("Unexpected exception : {0}", e.ToString());
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Close Client Socket
        /// </summary>
        private void Close()
        {
            Close(clientSocket);
        }

        /// <summary>
        /// Close Client Socket
        /// </summary>
        /// <param name="client"></param>
        private void Close(Socket client)
        {
            // Disables both directions, releases the socket, then notifies Disconnect listeners.
            clientSocket.Shutdown(SocketShutdown.Both);
            clientSocket.Close();

            if (Disconnect != null) 
                Disconnect();
        }

        // The response from the remote device.
        private static string response = string.Empty;

        /// <summary>
        /// One scripted step. While flag is true and the accumulated received text contains recv,
        /// SentTelnet sends send plus CR LF and clears flag. Each step therefore fires at most once
        /// per SentTelnet call; the constructor starts flag as true.
        /// </summary>
        public class SendDataPack
        {
            public string recv;
            public string send;
            public bool flag;

            public void Setflag(bool value)
            {
                flag = value;
            }

            public SendDataPack(string _recv,string _send)
            {
                recv = _recv;
                send = _send;
                flag = true;
            }
        }

        public enum SocketAction
        {
            SA_READ,
            SA_WRITE,
            SA_CLOSE,
            SA_NONE
        }  // SocketAction

        /// <summary>
        /// Returns 1 when the connection could not be opened, 2 on "Unknown user or password", and
        /// 3 on "Telnet is used by another client". Returns 0 when Read stops yielding data, either
        /// because the peer closed or because nothing arrived within the 5000 ms receive timeout.
        /// Only the 2 and 3 paths call Close here.
        /// </summary>
        public int SentTelnet(string ipAddress, string user, string pass, SendDataPack[] sendData)
        {
            Port = 23;
            Host = ipAddress;
            Timeout = 5000;
            Open();

            if (!Opened())
            {
                return 1;
            }

            //Telnet Option Negotiation, don't need it normally
            byte[] bytes = { cmdIAC, cmdWILL, op_terminal_type //negotiation for terminal type negotiation of ancient server
						 , cmdIAC, cmdDO, op_suppress_go_ahead //negotiation for no GA of output
						 , cmdIAC, cmdWILL, op_suppress_go_ahead
						 , cmdIAC, cmdDO, op_echo //Please echo me
						 , cmdIAC, cmdWILL, op_window_size //negotiation for window size
						};


            // Sends IAC WILL terminal-type, IAC DO and WILL suppress-go-ahead, IAC DO echo and IAC
            // WILL window-size in one write. The server's negotiation replies are not answered;
            // they reach the read loop as non-printable bytes and are only logged as hex codes.
            Write(bytes);

            int Asciiresult;
            String ReceiveString = "";
            // Continues while Read returns a positive count; 0 (orderly close) and -1 (any receive
            // error, including the timeout) end the loop. Read replaces bytes with a new 2048-byte
            // array on every call.
            while ((Asciiresult = Read(out bytes)) > 0)
            {
                // Matching runs after every single byte, so a prompt is answered as soon as its
                // last character arrives, even if more bytes follow in the same buffer.
                for (int i = 0; i < Asciiresult; i++)
                {
                    //	文字0x24-0x7f、LF(0x0a)、CR(0x0d)、SPACE(0x20) is printable char
                    if (0x24 <= bytes[i] && bytes[i] < 0x80 || bytes[i] == 0x20 || bytes[i] == 0x0d || bytes[i] == 0x0a)
                    {
                        ReceiveString += ((Char)bytes[i]).ToString();
                        Console.Write((Char)bytes[i]);
                    }
                    else
                    {
                        Console.WriteLine("Code:" + bytes[i].ToString("X"));
                    }
                    //<Login/Password> is a feature that the telnet server asks a user to input your name and password before responding to your login request.
                    //Send user name 
                    if (ReceiveString.IndexOf("Username:") >= 0)
                    {
                        sock_Send(user + "\r\n");
                        ReceiveString = "";
                    }
                    //Send password
                    else if (ReceiveString.IndexOf("Password:") >= 0)
                    {
                        sock_Send(pass + "\r\n");
                        ReceiveString = "";
                    }
                    else if (ReceiveString.IndexOf("User logged in") >= 0)
                    {
                        sock_Send("\r\n");
                        ReceiveString = "";
                    }
                    else if (ReceiveString.IndexOf("Unknown user or password") >= 0)
                    {
                        // Failure messages close the connection and return at once, skipping the
                        // rest of the buffer and the script.
                        Close();
                        return 2;
                    }
                    else if (ReceiveString.IndexOf("Telnet is used by another client") >= 0)
                    {
                        Close();
                        return 3;
                    }

                    // Every unused pack is tested in array order on each byte, and packs are not
                    // forced to run in sequence: whichever has its recv in the text fires. After a
                    // match ReceiveString is empty, so a later pack with a non-empty recv cannot
                    // fire on the same byte. In Format, the first ">" seen sends "Format A:", and
                    // a later ">" sends "Closetelnet" because the first ">" pack is spent.
                    for (int num =0 ;num < sendData.Length; num++)
                    {
                        if (sendData[num].flag == true && ReceiveString.IndexOf(sendData[num].recv) >= 0)
                        {
                            sock_Send(sendData[num].send + "\r\n");
                            ReceiveString = "";
                            sendData[num].Setflag(false);
                        }
                    }

                }
            }

            return 0;
        }

        private void sock_Send(String cmd)
        {
            byte[] bytes = new byte[cmd.Length];
            // Encoding.ASCII turns characters outside 0–127 into '?'.
            bytes = Encoding.ASCII.GetBytes(cmd);
            Write(bytes);
        }

        /// <summary>
        /// Read Data From Client Socket 
        /// </summary>
        /// <param name="bytes">Read Buffer</param>
        /// <returns>Return Reading Buffer Size</returns>
        private int Read(out byte[] bytes)
        {
            // A fresh buffer per call means an array handed out by an earlier Read is never
            // overwritten.
            bytes = new byte[MAX_BUFFER_SIZE];
            try
            {
                // Blocks until data arrives, the peer closes (returns 0), or ReceiveTimeout
                // elapses (throws, reported as -1).
                int bytesReceive = clientSocket.Receive(bytes, SocketFlags.None);

                if (Receive != null)
                {
                    Receive(bytes);
                }

                return bytesReceive;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return -1;
            }
        }


        private void Read(out byte[] bytes, out int bytesReceive)
        {
            bytesReceive = Read(out bytes);
        }

        /// <summary>
        /// Write Data To Client Socket
        /// </summary>
        /// <param name="data">Writing Data</param>
        /// <param name="bytesWrite">Writing Size</param>
        /// <returns>Return Writed Data Size</returns>
        private int Write(byte[] data, int bytesWrite)
        {
            // Sends only the first bytesWrite bytes of data, while Send listeners still get the
            // whole array.
            int bytes = clientSocket.Send(data, bytesWrite, SocketFlags.None);

            if (Send != null)
            {
                Send(data);
            }

            return bytes;
        }

        /// <summary>
        /// Write Data To Client Socket
        /// </summary>
        /// <param name="data">Writing Data</param>
        /// <returns>Return Writed Data Size</returns>
        private int Write(byte[] data)
        {
            int bytes = clientSocket.Send(data, SocketFlags.None);

            if (Send != null)
            {
                Send(data);
            }

            return bytes;
        }

        #region FP_I4C
        /// <summary>
        /// Script: at a "&gt;" prompt send "Format A:", answer "Y" to "Sure (Y/N) ?", send an empty
        /// line after "Formatted drive A:", then send "Closetelnet" at a later "&gt;".
        /// </summary>
        public int Format(string ipAddress, string user, string pass)
        {
            List<SendDataPack> sendData = new List<SendDataPack>();
            sendData.Add(new SendDataPack(">", "Format A:"));
            sendData.Add(new SendDataPack("Sure (Y/N) ?", "Y"));
            sendData.Add(new SendDataPack("Formatted drive A:", ""));
            sendData.Add(new SendDataPack(">", "Closetelnet"));
            return SentTelnet(ipAddress, user, pass, sendData.ToArray());
        }

        /// <summary>
        /// Logs in and sends "Reboot" at the first "&gt;" prompt; the call returns once the
        /// connection closes or stays quiet for the receive timeout.
        /// </summary>
        public int Reboot(string ipAddress, string user, string pass)
        {
            List<SendDataPack> sendData = new List<SendDataPack>();
            sendData.Add(new SendDataPack(">", "Reboot"));
            return SentTelnet(ipAddress, user, pass, sendData.ToArray());
        }

        /// <summary>
        /// Logs in and sends "Closetelnet" at the first "&gt;" prompt.
        /// </summary>
        public int CloseTelnet(string ipAddress, string user, string pass)
        {
            List<SendDataPack> sendData = new List<SendDataPack>();
            sendData.Add(new SendDataPack(">", "Closetelnet"));
            return SentTelnet(ipAddress, user, pass, sendData.ToArray());
        }
        #endregion
    }
}
