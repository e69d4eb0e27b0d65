/*
 * Bundles a serial number, an image path and an optional callback so that MyThreadMethod, which
 * takes no arguments, can call the native WriteFlashFile export with them and the fixed log file
 * name "cslog.txt". A return of 0 is logged as success and any other value as an error code. The
 * callback then receives the raw value on whichever thread ran MyThreadMethod.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class ThreadInfo
    {
        public delegate void MyThreadCallback(int returnValue);
        private MyThreadCallback callbackDelegate;

        uint SerialNumber;
        string imagePath;
        [DllImport("ChipControlLibDll.dll", EntryPoint = "WriteFlashFile")]
        static extern int WriteFlashFile(uint snr, string imagePath, string logfile);

        public ThreadInfo(uint snr, string path, MyThreadCallback callback)
        {
            this.SerialNumber = snr;
            this.imagePath = path;
            this.callbackDelegate = callback;
        }

        public void MyThreadMethod()
        {
            LogClass.LOG(LogClass.LogType.Normal, "RTOS write started");
            int returnValue = WriteFlashFile(SerialNumber, imagePath, "cslog.txt");

            if (returnValue == 0)
            {
                LogClass.LOG(LogClass.LogType.Normal, "ROTS write completed");
            }
            else
            {
                LogClass.LOG(LogClass.LogType.Error, "ERROR Code :" + returnValue);
            }
            if (callbackDelegate != null)
            {
                callbackDelegate(returnValue);
            }
        }

    }
}
