using System;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Common;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// Alarm suspension tab: the alarms of the last status report with their armed state. The
    /// operator arms or disarms alarms one by one (submitted as one list) or all at once.
    /// </summary>
    public class UsrSuspendCtrl : UserControl
    {
        /// <summary>MyClick messages: arm all, disarm all, list again.</summary>
        public const string ArmAll = "SuspendAllSelect", DisarmAll = "SuspendAllDisAlarm", Refresh = UsrSelectSeupCtrl.SuspendListRequest;

        public event EventHandler<RecvArg> MyClick;
        public event EventHandler<RecvStructArg> MySubmitClick;

        private readonly SuspendList list = new SuspendList();
        private readonly ListBox listAlarms = new ListBox();
        private bool filling;

        public UsrSuspendCtrl()
        {
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            DockPanel.SetDock(buttons, Dock.Top);
            buttons.Children.Add(MakeButton("Arm all", ArmAll));
            buttons.Children.Add(MakeButton("Disarm all", DisarmAll));
            buttons.Children.Add(MakeButton("Refresh", Refresh));
            panel.Children.Add(buttons);
            panel.Children.Add(listAlarms);
            Content = panel;
        }

        /// <summary>Set when the operator changed an alarm's state since the list was shown.</summary>
        public bool BlnChgSuspendFlg { get; set; }

        /// <summary>Lists the alarms of a status report (replacing the list).</summary>
        public void AddAlarmList(ClsAlarm myAlarm)
        {
            list.Load(myAlarm);
            ShowList();
        }

        /// <summary>Asks the controller to apply the changed states; nothing goes when none changed.</summary>
        public void opeSubmitSuspendData()
        {
            var requests = list.Requests();
            if (requests.Count > 0 && MySubmitClick != null)
            {
                MySubmitClick(this, new RecvStructArg(EventArgs.Empty, requests));
            }
        }

        public void SuspSubmitClick()
        {
            opeSubmitSuspendData();
            BlnChgSuspendFlg = false;
        }

        public void SuspResetClick()
        {
            list.Reset();
            BlnChgSuspendFlg = false;
            ShowList();
        }

        private Button MakeButton(string text, string message)
        {
            Button b = new Button { Content = text, Margin = new Thickness(0, 0, 4, 4) };
            b.Click += (sender, e) => { if (MyClick != null) MyClick(this, new RecvArg(EventArgs.Empty, message)); };
            return b;
        }

        private void ShowList()
        {
            filling = true;
            listAlarms.Items.Clear();
            foreach (SuspendEntry entry in list.Entries)
            {
                SuspendEntry en = entry;
                CheckBox box = new CheckBox { Content = en.AlarmID + "  " + en.Name, IsChecked = en.Checked };
                box.Checked += (sender, e) => Toggle(en, true);
                box.Unchecked += (sender, e) => Toggle(en, false);
                listAlarms.Items.Add(box);
            }
            filling = false;
        }

        private void Toggle(SuspendEntry entry, bool armed)
        {
            if (!filling)
            {
                entry.Checked = armed;
                BlnChgSuspendFlg = list.Changed;
            }
        }
    }
}
