using System;
using System.IO;

namespace CALRIVEX.Lib.OperationLog
{
    /// <summary>
    /// Operation log of NDImageConverter. The controller starts the converter with the arguments
    /// of clsCtrlOpeLog.GetNDConvProcParam (operator ID and name, controller ID and name, unit)
    /// followed by the operation-log folder; each operation goes to NDConvOpeLog_yyyyMMdd.log
    /// there, in the controller's record format. Without that folder nothing is written.
    /// </summary>
    public static class clsNDConvOpeLog
    {
        private const string FilePrefix = "NDConvOpeLog";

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
                    clsNDConvOpeLog.Write("Mp4Convert.Other." + opeType, isError);
                }
            }
        }

        private static void Write(string opeType, bool isError)
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 2 || !Directory.Exists(args[args.Length - 1]))
            {
                return;
            }
            OpeLogFile log = new OpeLogFile();
            // args[0] is the program; the identity, when given, precedes the folder.
            if (args.Length >= 7)
            {
                int i = args.Length - 6;
                log.OperatorID = args[i];
                log.OperatorName = args[i + 1];
                log.ControllerID = args[i + 2];
                log.ControllerName = args[i + 3];
                log.UnitID = args[i + 4];
            }
            log.Write(args[args.Length - 1], FilePrefix, opeType, isError, "", "", "", "");
        }
    }
}
