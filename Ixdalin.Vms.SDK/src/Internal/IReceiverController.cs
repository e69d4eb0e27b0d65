namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// A manager that holds registered receivers and can drop them all at once.
    /// </summary>
    internal interface IReceiverController
    {
        void UnregisterAllReceivers();
    }
}
