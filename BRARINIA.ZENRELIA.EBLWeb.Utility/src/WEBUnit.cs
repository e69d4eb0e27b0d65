/*
 * Discovers devices on the local network by UDP broadcast and fills WEBUnit records from their
 * replies. Search broadcasts to port 8001, collects replies until a receive times out, and parses
 * the space-separated text of each one. With fIncludeFP_I4C it also runs FP_I4C_Search, which
 * broadcasts on port 991 from each usable IPv4 address and decodes fixed-layout binary replies
 * through FP_I4C_DataStruct. Both result lists are sorted by IP address text. SetIP broadcasts a
 * settings command on port 8001 without waiting for an answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    /// <summary>
    /// One discovered device: data and ep hold the raw reply and its sender. The search methods
    /// fill the string fields from data; they stay empty when a reply cannot be parsed.
    /// </summary>
    public class WEBUnit
    {
        public byte[] data;
        public IPEndPoint ep;

        public string mac = "";
        public string serial = "";
        public string ipaddress = "";
        public string subnetmask = "";
        public string gateway = "";
        public string project = "";
        public string rtos_ver = ""; //Show Module (ARM/LNX) and RTOS version
        public string dhcp = ""; //DHCP=YES / DHCP=NO

        /// <summary>
        /// Exact comparison. FP_I4C_Search assigns "LNX", whereas Search stores two space-joined
        /// tokens in rtos_ver.
        /// </summary>
        public bool IsLnxUnit()
        {
            return rtos_ver == "LNX";
        }
    }

    public class WEBUnitList
    {
        public List<WEBUnit> units;
        public List<WEBUnit> fp_i4c_units;

        public void Search(int milliseconds, bool fIncludeFP_I4C = false)
        {
            // Replaced on every call, so results from an earlier search are dropped.
            units = new List<WEBUnit>();

            UdpClient udpClient = new UdpClient();
            byte[] bs = Encoding.ASCII.GetBytes("0 1");
            udpClient.Send(bs, bs.Length, IPAddress.Broadcast.ToString(), 8001);
            // The timeout applies to each Receive separately, so replies that keep arriving extend
            // collection past milliseconds. The first quiet interval ends it with a
            // SocketException.
            udpClient.Client.ReceiveTimeout = milliseconds;

            while (true)
            {
                try
                {
                    WEBUnit u = new WEBUnit();
                    u.data = udpClient.Receive(ref u.ep);

                    units.Add(u);
                }
                catch (SocketException)
                {
                    break;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                    break;
                }
            }
            udpClient.Close();

            foreach (WEBUnit u in units)
            {
                // A reply may hold several NUL-separated parts, and empty parts are dropped. The
                // first part carries the network fields; an optional second part carries version
                // tokens.
                string[] s = Encoding.GetEncoding("utf-8").GetString(u.data).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                string[] fields = s[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Needs at least six fields; shorter replies stay in units with empty strings.
                // Extra fields are rejoined into the project name: tokens serial, 1, ip, mask,
                // gateway, My, Site give project "My Site" and dhcp "YES".
                if (fields.Length >= 6)
                {
                    if (fields.Length > 6)
                    {
                        for (int i = 6; i < fields.Length; i++)
                        {
                            fields[5] += " " + fields[i];
                        }
                    }

                    u.serial = fields[0];
                    if (fields[1] == "1")
                    {
                        u.dhcp = "YES";
                    }
                    else
                    {
                        u.dhcp = "NO";
                    }
                    u.ipaddress = fields[2];
                    u.subnetmask = fields[3];
                    u.gateway = fields[4];
                    u.project = fields[5];

                    // A reply with one part leaves rtos_ver empty; otherwise tokens 1 and 2 of the
                    // second part are joined with a space.
                    if (s.Length != 1)  // Be Compatible Old Version
                    {
                        string[] str = s[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        u.rtos_ver = str[1] + " " + str[2];
                    }
                }
            }

            //Search include FP I-4C 
            if (fIncludeFP_I4C)
            {
                FP_I4C_Search(milliseconds);

                foreach (WEBUnit fpunit in fp_i4c_units)
                {
                    units.Add(fpunit);
                }
            }

            // Sorts by string comparison, not numerically, so an address ending in .10 comes
            // before one ending in .9.
            units.Sort(delegate (WEBUnit x, WEBUnit y)
            {
                string a = x.ipaddress.ToString();
                string b = y.ipaddress.ToString();
                return a.CompareTo(b);
            });
        }


        public void SetIP(string id, string address, string netmask, string gateway, string dhcp)
        {
            UdpClient udpClient = new UdpClient();
            // Values are inserted exactly as given and separated by single spaces, so a value
            // containing a space shifts every later field. No reply is read.
            string str = id + " 5 " + dhcp + " " + address + " " + netmask + " " + gateway;
            byte[] bs = Encoding.ASCII.GetBytes(str);
            udpClient.Send(bs, bs.Length, IPAddress.Broadcast.ToString(), 8001);
            udpClient.Close();
        }

        public void FP_I4C_Search(int milliseconds)
        {
            fp_i4c_units = new List<WEBUnit>();
            NetworkInterface[] fNetworkInterface = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < fNetworkInterface.Length; ++i)
            {
                // Scans only interfaces that support IPv4, are not the loopback, support multicast
                // and are up.
                if (fNetworkInterface[i].Supports(NetworkInterfaceComponent.IPv4) &&
                    NetworkInterface.LoopbackInterfaceIndex != fNetworkInterface[i].GetIPProperties().GetIPv4Properties().Index &&
                    fNetworkInterface[i].SupportsMulticast && fNetworkInterface[i].OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation ip in fNetworkInterface[i].GetIPProperties().UnicastAddresses)
                    {
                        try
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                Console.WriteLine(string.Format("IP interface:{0}", ip.Address));
                                // Each IPv4 address gets its own socket bound to local port 991,
                                // so the broadcast leaves from that address. A bind failure or any
                                // other error falls into the empty catch below and only skips that
                                // address.
                                UdpClient scanSocket = new UdpClient(new IPEndPoint(ip.Address, 991));
                                byte[] sendBytes = Encoding.ASCII.GetBytes("WhereAreYou.02");
                                scanSocket.Client.ReceiveTimeout = milliseconds;
                                scanSocket.Send(sendBytes, sendBytes.Length, IPAddress.Broadcast.ToString(), 991);
                                while (true)
                                {
                                    try
                                    {
                                        WEBUnit recUnit = new WEBUnit();
                                        recUnit.data = scanSocket.Receive(ref recUnit.ep);
                                        // The bound socket also hears its own broadcast, so a
                                        // reply identical to the request is dropped, as is any
                                        // reply shorter than the struct's marshalled size.
                                        if (!recUnit.data.SequenceEqual(sendBytes) &&
                                            recUnit.data.Length >= Marshal.SizeOf(typeof(FP_I4C_DataStruct)))
                                        {
                                            fp_i4c_units.Add(recUnit);
                                        }
                                    }
                                    catch (SocketException)
                                    {
                                        break;
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show(e.ToString());
                                        break;
                                    }
                                }
                                scanSocket.Close();
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }

            foreach (WEBUnit fpunit in fp_i4c_units)
            {
                // Pinning keeps the array in place while PtrToStructure copies it into the struct;
                // the handle is freed right after.
                GCHandle GC = GCHandle.Alloc(fpunit.data, GCHandleType.Pinned);
                object obj = Marshal.PtrToStructure(GC.AddrOfPinnedObject(), typeof(FP_I4C_DataStruct));
                GC.Free();
                //Transfer to WEBUnit Format
                fpunit.dhcp = "-";
                fpunit.rtos_ver = "LNX";
                fpunit.project = Encoding.GetEncoding("utf-8").GetString(((FP_I4C_DataStruct)obj).hostName).Split('\0')[0].Trim();
                fpunit.mac = Encoding.GetEncoding("utf-8").GetString(((FP_I4C_DataStruct)obj).hardware).Split('\0')[0].Trim();
                string tmpmac = Encoding.GetEncoding("utf-8").GetString(((FP_I4C_DataStruct)obj).hardware).Split('\0')[0].Trim();
                // serial is the last five characters of the hardware text.
                fpunit.serial = tmpmac.Substring(tmpmac.Length - 5);
                fpunit.ipaddress = Encoding.GetEncoding("utf-8").GetString(((FP_I4C_DataStruct)obj).ip).Split('\0')[0].Trim();
                fpunit.subnetmask = Encoding.GetEncoding("utf-8").GetString(((FP_I4C_DataStruct)obj).netmask).Split('\0')[0].Trim();
            }

            fp_i4c_units.Sort(delegate (WEBUnit x, WEBUnit y)
            {
                string a = x.ipaddress.ToString();
                string b = y.ipaddress.ToString();
                return a.CompareTo(b);
            });
        }

    }
    //FP Search
    [StructLayout(LayoutKind.Sequential)]
    internal struct FP_I4C_DataStruct
    {
        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] /*X.52 to X.60*/
        public byte[] identification; //"ASCIIZ Identification string =10",

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] opcode; /*"UWORDO X.80 to X.90 for request X.92 to X.100 for reply=2",*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] hardware; /*"ASCIIZNetel hardware address=16",*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ip; /*"ASCIIZ IP address of the device=16",*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] netmask; /*"ASCIIZ IP Subnet mask of the device=16",//=46*/

        /// <summary>
        /// Starts at byte offset 60, after five one-byte-aligned arrays totalling 60 bytes. All
        /// fields add up to 145 bytes, and this short's two-byte alignment pads the marshalled size
        /// to 146.
        /// </summary>
        public short RemoteConfiguratorPort;  /*//send tcp connection to this address*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] moduleName; /*"Module name",//=5",*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] manufactureCode;  /* "Manufacture code=2",*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] reserved;  /* "Reserved",  //=12*/

        /// Return Type: char
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] hostName;

        /// <summary>
        /// Allocates every array at the length its SizeConst declares and zeroes the port.
        /// </summary>
        public FP_I4C_DataStruct(int x)
        {
            this.identification = new byte[10];
            this.opcode = new byte[2];
            this.hardware = new byte[16];
            this.ip = new byte[16];
            this.netmask = new byte[16];
            this.RemoteConfiguratorPort = 0;
            this.moduleName = new byte[5];
            this.manufactureCode = new byte[2];
            this.reserved = new byte[12];
            this.hostName = new byte[64];
        }

    }
}
