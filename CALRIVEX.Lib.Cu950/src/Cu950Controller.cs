using System;
using CU950.Lib_IntArray;

namespace CALRIVEX.Lib.Cu950
{
    /// <summary>Camera and monitor functions of the CU950 keys.</summary>
    public enum Cu950Function
    {
        None = 0,
        ZoomTele,
        ZoomWide,
        FocusTele,
        FocusWide,
        IrisOpen,
        IrisClose,
        MonitorSelect,
        CameraRemoteSelect,
    }

    public class Cu950JoystickEventArgs : EventArgs
    {
        public int Pan { get; set; }
        public int Tilt { get; set; }
        public int Zoom { get; set; }
    }

    public class Cu950KeyEventArgs : EventArgs
    {
        public Cu950Function Code { get; set; }

        /// <summary>The number keyed in before MonitorSelect or CameraRemoteSelect.</summary>
        public int Number { get; set; }
    }

    public class Cu950ErrorEventArgs : EventArgs
    {
        /// <summary>319: no CU950 unit found.</summary>
        public int Error { get; set; }
    }

    /// <summary>
    /// The CU950 joystick/keyboard unit: joystick reports become JoystickMove; digit keys build a
    /// number (CLEAR empties it, at most 7 digits) that the MON and CAM keys hand on as
    /// MonitorSelect and CameraRemoteSelect (KeyPressEX); zoom and iris keys give KeyDownEX and
    /// KeyUpEX, focus keys KeyPressEX. Events come on the unit's thread.
    /// </summary>
    public class Cu950Controller
    {
        /// <summary>Key codes of the unit: the digits 0-9 are codes 0-9.</summary>
        public const int KEY_CLEAR = 10, KEY_MON = 11, KEY_CAM = 12, KEY_ZOOM_TELE = 13, KEY_ZOOM_WIDE = 14,
            KEY_FOCUS_TELE = 15, KEY_FOCUS_WIDE = 16, KEY_IRIS_OPEN = 17, KEY_IRIS_CLOSE = 18;

        public const int ERROR_NOT_FOUND = 319;

        private const int MaxNumber = 9999999;

        private Cu950Device device;
        private int number;

        public event EventHandler<Cu950ErrorEventArgs> Error;
        public event EventHandler<Cu950JoystickEventArgs> JoystickMove;
        public event EventHandler<Cu950KeyEventArgs> KeyDownEX;
        public event EventHandler<Cu950KeyEventArgs> KeyPressEX;
        public event EventHandler<Cu950KeyEventArgs> KeyUpEX;

        /// <summary>Opens the unit; false (and Error) when none is connected.</summary>
        public bool Start()
        {
            if (device != null)
            {
                return true;
            }
            device = Cu950Device.Open();
            if (device == null)
            {
                EventHandler<Cu950ErrorEventArgs> h = Error;
                if (h != null)
                {
                    h(this, new Cu950ErrorEventArgs { Error = ERROR_NOT_FOUND });
                }
                return false;
            }
            number = 0;
            device.Report += Device_Report;
            return true;
        }

        public void Stop()
        {
            if (device != null)
            {
                device.Report -= Device_Report;
                device.Close();
                device = null;
            }
        }

        private void Device_Report(object sender, Cu950ReportEventArgs e)
        {
            int[] r = e.Report;
            if (r == null || r.Length < 2)
            {
                return;
            }
            if (r[0] == Cu950Device.REPORT_JOYSTICK && r.Length >= 4)
            {
                Raise(JoystickMove, new Cu950JoystickEventArgs { Pan = r[1], Tilt = r[2], Zoom = r[3] });
            }
            else if (r[0] == Cu950Device.REPORT_KEY_DOWN)
            {
                KeyDown(r[1]);
            }
            else if (r[0] == Cu950Device.REPORT_KEY_UP)
            {
                Cu950Function f = HeldFunction(r[1]);
                if (f != Cu950Function.None)
                {
                    Raise(KeyUpEX, new Cu950KeyEventArgs { Code = f });
                }
            }
        }

        private void KeyDown(int key)
        {
            if (key >= 0 && key <= 9)
            {
                if (number <= (MaxNumber - key) / 10)
                {
                    number = number * 10 + key;
                }
                return;
            }
            switch (key)
            {
                case KEY_CLEAR:
                    number = 0;
                    break;
                case KEY_MON:
                case KEY_CAM:
                    Raise(KeyPressEX, new Cu950KeyEventArgs
                    {
                        Code = key == KEY_MON ? Cu950Function.MonitorSelect : Cu950Function.CameraRemoteSelect,
                        Number = number,
                    });
                    number = 0;
                    break;
                case KEY_FOCUS_TELE:
                case KEY_FOCUS_WIDE:
                    Raise(KeyPressEX, new Cu950KeyEventArgs { Code = key == KEY_FOCUS_TELE ? Cu950Function.FocusTele : Cu950Function.FocusWide });
                    break;
                default:
                    Cu950Function f = HeldFunction(key);
                    if (f != Cu950Function.None)
                    {
                        Raise(KeyDownEX, new Cu950KeyEventArgs { Code = f });
                    }
                    break;
            }
        }

        /// <summary>Functions that last while their key is held.</summary>
        private static Cu950Function HeldFunction(int key)
        {
            switch (key)
            {
                case KEY_ZOOM_TELE: return Cu950Function.ZoomTele;
                case KEY_ZOOM_WIDE: return Cu950Function.ZoomWide;
                case KEY_IRIS_OPEN: return Cu950Function.IrisOpen;
                case KEY_IRIS_CLOSE: return Cu950Function.IrisClose;
                default: return Cu950Function.None;
            }
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
