using System;

namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// The states a fault passes through on the control unit and in the fault list. The panel sends
    /// the state as a byte: 0 active, 1 serviced (gone), 2 acknowledged. The message factories of
    /// the protocol versions name these three states in their own words; those names stand for the
    /// same values (e.g. the three consecutive fault ids x0/x1/x2 give fsVisible/fsInvisible/
    /// fsAcknowledged in one version and FAULT_ACTIVATE/FAULT_UNSTABLE/FAULT_DEACTIVATE in V3.7).
    /// </summary>
    public enum FaultState
    {
        Activated = 0,
        Serviced = 1,
        Acknowledged = 2,
        NoFault = 3,
        NonLatched = 4,
        Unknown = 5,

        Active = Activated,
        Activate = Activated,
        On = Activated,
        Set = Activated,
        Faulted = Activated,
        Occurred = Activated,
        FaultActivated = Activated,
        A_ACTIVE = Activated,
        eFault = Activated,
        FAULT_ACTIVATE = Activated,
        fsVisible = Activated,

        Service = Serviced,
        Clear = Serviced,
        Cleared = Serviced,
        Disappeared = Serviced,
        eRestoak = Serviced,
        FAULT_UNSTABLE = Serviced,
        fsInvisible = Serviced,

        Acknowledge = Acknowledged,
        eAcknowledged = Acknowledged,
        FaultAcknowledged = Acknowledged,
        REACKNOWLEDGED = Acknowledged,
        FAULT_DEACTIVATE = Acknowledged,
        fsAcknowledged = Acknowledged
    }

    /// <summary>
    /// A fault in the fault list.
    /// </summary>
    public interface IFault : IDeviation
    {
        FaultState State { get; set; }

        string Description { get; }

        int Zone { get; }

        int Address { get; }
    }
}
