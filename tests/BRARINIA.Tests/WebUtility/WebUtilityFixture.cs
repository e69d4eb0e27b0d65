using System;
using System.IO;
using BRARINIA.ZENRELIA.EBLWeb.Utility;

namespace BRARINIA.Tests
{
    /// <summary>
    /// Points the EBLWeb tool's folders at a fresh temporary folder and starts its log, as the tool
    /// does at start.
    /// </summary>
    public static class WebUtilityFolders
    {
        public static string Start()
        {
            string dir = Path.Combine(Path.GetTempPath(), "br-webutility-" + Guid.NewGuid().ToString("N"));
            MyGlobal.ApplicationPath = dir;
            MyGlobal.LocalDir = dir;
            LogClass.StartLog();
            Directory.CreateDirectory(MyGlobal.SettingDir);
            return dir;
        }
    }
}
