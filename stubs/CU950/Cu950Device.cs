// Stand-in for the CU950 device library, the USB link to the CU950 joystick/keyboard unit. There is
// no unit here: Attach() plays one being plugged in (it stays until Detach), Open() finds it, and
// Input() plays the unit sending a report, which the opened device raises as Report. A report is
// an int array: {1, pan, tilt, zoom} for the joystick (-100..100 each), {2, key} for a key
// pressed and {3, key} for a key released.
using System;

namespace CU950.Lib_IntArray
{
    public class Cu950ReportEventArgs : EventArgs
    {
        public Cu950ReportEventArgs(int[] report)
        {
            Report = report;
        }

        public int[] Report { get; private set; }
    }

    public class Cu950Device
    {
        public const int REPORT_JOYSTICK = 1, REPORT_KEY_DOWN = 2, REPORT_KEY_UP = 3;

        private static readonly object sync = new object();
        private static Cu950Device attached;
        private bool open;

        public event EventHandler<Cu950ReportEventArgs> Report;

        /// <summary>A unit is plugged in.</summary>
        public static Cu950Device Attach()
        {
            lock (sync)
            {
                if (attached == null)
                {
                    attached = new Cu950Device();
                }
                return attached;
            }
        }

        /// <summary>The unit is unplugged.</summary>
        public static void Detach()
        {
            lock (sync)
            {
                attached = null;
            }
        }

        /// <summary>The connected unit, opened; null when none is connected.</summary>
        public static Cu950Device Open()
        {
            lock (sync)
            {
                if (attached != null)
                {
                    attached.open = true;
                }
                return attached;
            }
        }

        public void Close()
        {
            open = false;
        }

        /// <summary>The unit sends a report (raised only while the device is open).</summary>
        public void Input(params int[] report)
        {
            EventHandler<Cu950ReportEventArgs> h = Report;
            if (open && h != null)
            {
                h(this, new Cu950ReportEventArgs(report));
            }
        }
    }
}
