namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different types of base station elements.
    /// </summary>
    public enum BaseStationElementType
    {
        /// <summary>
        /// Base station type undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Base station element is a cpu.
        /// </summary>
        Cpu = 1,

        /// <summary>
        /// Base station element is a cascade cpu.
        /// </summary>
        CascadeCpu = 2,

        /// <summary>
        /// Base station element is a backup cpu.
        /// </summary>
        BackupCpu = 3,

        /// <summary>
        /// Base station element is a slave cpu.
        /// </summary>
        SlaveCpu = 4,

        /// <summary>
        /// Base station element is a backup slave cpu.
        /// </summary>
        BackupSlaveCpu = 5,

        /// <summary>
        /// Base station element is a cascade slave cpu.
        /// </summary>
        CascadeSlaveCpu = 6,

        /// <summary>
        /// Base station element is a remote cpu.
        /// </summary>
        RemoteCpu = 7,

        /// <summary>
        /// Base station element is a remote emcs.
        /// </summary>
        RemoteEmcs = 8,

        /// <summary>
        /// Base station element is a line card.
        /// </summary>
        LineCard = 9,

        /// <summary>
        /// Base station type of communications controller unit.
        /// </summary>
        CommunicationsControllerUnit = 10,

        /// <summary>
        /// Base station element is an alarm monitoring computer.
        /// </summary>
        AlarmMonitoringComputer = 11,

        // Names the Zendenex translators (077) use.
        BaseStation = 12,
        BaseStationCpu = 13,
        DialerCard = 14,
        LAN = 15,
        PowerSupply1 = 16,
        PowerSupply2 = 17,
        RelayCard = 18,
        SerialCard = 19,
        SpeechSynthesisCard = 20,
        UnknownBoard = 21,
        WanPort1 = 22,
        WanPort2 = 23,
    }
}
