namespace Ixdalin.Vms.SDK
{
    /// <summary>
    /// This is a storage device, such as BVC or VIP-X.
    /// </summary>
    public class Storage : Device
    {
        /// <summary>
        /// The constructor is internal, so only SDK code can create storage devices.
        /// </summary>
        internal Storage(System.Guid objId, System.Guid serverId) : base(objId, serverId)
        {
        }
    }
}
