namespace Solrovia.Messaging
{
    using System;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultControllerShortStatus class.
    /// </summary>
    [Serializable]
    public class VaultControllerShortStatus : PointStatus<VaultControllerEventType>
    {
    }
}
