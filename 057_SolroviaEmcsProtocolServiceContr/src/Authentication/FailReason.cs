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

        //Basic Authentication Specific error codes
        UnsupportedAuthentication = 100,
        UnrecognizedController = 101,
        BlacklistedController = 102
    }
}
