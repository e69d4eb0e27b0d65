namespace Solrovia.Messaging.Enums
{
    public enum ControllerConnectionType
    {
        /// <summary>
        /// Zero is the default, so unset connections read as Unspecified.
        /// </summary>
        Unspecified = 0,
        Network = 1,
        Dialup = 2
    }
}
