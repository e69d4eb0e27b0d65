/*
 * Reads system memory figures through the Windows GlobalMemoryStatusEx call into a MemoryStatus
 * object whose fields follow the layout of the native structure. GetMemoryStatus fills a new
 * buffer on each call. Once a call returns false or throws, the instance remembers this and
 * returns null from then on without calling the native function again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Solrovia.Diagnostics
{
    public class MemoryMeter
    {
        static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A sticky failure flag: GetMemoryStatus sets it on the first failure and nothing clears
        /// it, so one failed call turns off this instance for good.
        /// </summary>
        bool failedToObtainMemoryStatus;

        /// <summary>
        /// Sequential layout keeps the fields in declaration order for marshalling. Because this is
        /// a class, it is passed by reference, and the In, Out attributes let the native result be
        /// copied back into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MemoryStatus
        {
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public uint dwLength;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public uint dwMemoryLoad;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullTotalPhys;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullAvailPhys;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullTotalPageFile;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullAvailPageFile;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullTotalVirtual;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullAvailVirtual;
            [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
            public ulong ullAvailExtendedVirtual;

            public override string ToString()
            {
                return string.Format("Load={0} Phys total/avail={1}/{2} PageFile total/avail={3}/{4} Virtual total/avail/avail ext={5}/{6}/{7}",
                    dwMemoryLoad, ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile, ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual);
            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GlobalMemoryStatusEx([In, Out] MemoryStatus buffer);

        public MemoryMeter()
        {
            failedToObtainMemoryStatus = false;
        }

        public MemoryStatus GetMemoryStatus()
        {
            if (failedToObtainMemoryStatus)
                return null;

            // The native call needs dwLength to hold the structure size before it runs; here that
            // size is the marshalled size of MemoryStatus.
            MemoryStatus lpBuffer1 = new MemoryStatus {dwLength = (uint) Marshal.SizeOf(typeof (MemoryStatus))};

            try
            {
                if (!GlobalMemoryStatusEx(lpBuffer1))
                {
                    failedToObtainMemoryStatus = true;
                    return null;
                }
                return lpBuffer1;
            }
            catch (Exception ex)
            {
                // An exception from the call, such as a missing entry point, is logged and then
                // handled the same way as a false return.
                log.Error("Error getting memory status", ex);
                failedToObtainMemoryStatus = true;
                return null;
            }
        }
    }
}
