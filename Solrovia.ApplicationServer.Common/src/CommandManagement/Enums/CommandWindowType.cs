namespace Solrovia.ApplicationServer.Common.CommandManagement.Enums
{
    /// <summary>
    /// Type of command window
    /// </summary>
    public enum CommandWindowType
    {
        /// <summary>
        /// Command Window Type window
        /// </summary>
        None = 0,

        /// <summary>
        /// Input command window
        /// </summary>
        Input = 1,
        
        /// <summary>
        /// Output command window
        /// </summary>
        Output = 2,

        /// <summary>
        /// Reader command window
        /// </summary>
        Reader = 3,

        /// <summary>
        /// Device command window type
        /// </summary>
        Device = 4,

        /// <summary>
        /// Trigger command window type
        /// </summary>
        Trigger = 5,

        /// <summary>
        /// Timer command window type
        /// </summary>
        Timer = 6,

        /// <summary>
        /// Door command window type
        /// </summary>
        Door = 7,

        /// <summary>
        /// Floor command window type
        /// </summary>
        Floor = 8,

        /// <summary>
        /// Egress command window type
        /// </summary>
        Egress = 9,

        /// <summary>
        /// Keypad command window type
        /// </summary>
        Keypad = 10,

        /// <summary>
        /// Site command window type
        /// </summary>
        Site = 11,

        /// <summary>
        /// Controller command window type
        /// </summary>
        Controller = 12,

        /// <summary>
        /// Macro command window type
        /// </summary>
        Macro = 13,

        /// <summary>
        /// Port command window type
        /// </summary>
        Port = 14,

        /// <summary>
        /// Area command window type
        /// </summary>
        Area = 15,

        /// <summary>
        /// Group command window type
        /// </summary>
        Group = 16,

        /// <summary>
        /// User command window type
        /// </summary>
        User = 17,

        /// <summary>
        /// Camera command window type
        /// </summary>
        Cctv = 18,

        /// <summary>
        /// DVR Command Window
        /// </summary>
        Dvr = 19,

        /// <summary>
        /// Microphone command window type
        /// </summary>
        Microphone = 20,

        /// <summary>
        /// Speaker command window type
        /// </summary>
        Speaker = 21,

        /// <summary>
        /// Pulse counter command window type
        /// </summary>
        PulseCounter = 22,

        /// <summary>
        /// Bms device command window type
        /// </summary>
        BmsDevice = 23,

        /// <summary>
        /// Time schedule command window type
        /// </summary>
        TimeSchedule = 24,

        /// <summary>
        /// Time zone command window type
        /// </summary>
        TimeZone = 25,

        /// <summary>
        /// Elevator window type
        /// </summary>
        Elevator = 26,

        /// <summary>
        /// Door Controller window type
        /// </summary>
        DoorController = 27,

        /// <summary>
        /// Vault command window type
        /// </summary>
        Vault = 28,

        /// <summary>
        /// Power Supply command window type
        /// </summary>
        PowerSupply = 29,

        /// <summary>
        /// Elevator Controller
        /// </summary>
        ElevatorController = 30,

        /// <summary>
        /// Inovonics Device
        /// </summary>
        Inovonics = 31

    }
}
