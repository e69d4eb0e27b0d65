/*
 * Door lock operation: normal, magnetic lock or door bolt mode.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum DoorLockOperation
    {
        Normal = 0,

        MagneticLock = 1,

        DoorBoltMode = 2
    }
}
