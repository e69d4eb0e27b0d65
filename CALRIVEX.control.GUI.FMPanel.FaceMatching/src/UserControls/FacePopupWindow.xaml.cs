using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Windows;
using System.Windows.Threading;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// Popup of the latest face matching alarms at the lower right of the controller's screen, with
    /// the alarm buzzer as the alarm settings ask for it (0 off, 1 once, 2 repeated for the buzzer
    /// time). Live/Play ask the controller for the alarm's camera; Alarm list opens the face
    /// matching screen.
    /// </summary>
    public partial class FacePopupWindow : ucDateTimeContainWindow
    {
        private const int MaxPopups = 5;

        public event VideoControlEventHandler VideoControl;
        public event EventHandler<EventArgs> AlarmListButtonClick;

        private readonly List<FaceAlarmData> popups = new List<FaceAlarmData>();
        private readonly DispatcherTimer buzzerTimer = new DispatcherTimer();
        private SoundPlayer buzzer;
        private int buzzerMode;
        private int buzzerTime = 3;
        private bool canClose;

        public FacePopupWindow()
        {
            InitializeComponent();
            buzzerTimer.Tick += (sender, e) => StopBuzzer();
        }

        /// <summary>Bounds of the screen the controller window is on.</summary>
        public System.Drawing.Rectangle TargetScreen { get; set; }

        public void UpdateAlarmSoundSetting(AlarmSettingData setting)
        {
            if (setting != null)
            {
                buzzerMode = setting.BuzzerMode;
                buzzerTime = setting.BuzzerTime;
            }
        }

        /// <summary>Shows the alarm on top of the popup list and sounds the buzzer.</summary>
        public void Update(UCFaceMatchingBase.AlarmNoticeEventArgs e)
        {
            FaceAlarmData alarm = e.AlarmData;
            alarm.TimeText = FormatTime(alarm.Time);
            popups.Insert(0, alarm);
            if (popups.Count > MaxPopups)
            {
                popups.RemoveRange(MaxPopups, popups.Count - MaxPopups);
            }
            listPopup.ItemsSource = null;
            listPopup.ItemsSource = popups;
            listPopup.SelectedIndex = 0;
            if (!TargetScreen.IsEmpty)
            {
                Left = TargetScreen.Right - Width;
                Top = TargetScreen.Bottom - Height;
            }
            Show();
            Buzz();
        }

        public void AllPopupClose()
        {
            popups.Clear();
            listPopup.ItemsSource = null;
            StopBuzzer();
            Hide();
        }

        public new void Close()
        {
            canClose = true;
            StopBuzzer();
            base.Close();
        }

        private void Buzz()
        {
            string file = AppDomain.CurrentDomain.BaseDirectory + ClsAlarm.CACHE_SOUND_PATH + ClsAlarm.alarmbuzzerfile;
            if (buzzerMode == 0 || !File.Exists(file))
            {
                return;
            }
            StopBuzzer();
            buzzer = new SoundPlayer(file);
            if (buzzerMode == 1)
            {
                buzzer.Play();
                return;
            }
            buzzer.PlayLooping();
            buzzerTimer.Interval = TimeSpan.FromSeconds(buzzerTime);
            buzzerTimer.Start();
        }

        private void StopBuzzer()
        {
            buzzerTimer.Stop();
            if (buzzer != null)
            {
                buzzer.Stop();
                buzzer.Dispose();
                buzzer = null;
            }
        }

        private void btnLive_Click(object sender, RoutedEventArgs e)
        {
            FaceAlarmData a = listPopup.SelectedItem as FaceAlarmData;
            if (a != null && VideoControl != null)
                VideoControl(this, new clsVideoControlEventArgs(clsVideoControlEventArgs.ControlTypes.Select, a.CamId, null));
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            FaceAlarmData a = listPopup.SelectedItem as FaceAlarmData;
            if (a != null && VideoControl != null)
                VideoControl(this, new clsVideoControlEventArgs(clsVideoControlEventArgs.ControlTypes.Playback, a.CamId, a.Time));
        }

        private void btnAlarmList_Click(object sender, RoutedEventArgs e)
        {
            if (AlarmListButtonClick != null)
                AlarmListButtonClick(this, EventArgs.Empty);
        }

        /// <summary>Closing by the operator only hides the popup; the controller closes it at the end.</summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!canClose)
            {
                e.Cancel = true;
                AllPopupClose();
            }
        }
    }
}
