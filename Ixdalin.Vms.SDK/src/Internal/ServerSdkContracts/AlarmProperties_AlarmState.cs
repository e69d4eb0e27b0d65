namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Values of AlarmProperties.AlarmState, which the contract carries as an int.
    /// </summary>
    internal static class AlarmProperties_AlarmState
    {
        public const int Created = (int)AlarmLifeCycleState.Created;
        public const int Active = (int)AlarmLifeCycleState.Active;
        public const int Cleared = (int)AlarmLifeCycleState.Cleared;
    }
}
