using System;

namespace Solrovia.ComponentState
{
    /// <summary>
    /// How many one-way and two-way calls a component made to the others (per report, or per
    /// minute where the message bus averages them).
    /// </summary>
    [Serializable]
    public class InterComponentCallsInfo : IStateItem
    {
        public InterComponentCallsInfo(uint numOneWayCalls, uint numTwoWayCalls)
        {
            NumOneWayCalls = numOneWayCalls;
            NumTwoWayCalls = numTwoWayCalls;
        }

        public uint NumOneWayCalls { get; private set; }

        public uint NumTwoWayCalls { get; private set; }

        public string Name
        {
            get { return "Calls"; }
        }
    }

    /// <summary>
    /// The average latency of a component's reports, in milliseconds, and the difference between
    /// its clock and the message bus's clock.
    /// </summary>
    [Serializable]
    public class InterComponentTimingInfo : IStateItem
    {
        public InterComponentTimingInfo(uint latency, int delta)
        {
            Latency = latency;
            Delta = delta;
        }

        public uint Latency { get; private set; }

        public int Delta { get; private set; }

        public string Name
        {
            get { return "Timing"; }
        }
    }

    /// <summary>
    /// The timing and call figures of one component, as the message bus collects them.
    /// </summary>
    [Serializable]
    public class InterComponentInfo : IStateItem
    {
        public InterComponentInfo(InterComponentTimingInfo timingInfo, InterComponentCallsInfo callsInfo)
        {
            TimingInfo = timingInfo;
            CallsInfo = callsInfo;
        }

        public InterComponentTimingInfo TimingInfo { get; private set; }

        public InterComponentCallsInfo CallsInfo { get; private set; }

        public string Name
        {
            get { return "Inter-component"; }
        }
    }
}
