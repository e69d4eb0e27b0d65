namespace DataWriterReaderLib {
    public enum StepState : long {
        NotProcessed = 0,
        Completed = 1,
        Canceled = 2,
        Failed = 3,
        NotAvailable = 4,
        Unknown = 255
    }

    /// <summary>
    /// Values are bit flags so steps combine; PrintAndEncode equals 6.
    /// </summary>
    [System.Flags]
    public enum StepType : long {
        None = 0,
        ReadId = 1,
        Encode = 2,
        Print = 4,
        Hologram = 8,
        Read = 16,
        /// <summary>
        /// All is 31; a flag test against All is true if any single step bit is set.
        /// </summary>
        All = ReadId | Encode | Print | Hologram | Read,
        PrintAndEncode = Encode | Print
    }
}
