/*
 * Starts data printer initialization through InitializationHelper and only logs an error when it
 * reports failure, without throwing.
 */
using DataPrinter.UI;
using log4net;

namespace DataWriter.Printing.Manager
{
    public static class DataPrinterHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DataPrinterHelper));

        public static void LoadPlugins()
        {
            if (!InitializationHelper.Init(false))
            {
                log.Error("Cannot init data printer.");
            }
        }
    }
}
