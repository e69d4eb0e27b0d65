using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// Option licenses of the controller (face matching ASE231, fisheye ASE999, four monitors
    /// ASE902): shows the keys stored on this machine and stores the keys the operator enters, as
    /// entered. The controller checks no key; the unit grants the options (its XML) at the next
    /// login, so registering asks the controller to log out.
    /// </summary>
    public class UsrLicenseCtrl : UserControl
    {
        /// <summary>Keys were registered; the controller logs out.</summary>
        public event EventHandler onForceLogout;

        private static readonly string[][] Options =
        {
            new[] { ClsRegAccess.STR_REG_FACE_LICENCE, "Face matching" },
            new[] { ClsRegAccess.STR_REG_FISHEYE_LICENSE, "Fisheye camera" },
            new[] { ClsRegAccess.STR_REG_FOURMON_LICENSE, "Four monitors" },
        };

        private readonly Dictionary<string, TextBox> boxes = new Dictionary<string, TextBox>();

        public UsrLicenseCtrl()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            foreach (string[] option in Options)
            {
                DockPanel row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
                row.Children.Add(new TextBlock { Text = option[1] + " (" + option[0] + ")", Width = 220 });
                TextBox box = new TextBox { Width = 260, HorizontalAlignment = HorizontalAlignment.Left };
                boxes[option[0]] = box;
                row.Children.Add(box);
                panel.Children.Add(row);
            }
            Button register = new Button { Content = "Register", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 8, 0, 0) };
            register.Click += (sender, e) => Register();
            panel.Children.Add(register);
            Content = panel;
            IsVisibleChanged += (sender, e) => { if (IsVisible) ShowKeys(); };
        }

        private void ShowKeys()
        {
            ClsRegAccess reg = new ClsRegAccess();
            foreach (KeyValuePair<string, TextBox> b in boxes)
            {
                b.Value.Text = reg.getRegIpData(SetupSettings.LicenseKey, b.Key) ?? "";
            }
        }

        /// <summary>Stores the changed keys; with any change the controller is asked to log out.</summary>
        private void Register()
        {
            ClsRegAccess reg = new ClsRegAccess();
            bool changed = false;
            foreach (KeyValuePair<string, TextBox> b in boxes)
            {
                string text = b.Value.Text.Trim();
                if (text != (reg.getRegIpData(SetupSettings.LicenseKey, b.Key) ?? ""))
                {
                    reg.setRegistString(SetupSettings.LicenseKey, b.Key, text);
                    changed = true;
                }
            }
            if (changed && onForceLogout != null)
            {
                onForceLogout(this, EventArgs.Empty);
            }
        }
    }
}
