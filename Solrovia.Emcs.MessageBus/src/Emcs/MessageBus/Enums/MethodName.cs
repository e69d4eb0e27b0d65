namespace Solrovia.Emcs.MessageBus.Enums
{
    /// <summary>
    /// The operations one component asks of another by name: the message bus operations its
    /// remote clients invoke, and the configuration reads and writes of the protocol services,
    /// which the configuration manager runs as the stored procedures of the same names.
    /// </summary>
    public enum MethodName
    {
        RegisterRemotePublisher,
        UnregisterPublisher,
        IsSubscribed,
        Subscribe,
        SubscribeToSetOfSubscriptions,
        UnsubscribeFromSetOfSubscriptions,
        Unsubscribe,
        Notify,
        NotifyUnconditionally,
        PingMessageBus,
        UnsubscribePermanentSubscriber,

        GetBlackListedControllers,
        GetControllerBlacklistData,
        GetControllerSecurityInfo,
        GetControllerSecurityData,
        GetControllerBasicProperties,
        GetProtocolServicePorts,
        GetPorts,
        GetKnownDevices,
        GetSiteTimeZones,
        CreateAlveVik,
        GetCopyDgReceiverTemplateToDbOptions,
        GetAllDigitalReceiverTemplateXml,
        UpdateDigitalReceiverTemplatesInDb,
        SetControllerMasterKey,
        ResetControllerMasterKey,
        ConfigurationServiceCommissionController,
        ConfigurationServiceDecommissionController
    }
}
