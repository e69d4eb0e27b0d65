namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    /// <summary>
    /// Log-on failure codes. None through Xoff take 0 to 11; the basic-authentication codes are
    /// fixed at 100 to 102.
    /// </summary>
    public enum FailReason
    {
        None,
        Busy,
        Timeout,
        MasterKeyError,
        PasswordError,
        DataNotFound,
        TransferIdError,
        UnsupportedSessionKeyLength,
        UnsupportedKeyAlgorithm,
        UnsupportedMacAlgorithm,
        UnsupportedHashAlgorithm,
        Xoff,
        /// <summary>
        /// The conversation (session) id of a log-on is not the one expected; the response carries
        /// the expected id.
        /// </summary>
        BadConversationId,

        //Basic Authentication Specific error codes
        UnsupportedAuthentication = 100,
        UnrecognizedController = 101,
        BlacklistedController = 102,

        // Names the session layers (063, 064) use; each shares the value of the reason it stands for.
        NoError = None,
        AlreadyLoggedOn = Busy,
        NotDone = Busy,
        TimedOut = Timeout,
        MacFail = MasterKeyError,
        MacInvalid = MasterKeyError,
        NotAuthenticated = MasterKeyError,
        NoMasterKeyExists = MasterKeyError,
        SuiteAFailed = MasterKeyError,
        IncorrectPassword = PasswordError,
        DefaultPasswordMacInvalid = PasswordError,
        NotAuthenticatedCommissioned = PasswordError,
        SuiteBFailed = PasswordError,
        NotFound = DataNotFound,
        NodeDoesNotExist = DataNotFound,
        Open = TransferIdError,
        InvalidSessionId = TransferIdError,
        SessionStartError = TransferIdError,
        BadConversationIdentifier = BadConversationId,
        SessionKeySize = UnsupportedSessionKeyLength,
        KeyAlgorithm = UnsupportedKeyAlgorithm,
        MacType = UnsupportedMacAlgorithm,
        Hash = UnsupportedHashAlgorithm,
        Circuit_XOFFed = Xoff,
        Xoffed = Xoff,
        UnknownDevice = UnrecognizedController,
        UnrecognisedDevice = UnrecognizedController,
        BadSiteId = UnrecognizedController,
        DeviceBlacklisted = BlacklistedController
    }
}
