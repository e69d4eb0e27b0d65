namespace Solrovia.Messaging.Enums
{
    public enum ControllerAuthenticationType
    {
        /// <summary>
        /// An unset value defaults to None, meaning no authentication type.
        /// </summary>
        None = 0,
        Hmac = 1,
        AesEncryptedMac = 2,
        AesEncryptedHash = 3,

        // Names the status cache (048) uses.
        AuthenticateOnly = 4,
    }
}
