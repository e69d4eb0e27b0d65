using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching
{
    /// <summary>
    /// A face matching alarm: a face seen by a camera matched a registered face. The two URIs are
    /// the pictures of the seen and the registered face.
    /// </summary>
    public class FaceAlarmData
    {
        public string CamId { get; set; }
        public string CameraName { get; set; }
        public DateTime Time { get; set; }
        public string Name { get; set; }
        public int Similarity { get; set; }
        public string matchingFaceUri { get; set; }
        public string registeredFaceUri { get; set; }
        /// <summary>Time as the lists show it.</summary>
        public string TimeText { get; set; }
    }

    /// <summary>
    /// The alarms the face matching screen keeps: newest first, at most DisplayFaceMaxNum of them,
    /// with the camera names of the unit's structure list.
    /// </summary>
    public class FaceAlarmList
    {
        public const string MaxSettingName = "DisplayFaceMaxNum";
        private readonly List<FaceAlarmData> alarms = new List<FaceAlarmData>();
        private readonly Dictionary<string, string> cameraNames = new Dictionary<string, string>();

        public FaceAlarmList()
        {
            MaxCount = 100;
        }

        public int MaxCount { get; set; }

        public IList<FaceAlarmData> Alarms { get { return alarms; } }

        /// <summary>Takes the settings the controller hands over (it clears its dictionary afterwards).</summary>
        public void SetFaceData(Dictionary<string, int> setting)
        {
            int max;
            if (setting != null && setting.TryGetValue(MaxSettingName, out max) && max > 0)
            {
                MaxCount = max;
                Trim();
            }
        }

        public void Add(FaceAlarmData alarm)
        {
            string name;
            if (string.IsNullOrEmpty(alarm.CameraName) && alarm.CamId != null && cameraNames.TryGetValue(alarm.CamId, out name))
            {
                alarm.CameraName = name;
            }
            alarms.Insert(0, alarm);
            Trim();
        }

        public void Clear()
        {
            alarms.Clear();
        }

        public List<FaceAlarmData> OfDay(DateTime day)
        {
            return alarms.Where(a => a.Time.Date == day.Date).ToList();
        }

        /// <summary>
        /// Camera names (Title) of the units' camera lists, under the camera numbers the controller
        /// uses: the logical ID with global numbering, unit * 100000 + logical ID otherwise.
        /// </summary>
        public void LoadCameraNames(XMLServerInfo info)
        {
            cameraNames.Clear();
            if (info == null)
            {
                return;
            }
            IEnumerable<short> units = info.isGlobal ? new short[] { (short)info.UnitID } : info.UnitIdList;
            foreach (short unit in units)
            {
                ResultDat dat = info.getStructureList(StructureLayer.VideoInputLayer, 0, unit);
                if (dat.ErrorCode == -1 || string.IsNullOrEmpty(dat.XmlData))
                {
                    continue;
                }
                foreach (XElement cam in XElement.Parse(dat.XmlData).Descendants("Camera"))
                {
                    int id;
                    if (int.TryParse((string)cam.Attribute("LogicalID"), out id))
                    {
                        cameraNames[(info.isGlobal ? id : unit * 100000 + id).ToString()] = (string)cam.Attribute("Title") ?? "";
                    }
                }
            }
        }

        private void Trim()
        {
            if (alarms.Count > MaxCount)
            {
                alarms.RemoveRange(MaxCount, alarms.Count - MaxCount);
            }
        }
    }
}
