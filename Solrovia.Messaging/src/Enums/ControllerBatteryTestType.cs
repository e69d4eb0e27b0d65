namespace Solrovia.Messaging.Enums
{
    public enum ControllerBatteryTestType
    {
        /// <summary>
        /// Single is zero, so an unset value selects a single test.
        /// </summary>
        Single = 0,
        Cycle = 1,

        // Names the operator commands (037) use.
        LoadBattery = 2,
    }
}
