using System;
using Solrovia.Diagnostics;

namespace Solrovia.ComponentState
{
    /// <summary>
    /// The memory and CPU figures of the machine a component runs on, as the component last
    /// measured them. Either may be missing (null) where the platform gives none.
    /// </summary>
    [Serializable]
    public class SystemStateInfo : IStateItem
    {
        public SystemStateInfo(MemoryStatus memoryStatus, int? cpuUsage)
        {
            MemoryStatusInfo = memoryStatus;
            CpuUsage = cpuUsage;
        }

        public MemoryStatus MemoryStatusInfo { get; private set; }

        /// <summary>CPU use in percent.</summary>
        public int? CpuUsage { get; private set; }

        public string Name
        {
            get { return "System"; }
        }

        /// <summary>
        /// The physical and virtual memory of the machine, in bytes, and the memory load in
        /// percent.
        /// </summary>
        [Serializable]
        public class MemoryStatus
        {
            /// <summary>A copy of another status; null gives an empty status.</summary>
            public MemoryStatus(MemoryStatus other)
            {
                if (other == null)
                    return;
                MemoryLoad = other.MemoryLoad;
                TotalPhysical = other.TotalPhysical;
                AvailablePhysical = other.AvailablePhysical;
                TotalVirtual = other.TotalVirtual;
                AvailableVirtual = other.AvailableVirtual;
            }

            /// <summary>The figures a <see cref="MemoryMeter"/> read; null gives an empty status.</summary>
            public MemoryStatus(MemoryMeter.MemoryStatus measured)
            {
                if (measured == null)
                    return;
                MemoryLoad = measured.dwMemoryLoad;
                TotalPhysical = measured.ullTotalPhys;
                AvailablePhysical = measured.ullAvailPhys;
                TotalVirtual = measured.ullTotalVirtual;
                AvailableVirtual = measured.ullAvailVirtual;
            }

            public uint MemoryLoad { get; private set; }
            public ulong TotalPhysical { get; private set; }
            public ulong AvailablePhysical { get; private set; }
            public ulong TotalVirtual { get; private set; }
            public ulong AvailableVirtual { get; private set; }
        }
    }
}
