using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALRIVEX.Lib.Common;

namespace CALRIVEX.control.GUI.RPanel
{
    /// <summary>
    /// One alarm of the alarm list: its time and source, with buttons for playback of its
    /// recording, live video, acknowledge and reset. Clicking the text selects the alarm.
    /// </summary>
    public class AlarmListPanelItem : Border
    {
        private readonly TextBlock text = new TextBlock { Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
        private bool selected;

        /// <summary>Raised with the button's action ("Play", "Live", "Ack", "Reset", "Select").</summary>
        public event EventHandler<RecvArg> ButtonClick;

        public AlarmListPanelItem(int alarmID, int srcLID, int srcType, int srcDevType, string display, string dtText)
        {
            AlarmID = alarmID;
            SrcLID = srcLID;
            SrcType = srcType;
            SrcDevType = srcDevType;
            Display = display;
            Dt_Text = dtText;
            BorderThickness = new Thickness(1);
            BorderBrush = SystemColors.ControlDarkBrush;
            DockPanel row = new DockPanel();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            DockPanel.SetDock(buttons, Dock.Right);
            foreach (string action in new[] { "Play", "Live", "Ack", "Reset" })
            {
                Button b = new Button { Content = action, Margin = new Thickness(1) };
                b.Click += (s, e) => ButtonClick?.Invoke(this, new RecvArg(e, action));
                buttons.Children.Add(b);
            }
            row.Children.Add(buttons);
            row.Children.Add(text);
            Child = row;
            text.MouseLeftButtonUp += (s, e) => ButtonClick?.Invoke(this, new RecvArg(e, "Select"));
            SetState(0);
        }

        public int AlarmID { get; private set; }
        public int SrcLID { get; private set; }
        public int SrcType { get; private set; }
        public int SrcDevType { get; private set; }
        public string Display { get; private set; }

        /// <summary>Time the alarm arrived, in the panel's date format.</summary>
        public string Dt_Text { get; private set; }

        /// <summary>Alarm state as the matrix unit reported it (CALRIVEX.Lib.Alarm.AlarmStatus).</summary>
        public int State { get; private set; }

        public bool IsSelectd
        {
            get { return selected; }
            set
            {
                selected = value;
                Background = value ? Brushes.LightSkyBlue : Brushes.Transparent;
            }
        }

        public void SetState(int state)
        {
            State = state;
            text.Text = Dt_Text + "  " + Display + (state == (int)enumAlarmStatus.ACK ? "  (ack)" : "");
            text.Foreground = state == (int)enumAlarmStatus.ALARM ? Brushes.Red : SystemColors.ControlTextBrush;
        }

        public AlarmSt ToAlarmSt()
        {
            return new AlarmSt { AlarmID = AlarmID, AlarmSrcID = SrcLID, srcType = SrcType, srcDevType = SrcDevType };
        }
    }

    /// <summary>A sequence (tour, group sequence or group preset) to start.</summary>
    public class CommonListButton : Button
    {
        public CommonListButton(int seqType, int areaID, int seqID, int unitID, string title)
        {
            SeqType = seqType;
            AreaID = areaID;
            SeqID = seqID;
            UnitID = unitID;
            Content = seqID.ToString("D3") + " " + title;
            HorizontalContentAlignment = HorizontalAlignment.Left;
        }

        public int SeqType { get; private set; }
        public int AreaID { get; private set; }
        public int SeqID { get; private set; }
        public int UnitID { get; private set; }
    }

    /// <summary>
    /// Control buttons of the running sequence of one kind: stop, pause, restart, and the
    /// PTZ-priority stop, stop 2 and restart (ControlCodeList). SeqID is the sequence last
    /// started from the list (0: none).
    /// </summary>
    public class SequenceControlPanel : WrapPanel
    {
        public event EventHandler<ControlCode> ControlClick;

        protected SequenceControlPanel(int seqType)
        {
            SeqType = seqType;
            Add("Stop", ControlCodeList.StopCtl);
            Add("Pause", ControlCodeList.PauseCtl);
            Add("Restart", ControlCodeList.RestartCtl);
            Add("PTZ stop", ControlCodeList.If2StopCtl);
            Add("PTZ stop 2", ControlCodeList.If2Stop2Ctl);
            Add("PTZ restart", ControlCodeList.If2RestartCtl);
        }

        public int SeqType { get; private set; }

        public int SeqID { get; set; }

        private void Add(string text, ControlCodeList code)
        {
            Button b = new Button { Content = text, Margin = new Thickness(1) };
            b.Click += (s, e) => ControlClick?.Invoke(this, new ControlCode((short)code));
            Children.Add(b);
        }
    }

    public class TourSeqPanel : SequenceControlPanel
    {
        public TourSeqPanel() : base(0)
        {
        }
    }

    public class GroupSeqPanel : SequenceControlPanel
    {
        public GroupSeqPanel() : base(1)
        {
        }
    }
}
