namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Third party hardware device types
    /// </summary>
    public enum ThirdPartyDeviceHardwareType
    {
        /// <summary>
        /// For unused events
        /// </summary>
        Unused,

        /// <summary>
        /// No hardware type given (the default).
        /// </summary>
        None = Unused,

        /// <summary>
        /// Controller device type
        /// </summary>
        Controller,

        /// <summary>
        /// Camera device type
        /// </summary>
        CameraController,

        /// <summary>
        /// Key pad device type
        /// </summary>
        Keypad,

        /// <summary>
        /// IO device type
        /// </summary>
        IODevice,

        /// <summary>
        /// Guard device type
        /// </summary>
        Guard,

        /// <summary>
        /// Radio device type
        /// </summary>
        Radio,

        /// <summary>
        /// ATM device type
        /// </summary>
        Atm,

        /// <summary>
        /// Area device type
        /// </summary>
        Area,

        /// <summary>
        /// Wireless IO device type
        /// </summary>
        WirelessIODevice,

        /// <summary>
        /// Host interface device type
        /// </summary>
        HostInterface,

        /// <summary>
        /// Router device type
        /// </summary>
        Router,

        /// <summary>
        /// General device type
        /// </summary>
        General,

        /// <summary>
        /// Listen in device type
        /// </summary>
        ListenIn,

        /// <summary>
        /// Port device type
        /// </summary>
        Port,

        /// <summary>
        /// BMS Controller device type
        /// </summary>
        BmsController,

        /// <summary>
        /// Printer device type
        /// </summary>
        Printer,

        /// <summary>
        /// Opening machine device type
        /// </summary>
        Safe,

        /// <summary>
        /// Door controller device type
        /// </summary>
        DoorController,

        /// <summary>
        /// Lock device type
        /// </summary>
        Lock,

        /// <summary>
        /// Counter device type
        /// </summary>
        Counter,

        /// <summary>
        /// Dialler device type
        /// </summary>
        Dialler,

        /// <summary>
        /// Pager device type
        /// </summary>
        Pager,

        /// <summary>
        /// Bell device type
        /// </summary>
        Bell,

        /// <summary>
        /// Microphone device type
        /// </summary>
        Microphone,

        /// <summary>
        /// Input device type used for virtual commands and macros
        /// </summary>
        Input,

        /// <summary>
        /// Output device type
        /// </summary>
        Output,

        // Names the Zendenex translators (077) use.
        ACC = 27,
        ACU = 28,
        ACU_TYPE2 = 29,
        ACU_TYPE3 = 30,
        ANALOGUE = 31,
        AUTO = 32,
        CIN = 33,
        CKT = 34,
        COM = 35,
        DO = 36,
        EIN = 37,
        FIN = 38,
        IO = 39,
        IP = 40,
        IPG = 41,
        IPI = 42,
        JKT = 43,
        LGR = 44,
        LIB = 45,
        LOU = 46,
        LPA = 47,
        NONE = 48,
        PNT = 49,
        PT = 50,
        SPE = 51,
        USER = 52,

        // Names the IxneDex and Redcare translators (069, 078) use.
        Panel = 53,
    }
}
