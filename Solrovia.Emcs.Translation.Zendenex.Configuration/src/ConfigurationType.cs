/*
 * Codes naming each kind of configuration block. The numbering is dense: Keypad is 0x01, and each
 * following name takes the next value through ReaderDescriptions at 0x54. After that, the three
 * card download codes take 0x55 to 0x57. Every member has an explicit value, so reordering the
 * lines changes nothing, but giving a new name a value already in use would make the two names
 * compare equal.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Block type code; each one pairs with a block size constant in SolroviaConstants.
    /// </summary>
    public enum ConfigurationType
    {
        /// <summary>
        /// Undefined (0) is the value of a new or default field, so an unset type reads as
        /// Undefined rather than Keypad.
        /// </summary>
        Undefined = 0x00,
        Keypad = 0x01,
        Input = 0x02,
        /// <summary>
        /// Input and AdvancedInput are separate codes (0x02 and 0x03), and their matching sizes in
        /// SolroviaConstants differ: InputBlockSize is 5 and InputAdvancedBlockSize is 7.
        /// </summary>
        AdvancedInput = 0x03,
        Output = 0x04,
        Device = 0x05,
        Reader = 0x06,
        Elevator = 0x07,
        UnlockedFloors = 0x08,
        NormalHoursProfiles = 0x09,
        NormalHoursDefinitions = 0x0A,
        AtmCleanerHoursProfiles = 0x0B,
        AtmCleanerHoursDefinitions = 0x0C,
        GuardHoursDefinitions = 0x0D,
        ServiceHoursDefinitions = 0x0E,
        AreaDescriptions = 0x0F,
        AreaDefinitions = 0x10,
        SystemGeneralParameters = 0x11,
        ExtraSystemParameters = 0x12,
        TemporarySchedulePool = 0x13,
        AlarmYearlyCalendar = 0x14,
        UserDefinedInputVocabulary = 0x15,
        OutputFilmCameraConfiguration = 0x16,
        UserNames = 0x17,
        /// <summary>
        /// AlarmUserConfiguration64 and AlarmUserConfiguration99 are adjacent codes (0x18 and 0x19)
        /// with the same 444-byte normal size; only their enhanced-mode sizes differ (738 and 837).
        /// </summary>
        AlarmUserConfiguration64 = 0x18,
        AlarmUserConfiguration99 = 0x19,
        EventConfiguration = 0x1A,
        UdpIPProtocolOnEthernet = 0x1B,
        ControllerDialupProtocol = 0x1C,
        SolroviaStreamingProtocolParameters = 0x1D,
        BuildingManagementSystemParameters = 0x1E,
        NetworkGeneralParameters = 0x1F,
        ModemStrings = 0x20,
        BaseStationParameters = 0x21,
        MessageFilters = 0x22,
        SimpleNetworkManagementParameters = 0x23,
        Scratchpad = 0x24,
        Passwords = 0x25,
        PeerParameters = 0x26,
        RemoteMaintenance = 0x27,
        GeneralPurposeInternetProtocolParameters = 0x28,
        VaultControllerParameters = 0x29,
        FirebirdParameters = 0x2A,
        /// <summary>
        /// NetworkGeneralParameters8001 has its own code, 0x2B, apart from NetworkGeneralParameters
        /// at 0x1F, and its own size constant: 28 bytes against 37.
        /// </summary>
        NetworkGeneralParameters8001 = 0x2B,
        PowerMonitor = 0x2C,
        UdpIPProtocolOnPpp = 0x2D,
        SolroviaCommunicationProtocolSerial = 0x2E,
        EnhancedSolroviaCommunicationProtocolSerial = 0x2F,
        GeneralCommunicationsSerial = 0x30,
        InovonicsSerial = 0x31,
        DeviceLoopSerial = 0x32,
        AlarmMacro = 0x33,
        BuildingManagementSystemMacro = 0x34,
        ReaderEvents = 0x35,
        UnusedPort = 0x36,
        AreaProfiles = 0x37,
        ParityConfiguration = 0x38,
        CardType = 0x39,
        CounterParameter = 0x3A,
        AnalogueInput = 0x3B,
        ModbusParameters = 0x3C,
        BacNetParameters = 0x3D,
        PrinterSerial = 0x3E,
        PagerSerial = 0x3F,
        GentSerial = 0x40,
        GeneralCarrierSerial = 0x41,
        ElevatorHighLevelInterfaceSerial = 0x42,
        VelveroSerial = 0x43,
        ModbusSerial = 0x44,
        WyrelessAccessSerial = 0x45,
        TimeconAccessSerial = 0x46,
        DvrSerial = 0x47,
        AlarmTimeSchedules = 0x48,
        ReaderTimeZones = 0x49,
        YearlyCalendarTypes = 0x4A,
        YearlyCalendarData = 0x4B,
        Activations = 0x4C,
        IrisSerial = 0x4D,
        AperioSerial = 0x4E,
        VocabularyData = 0x4F,
        PulseCounterParameter = 0x50,
        LikonSerial = 0x51,
        GlobalResistorSettings = 0x52,
        ExtendedSystemGeneralParameters = 0x53,
        ReaderDescriptions = 0x54,

        /// <summary>
        /// The card database downloads (configuration download commands; their record byte says
        /// what is downloaded).
        /// </summary>
        DownloadCard = 0x55,
        /// <summary>
        /// The highest code, ArbitraryCardNumber at 0x57 (87), fits in one byte, and so does every
        /// other value here.
        /// </summary>
        DownloadCardTrance = 0x56,
        ArbitraryCardNumber = 0x57,
    }
}
