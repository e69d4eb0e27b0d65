namespace Solrovia.Messaging.Enums
{
    public enum ControllerAuthenticationMode
    {
        /// <summary>
        /// Zero is the default, so an unset mode reads as None.
        /// </summary>
        None = 0,
        MasterCode = 1,
        Password = 2
    }
}
