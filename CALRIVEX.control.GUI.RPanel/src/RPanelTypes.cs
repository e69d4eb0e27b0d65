using System;

namespace CALRIVEX.control.GUI.RPanel
{
    /// <summary>Tab of the right panel (stored open mode 1).</summary>
    public enum R_openmode
    {
        Alarm = 0,
        Realtime = 1,
        Tour = 2,
        GroupSequence = 3,
        GroupPreset = 4,
        Download = 5,
    }

    /// <summary>An alarm left the alarm list; AlarmCamID is its source camera.</summary>
    public class AlarmCamIDArgs : EventArgs
    {
        public AlarmCamIDArgs(int alarmCamID)
        {
            AlarmCamID = alarmCamID;
        }

        public int AlarmCamID { get; private set; }
    }

    /// <summary>What the selected monitor shows over the picture.</summary>
    public class onSubmitArgs : EventArgs
    {
        public bool CameraTitle { get; set; }
        public bool TextInfo { get; set; }
        public bool ScreenID { get; set; }
        public bool TimeDate { get; set; }
    }

    /// <summary>Video motion detection kinds the selected camera reports.</summary>
    public class onSubmit2Args : EventArgs
    {
        public bool BeforeDetermined { get; set; }
        public bool Intruder { get; set; }
        public bool IntruderTrack { get; set; }
        public bool ObjectAbandonment { get; set; }
        public bool FaceDetect { get; set; }
    }

    /// <summary>Base of a recording download request.</summary>
    public class DownloadArgs : EventArgs
    {
    }
}
