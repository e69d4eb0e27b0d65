namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    public enum SolroviaDeviceType
    {
        /// <summary>
        /// BranchController is 0, so a default-initialised field reads as BranchController, not as
        /// an unset value.
        /// </summary>
        BranchController,

        /// <summary>
        /// From here each member counts up by one. MainAlarmControlUnit is 1 and
        /// SnmpManagementInterface is 80.
        /// </summary>
        MainAlarmControlUnit,
        TerminationUnit,
        Keypad,
        GeneralIOController,
        ExpansionCameraControllerUnit,
        ActiveEofControllerUnit,
        RemoteAlarmPanel,
        Camera,
        BranchModem,
        BranchDataLine,
        GeneralOutput,
        RemoteArmingStation,
        DataGatheringPanel,
        Guard,
        DiallerInterface,
        Radio,
        AlarmPanel6044,
        PerimeterB,
        LmtcEuroplexLem,
        MainUnitPort,
        Atm,
        SpreadSpectrumReceiver,
        LayerDevice,
        MainKeySwitch,
        Siren,
        FingerScanInterface,
        MezzanineSocket,
        RemoteFingerScanUnit,
        InternetBoard,
        Plan640AlarmInterface,
        Door,
        DoorSpareInput,
        Vault,
        CardReader,
        LanAdapter,
        BranchRouter,
        FirePanel,
        ListenInDevice,
        TemporaryAsMainAlarmUnit,
        CctvCamera,
        CardDoorController,
        DoorStrike,
        IrisRadioReceiverPanel,
        Modem,
        ThirdPartyDevice,
        Printer,
        GmsComputer,
        Pager,
        BmsController,
        ElevatorController,
        SecondaryPriorityPort,
        TertiaryPriorityPort,
        SecureArea,
        Safe,
        MainAlarmControlUnitFallback,
        MainAlarmControlUnitShadow,
        VideoDaughterboard,
        Microphone,
        HardDrive,
        Bell,
        Police,
        PCCardSlot1,
        Schedule,
        ElevatorFloorMonitorInterface,
        PeopleCounter,
        Elevator,
        SpreadSpectrumTransmitter,
        Fan,
        BackupPort,
        CounterDevice,
        BmsInterface,
        ModbusDevice,
        RFInterface,
        HostInterface,
        IOCardDoorController,
        WitnessManager,
        PowerMonitorDevice,
        VaultController,
        Display,
        SnmpManagementInterface,

        /// <summary>
        /// The attribute only silences a naming rule. AperioDevice keeps the implicit value 81.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        AperioDevice,

        /// <summary>
        /// IPSeriesLock is 82. The explicit 84 on the next member leaves 83 unassigned.
        /// </summary>
        IPSeriesLock,
        /// <summary>
        /// WebClient, LikonCardReader and Egress follow as 85, 86 and 87. Reordering anything above
        /// 84 changes 0 to 82.
        /// </summary>
        SpiderComLock = 84,
        WebClient,
        LikonCardReader,
        Egress,

        // Names the event and command layouts use.
        CXX = 88,
        CardElevator,
        CardStation,
        Station,
        Reader,
        ReaderTerminal,
        MifareOutReader,
        DOOR = Door,
    }
}
