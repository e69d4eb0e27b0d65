using System;
using System.Globalization;
using System.IO;

namespace CALRIVEX.Lib.OperationLog
{
    /// <summary>
    /// Operation log of NDImageConverter, in CALRIVEX.Lib.OperationLog (the controller's
    /// operation-log library, which no part of the repository holds yet). The controller starts
    /// the converter with the operation-log folder as its last argument; each operation is a line
    /// "yyyy/MM/dd HH:mm:ss,Mp4Convert,Other,operation,OK|NG" in NDConvOpeLog_yyyyMMdd.log there.
    /// Without that folder nothing is written.
    /// </summary>
    public static class clsNDConvOpeLog
    {
        private static readonly object writeLock = new object();

        public static class Mp4Convert
        {
            public static class Other
            {
                public enum OpeType
                {
                    Start,
                    Stop
                }

                /// <param name="opeType">The operation</param>
                /// <param name="isError">True when the operation failed</param>
                public static void Write(OpeType opeType, bool isError)
                {
                    clsNDConvOpeLog.Write("Mp4Convert,Other," + opeType + "," + (isError ? "NG" : "OK"));
                }
            }
        }

        private static void Write(string record)
        {
            string[] args = Environment.GetCommandLineArgs();
            string folder = args.Length > 1 ? args[args.Length - 1] : null;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            DateTime now = DateTime.Now;
            lock (writeLock)
            {
                File.AppendAllText(Path.Combine(folder, "NDConvOpeLog_" + now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log"),
                    now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "," + record + Environment.NewLine);
            }
        }
    }
}
