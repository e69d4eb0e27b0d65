using System;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages
{
    public delegate void VideoControlEventHandler(object sender, clsVideoControlEventArgs e);

    /// <summary>
    /// A request of the face matching screens for the controller's monitor: show the camera live
    /// (Select) or play its recording from PlayTime (Playback). CamId is the camera number as the
    /// controller numbers cameras (unit * 100000 + camera outside global numbering).
    /// </summary>
    public class clsVideoControlEventArgs : EventArgs
    {
        public enum ControlTypes
        {
            Select = 0,
            Playback = 1,
        }

        public clsVideoControlEventArgs(ControlTypes controlType, string camId, DateTime? playTime)
        {
            ControlType = controlType;
            CamId = camId;
            PlayTime = playTime;
        }

        public ControlTypes ControlType { get; private set; }
        public string CamId { get; private set; }
        public DateTime? PlayTime { get; private set; }
    }
}
