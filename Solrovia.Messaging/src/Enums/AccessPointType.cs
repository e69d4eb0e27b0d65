namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different category of access points.
    /// </summary>
    public enum AccessPointType
    {
        /// <summary>
        /// Undefined Type.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Defines an Access Point of Type Door.
        /// </summary>
        Door = 1,

        /// <summary>
        /// Defines an Access Point of Type Elevator.
        /// </summary>
        Elevator = 2,

        /// <summary>
        /// Defines an Access Point of Type Elevator Floor.
        /// </summary>
        ElevatorFloor = 3,

        /// <summary>
        /// Defines an Access Point of Type Area.
        /// </summary>
        Area = 4,

        // Names the Zendenex translators (077) use.
        Keypad = 5,
        Lift = 6,
        None = 7,
        Room = 8,
    }
}
