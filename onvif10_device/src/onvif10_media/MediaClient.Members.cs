// The rest of MediaClient: its constructor, and the async delegate fields and Completed events that its other parts use.
namespace onvif10_media {
    using System;
    
    
    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {
        
        private BeginOperationDelegate onBeginAddAudioDecoderConfigurationDelegate;
        
        private EndOperationDelegate onEndAddAudioDecoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddAudioDecoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddAudioEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndAddAudioEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddAudioEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddAudioOutputConfigurationDelegate;
        
        private EndOperationDelegate onEndAddAudioOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddAudioOutputConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddAudioSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndAddAudioSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddAudioSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddMetadataConfigurationDelegate;
        
        private EndOperationDelegate onEndAddMetadataConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddMetadataConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddPTZConfigurationDelegate;
        
        private EndOperationDelegate onEndAddPTZConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddPTZConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddVideoAnalyticsConfigurationDelegate;
        
        private EndOperationDelegate onEndAddVideoAnalyticsConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddVideoAnalyticsConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddVideoEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndAddVideoEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddVideoEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddVideoSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndAddVideoSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onAddVideoSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateProfileDelegate;
        
        private EndOperationDelegate onEndCreateProfileDelegate;
        
        private System.Threading.SendOrPostCallback onCreateProfileCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteProfileDelegate;
        
        private EndOperationDelegate onEndDeleteProfileDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteProfileCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioDecoderConfigurationDelegate;
        
        private EndOperationDelegate onEndGetAudioDecoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioDecoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioDecoderConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetAudioDecoderConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioDecoderConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioDecoderConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetAudioDecoderConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioDecoderConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndGetAudioEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioEncoderConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetAudioEncoderConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioEncoderConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioEncoderConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetAudioEncoderConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioEncoderConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioOutputConfigurationDelegate;
        
        private EndOperationDelegate onEndGetAudioOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioOutputConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetAudioOutputConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioOutputConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetAudioOutputConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioOutputsDelegate;
        
        private EndOperationDelegate onEndGetAudioOutputsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndGetAudioSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioSourceConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetAudioSourceConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourceConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioSourceConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetAudioSourceConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourceConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAudioSourcesDelegate;
        
        private EndOperationDelegate onEndGetAudioSourcesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourcesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleAudioDecoderConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleAudioDecoderConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleAudioDecoderConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleAudioEncoderConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleAudioEncoderConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleAudioEncoderConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleAudioOutputConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleAudioOutputConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleAudioOutputConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleAudioSourceConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleAudioSourceConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleAudioSourceConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleMetadataConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleMetadataConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleMetadataConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleVideoAnalyticsConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleVideoAnalyticsConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleVideoAnalyticsConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleVideoEncoderConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleVideoEncoderConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleVideoEncoderConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCompatibleVideoSourceConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetCompatibleVideoSourceConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompatibleVideoSourceConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetGuaranteedNumberOfVideoEncoderInstancesDelegate;
        
        private EndOperationDelegate onEndGetGuaranteedNumberOfVideoEncoderInstancesDelegate;
        
        private System.Threading.SendOrPostCallback onGetGuaranteedNumberOfVideoEncoderInstancesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMetadataConfigurationDelegate;
        
        private EndOperationDelegate onEndGetMetadataConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetMetadataConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMetadataConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetMetadataConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetMetadataConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMetadataConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetMetadataConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetMetadataConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetProfileDelegate;
        
        private EndOperationDelegate onEndGetProfileDelegate;
        
        private System.Threading.SendOrPostCallback onGetProfileCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetProfilesDelegate;
        
        private EndOperationDelegate onEndGetProfilesDelegate;
        
        private System.Threading.SendOrPostCallback onGetProfilesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetServiceCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetServiceCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetServiceCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetStreamUriDelegate;
        
        private EndOperationDelegate onEndGetStreamUriDelegate;
        
        private System.Threading.SendOrPostCallback onGetStreamUriCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoAnalyticsConfigurationDelegate;
        
        private EndOperationDelegate onEndGetVideoAnalyticsConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoAnalyticsConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoAnalyticsConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetVideoAnalyticsConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoAnalyticsConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndGetVideoEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoEncoderConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetVideoEncoderConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoEncoderConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoEncoderConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetVideoEncoderConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoEncoderConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndGetVideoSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoSourceConfigurationOptionsDelegate;
        
        private EndOperationDelegate onEndGetVideoSourceConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourceConfigurationOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoSourceConfigurationsDelegate;
        
        private EndOperationDelegate onEndGetVideoSourceConfigurationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourceConfigurationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetVideoSourcesDelegate;
        
        private EndOperationDelegate onEndGetVideoSourcesDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourcesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveAudioDecoderConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveAudioDecoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveAudioDecoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveAudioEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveAudioEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveAudioEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveAudioOutputConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveAudioOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveAudioOutputConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveAudioSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveAudioSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveAudioSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveMetadataConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveMetadataConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveMetadataConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemovePTZConfigurationDelegate;
        
        private EndOperationDelegate onEndRemovePTZConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemovePTZConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveVideoAnalyticsConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveVideoAnalyticsConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveVideoAnalyticsConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveVideoEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveVideoEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveVideoEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveVideoSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndRemoveVideoSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveVideoSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetAudioDecoderConfigurationDelegate;
        
        private EndOperationDelegate onEndSetAudioDecoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetAudioDecoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetAudioEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndSetAudioEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetAudioEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetAudioOutputConfigurationDelegate;
        
        private EndOperationDelegate onEndSetAudioOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetAudioOutputConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetAudioSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndSetAudioSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetAudioSourceConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetMetadataConfigurationDelegate;
        
        private EndOperationDelegate onEndSetMetadataConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetMetadataConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetVideoAnalyticsConfigurationDelegate;
        
        private EndOperationDelegate onEndSetVideoAnalyticsConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetVideoAnalyticsConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetVideoEncoderConfigurationDelegate;
        
        private EndOperationDelegate onEndSetVideoEncoderConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetVideoEncoderConfigurationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetVideoSourceConfigurationDelegate;
        
        private EndOperationDelegate onEndSetVideoSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetVideoSourceConfigurationCompletedDelegate;
        
        public MediaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event EventHandler<AddAudioDecoderConfigurationCompletedEventArgs> AddAudioDecoderConfigurationCompleted;
        
        public event EventHandler<AddAudioEncoderConfigurationCompletedEventArgs> AddAudioEncoderConfigurationCompleted;
        
        public event EventHandler<AddAudioOutputConfigurationCompletedEventArgs> AddAudioOutputConfigurationCompleted;
        
        public event EventHandler<AddAudioSourceConfigurationCompletedEventArgs> AddAudioSourceConfigurationCompleted;
        
        public event EventHandler<AddMetadataConfigurationCompletedEventArgs> AddMetadataConfigurationCompleted;
        
        public event EventHandler<AddPTZConfigurationCompletedEventArgs> AddPTZConfigurationCompleted;
        
        public event EventHandler<AddVideoAnalyticsConfigurationCompletedEventArgs> AddVideoAnalyticsConfigurationCompleted;
        
        public event EventHandler<AddVideoEncoderConfigurationCompletedEventArgs> AddVideoEncoderConfigurationCompleted;
        
        public event EventHandler<AddVideoSourceConfigurationCompletedEventArgs> AddVideoSourceConfigurationCompleted;
        
        public event EventHandler<CreateProfileCompletedEventArgs> CreateProfileCompleted;
        
        public event EventHandler<DeleteProfileCompletedEventArgs> DeleteProfileCompleted;
        
        public event EventHandler<GetAudioDecoderConfigurationCompletedEventArgs> GetAudioDecoderConfigurationCompleted;
        
        public event EventHandler<GetAudioDecoderConfigurationsCompletedEventArgs> GetAudioDecoderConfigurationsCompleted;
        
        public event EventHandler<GetAudioEncoderConfigurationCompletedEventArgs> GetAudioEncoderConfigurationCompleted;
        
        public event EventHandler<GetAudioEncoderConfigurationsCompletedEventArgs> GetAudioEncoderConfigurationsCompleted;
        
        public event EventHandler<GetAudioOutputConfigurationCompletedEventArgs> GetAudioOutputConfigurationCompleted;
        
        public event EventHandler<GetAudioOutputConfigurationsCompletedEventArgs> GetAudioOutputConfigurationsCompleted;
        
        public event EventHandler<GetAudioOutputsCompletedEventArgs> GetAudioOutputsCompleted;
        
        public event EventHandler<GetAudioSourceConfigurationCompletedEventArgs> GetAudioSourceConfigurationCompleted;
        
        public event EventHandler<GetAudioSourceConfigurationsCompletedEventArgs> GetAudioSourceConfigurationsCompleted;
        
        public event EventHandler<GetAudioSourcesCompletedEventArgs> GetAudioSourcesCompleted;
        
        public event EventHandler<GetCompatibleVideoEncoderConfigurationsCompletedEventArgs> GetCompatibleVideoEncoderConfigurationsCompleted;
        
        public event EventHandler<GetMetadataConfigurationCompletedEventArgs> GetMetadataConfigurationCompleted;
        
        public event EventHandler<GetMetadataConfigurationsCompletedEventArgs> GetMetadataConfigurationsCompleted;
        
        public event EventHandler<GetProfileCompletedEventArgs> GetProfileCompleted;
        
        public event EventHandler<GetProfilesCompletedEventArgs> GetProfilesCompleted;
        
        public event EventHandler<GetServiceCapabilitiesCompletedEventArgs> GetServiceCapabilitiesCompleted;
        
        public event EventHandler<GetVideoAnalyticsConfigurationCompletedEventArgs> GetVideoAnalyticsConfigurationCompleted;
        
        public event EventHandler<GetVideoAnalyticsConfigurationsCompletedEventArgs> GetVideoAnalyticsConfigurationsCompleted;
        
        public event EventHandler<GetVideoEncoderConfigurationCompletedEventArgs> GetVideoEncoderConfigurationCompleted;
        
        public event EventHandler<GetVideoEncoderConfigurationsCompletedEventArgs> GetVideoEncoderConfigurationsCompleted;
        
        public event EventHandler<GetVideoSourceConfigurationCompletedEventArgs> GetVideoSourceConfigurationCompleted;
        
        public event EventHandler<GetVideoSourceConfigurationsCompletedEventArgs> GetVideoSourceConfigurationsCompleted;
        
        public event EventHandler<GetVideoSourcesCompletedEventArgs> GetVideoSourcesCompleted;
        
        public event EventHandler<RemoveAudioDecoderConfigurationCompletedEventArgs> RemoveAudioDecoderConfigurationCompleted;
        
        public event EventHandler<RemoveAudioEncoderConfigurationCompletedEventArgs> RemoveAudioEncoderConfigurationCompleted;
        
        public event EventHandler<RemoveAudioOutputConfigurationCompletedEventArgs> RemoveAudioOutputConfigurationCompleted;
        
        public event EventHandler<RemoveAudioSourceConfigurationCompletedEventArgs> RemoveAudioSourceConfigurationCompleted;
        
        public event EventHandler<RemoveMetadataConfigurationCompletedEventArgs> RemoveMetadataConfigurationCompleted;
        
        public event EventHandler<RemovePTZConfigurationCompletedEventArgs> RemovePTZConfigurationCompleted;
        
        public event EventHandler<RemoveVideoAnalyticsConfigurationCompletedEventArgs> RemoveVideoAnalyticsConfigurationCompleted;
        
        public event EventHandler<RemoveVideoEncoderConfigurationCompletedEventArgs> RemoveVideoEncoderConfigurationCompleted;
        
        public event EventHandler<RemoveVideoSourceConfigurationCompletedEventArgs> RemoveVideoSourceConfigurationCompleted;
    }
}
