using System;
using System.Collections.Generic;
using System.Linq;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// One numeric setting of a setup panel: where the controller (or its monitor windows) reads it,
    /// its default and range, and the name the setup window reports when it changed (Message; the
    /// value name unless the controller knows it under another name). Values lists the allowed
    /// values where they are not a plain range, Labels their texts.
    /// </summary>
    public class RegSetting
    {
        public RegSetting(string key, string name, string label, int def, int min, int max, string message = null)
        {
            Key = key;
            Name = name;
            Label = label;
            Default = def;
            Min = min;
            Max = max;
            Message = message ?? name;
        }

        public string Key { get; private set; }
        public string Name { get; private set; }
        public string Message { get; private set; }
        public string Label { get; private set; }
        public int Default { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public int[] Values { get; set; }
        public string[] Labels { get; set; }

        public bool Allows(int value)
        {
            return Values != null ? Values.Contains(value) : (value >= Min && value <= Max);
        }
    }

    /// <summary>
    /// The values a setup panel shows: read from the registry with each setting's default and
    /// range, edited, and written back. Only the values that differ from the stored ones are
    /// written; their names are what the panel reports.
    /// </summary>
    public class SettingValues
    {
        private readonly Dictionary<string, int> stored = new Dictionary<string, int>();
        private readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public SettingValues(IEnumerable<RegSetting> settings)
        {
            Settings = settings.ToList();
        }

        public IList<RegSetting> Settings { get; private set; }

        /// <summary>Set when a value was edited since the last load or commit.</summary>
        public bool Changed { get; set; }

        public int this[string name]
        {
            get { return values[name]; }
            set
            {
                RegSetting s = Find(name);
                int v = s.Allows(value) ? value : values[name];
                if (v != values[name])
                {
                    values[name] = v;
                    Changed = true;
                }
            }
        }

        public void Load(ClsRegAccess reg)
        {
            foreach (RegSetting s in Settings)
            {
                int v = reg.getRegData(s.Key, s.Name, s.Default, s.Min, s.Max);
                if (!s.Allows(v))
                {
                    v = s.Default;
                }
                stored[s.Name] = v;
                values[s.Name] = v;
            }
            Changed = false;
        }

        /// <summary>Puts every value back to its default (written only by Commit).</summary>
        public void Reset()
        {
            foreach (RegSetting s in Settings)
            {
                this[s.Name] = s.Default;
            }
        }

        /// <summary>
        /// Writes the values that differ from the stored ones and returns their Message names.
        /// </summary>
        public List<string> Commit(ClsRegAccess reg)
        {
            List<string> changed = new List<string>();
            foreach (RegSetting s in Settings)
            {
                if (values[s.Name] != stored[s.Name])
                {
                    reg.setRegData(s.Key, s.Name, values[s.Name]);
                    stored[s.Name] = values[s.Name];
                    changed.Add(s.Message);
                }
            }
            Changed = false;
            return changed;
        }

        private RegSetting Find(string name)
        {
            RegSetting s = Settings.FirstOrDefault(x => x.Name == name);
            if (s == null)
            {
                throw new ArgumentException("No setting " + name, "name");
            }
            return s;
        }
    }

    /// <summary>
    /// The settings of each setup panel. Keys, defaults and ranges are those the controller reads
    /// them with; the monitor-window values (Monitor, Performance) are read by the monitor program,
    /// which is not in this code base, so their ranges are this panel's own.
    /// </summary>
    public static class SetupSettings
    {
        public const string SystemKey = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_SYSTEM;
        public const string MonitorKey = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_MONITOR;
        public const string H264Key = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_PERFORMANCE + ClsRegAccess.STR_REG_H264RES;
        public const string AlarmKey = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_ALARM;
        public const string MapKey = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_SETMAP;
        public const string FaceKey = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_FACE;
        /// <summary>Where the license panel keeps the option license keys.</summary>
        public const string LicenseKey = ClsRegAccess.STR_REG + "\\License";

        static readonly string[] OffOn = { "Off", "On" };

        static RegSetting Choice(RegSetting s, int[] values, string[] labels)
        {
            s.Values = values;
            s.Labels = labels;
            return s;
        }

        static RegSetting Switch(string key, string name, string label, string message = null)
        {
            return Choice(new RegSetting(key, name, label, 0, 0, 1, message), new[] { 0, 1 }, OffOn);
        }

        public static RegSetting[] System()
        {
            return new[]
            {
                Choice(new RegSetting(SystemKey, CommonDefine.REGDayFormat, "Date format", 0, 0, 4),
                    new[] { 0, 1, 2, 3, 4 }, new[] { "DD/MM/YY", "DD/MMM/YY", "MM/DD/YY", "MMM/DD/YY", "YY/MM/DD" }),
                Choice(new RegSetting(SystemKey, CommonDefine.REGTimeFormat, "Time format", 0, 0, 1),
                    new[] { 0, 1 }, new[] { "24 hours", "12 hours" }),
                Choice(new RegSetting(SystemKey, CommonDefine.REGLanguage, "Language", 0, 0, 3),
                    new[] { 0, 1, 3 }, new[] { "English", "Chinese", "English (UK)" }),
                new RegSetting(SystemKey, CommonDefine.REGMonitor, "Monitor windows", 1, 0, 4),
                new RegSetting(SystemKey, CommonDefine.CLDownload, "Download time (min)", 30, 5, 30),
                new RegSetting(SystemKey, CommonDefine.CLMonitorTree, "Monitor tree style", 0, 0, 1),
                new RegSetting(SystemKey, CommonDefine.CLCameraTree, "Camera tree grouping", 0, 0, 2),
                new RegSetting(SystemKey, CommonDefine.CLFtpInterval, "Operation log transfer (min)", 60, 10, 720),
            };
        }

        public static RegSetting[] Monitor()
        {
            return new[]
            {
                new RegSetting(MonitorKey, CommonDefine.REGImageSize, "Image size", 0, 0, 3),
                new RegSetting(MonitorKey, CommonDefine.REGBorderColor, "Border color", 0, 0, 7),
                Switch(MonitorKey, CommonDefine.REGFitMode, "Fit to window"),
                Switch(MonitorKey, CommonDefine.REGPrivacyMask, "Privacy mask"),
                Switch(MonitorKey, CommonDefine.REGUseAsDecoder, "Use as decoder"),
                Switch(MonitorKey, CommonDefine.REGTransIntervalMode, "Transfer interval mode"),
                Switch(MonitorKey, CommonDefine.REGSmoothFastPlayback, "Smooth fast playback"),
                new RegSetting(MonitorKey, CommonDefine.REGDecBufferNum, "Decoder buffers", 3, 1, 30),
                Switch(MonitorKey, ClsRegAccess.STR_REG_FISHEYEDISPLAY, "Fisheye display", CommonDefine.REGFishEyeDisplay),
                Switch(MonitorKey, CommonDefine.REGASR500SmoothLive, "Smooth live (ASR500)"),
            };
        }

        /// <summary>H.264 resolution per screen split (0 is AUTO), with the items the registry lists.</summary>
        public static RegSetting[] Performance()
        {
            int[] items = { 0, 640, 320, 1280, 960 };
            string[] labels = { "AUTO", "VGA", "QVGA", "1280", "960" };
            return new[]
            {
                Choice(new RegSetting(H264Key, ClsRegAccess.STR_REG_SPLIT4, "4 split", ClsRegAccess.DEF_REG_H264RES_SPLIT4, 0, 1280),
                    new[] { 0, 1280 }, new[] { "AUTO", "1280" }),
                Choice(new RegSetting(H264Key, ClsRegAccess.STR_REG_SPLIT9, "9 split", ClsRegAccess.DEF_REG_H264RES_SPLIT9, 0, 1280), items, labels),
                Choice(new RegSetting(H264Key, ClsRegAccess.STR_REG_SPLIT16, "16 split", ClsRegAccess.DEF_REG_H264RES_SPLIT16, 0, 1280), items, labels),
            };
        }

        public static RegSetting[] Alarm()
        {
            return new[]
            {
                Choice(new RegSetting(AlarmKey, CommonDefine.CLBuzzerMode, "Buzzer", 1, 0, 2),
                    new[] { 0, 1, 2 }, new[] { "Off", "Once", "Repeat" }),
                new RegSetting(AlarmKey, CommonDefine.CLBuzzerTime, "Buzzer time (s)", 3, 1, 10),
                Switch(AlarmKey, CommonDefine.CLMap, "Move map to the alarm"),
            };
        }

        public static RegSetting[] Map()
        {
            return new[]
            {
                Switch(MapKey, CommonDefine.CLCamMapLink, "Camera/map link"),
                new RegSetting(MapKey, CommonDefine.CLIconWidth, "Icon width", 32, 16, 128),
            };
        }

        /// <summary>
        /// Read by the controller under the registry names, reported under the names the
        /// controller's setting handler knows (CommonDefine).
        /// </summary>
        public static RegSetting[] Face()
        {
            return new[]
            {
                Switch(FaceKey, ClsRegAccess.STR_REG_FACE_AUTODISP, "Show on alarm", CommonDefine.CLAutoDisplay),
                Switch(FaceKey, ClsRegAccess.STR_REG_FACE_SIMILARITYDISP, "Show similarity", CommonDefine.CLSimilarityDisplay),
                Switch(FaceKey, ClsRegAccess.STR_REG_FACE_REPORTDISP, "Show report page", CommonDefine.CLReportDisplay),
                Choice(new RegSetting(FaceKey, ClsRegAccess.STR_REG_FACE_STARTMONITOR, "Start page", 0, 0, 3, CommonDefine.StartMonitor),
                    new[] { 0, 1, 2, 3 }, new[] { "Alarm", "Search", "Compare", "Report" }),
            };
        }
    }

    /// <summary>
    /// An alarm of the suspension list: armed as the unit reports it, and as the operator set it.
    /// </summary>
    public class SuspendEntry
    {
        public int AlarmID { get; set; }
        public string Name { get; set; }
        public bool Armed { get; set; }
        public bool Checked { get; set; }
    }

    /// <summary>
    /// Suspension list of the setup window: the alarms with their armed state; the operator arms
    /// or disarms (suspends) some, and the submit asks the unit for each change in turn.
    /// </summary>
    public class SuspendList
    {
        public SuspendList()
        {
            Entries = new List<SuspendEntry>();
        }

        public List<SuspendEntry> Entries { get; private set; }

        public bool Changed
        {
            get { return Entries.Any(e => e.Checked != e.Armed); }
        }

        /// <summary>Replaces the list with the alarms of the last status report.</summary>
        public void Load(ClsAlarm alarm)
        {
            Entries.Clear();
            if (alarm == null || alarm.AlmDataList == null)
            {
                return;
            }
            foreach (AlarmData d in alarm.AlmDataList)
            {
                bool armed = d.nAlarmState != (short)AlarmStatus.AlarmDisarmed;
                string name = d.myStructAlmXML == null ? null
                    : (!string.IsNullOrEmpty(d.myStructAlmXML.strDisplay) ? d.myStructAlmXML.strDisplay : d.myStructAlmXML.strSrcName);
                Entries.Add(new SuspendEntry
                {
                    AlarmID = d.nAlarmID,
                    Name = string.IsNullOrEmpty(name) ? d.nAlarmID.ToString() : name,
                    Armed = armed,
                    Checked = armed,
                });
            }
        }

        public void Reset()
        {
            foreach (SuspendEntry e in Entries)
            {
                e.Checked = e.Armed;
            }
        }

        /// <summary>
        /// One request per changed alarm; nAlarmState is the control code the controller sends once
        /// the unit selected the alarm (arm or disarm).
        /// </summary>
        public List<AlarmData> Requests()
        {
            return Entries.Where(e => e.Checked != e.Armed).Select(e => new AlarmData
            {
                nAlarmID = e.AlarmID,
                nAlarmState = (short)(e.Checked ? AlarmControlCode.AlarmArm : AlarmControlCode.AlarmDisarm),
            }).ToList();
        }
    }
}
