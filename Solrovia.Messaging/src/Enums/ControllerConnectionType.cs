namespace Solrovia.Messaging.Enums
{
    public enum ControllerConnectionType
    {
        /// <summary>
        /// Zero is the default, so unset connections read as Unspecified.
        /// </summary>
        Unspecified = 0,
        Network = 1,
        Dialup = 2,

        // Names the Zendenex translators (077) use.
        Trigger = 3,
        Unknown = 4,
    }
}
