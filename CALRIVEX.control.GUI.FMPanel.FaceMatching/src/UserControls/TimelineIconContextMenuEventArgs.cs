using System;
using System.Windows;
using System.Windows.Media;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// A face picked from a time line icon's context menu (or handed in by a monitor window): the
    /// face image, the camera and time it was taken.
    /// </summary>
    public class TimelineIconContextMenuEventArgs : RoutedEventArgs
    {
        public TimelineIconContextMenuEventArgs(RoutedEvent routedEvent, ImageSource faceImage, string camId, DateTime time, object source)
            : base(routedEvent, source)
        {
            FaceImage = faceImage;
            CamId = camId;
            Time = time;
        }

        public ImageSource FaceImage { get; private set; }
        public string CamId { get; private set; }
        public DateTime Time { get; private set; }
    }
}
