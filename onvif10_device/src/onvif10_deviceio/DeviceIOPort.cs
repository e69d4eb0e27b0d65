// ONVIF DeviceIOPort service contract (public ONVIF 1.0 WSDL): the operations DeviceIOPortClient calls, their messages
// and completed-event arguments.
namespace onvif10_deviceio {
    using System;


    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", ConfigurationName="onvif10_deviceio.DeviceIOPort")]
    public interface DeviceIOPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetRelayOutputOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRelayOutputOptionsResponse GetRelayOutputOptions(GetRelayOutputOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetRelayOutputOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetRelayOutputOptions(GetRelayOutputOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetRelayOutputOptionsResponse EndGetRelayOutputOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioSources", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioSources", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioSources(GetAudioSourcesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAudioSourcesResponse EndGetAudioSources(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioOutputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioOutputs", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioOutputs(GetAudioOutputsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAudioOutputsResponse EndGetAudioOutputs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoSources", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoSources", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoSources(GetVideoSourcesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoSourcesResponse EndGetVideoSources(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoOutputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVideoOutputsResponse GetVideoOutputs(GetVideoOutputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoOutputs", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoOutputs(GetVideoOutputsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoOutputsResponse EndGetVideoOutputs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVideoSourceConfigurationResponse GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoSourceConfigurationResponse EndGetVideoSourceConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVideoOutputConfigurationResponse GetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoOutputConfigurationResponse EndGetVideoOutputConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAudioSourceConfigurationResponse GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAudioSourceConfigurationResponse EndGetAudioSourceConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAudioOutputConfigurationResponse GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAudioOutputConfigurationResponse EndGetAudioOutputConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetVideoSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetVideoSourceConfigurationResponse SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetVideoSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        SetVideoSourceConfigurationResponse EndSetVideoSourceConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetVideoOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetVideoOutputConfigurationResponse SetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetVideoOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        SetVideoOutputConfigurationResponse EndSetVideoOutputConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetAudioSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetAudioSourceConfigurationResponse SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetAudioSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        SetAudioSourceConfigurationResponse EndSetAudioSourceConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetAudioOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetAudioOutputConfigurationResponse SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetAudioOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        SetAudioOutputConfigurationResponse EndSetAudioOutputConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoSourceConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVideoSourceConfigurationOptionsResponse GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoSourceConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoSourceConfigurationOptionsResponse EndGetVideoSourceConfigurationOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoOutputConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVideoOutputConfigurationOptionsResponse GetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetVideoOutputConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoOutputConfigurationOptionsResponse EndGetVideoOutputConfigurationOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioSourceConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAudioSourceConfigurationOptionsResponse GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioSourceConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAudioSourceConfigurationOptionsResponse EndGetAudioSourceConfigurationOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioOutputConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAudioOutputConfigurationOptionsResponse GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetAudioOutputConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAudioOutputConfigurationOptionsResponse EndGetAudioOutputConfigurationOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetRelayOutputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRelayOutputsResponse GetRelayOutputs(GetRelayOutputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/GetRelayOutputs", ReplyAction="*")]
        System.IAsyncResult BeginGetRelayOutputs(GetRelayOutputsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetRelayOutputsResponse EndGetRelayOutputs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetRelayOutputSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetRelayOutputSettingsResponse SetRelayOutputSettings(SetRelayOutputSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetRelayOutputSettings", ReplyAction="*")]
        System.IAsyncResult BeginSetRelayOutputSettings(SetRelayOutputSettingsRequest request, System.AsyncCallback callback, object asyncState);
        
        SetRelayOutputSettingsResponse EndSetRelayOutputSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetRelayOutputState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetRelayOutputStateResponse SetRelayOutputState(SetRelayOutputStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceIO/wsdl/SetRelayOutputState", ReplyAction="*")]
        System.IAsyncResult BeginSetRelayOutputState(SetRelayOutputStateRequest request, System.AsyncCallback callback, object asyncState);
        
        SetRelayOutputStateResponse EndSetRelayOutputState(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilities", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetServiceCapabilitiesRequest {
        
        public GetServiceCapabilitiesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetServiceCapabilitiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.Capabilities2 Capabilities;
        
        public GetServiceCapabilitiesResponse() {
        }
        
        public GetServiceCapabilitiesResponse(onvif.services.Capabilities2 Capabilities) {
            this.Capabilities = Capabilities;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelayOutputOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetRelayOutputOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string RelayOutputToken;
        
        public GetRelayOutputOptionsRequest() {
        }
        
        public GetRelayOutputOptionsRequest(string RelayOutputToken) {
            this.RelayOutputToken = RelayOutputToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelayOutputOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetRelayOutputOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RelayOutputOptions")]
        public onvif.services.RelayOutputOptions[] RelayOutputOptions;
        
        public GetRelayOutputOptionsResponse() {
        }
        
        public GetRelayOutputOptionsResponse(onvif.services.RelayOutputOptions[] RelayOutputOptions) {
            this.RelayOutputOptions = RelayOutputOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioSources", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioSourcesRequest {
        
        public GetAudioSourcesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioSourcesResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioSourcesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public GetAudioSourcesResponse() {
        }
        
        public GetAudioSourcesResponse(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioOutputs", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioOutputsRequest {
        
        public GetAudioOutputsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioOutputsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioOutputsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public GetAudioOutputsResponse() {
        }
        
        public GetAudioOutputsResponse(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoSources", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoSourcesRequest {
        
        public GetVideoSourcesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoSourcesResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoSourcesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public GetVideoSourcesResponse() {
        }
        
        public GetVideoSourcesResponse(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoOutputs", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoOutputsRequest {
        
        public GetVideoOutputsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoOutputsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoOutputsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VideoOutputs")]
        public onvif.services.VideoOutput[] VideoOutputs;
        
        public GetVideoOutputsResponse() {
        }
        
        public GetVideoOutputsResponse(onvif.services.VideoOutput[] VideoOutputs) {
            this.VideoOutputs = VideoOutputs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoSourceConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string VideoSourceToken;
        
        public GetVideoSourceConfigurationRequest() {
        }
        
        public GetVideoSourceConfigurationRequest(string VideoSourceToken) {
            this.VideoSourceToken = VideoSourceToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoSourceConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.VideoSourceConfiguration VideoSourceConfiguration;
        
        public GetVideoSourceConfigurationResponse() {
        }
        
        public GetVideoSourceConfigurationResponse(onvif.services.VideoSourceConfiguration VideoSourceConfiguration) {
            this.VideoSourceConfiguration = VideoSourceConfiguration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoOutputConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoOutputConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string VideoOutputToken;
        
        public GetVideoOutputConfigurationRequest() {
        }
        
        public GetVideoOutputConfigurationRequest(string VideoOutputToken) {
            this.VideoOutputToken = VideoOutputToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoOutputConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoOutputConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.VideoOutputConfiguration VideoOutputConfiguration;
        
        public GetVideoOutputConfigurationResponse() {
        }
        
        public GetVideoOutputConfigurationResponse(onvif.services.VideoOutputConfiguration VideoOutputConfiguration) {
            this.VideoOutputConfiguration = VideoOutputConfiguration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioSourceConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string AudioSourceToken;
        
        public GetAudioSourceConfigurationRequest() {
        }
        
        public GetAudioSourceConfigurationRequest(string AudioSourceToken) {
            this.AudioSourceToken = AudioSourceToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioSourceConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.AudioSourceConfiguration AudioSourceConfiguration;
        
        public GetAudioSourceConfigurationResponse() {
        }
        
        public GetAudioSourceConfigurationResponse(onvif.services.AudioSourceConfiguration AudioSourceConfiguration) {
            this.AudioSourceConfiguration = AudioSourceConfiguration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioOutputConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioOutputConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string AudioOutputToken;
        
        public GetAudioOutputConfigurationRequest() {
        }
        
        public GetAudioOutputConfigurationRequest(string AudioOutputToken) {
            this.AudioOutputToken = AudioOutputToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioOutputConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioOutputConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.AudioOutputConfiguration AudioOutputConfiguration;
        
        public GetAudioOutputConfigurationResponse() {
        }
        
        public GetAudioOutputConfigurationResponse(onvif.services.AudioOutputConfiguration AudioOutputConfiguration) {
            this.AudioOutputConfiguration = AudioOutputConfiguration;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVideoSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetVideoSourceConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.VideoSourceConfiguration Configuration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        public SetVideoSourceConfigurationRequest() {
        }
        
        public SetVideoSourceConfigurationRequest(onvif.services.VideoSourceConfiguration Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVideoSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetVideoSourceConfigurationResponse {
        
        public SetVideoSourceConfigurationResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVideoOutputConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetVideoOutputConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.VideoOutputConfiguration Configuration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        public SetVideoOutputConfigurationRequest() {
        }
        
        public SetVideoOutputConfigurationRequest(onvif.services.VideoOutputConfiguration Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVideoOutputConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetVideoOutputConfigurationResponse {
        
        public SetVideoOutputConfigurationResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAudioSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetAudioSourceConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.AudioSourceConfiguration Configuration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        public SetAudioSourceConfigurationRequest() {
        }
        
        public SetAudioSourceConfigurationRequest(onvif.services.AudioSourceConfiguration Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAudioSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetAudioSourceConfigurationResponse {
        
        public SetAudioSourceConfigurationResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAudioOutputConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetAudioOutputConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.AudioOutputConfiguration Configuration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        public SetAudioOutputConfigurationRequest() {
        }
        
        public SetAudioOutputConfigurationRequest(onvif.services.AudioOutputConfiguration Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAudioOutputConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetAudioOutputConfigurationResponse {
        
        public SetAudioOutputConfigurationResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoSourceConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoSourceConfigurationOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string VideoSourceToken;
        
        public GetVideoSourceConfigurationOptionsRequest() {
        }
        
        public GetVideoSourceConfigurationOptionsRequest(string VideoSourceToken) {
            this.VideoSourceToken = VideoSourceToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoSourceConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoSourceConfigurationOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.VideoSourceConfigurationOptions VideoSourceConfigurationOptions;
        
        public GetVideoSourceConfigurationOptionsResponse() {
        }
        
        public GetVideoSourceConfigurationOptionsResponse(onvif.services.VideoSourceConfigurationOptions VideoSourceConfigurationOptions) {
            this.VideoSourceConfigurationOptions = VideoSourceConfigurationOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoOutputConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoOutputConfigurationOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string VideoOutputToken;
        
        public GetVideoOutputConfigurationOptionsRequest() {
        }
        
        public GetVideoOutputConfigurationOptionsRequest(string VideoOutputToken) {
            this.VideoOutputToken = VideoOutputToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoOutputConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetVideoOutputConfigurationOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.VideoOutputConfigurationOptions VideoOutputConfigurationOptions;
        
        public GetVideoOutputConfigurationOptionsResponse() {
        }
        
        public GetVideoOutputConfigurationOptionsResponse(onvif.services.VideoOutputConfigurationOptions VideoOutputConfigurationOptions) {
            this.VideoOutputConfigurationOptions = VideoOutputConfigurationOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioSourceConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioSourceConfigurationOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string AudioSourceToken;
        
        public GetAudioSourceConfigurationOptionsRequest() {
        }
        
        public GetAudioSourceConfigurationOptionsRequest(string AudioSourceToken) {
            this.AudioSourceToken = AudioSourceToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioSourceConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioSourceConfigurationOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.AudioSourceConfigurationOptions AudioSourceOptions;
        
        public GetAudioSourceConfigurationOptionsResponse() {
        }
        
        public GetAudioSourceConfigurationOptionsResponse(onvif.services.AudioSourceConfigurationOptions AudioSourceOptions) {
            this.AudioSourceOptions = AudioSourceOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioOutputConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioOutputConfigurationOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string AudioOutputToken;
        
        public GetAudioOutputConfigurationOptionsRequest() {
        }
        
        public GetAudioOutputConfigurationOptionsRequest(string AudioOutputToken) {
            this.AudioOutputToken = AudioOutputToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAudioOutputConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetAudioOutputConfigurationOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.AudioOutputConfigurationOptions AudioOutputOptions;
        
        public GetAudioOutputConfigurationOptionsResponse() {
        }
        
        public GetAudioOutputConfigurationOptionsResponse(onvif.services.AudioOutputConfigurationOptions AudioOutputOptions) {
            this.AudioOutputOptions = AudioOutputOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelayOutputs", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetRelayOutputsRequest {
        
        public GetRelayOutputsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelayOutputsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class GetRelayOutputsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RelayOutputs")]
        public onvif.services.RelayOutput[] RelayOutputs;
        
        public GetRelayOutputsResponse() {
        }
        
        public GetRelayOutputsResponse(onvif.services.RelayOutput[] RelayOutputs) {
            this.RelayOutputs = RelayOutputs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRelayOutputSettings", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetRelayOutputSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public onvif.services.RelayOutput RelayOutput;
        
        public SetRelayOutputSettingsRequest() {
        }
        
        public SetRelayOutputSettingsRequest(onvif.services.RelayOutput RelayOutput) {
            this.RelayOutput = RelayOutput;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRelayOutputSettingsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetRelayOutputSettingsResponse {
        
        public SetRelayOutputSettingsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRelayOutputState", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetRelayOutputStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string RelayOutputToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public onvif.services.RelayLogicalState LogicalState;
        
        public SetRelayOutputStateRequest() {
        }
        
        public SetRelayOutputStateRequest(string RelayOutputToken, onvif.services.RelayLogicalState LogicalState) {
            this.RelayOutputToken = RelayOutputToken;
            this.LogicalState = LogicalState;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRelayOutputStateResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetRelayOutputStateResponse {
        
        public SetRelayOutputStateResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetServiceCapabilitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetServiceCapabilitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetServiceCapabilitiesResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetServiceCapabilitiesResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetRelayOutputOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetRelayOutputOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetRelayOutputOptionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetRelayOutputOptionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetAudioSourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAudioSourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetAudioSourcesResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetAudioSourcesResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetAudioOutputsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAudioOutputsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetAudioOutputsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetAudioOutputsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetVideoSourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVideoSourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetVideoSourcesResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetVideoSourcesResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetVideoOutputsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVideoOutputsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetVideoOutputsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetVideoOutputsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetVideoSourceConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVideoSourceConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetVideoSourceConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetVideoSourceConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetVideoOutputConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVideoOutputConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetVideoOutputConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetVideoOutputConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetAudioSourceConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAudioSourceConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetAudioSourceConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetAudioSourceConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetAudioOutputConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAudioOutputConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetAudioOutputConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetAudioOutputConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetVideoSourceConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetVideoSourceConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SetVideoSourceConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SetVideoSourceConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetVideoOutputConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetVideoOutputConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SetVideoOutputConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SetVideoOutputConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetAudioSourceConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetAudioSourceConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SetAudioSourceConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SetAudioSourceConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetAudioOutputConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetAudioOutputConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SetAudioOutputConfigurationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SetAudioOutputConfigurationResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetVideoSourceConfigurationOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVideoSourceConfigurationOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetVideoSourceConfigurationOptionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetVideoSourceConfigurationOptionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetVideoOutputConfigurationOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVideoOutputConfigurationOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetVideoOutputConfigurationOptionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetVideoOutputConfigurationOptionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetAudioSourceConfigurationOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAudioSourceConfigurationOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetAudioSourceConfigurationOptionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetAudioSourceConfigurationOptionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetAudioOutputConfigurationOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAudioOutputConfigurationOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetAudioOutputConfigurationOptionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetAudioOutputConfigurationOptionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetRelayOutputsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetRelayOutputsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetRelayOutputsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetRelayOutputsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetRelayOutputSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetRelayOutputSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SetRelayOutputSettingsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SetRelayOutputSettingsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetRelayOutputStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetRelayOutputStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SetRelayOutputStateResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SetRelayOutputStateResponse)(this.results[0]));
            }
        }
    }
}
