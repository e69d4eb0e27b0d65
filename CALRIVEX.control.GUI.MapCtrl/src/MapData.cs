using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CALRIVEX.control.GUI.MapCtrl
{
    /// <summary>A camera or map-link icon was clicked: MyIconType "CAM" (MyIconID the camera) or "MAP" (the map).</summary>
    public class RecvCamIDArg : EventArgs
    {
        public RecvCamIDArg(string iconType, int iconID)
        {
            MyIconType = iconType;
            MyIconID = iconID;
        }

        public string MyIconType { get; private set; }

        public int MyIconID { get; private set; }
    }

    /// <summary>Another map is asked for (-1: the local default map).</summary>
    public class MapIDArg : EventArgs
    {
        public MapIDArg(int mapid)
        {
            this.mapid = mapid;
        }

        public int mapid { get; private set; }
    }

    /// <summary>
    /// The maps of a unit (structure list layer 8): Map LogicalID, Title, Image (file or URI) with
    /// Icon children Type (CAM camera, MAP link to a map, SENSOR or IO alarm input/output), ID
    /// (camera, map or alarm), X and Y (per mille of the map's width and height).
    /// </summary>
    public class MapData
    {
        public const int MapLayer = 8;

        public MapData(IEnumerable<XElement> maps)
        {
            Maps = maps.ToList();
        }

        public List<XElement> Maps { get; private set; }

        public XElement Map(int mapID)
        {
            return mapID == -1 ? Maps.FirstOrDefault() : Maps.FirstOrDefault(m => (int?)m.Attribute("LogicalID") == mapID);
        }

        /// <summary>The first map showing the camera, null when none does.</summary>
        public XElement MapOfCamera(int cameraID)
        {
            return Maps.FirstOrDefault(m => m.Elements("Icon").Any(i => (string)i.Attribute("Type") == "CAM" && (int?)i.Attribute("ID") == cameraID));
        }

        /// <summary>The first map showing the alarm input/output, null when none does.</summary>
        public XElement MapOfAlarm(int alarmID)
        {
            return Maps.FirstOrDefault(m => m.Elements("Icon").Any(i => IsAlarmIcon(i) && (int?)i.Attribute("ID") == alarmID));
        }

        public static bool IsAlarmIcon(XElement icon)
        {
            string type = (string)icon.Attribute("Type");
            return type == "SENSOR" || type == "IO";
        }
    }
}
