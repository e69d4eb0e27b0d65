using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.LPanel
{
    /// <summary>
    /// The structure lists the left panel shows, read from the unit's XML server:
    /// layer 1 areas (Area LogicalID, Title, MapID), layer 2 monitors (Monitor LogicalID, Title,
    /// AreaID, and for a monitor of a controller's own windows ControllerID, Window 1-4 and
    /// Channel 0-15; Type="Decoder" for a decoder), layer 4 cameras and layer 5 recorders of
    /// every unit of the unit list (layer 0).
    /// </summary>
    public static class StructureData
    {
        public const int AreaLayer = 1;
        public const int MonitorLayer = 2;

        /// <summary>Elements of one structure list; throws XmlException on a malformed list.</summary>
        public static List<XElement> Elements(XMLServerInfo info, int layer, int unit, string name)
        {
            ResultDat dat = info.getStructureList(layer, (int)XMLServerInfo.IDGET.NoUse, unit);
            if (dat.ErrorCode == (int)XMLServerInfo.Error.XMLerror || string.IsNullOrEmpty(dat.XmlData))
            {
                return new List<XElement>();
            }
            return XElement.Parse(dat.XmlData).Descendants(name).ToList();
        }

        /// <summary>
        /// One row per device of the layer (Camera or Recorder) of each unit: UnitID, LogicalID,
        /// Title, IPA, Port, HlsStatus (0 until a health report says otherwise).
        /// </summary>
        public static DataTable DeviceTable(XMLServerInfo info, int layer, string name)
        {
            DataTable dt = EmptyDeviceTable(name);
            foreach (short unit in info.UnitIdList)
            {
                foreach (XElement el in Elements(info, layer, unit, name))
                {
                    int id;
                    if (!int.TryParse((string)el.Attribute("LogicalID"), out id))
                    {
                        continue;
                    }
                    dt.Rows.Add(unit, id, (string)el.Attribute("Title") ?? "", (string)el.Attribute("IPA") ?? "",
                        (int?)el.Attribute("Port") ?? 0, 0);
                }
            }
            return dt;
        }

        public static DataTable EmptyDeviceTable(string name)
        {
            DataTable dt = new DataTable(name);
            dt.Columns.Add("UnitID", typeof(short));
            dt.Columns.Add("LogicalID", typeof(int));
            dt.Columns.Add("Title", typeof(string));
            dt.Columns.Add("IPA", typeof(string));
            dt.Columns.Add("Port", typeof(int));
            dt.Columns.Add("HlsStatus", typeof(int));
            return dt;
        }
    }

    /// <summary>
    /// Monitors of the monitor list and the controller's own (home) monitors among them: each
    /// monitor window of the controller shows up to 16 home monitors, on channels 0-15.
    /// </summary>
    public class MonitorList
    {
        private readonly List<XElement> monitors;
        private readonly int controllerID;

        public MonitorList(IEnumerable<XElement> monitors, int controllerID)
        {
            this.monitors = monitors.ToList();
            this.controllerID = controllerID;
        }

        public IEnumerable<XElement> InArea(short area)
        {
            return monitors.Where(m => (string)m.Attribute("AreaID") == area.ToString());
        }

        private XElement Find(string monitorID)
        {
            return monitors.FirstOrDefault(m => (string)m.Attribute("LogicalID") == monitorID);
        }

        private bool IsHome(XElement m)
        {
            return m != null && (int?)m.Attribute("ControllerID") == controllerID && m.Attribute("Window") != null;
        }

        /// <summary>Monitor ID on channel ch of window windowNumber (1-4), -1 when there is none.</summary>
        public short HomeMonitorId(int ch, int windowNumber)
        {
            XElement m = monitors.FirstOrDefault(x => IsHome(x) && (int?)x.Attribute("Window") == windowNumber
                && (int?)x.Attribute("Channel") == ch);
            short id;
            return m != null && short.TryParse((string)m.Attribute("LogicalID"), out id) ? id : (short)-1;
        }

        /// <summary>Channel of a home monitor, -1 when the monitor is not one.</summary>
        public int HomeMonitorChannel(string monitorID)
        {
            XElement m = Find(monitorID);
            return IsHome(m) ? ((int?)m.Attribute("Channel") ?? -1) : -1;
        }

        /// <summary>
        /// true for a home monitor; label is then, or for any other known monitor, its title, and
        /// null for an unknown one.
        /// </summary>
        public bool IsHomeMonitor(string monitorID, ref string label)
        {
            XElement m = Find(monitorID);
            label = m == null ? null : ((string)m.Attribute("Title") ?? monitorID);
            return IsHome(m);
        }

        public MonDevice DeviceOf(XElement m)
        {
            if ((string)m.Attribute("Type") == "Decoder")
            {
                return MonDevice.DECODER;
            }
            return IsHome(m) ? MonDevice.Main : MonDevice.Local;
        }
    }
}
