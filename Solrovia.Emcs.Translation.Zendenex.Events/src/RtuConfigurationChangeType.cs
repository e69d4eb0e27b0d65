namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Each value is the decimal code naming which configuration area changed, running without gaps
    /// from 0 to 43. Reordering or inserting a member would shift every later code.
    /// BmsConfiguration here is 37, unrelated to the character code 'M' used for
    /// BlockType.BmsConfiguration. Mapping between the two enums needs an explicit table, not a
    /// cast. ExtraParameters at 13 is a change category, not the
    /// IZendenexStatusReport.HasExtraParameters flag.
    /// </summary>
    public enum RtuConfigurationChangeType
    {
        UserIds = 0,
        InputFilterDelays = 1,
        CleanerTimeScheduleOrTemporaryCode = 2,
        AtmTimeWindowAndCode = 3,
        MaintenanceTimeWindowAndCode = 4,
        AuxiliaryAtmTimeSchedule = 5,
        AuxiliaryAtmCodes = 6,
        ForcedZoneWindow = 7,
        SpecialVocabulary = 8,
        GeneralConfiguration = 9,
        SoftwareDownload = 10,
        ParameterBlockSizes = 11,
        EncryptionKeys = 12,
        ExtraParameters = 13,
        SerialNumbers = 14,
        CommunicationsParameters = 15,
        GeneralTimeSchedules = 16,
        AtmOrCleanerSchedules = 17,
        DeviceConfiguration = 18,
        TemporarySchedulePoolConfiguration = 19,
        YearlyCalendarConfiguration = 20,
        AreaDefinitionParameters = 21,
        AccessControlReaderConfiguration = 22,
        AccessControlTimeZoneConfiguration = 23,
        AccessControlAreaGroupConfiguration = 24,
        AccessControlAreaConfiguration = 25,
        AccessControlCalendarConfiguration = 26,
        AccessControlUserConfiguration = 27,
        AccessControlEventConfiguration = 28,
        AccessControlElevatorGroupConfiguration = 29,
        AccessControlMasterAccessLevelGroupConfiguration = 30,
        VideoConfiguration = 31,
        IOConfiguration = 32,
        WitnessRecordingSchedules = 33,
        AccessControlTemporaryUserConfiguration = 34,
        AccessControlCardTypeConfiguration = 35,
        SoftwareCopiedToOtherChip = 36,
        BmsConfiguration = 37,
        SystemPassword = 38,
        PtzParameters = 39,
        NetworkParameters = 40,
        LicenseParameters = 41,
        UserNames = 42,
        Vocabulary = 43,

        // Names the Zendenex translators (077) use.
        CDownload = 44,
        DataUploaded = 45,
    }
}
