namespace BRARINIA.ZENRELIA.IMsgDev
{
    /// <summary>
    /// The states a fault passes through on the control unit and in the fault list.
    /// </summary>
    public enum FaultState
    {
        Unknown,
        NoFault,
        Set,
        Activated,
        NonLatched,
        Acknowledged,
        Serviced,
        Disappeared,
        fsVisible,
        fsInvisible,
        fsAcknowledged
    }

    /// <summary>
    /// A fault in the fault list.
    /// </summary>
    public interface IFault
    {
        FaultState State { get; }
    }
}
