/*
 * Chooses which elevator floor selections get reported; zero disables reporting.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum ElevatorFloorSelectedReporting
    {
        Disabled = 0,

        SecureFloors = 1,

        OpenAndSecureFloors = 2
    }
}
