namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// Result of authentication and logon as the server reports it in the Status header.
    /// Unknown is also the value of any status text that is not listed here.
    /// </summary>
    public enum AuthenticationStatus
    {
        Unknown,
        LoggedIn,
        InvalidCredentials,
        AccountLocked,
        TooManySessions,
        ConnectionLost
    }

    /// <summary>
    /// State of the user of a session
    /// </summary>
    public enum UserStatus
    {
        LoggedOff,
        LoggedIn,
        LogOnError
    }
}
