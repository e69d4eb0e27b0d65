namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Values of ScheduleTransition.TransitionType, which the contract carries as an int.
    /// </summary>
    internal static class TransitionType
    {
        public const int ToInactive = (int)ScheduleTransitionType.Inactive;
        public const int ToActive = (int)ScheduleTransitionType.Active;
    }
}
