/*
 * Defines two enums stored as long: StepState gives a step's outcome, with alias names sharing its
 * values, and StepType is a bit set whose step bits combine, while operator choices use higher
 * bits.
 */
namespace DataWriterReaderLib {
    public enum StepState : long {
        NotProcessed = 0,
        Completed = 1,
        Canceled = 2,
        Failed = 3,
        NotAvailable = 4,
        ErrorIgnored = 5,
        Unknown = 255,
        // Names the callers use for the states above.
        Unset = NotProcessed,
        Wait = NotProcessed,
        Passed = Completed,
        Ok = Completed,
        Success = Completed,
        End = Completed,
        Error = Failed,
        NotSupported = NotAvailable
    }

    [System.Flags]
    public enum StepType : long {
        None = 0,
        ReadId = 1,
        Encode = 2,
        Print = 4,
        Hologram = 8,
        Read = 16,
        /// <summary>
        /// All is 31, the OR of the five step bits, so masking a value with All drops the
        /// operator-choice bits from 64 up.
        /// </summary>
        All = ReadId | Encode | Print | Hologram | Read,
        /// <summary>
        /// PrintAndEncode is 2 | 4 = 6.
        /// </summary>
        PrintAndEncode = Encode | Print,
        // Choices of the operator, not steps.
        Auto = 64,
        Proceed = 128,
        ClientImplementation = 256,
        Unknown = 512,
        // Names the callers use for the steps above.
        Unset = None,
        none = None,
        IdentifierRead = ReadId,
        Second = ReadId,
        Swipe = ReadId,
        Encoding = Encode,
        ReadRFIDTag = Encode,
        First = Encode,
        Printing = Print,
        Third = Print,
        HologramData = Hologram,
        WriteHologram = Hologram,
        CardLocation = Read
    }
}
