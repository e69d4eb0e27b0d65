namespace Solrovia.Messaging
{
    using System;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultShortStatus class.
    /// </summary>
    [Serializable]
    public class VaultShortStatus : PointStatus<VaultEventType>
    {
    }
}
