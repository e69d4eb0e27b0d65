namespace BRARINIA.ZENRELIA.Data.Units
{
    using BRARINIA.ZENRELIA.Types;

    /// <summary>
    /// This interface must be implemented for any object that should be pointed
    /// out as a possible target for an alarm acknowledge AAF zone address.
    /// </summary>
    public interface IAlarmAcknowledgeFacilityControl
    {
        /// <summary>
        /// Gets and sets the name
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the id
        /// </summary>
        uint Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the assigned AAF zone
        /// </summary>
        uint AAFCZone
        {
            // FindAAFZone on ILoop takes a uint zone and returns this interface, so this value is
            // the zone a lookup matches against.
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the list with zone addresses
        /// </summary>
        ZoneAddress[] ZoneAddresses
        {
            // The setter swaps the whole array, so callers change the list by assigning a new
            // array.
            get;
            set;
        }

        /// <summary>
        /// Gets the parent control unit as a loop unit
        /// </summary>
        ControlUnit ParentControlUnit
        {
            // Read-only on the interface, so callers can never reassign the parent through it.
            get;
        }

        /// <summary>
        /// Gets the hierarchical name
        /// </summary>
        string HierarchicalName
        {
            get;
        }

        /// <summary>
        /// Gets or sets the repeat counter
        /// </summary>
        int RepeatCounter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the AbortDelayOnHeat value
        /// </summary>
        bool AbortDelayOnHeat
        {
            get;
            set;
        }

    }
}
