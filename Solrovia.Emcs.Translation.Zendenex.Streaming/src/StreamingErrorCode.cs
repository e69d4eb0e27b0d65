namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    /// <summary>
    /// Contains a list of valid error codes that may be returned at the streaming protocol level.
    /// </summary>
    public enum StreamingErrorCode
    {
        /// <summary>
        /// Zero means no error, which is also the value a default-initialised field of this enum
        /// holds.
        /// </summary>
        Okay = 0,
        RequestParametersDoNotMatchCurrentActiveProcess = 1,
        NoSuchActiveProcess = 2,
        ProcessCreationError = 3,
        InvalidRequestFunctionCode = 4,
        ProcessAbortedByAbortMessage = 5,
        ProcessAbortedByTimeout = 6,
        ProcessAbortedByNewRequest = 7,
        FatalWindowSequencingError = 8,
        RemoteRequestNotAllowedDueToLocallyActivatedProcess = 9,
        RemoteRequestNotAllowedDueToRemotelyActivatedProcess = 10,
        BadBlockOrWindowSizeParameter = 11,
        /// <summary>
        /// The values are explicit and contiguous from 0 to 27, so they can be compared directly
        /// with numeric codes on the wire; inserting or renumbering a member shifts that mapping.
        /// </summary>
        ProtocolStateMachineError = 12,
        ProcessEndedFunctionNullAtRequest = 13,
        DestinationNotReachable = 14,
        FunctionCodeNotDefinedForOperation = 15,
        FunctionNotSupported = 16,
        NoFreeIdsToUse = 17,
        PortNumberNotKnown = 18,
        DestinationNotActivated = 19,
        MessageHeaderNotValid = 20,
        RequestAlreadyPending = 21,
        DataWriteError = 22,
        DataReadError = 23,
        UnitTypeIsNotSupported = 24,
        FileError = 25,
        DestinationOrOperationNotValid = 26,

        /// <summary>
        /// Identifies an error which is not described by any of the other error codes.
        /// </summary>
        GeneralNegativeAcknowledge = 27
    }
}
