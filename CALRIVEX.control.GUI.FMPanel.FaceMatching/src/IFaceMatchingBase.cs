using System;
using System.Collections.Generic;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching
{
    /// <summary>
    /// The face matching screen as the controller drives it, whether it is the panel inside the
    /// controller window (UCFaceMatchingBase) or a window of its own.
    /// </summary>
    public interface IFaceMatchingBase
    {
        event VideoControlEventHandler VideoControl;
        event EventHandler<UCFaceMatchingBase.AlarmNoticeEventArgs> FaceMatchingAlarmEvent;

        CALRIVEX.Lib.XML.XMLServerInfo XMLSververInfo { get; set; }
        bool AlarmAutoChange { get; set; }
        bool SimilarityVisibled { get; set; }
        bool ReportPageVisibled { get; set; }
        int StartPage { get; set; }
        double Width { get; }

        void SetCulture(int langType);
        void SetDayFormat(int dayType, int timeType);
        void SetFaceData(Dictionary<string, int> setting);
        void SetupDataFromXML();
        void Close();
        void Show(bool def, int settingWidth);
        void ShowByAlarm(bool def, int settingWidth);
        void ShowByAlarmListClick(bool def, int settingWidth);
        void SetWidth(double wd, bool def);
        void Dispose();
        void ThisFaceTo1Click(object sender, TimelineIconContextMenuEventArgs e);
        void ThisFaceTo2Click(object sender, TimelineIconContextMenuEventArgs e);
    }
}
