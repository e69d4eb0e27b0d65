// The rest of DeviceClient: its constructor, and the async delegate fields and Completed events that its other parts use.
namespace onvif10_device {
    using System;
    
    
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device {
        
        private BeginOperationDelegate onBeginAddIPAddressFilterDelegate;
        
        private EndOperationDelegate onEndAddIPAddressFilterDelegate;
        
        private System.Threading.SendOrPostCallback onAddIPAddressFilterCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddScopesDelegate;
        
        private EndOperationDelegate onEndAddScopesDelegate;
        
        private System.Threading.SendOrPostCallback onAddScopesCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateCertificateDelegate;
        
        private EndOperationDelegate onEndCreateCertificateDelegate;
        
        private System.Threading.SendOrPostCallback onCreateCertificateCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateDot1XConfigurationDelegate;
        
        private EndOperationDelegate onEndCreateDot1XConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onCreateDot1XConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateUsersDelegate;
        
        private EndOperationDelegate onEndCreateUsersDelegate;
        
        private System.Threading.SendOrPostCallback onCreateUsersCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteCertificatesDelegate;
        
        private EndOperationDelegate onEndDeleteCertificatesDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCertificatesCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteDot1XConfigurationDelegate;
        
        private EndOperationDelegate onEndDeleteDot1XConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteDot1XConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteUsersDelegate;
        
        private EndOperationDelegate onEndDeleteUsersDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteUsersCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAccessPolicyDelegate;
        
        private EndOperationDelegate onEndGetAccessPolicyDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccessPolicyCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCACertificatesDelegate;
        
        private EndOperationDelegate onEndGetCACertificatesDelegate;
        
        private System.Threading.SendOrPostCallback onGetCACertificatesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCertificateInformationDelegate;
        
        private EndOperationDelegate onEndGetCertificateInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetCertificateInformationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCertificatesDelegate;
        
        private EndOperationDelegate onEndGetCertificatesDelegate;
        
        private System.Threading.SendOrPostCallback onGetCertificatesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCertificatesStatusDelegate;
        
        private EndOperationDelegate onEndGetCertificatesStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetCertificatesStatusCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetClientCertificateModeDelegate;
        
        private EndOperationDelegate onEndGetClientCertificateModeDelegate;
        
        private System.Threading.SendOrPostCallback onGetClientCertificateModeCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDNSDelegate;
        
        private EndOperationDelegate onEndGetDNSDelegate;
        
        private System.Threading.SendOrPostCallback onGetDNSCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDPAddressesDelegate;
        
        private EndOperationDelegate onEndGetDPAddressesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDPAddressesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceInformationDelegate;
        
        private EndOperationDelegate onEndGetDeviceInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceInformationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDiscoveryModeDelegate;
        
        private EndOperationDelegate onEndGetDiscoveryModeDelegate;
        
        private System.Threading.SendOrPostCallback onGetDiscoveryModeCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDot11CapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetDot11CapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDot11CapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDot11StatusDelegate;
        
        private EndOperationDelegate onEndGetDot11StatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetDot11StatusCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDot1XConfigurationDelegate;
        
        private EndOperationDelegate onEndGetDot1XConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetDot1XConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDot1XConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetDot1XConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDot1XConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDynamicDNSDelegate;
        
        private EndOperationDelegate onEndGetDynamicDNSDelegate;
        
        private System.Threading.SendOrPostCallback onGetDynamicDNSCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetEndpointReferenceDelegate;
        
        private EndOperationDelegate onEndGetEndpointReferenceDelegate;
        
        private System.Threading.SendOrPostCallback onGetEndpointReferenceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetHostnameDelegate;
        
        private EndOperationDelegate onEndGetHostnameDelegate;
        
        private System.Threading.SendOrPostCallback onGetHostnameCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetIPAddressFilterDelegate;
        
        private EndOperationDelegate onEndGetIPAddressFilterDelegate;
        
        private System.Threading.SendOrPostCallback onGetIPAddressFilterCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNTPDelegate;
        
        private EndOperationDelegate onEndGetNTPDelegate;
        
        private System.Threading.SendOrPostCallback onGetNTPCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNetworkDefaultGatewayDelegate;
        
        private EndOperationDelegate onEndGetNetworkDefaultGatewayDelegate;
        
        private System.Threading.SendOrPostCallback onGetNetworkDefaultGatewayCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNetworkInterfacesDelegate;
        
        private EndOperationDelegate onEndGetNetworkInterfacesDelegate;
        
        private System.Threading.SendOrPostCallback onGetNetworkInterfacesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNetworkProtocolsDelegate;
        
        private EndOperationDelegate onEndGetNetworkProtocolsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNetworkProtocolsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPkcs10RequestDelegate;
        
        private EndOperationDelegate onEndGetPkcs10RequestDelegate;
        
        private System.Threading.SendOrPostCallback onGetPkcs10RequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRelayOutputsDelegate;
        
        private EndOperationDelegate onEndGetRelayOutputsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRelayOutputsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRemoteDiscoveryModeDelegate;
        
        private EndOperationDelegate onEndGetRemoteDiscoveryModeDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteDiscoveryModeCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRemoteUserDelegate;
        
        private EndOperationDelegate onEndGetRemoteUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetScopesDelegate;
        
        private EndOperationDelegate onEndGetScopesDelegate;
        
        private System.Threading.SendOrPostCallback onGetScopesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetServiceCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetServiceCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetServiceCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetServicesDelegate;
        
        private EndOperationDelegate onEndGetServicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetServicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSystemBackupDelegate;
        
        private EndOperationDelegate onEndGetSystemBackupDelegate;
        
        private System.Threading.SendOrPostCallback onGetSystemBackupCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSystemDateAndTimeDelegate;
        
        private EndOperationDelegate onEndGetSystemDateAndTimeDelegate;
        
        private System.Threading.SendOrPostCallback onGetSystemDateAndTimeCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSystemLogDelegate;
        
        private EndOperationDelegate onEndGetSystemLogDelegate;
        
        private System.Threading.SendOrPostCallback onGetSystemLogCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSystemSupportInformationDelegate;
        
        private EndOperationDelegate onEndGetSystemSupportInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetSystemSupportInformationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUsersDelegate;
        
        private EndOperationDelegate onEndGetUsersDelegate;
        
        private System.Threading.SendOrPostCallback onGetUsersCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetWsdlUrlDelegate;
        
        private EndOperationDelegate onEndGetWsdlUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetWsdlUrlCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetZeroConfigurationDelegate;
        
        private EndOperationDelegate onEndGetZeroConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetZeroConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadCACertificatesDelegate;
        
        private EndOperationDelegate onEndLoadCACertificatesDelegate;
        
        private System.Threading.SendOrPostCallback onLoadCACertificatesCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadCertificateWithPrivateKeyDelegate;
        
        private EndOperationDelegate onEndLoadCertificateWithPrivateKeyDelegate;
        
        private System.Threading.SendOrPostCallback onLoadCertificateWithPrivateKeyCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadCertificatesDelegate;
        
        private EndOperationDelegate onEndLoadCertificatesDelegate;
        
        private System.Threading.SendOrPostCallback onLoadCertificatesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveIPAddressFilterDelegate;
        
        private EndOperationDelegate onEndRemoveIPAddressFilterDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveIPAddressFilterCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveScopesDelegate;
        
        private EndOperationDelegate onEndRemoveScopesDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveScopesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestoreSystemDelegate;
        
        private EndOperationDelegate onEndRestoreSystemDelegate;
        
        private System.Threading.SendOrPostCallback onRestoreSystemCompletedDelegate;
        
        private BeginOperationDelegate onBeginSendAuxiliaryCommandDelegate;
        
        private EndOperationDelegate onEndSendAuxiliaryCommandDelegate;
        
        private System.Threading.SendOrPostCallback onSendAuxiliaryCommandCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetAccessPolicyDelegate;
        
        private EndOperationDelegate onEndSetAccessPolicyDelegate;
        
        private System.Threading.SendOrPostCallback onSetAccessPolicyCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetCertificatesStatusDelegate;
        
        private EndOperationDelegate onEndSetCertificatesStatusDelegate;
        
        private System.Threading.SendOrPostCallback onSetCertificatesStatusCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetClientCertificateModeDelegate;
        
        private EndOperationDelegate onEndSetClientCertificateModeDelegate;
        
        private System.Threading.SendOrPostCallback onSetClientCertificateModeCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDNSDelegate;
        
        private EndOperationDelegate onEndSetDNSDelegate;
        
        private System.Threading.SendOrPostCallback onSetDNSCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDPAddressesDelegate;
        
        private EndOperationDelegate onEndSetDPAddressesDelegate;
        
        private System.Threading.SendOrPostCallback onSetDPAddressesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDiscoveryModeDelegate;
        
        private EndOperationDelegate onEndSetDiscoveryModeDelegate;
        
        private System.Threading.SendOrPostCallback onSetDiscoveryModeCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDot1XConfigurationDelegate;
        
        private EndOperationDelegate onEndSetDot1XConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetDot1XConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDynamicDNSDelegate;
        
        private EndOperationDelegate onEndSetDynamicDNSDelegate;
        
        private System.Threading.SendOrPostCallback onSetDynamicDNSCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetHostnameDelegate;
        
        private EndOperationDelegate onEndSetHostnameDelegate;
        
        private System.Threading.SendOrPostCallback onSetHostnameCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetHostnameFromDHCPDelegate;
        
        private EndOperationDelegate onEndSetHostnameFromDHCPDelegate;
        
        private System.Threading.SendOrPostCallback onSetHostnameFromDHCPCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetIPAddressFilterDelegate;
        
        private EndOperationDelegate onEndSetIPAddressFilterDelegate;
        
        private System.Threading.SendOrPostCallback onSetIPAddressFilterCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetNTPDelegate;
        
        private EndOperationDelegate onEndSetNTPDelegate;
        
        private System.Threading.SendOrPostCallback onSetNTPCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetNetworkDefaultGatewayDelegate;
        
        private EndOperationDelegate onEndSetNetworkDefaultGatewayDelegate;
        
        private System.Threading.SendOrPostCallback onSetNetworkDefaultGatewayCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetNetworkInterfacesDelegate;
        
        private EndOperationDelegate onEndSetNetworkInterfacesDelegate;
        
        private System.Threading.SendOrPostCallback onSetNetworkInterfacesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetNetworkProtocolsDelegate;
        
        private EndOperationDelegate onEndSetNetworkProtocolsDelegate;
        
        private System.Threading.SendOrPostCallback onSetNetworkProtocolsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetRelayOutputSettingsDelegate;
        
        private EndOperationDelegate onEndSetRelayOutputSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onSetRelayOutputSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetRelayOutputStateDelegate;
        
        private EndOperationDelegate onEndSetRelayOutputStateDelegate;
        
        private System.Threading.SendOrPostCallback onSetRelayOutputStateCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetRemoteDiscoveryModeDelegate;
        
        private EndOperationDelegate onEndSetRemoteDiscoveryModeDelegate;
        
        private System.Threading.SendOrPostCallback onSetRemoteDiscoveryModeCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetRemoteUserDelegate;
        
        private EndOperationDelegate onEndSetRemoteUserDelegate;
        
        private System.Threading.SendOrPostCallback onSetRemoteUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetScopesDelegate;
        
        private EndOperationDelegate onEndSetScopesDelegate;
        
        private System.Threading.SendOrPostCallback onSetScopesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetSystemDateAndTimeDelegate;
        
        private EndOperationDelegate onEndSetSystemDateAndTimeDelegate;
        
        private System.Threading.SendOrPostCallback onSetSystemDateAndTimeCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetSystemFactoryDefaultDelegate;
        
        private EndOperationDelegate onEndSetSystemFactoryDefaultDelegate;
        
        private System.Threading.SendOrPostCallback onSetSystemFactoryDefaultCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetUserDelegate;
        
        private EndOperationDelegate onEndSetUserDelegate;
        
        private System.Threading.SendOrPostCallback onSetUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetZeroConfigurationDelegate;
        
        private EndOperationDelegate onEndSetZeroConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetZeroConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSystemRebootDelegate;
        
        private EndOperationDelegate onEndSystemRebootDelegate;
        
        private System.Threading.SendOrPostCallback onSystemRebootCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpgradeSystemFirmwareDelegate;
        
        private EndOperationDelegate onEndUpgradeSystemFirmwareDelegate;
        
        private System.Threading.SendOrPostCallback onUpgradeSystemFirmwareCompletedDelegate;
        
        public DeviceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event EventHandler<AddScopesCompletedEventArgs> AddScopesCompleted;
        
        public event EventHandler<CreateUsersCompletedEventArgs> CreateUsersCompleted;
        
        public event EventHandler<DeleteUsersCompletedEventArgs> DeleteUsersCompleted;
        
        public event EventHandler<GetCapabilitiesCompletedEventArgs> GetCapabilitiesCompleted;
        
        public event EventHandler<GetDNSCompletedEventArgs> GetDNSCompleted;
        
        public event EventHandler<GetDPAddressesCompletedEventArgs> GetDPAddressesCompleted;
        
        public event EventHandler<GetDeviceInformationCompletedEventArgs> GetDeviceInformationCompleted;
        
        public event EventHandler<GetDiscoveryModeCompletedEventArgs> GetDiscoveryModeCompleted;
        
        public event EventHandler<GetDynamicDNSCompletedEventArgs> GetDynamicDNSCompleted;
        
        public event EventHandler<GetEndpointReferenceCompletedEventArgs> GetEndpointReferenceCompleted;
        
        public event EventHandler<GetHostnameCompletedEventArgs> GetHostnameCompleted;
        
        public event EventHandler<GetNTPCompletedEventArgs> GetNTPCompleted;
        
        public event EventHandler<GetRemoteDiscoveryModeCompletedEventArgs> GetRemoteDiscoveryModeCompleted;
        
        public event EventHandler<GetRemoteUserCompletedEventArgs> GetRemoteUserCompleted;
        
        public event EventHandler<GetScopesCompletedEventArgs> GetScopesCompleted;
        
        public event EventHandler<GetServiceCapabilitiesCompletedEventArgs> GetServiceCapabilitiesCompleted;
        
        public event EventHandler<GetServicesCompletedEventArgs> GetServicesCompleted;
        
        public event EventHandler<GetSystemBackupCompletedEventArgs> GetSystemBackupCompleted;
        
        public event EventHandler<GetSystemDateAndTimeCompletedEventArgs> GetSystemDateAndTimeCompleted;
        
        public event EventHandler<GetSystemLogCompletedEventArgs> GetSystemLogCompleted;
        
        public event EventHandler<GetSystemSupportInformationCompletedEventArgs> GetSystemSupportInformationCompleted;
        
        public event EventHandler<GetUsersCompletedEventArgs> GetUsersCompleted;
        
        public event EventHandler<GetWsdlUrlCompletedEventArgs> GetWsdlUrlCompleted;
        
        public event EventHandler<RemoveScopesCompletedEventArgs> RemoveScopesCompleted;
        
        public event EventHandler<RestoreSystemCompletedEventArgs> RestoreSystemCompleted;
        
        public event EventHandler<SetDNSCompletedEventArgs> SetDNSCompleted;
        
        public event EventHandler<SetDPAddressesCompletedEventArgs> SetDPAddressesCompleted;
        
        public event EventHandler<SetDiscoveryModeCompletedEventArgs> SetDiscoveryModeCompleted;
        
        public event EventHandler<SetDynamicDNSCompletedEventArgs> SetDynamicDNSCompleted;
        
        public event EventHandler<SetHostnameCompletedEventArgs> SetHostnameCompleted;
        
        public event EventHandler<SetHostnameFromDHCPCompletedEventArgs> SetHostnameFromDHCPCompleted;
        
        public event EventHandler<SetNTPCompletedEventArgs> SetNTPCompleted;
        
        public event EventHandler<SetRemoteDiscoveryModeCompletedEventArgs> SetRemoteDiscoveryModeCompleted;
        
        public event EventHandler<SetRemoteUserCompletedEventArgs> SetRemoteUserCompleted;
        
        public event EventHandler<SetScopesCompletedEventArgs> SetScopesCompleted;
        
        public event EventHandler<SetSystemDateAndTimeCompletedEventArgs> SetSystemDateAndTimeCompleted;
        
        public event EventHandler<SetSystemFactoryDefaultCompletedEventArgs> SetSystemFactoryDefaultCompleted;
        
        public event EventHandler<SetUserCompletedEventArgs> SetUserCompleted;
        
        public event EventHandler<SystemRebootCompletedEventArgs> SystemRebootCompleted;
        
        public event EventHandler<UpgradeSystemFirmwareCompletedEventArgs> UpgradeSystemFirmwareCompleted;
    }
}
