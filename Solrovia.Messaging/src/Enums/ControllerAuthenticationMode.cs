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
        // The security database marks a commissioned controller Trusted; the log-on reads it as MasterKey.
        MasterKey = Trusted,
        DefaultPassword = 7,
        NoAuthentication = 8,
        Edes = 9,
        Default = 10,
        RequireChallengeResponse = 11,

        // Names the Zendenex translators (077) use.
        Rtu = 12,

        // Name the session authentication (064) uses for a controller not commissioned.
        Standard = Untrusted,

        // Names the status cache (048) uses.
        Encrypted = 13,
        ProtectedReply = 14,
        // Names the rules engine (065) uses.
        NoneAllowCommission = 15,
        MacDynamicKey = 16,
    }
}
