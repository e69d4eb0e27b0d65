using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// A setup tab of numeric settings: one row per setting (a list for fixed choices, a number box
    /// otherwise). The values are read when the tab is shown without pending edits; opeRegData
    /// writes the edited ones and reports each changed name through MySetRegistMes.
    /// </summary>
    public class SettingPanel : UserControl
    {
        /// <summary>A setting was stored; MyMes is its name (or MyMesList the names of a batch).</summary>
        public event EventHandler<RecvArg> MySetRegistMes;

        protected readonly SettingValues values;
        protected readonly StackPanel rows = new StackPanel { Margin = new Thickness(8) };
        private readonly Dictionary<string, Control> editors = new Dictionary<string, Control>();
        private bool filling;

        protected SettingPanel(RegSetting[] settings)
        {
            values = new SettingValues(settings);
            foreach (RegSetting s in settings)
            {
                rows.Children.Add(MakeRow(s));
            }
            Content = new ScrollViewer { Content = rows, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            IsVisibleChanged += (sender, e) => { if (IsVisible && !values.Changed) LoadValues(); };
            LoadValues();
        }

        /// <summary>Operator whose settings these are.</summary>
        public int UserID { get; set; }

        /// <summary>Set while edits are not stored.</summary>
        public bool blnAllChgFlg
        {
            get { return values.Changed; }
            set { values.Changed = value; }
        }

        /// <summary>Stores the edited values and reports them.</summary>
        public void opeRegData()
        {
            Report(values.Commit(new ClsRegAccess()));
        }

        /// <summary>Each name goes in a message of its own, as the controller applies them one by one.</summary>
        protected virtual void Report(List<string> names)
        {
            foreach (string name in names)
            {
                RaiseRegistMes(new RecvArg(EventArgs.Empty, name));
            }
        }

        protected void RaiseRegistMes(RecvArg arg)
        {
            if (MySetRegistMes != null)
                MySetRegistMes(this, arg);
        }

        protected void Submit()
        {
            opeRegData();
            values.Changed = false;
        }

        protected void ResetToDefaults()
        {
            values.Reset();
            ShowValues();
        }

        private void LoadValues()
        {
            values.Load(new ClsRegAccess());
            ShowValues();
        }

        private UIElement MakeRow(RegSetting s)
        {
            DockPanel row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
            TextBlock label = new TextBlock { Text = s.Label, Width = 220, VerticalAlignment = VerticalAlignment.Center };
            row.Children.Add(label);
            Control editor;
            if (s.Values != null)
            {
                ComboBox box = new ComboBox { Width = 160, HorizontalAlignment = HorizontalAlignment.Left };
                for (int i = 0; i < s.Values.Length; i++)
                {
                    box.Items.Add(s.Labels != null ? s.Labels[i] : s.Values[i].ToString());
                }
                box.SelectionChanged += (sender, e) => { if (!filling && box.SelectedIndex >= 0) values[s.Name] = s.Values[box.SelectedIndex]; };
                editor = box;
            }
            else
            {
                TextBox box = new TextBox { Width = 80, HorizontalAlignment = HorizontalAlignment.Left, ToolTip = s.Min + " - " + s.Max };
                box.TextChanged += (sender, e) =>
                {
                    int v;
                    if (!filling && int.TryParse(box.Text, out v))
                    {
                        values[s.Name] = v;
                    }
                };
                box.LostFocus += (sender, e) => ShowValues();
                editor = box;
            }
            editors[s.Name] = editor;
            row.Children.Add(editor);
            return row;
        }

        /// <summary>Puts the current values into the editors (a number out of range shows the last valid one).</summary>
        protected void ShowValues()
        {
            filling = true;
            foreach (RegSetting s in values.Settings)
            {
                Control editor = editors[s.Name];
                if (editor is ComboBox)
                {
                    ((ComboBox)editor).SelectedIndex = Array.IndexOf(s.Values, values[s.Name]);
                }
                else
                {
                    ((TextBox)editor).Text = values[s.Name].ToString();
                }
            }
            filling = false;
        }
    }

    /// <summary>System settings: date/time formats, language, monitor windows, download, trees, log transfer.</summary>
    public class UsrSystemCtrl : SettingPanel
    {
        private readonly TextBlock lblDownload = new TextBlock { Text = "The download time applies to downloads started from now on.", Visibility = Visibility.Collapsed };

        public UsrSystemCtrl() : base(SetupSettings.System())
        {
            rows.Children.Add(lblDownload);
        }

        /// <summary>Hides the download note, which shows once the download time was changed.</summary>
        public void hideLableDownload()
        {
            lblDownload.Visibility = Visibility.Collapsed;
        }

        protected override void Report(List<string> names)
        {
            if (names.Contains(CommonDefine.CLDownload))
            {
                lblDownload.Visibility = Visibility.Visible;
            }
            base.Report(names);
        }

        public void SysResetClick() { ResetToDefaults(); }
        public void SysSubmitClick() { Submit(); }
    }

    /// <summary>Monitor window settings; the controller forwards or applies them at the next login.</summary>
    public class UsrMonitorCtrl : SettingPanel
    {
        public UsrMonitorCtrl() : base(SetupSettings.Monitor()) { }
        public void MonResetClick() { ResetToDefaults(); }
        public void MonSubmitClick() { Submit(); }
    }

    /// <summary>
    /// Stream resolutions of the monitor windows; the changed names go as one batch, which the
    /// controller hands to every monitor window.
    /// </summary>
    public class UsrPerformanceCtrl : SettingPanel
    {
        public UsrPerformanceCtrl() : base(SetupSettings.Performance()) { }

        protected override void Report(List<string> names)
        {
            if (names.Count > 0)
            {
                RaiseRegistMes(new RecvArg(EventArgs.Empty, names));
            }
        }

        public void PerfResetClick() { ResetToDefaults(); }
        public void PerfSubmitClick() { Submit(); }
    }

    /// <summary>Alarm display settings: buzzer mode and time, map move on alarm.</summary>
    public class UsrAlarmCtrl : SettingPanel
    {
        public UsrAlarmCtrl() : base(SetupSettings.Alarm()) { }
        public void AlmResetClick() { ResetToDefaults(); }
        public void AlmSubmitClick() { Submit(); }
    }

    /// <summary>Map maintenance settings: camera/map link and icon size.</summary>
    public class UsrMapCtrl : SettingPanel
    {
        public UsrMapCtrl() : base(SetupSettings.Map()) { }
        public void MapResetClick() { ResetToDefaults(); }
        public void MapSubmitClick() { Submit(); }
    }
}
