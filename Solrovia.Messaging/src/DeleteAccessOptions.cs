namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The delete access options.
    /// </summary>
    [Flags]
    public enum DeleteAccessOptions
    {
        /// <summary>The none.</summary>
        None = 0, 
        
        /// <summary>Cards.</summary>
        Cards = 1, 

        /// <summary>Time Zones.</summary>
        TimeZones = 2, 

        /// <summary>Floor access groups.</summary>
        FloorAccessGroups = 4, 

        /// <summary>Reader and area configuration.</summary>
        ReaderAndAreaConfig = 8, 

        /// <summary>Master pin.</summary>
        MasterPin = 16, 

        /// <summary>Elevator groups.</summary>
        ElevatorGroups = 32, 

        /// <summary>MAL groups.</summary>
        MalGroups = 64, 

        /// <summary>All the options.</summary>
        All = Cards | TimeZones | FloorAccessGroups | ReaderAndAreaConfig | MasterPin | ElevatorGroups | MalGroups,

        // Names the Zendenex translators (077) use.
        ClearRealmTamperAlarms = 128,
        ClearTamperAlarms = 256,
        DeleteOffline = 512,
        DoubleSwipeTest = 1024,
        LocalTamperAlarms = 2048,
        PowerUpAtStart = 4096,
        RestrictDuress = 8192,
    }
}
