/*
 * Returns instance names read as subkey names under a fixed path in the current user's registry,
 * or an empty array when any key on that path is missing.
 */
using Microsoft.Win32;

namespace WELNETEC.Devices.EBL
{
    public static class EblRegistry
    {
        public static string[] GetInstances()
        {
            var parent = Registry.CurrentUser.OpenSubKey("Software");
            if (parent == null)
                return new string[0];

            var swedish = parent.OpenSubKey("MEW Fire And Security Technology AB");
            if (swedish == null)
                return new string[0];

            var ebl = swedish.OpenSubKey("TLONDDEServer 2.0");
            if (ebl == null)
                return new string[0];

            return ebl.GetSubKeyNames();
        }
    }
}
