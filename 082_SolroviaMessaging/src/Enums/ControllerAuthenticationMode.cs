namespace Solrovia.Messaging.Enums
{
    public enum ControllerAuthenticationMode
    {
        /// <summary>
        /// Zero is the default, so an unset mode reads as None.
        /// </summary>
        None = 0,
        MasterCode = 1,
        Password = 2,

        // Names the session-key and configuration parts use.
        Unknown = 3,
        Untrusted = 4,
        Trusted = 5,
        MasterKey = 6,
        DefaultPassword = 7,
        NoAuthentication = 8,
        Edes = 9,
        Default = 10,
        RequireChallengeResponse = 11
    }
}
