// Stand-in for the building-management host (Solrovia.Unison): launches a device handler as the
// host does (device type set up, root node made and its settings applied, nodes started, the
// device loop run every second) and lets a console or a test build the node tree, call methods
// and read the event statuses the handler sets.
using System;
using System.Globalization;
using System.Linq;
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.DataAccessLayer;
using WELNETEC;
using WELNETEC.Devices;
using WELNETEC.Threading;

namespace Solrovia.Unison
{
    public class DeviceHost<T> : IDisposable where T : BaseDevice, new()
    {
        private System.Threading.Timer m_pLoopTimer;

        public T Device { get; }
        public MainDB MainDB { get; }

        /// <summary>Makes the handler and sets its device type up (icons, events, methods, node types) and root node.</summary>
        public DeviceHost(Guid gDeviceTypeID)
        {
            MainDB = new MainDB();
            var pType = new DeviceType { DeviceTypeID = gDeviceTypeID };
            MainDB.DeviceTypes.Add(pType);
            Device = new T { MainDB = MainDB, DeviceTypeObject = pType };
            Device.LocalThread = new LocalThread("Device " + gDeviceTypeID);
            Device.LocalThread.OnException += ex => Device.DebugLog(ex.ToString(), DebugLevel.Error);
            Device.LocalThread.Invoke(Device.Setup);
        }

        /// <summary>Sets a root node setting by its name (as registered), converting the text to the default's type.</summary>
        public void SetRootProperty(string strName, string strValue)
        {
            Node pRoot = Device.RootNode;
            NodeTypeParamDesc pDesc = Enumerable.Range(0, 100000).Select(i => MainDB.GetNodeTypeParamDesc(pRoot.NodeType, i)).FirstOrDefault(d => d != null && d.Name == strName);
            if (pDesc == null)
                throw new ArgumentException("No root setting " + strName);
            pRoot.Properties[pDesc.DescID.ToString()] = Convert(strValue, pDesc.DefaultValue);
        }

        private static object Convert(string strValue, object pDefault)
        {
            if (pDefault == null || pDefault is string)
                return strValue;
            if (pDefault is Enum)
                return Enum.Parse(pDefault.GetType(), strValue);
            return System.Convert.ChangeType(strValue, pDefault.GetType(), CultureInfo.InvariantCulture);
        }

        /// <summary>Starts the nodes and the device loop.</summary>
        public void Start()
        {
            Device.LocalThread.Invoke(Device.StartNodes);
            m_pLoopTimer = new System.Threading.Timer(_ => Device.LocalThread.Post(Device.Loop), null, 1000, 1000);
        }

        public void Dispose()
        {
            m_pLoopTimer?.Dispose();
            Device.LocalThread.Invoke(Device.Terminate);
            Device.LocalThread.Dispose();
        }
    }

    public static class DeviceHost
    {
        /// <summary>
        /// handler.exe [Setting=value ...]: sets the root node's settings, starts the handler and
        /// reads commands from the console until "quit" or the end of input:
        /// node PARENT-PK NODETYPE NAME [Setting=value ...], method NODE-PK METHOD [Param=value ...],
        /// status, quit.
        /// </summary>
        public static int Run<T>(Guid gDeviceTypeID, string[] args) where T : BaseDevice, new()
        {
            using (var pHost = new DeviceHost<T>(gDeviceTypeID))
            {
                foreach (string arg in args.Where(a => a.Contains("=")))
                    pHost.SetRootProperty(arg.Substring(0, arg.IndexOf('=')), arg.Substring(arg.IndexOf('=') + 1));
                pHost.Start();
                Console.WriteLine("{0} started, root node {1}.", pHost.Device.DeviceTypeObject.Name, pHost.Device.RootNode.Pk);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    try
                    {
                        string result = pHost.Device.Command(line.Trim());
                        if (!string.IsNullOrEmpty(result))
                            Console.WriteLine(result);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("error: " + ex.Message);
                    }
                }
            }
            return 0;
        }
    }
}
