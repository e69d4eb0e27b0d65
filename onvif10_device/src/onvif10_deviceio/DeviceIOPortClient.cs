using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;


namespace onvif10_deviceio {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeviceIOPortClient : System.ServiceModel.ClientBase<DeviceIOPort>, DeviceIOPort {
        public DeviceIOPortClient() {
        }
        
        public DeviceIOPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DeviceIOPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DeviceIOPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DeviceIOPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetServiceCapabilitiesDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetServiceCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetServiceCapabilitiesCompletedDelegate;

        public event System.EventHandler<GetServiceCapabilitiesCompletedEventArgs> GetServiceCapabilitiesCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetRelayOutputOptionsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetRelayOutputOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRelayOutputOptionsCompletedDelegate;

        public event System.EventHandler<GetRelayOutputOptionsCompletedEventArgs> GetRelayOutputOptionsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetAudioSourcesDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetAudioSourcesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourcesCompletedDelegate;

        public event System.EventHandler<GetAudioSourcesCompletedEventArgs> GetAudioSourcesCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetAudioOutputsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetAudioOutputsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputsCompletedDelegate;

        public event System.EventHandler<GetAudioOutputsCompletedEventArgs> GetAudioOutputsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetVideoSourcesDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetVideoSourcesDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourcesCompletedDelegate;

        public event System.EventHandler<GetVideoSourcesCompletedEventArgs> GetVideoSourcesCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetVideoOutputsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetVideoOutputsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoOutputsCompletedDelegate;

        public event System.EventHandler<GetVideoOutputsCompletedEventArgs> GetVideoOutputsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetVideoSourceConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetVideoSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourceConfigurationCompletedDelegate;

        public event System.EventHandler<GetVideoSourceConfigurationCompletedEventArgs> GetVideoSourceConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetVideoOutputConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetVideoOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoOutputConfigurationCompletedDelegate;

        public event System.EventHandler<GetVideoOutputConfigurationCompletedEventArgs> GetVideoOutputConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetAudioSourceConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetAudioSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourceConfigurationCompletedDelegate;

        public event System.EventHandler<GetAudioSourceConfigurationCompletedEventArgs> GetAudioSourceConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetAudioOutputConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetAudioOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputConfigurationCompletedDelegate;

        public event System.EventHandler<GetAudioOutputConfigurationCompletedEventArgs> GetAudioOutputConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginSetVideoSourceConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndSetVideoSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetVideoSourceConfigurationCompletedDelegate;

        public event System.EventHandler<SetVideoSourceConfigurationCompletedEventArgs> SetVideoSourceConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginSetVideoOutputConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndSetVideoOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetVideoOutputConfigurationCompletedDelegate;

        public event System.EventHandler<SetVideoOutputConfigurationCompletedEventArgs> SetVideoOutputConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginSetAudioSourceConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndSetAudioSourceConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetAudioSourceConfigurationCompletedDelegate;

        public event System.EventHandler<SetAudioSourceConfigurationCompletedEventArgs> SetAudioSourceConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginSetAudioOutputConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndSetAudioOutputConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetAudioOutputConfigurationCompletedDelegate;

        public event System.EventHandler<SetAudioOutputConfigurationCompletedEventArgs> SetAudioOutputConfigurationCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetVideoSourceConfigurationOptionsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetVideoSourceConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoSourceConfigurationOptionsCompletedDelegate;

        public event System.EventHandler<GetVideoSourceConfigurationOptionsCompletedEventArgs> GetVideoSourceConfigurationOptionsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetVideoOutputConfigurationOptionsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetVideoOutputConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetVideoOutputConfigurationOptionsCompletedDelegate;

        public event System.EventHandler<GetVideoOutputConfigurationOptionsCompletedEventArgs> GetVideoOutputConfigurationOptionsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetAudioSourceConfigurationOptionsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetAudioSourceConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioSourceConfigurationOptionsCompletedDelegate;

        public event System.EventHandler<GetAudioSourceConfigurationOptionsCompletedEventArgs> GetAudioSourceConfigurationOptionsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetAudioOutputConfigurationOptionsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetAudioOutputConfigurationOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAudioOutputConfigurationOptionsCompletedDelegate;

        public event System.EventHandler<GetAudioOutputConfigurationOptionsCompletedEventArgs> GetAudioOutputConfigurationOptionsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginGetRelayOutputsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndGetRelayOutputsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRelayOutputsCompletedDelegate;

        public event System.EventHandler<GetRelayOutputsCompletedEventArgs> GetRelayOutputsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginSetRelayOutputSettingsDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndSetRelayOutputSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onSetRelayOutputSettingsCompletedDelegate;

        public event System.EventHandler<SetRelayOutputSettingsCompletedEventArgs> SetRelayOutputSettingsCompleted;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate onBeginSetRelayOutputStateDelegate;
        
        private System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate onEndSetRelayOutputStateDelegate;
        
        private System.Threading.SendOrPostCallback onSetRelayOutputStateCompletedDelegate;

        public event System.EventHandler<SetRelayOutputStateCompletedEventArgs> SetRelayOutputStateCompleted;

        public GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request) {
            return base.Channel.GetServiceCapabilities(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServiceCapabilities(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetServiceCapabilities(result);
        }
        
        private System.IAsyncResult OnBeginGetServiceCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetServiceCapabilitiesRequest request = ((GetServiceCapabilitiesRequest)(inValues[0]));
            return this.BeginGetServiceCapabilities(request, callback, asyncState);
        }
        
        private object[] OnEndGetServiceCapabilities(System.IAsyncResult result) {
            GetServiceCapabilitiesResponse retVal = this.EndGetServiceCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetServiceCapabilitiesCompleted(object state) {
            if ((this.GetServiceCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetServiceCapabilitiesCompleted(this, new GetServiceCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request) {
            this.GetServiceCapabilitiesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request, object userState) {
            if ((this.onBeginGetServiceCapabilitiesDelegate == null)) {
                this.onBeginGetServiceCapabilitiesDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetServiceCapabilities);
            }
            if ((this.onEndGetServiceCapabilitiesDelegate == null)) {
                this.onEndGetServiceCapabilitiesDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetServiceCapabilities);
            }
            if ((this.onGetServiceCapabilitiesCompletedDelegate == null)) {
                this.onGetServiceCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServiceCapabilitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetServiceCapabilitiesDelegate, new object[] {
                        request}, this.onEndGetServiceCapabilitiesDelegate, this.onGetServiceCapabilitiesCompletedDelegate, userState);
        }
        
        public GetRelayOutputOptionsResponse GetRelayOutputOptions(GetRelayOutputOptionsRequest request) {
            return base.Channel.GetRelayOutputOptions(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRelayOutputOptions(GetRelayOutputOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRelayOutputOptions(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetRelayOutputOptionsResponse EndGetRelayOutputOptions(System.IAsyncResult result) {
            return base.Channel.EndGetRelayOutputOptions(result);
        }
        
        private System.IAsyncResult OnBeginGetRelayOutputOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetRelayOutputOptionsRequest request = ((GetRelayOutputOptionsRequest)(inValues[0]));
            return this.BeginGetRelayOutputOptions(request, callback, asyncState);
        }
        
        private object[] OnEndGetRelayOutputOptions(System.IAsyncResult result) {
            GetRelayOutputOptionsResponse retVal = this.EndGetRelayOutputOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRelayOutputOptionsCompleted(object state) {
            if ((this.GetRelayOutputOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRelayOutputOptionsCompleted(this, new GetRelayOutputOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRelayOutputOptionsAsync(GetRelayOutputOptionsRequest request) {
            this.GetRelayOutputOptionsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetRelayOutputOptionsAsync(GetRelayOutputOptionsRequest request, object userState) {
            if ((this.onBeginGetRelayOutputOptionsDelegate == null)) {
                this.onBeginGetRelayOutputOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetRelayOutputOptions);
            }
            if ((this.onEndGetRelayOutputOptionsDelegate == null)) {
                this.onEndGetRelayOutputOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetRelayOutputOptions);
            }
            if ((this.onGetRelayOutputOptionsCompletedDelegate == null)) {
                this.onGetRelayOutputOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRelayOutputOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRelayOutputOptionsDelegate, new object[] {
                        request}, this.onEndGetRelayOutputOptionsDelegate, this.onGetRelayOutputOptionsCompletedDelegate, userState);
        }
        
        public GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request) {
            return base.Channel.GetAudioSources(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSources(GetAudioSourcesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSources(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourcesResponse EndGetAudioSources(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSources(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioSources(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourcesRequest request = ((GetAudioSourcesRequest)(inValues[0]));
            return this.BeginGetAudioSources(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioSources(System.IAsyncResult result) {
            GetAudioSourcesResponse retVal = this.EndGetAudioSources(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioSourcesCompleted(object state) {
            if ((this.GetAudioSourcesCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourcesCompleted(this, new GetAudioSourcesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioSourcesAsync(GetAudioSourcesRequest request) {
            this.GetAudioSourcesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioSourcesAsync(GetAudioSourcesRequest request, object userState) {
            if ((this.onBeginGetAudioSourcesDelegate == null)) {
                this.onBeginGetAudioSourcesDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetAudioSources);
            }
            if ((this.onEndGetAudioSourcesDelegate == null)) {
                this.onEndGetAudioSourcesDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetAudioSources);
            }
            if ((this.onGetAudioSourcesCompletedDelegate == null)) {
                this.onGetAudioSourcesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourcesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioSourcesDelegate, new object[] {
                        request}, this.onEndGetAudioSourcesDelegate, this.onGetAudioSourcesCompletedDelegate, userState);
        }
        
        public GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request) {
            return base.Channel.GetAudioOutputs(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputs(GetAudioOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputs(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioOutputsResponse EndGetAudioOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputs(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioOutputs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioOutputsRequest request = ((GetAudioOutputsRequest)(inValues[0]));
            return this.BeginGetAudioOutputs(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioOutputs(System.IAsyncResult result) {
            GetAudioOutputsResponse retVal = this.EndGetAudioOutputs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioOutputsCompleted(object state) {
            if ((this.GetAudioOutputsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputsCompleted(this, new GetAudioOutputsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioOutputsAsync(GetAudioOutputsRequest request) {
            this.GetAudioOutputsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioOutputsAsync(GetAudioOutputsRequest request, object userState) {
            if ((this.onBeginGetAudioOutputsDelegate == null)) {
                this.onBeginGetAudioOutputsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetAudioOutputs);
            }
            if ((this.onEndGetAudioOutputsDelegate == null)) {
                this.onEndGetAudioOutputsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetAudioOutputs);
            }
            if ((this.onGetAudioOutputsCompletedDelegate == null)) {
                this.onGetAudioOutputsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioOutputsDelegate, new object[] {
                        request}, this.onEndGetAudioOutputsDelegate, this.onGetAudioOutputsCompletedDelegate, userState);
        }
        
        public GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request) {
            return base.Channel.GetVideoSources(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSources(GetVideoSourcesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSources(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourcesResponse EndGetVideoSources(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSources(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoSources(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoSourcesRequest request = ((GetVideoSourcesRequest)(inValues[0]));
            return this.BeginGetVideoSources(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoSources(System.IAsyncResult result) {
            GetVideoSourcesResponse retVal = this.EndGetVideoSources(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoSourcesCompleted(object state) {
            if ((this.GetVideoSourcesCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoSourcesCompleted(this, new GetVideoSourcesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoSourcesAsync(GetVideoSourcesRequest request) {
            this.GetVideoSourcesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoSourcesAsync(GetVideoSourcesRequest request, object userState) {
            if ((this.onBeginGetVideoSourcesDelegate == null)) {
                this.onBeginGetVideoSourcesDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetVideoSources);
            }
            if ((this.onEndGetVideoSourcesDelegate == null)) {
                this.onEndGetVideoSourcesDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetVideoSources);
            }
            if ((this.onGetVideoSourcesCompletedDelegate == null)) {
                this.onGetVideoSourcesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourcesCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoSourcesDelegate, new object[] {
                        request}, this.onEndGetVideoSourcesDelegate, this.onGetVideoSourcesCompletedDelegate, userState);
        }
        
        public GetVideoOutputsResponse GetVideoOutputs(GetVideoOutputsRequest request) {
            return base.Channel.GetVideoOutputs(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoOutputs(GetVideoOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoOutputs(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoOutputsResponse EndGetVideoOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetVideoOutputs(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoOutputs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoOutputsRequest request = ((GetVideoOutputsRequest)(inValues[0]));
            return this.BeginGetVideoOutputs(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoOutputs(System.IAsyncResult result) {
            GetVideoOutputsResponse retVal = this.EndGetVideoOutputs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoOutputsCompleted(object state) {
            if ((this.GetVideoOutputsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoOutputsCompleted(this, new GetVideoOutputsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoOutputsAsync(GetVideoOutputsRequest request) {
            this.GetVideoOutputsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoOutputsAsync(GetVideoOutputsRequest request, object userState) {
            if ((this.onBeginGetVideoOutputsDelegate == null)) {
                this.onBeginGetVideoOutputsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetVideoOutputs);
            }
            if ((this.onEndGetVideoOutputsDelegate == null)) {
                this.onEndGetVideoOutputsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetVideoOutputs);
            }
            if ((this.onGetVideoOutputsCompletedDelegate == null)) {
                this.onGetVideoOutputsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoOutputsCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoOutputsDelegate, new object[] {
                        request}, this.onEndGetVideoOutputsDelegate, this.onGetVideoOutputsCompletedDelegate, userState);
        }
        
        public GetVideoSourceConfigurationResponse GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request) {
            return base.Channel.GetVideoSourceConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourceConfigurationResponse EndGetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoSourceConfigurationRequest request = ((GetVideoSourceConfigurationRequest)(inValues[0]));
            return this.BeginGetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoSourceConfiguration(System.IAsyncResult result) {
            GetVideoSourceConfigurationResponse retVal = this.EndGetVideoSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoSourceConfigurationCompleted(object state) {
            if ((this.GetVideoSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoSourceConfigurationCompleted(this, new GetVideoSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoSourceConfigurationAsync(GetVideoSourceConfigurationRequest request) {
            this.GetVideoSourceConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoSourceConfigurationAsync(GetVideoSourceConfigurationRequest request, object userState) {
            if ((this.onBeginGetVideoSourceConfigurationDelegate == null)) {
                this.onBeginGetVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetVideoSourceConfiguration);
            }
            if ((this.onEndGetVideoSourceConfigurationDelegate == null)) {
                this.onEndGetVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetVideoSourceConfiguration);
            }
            if ((this.onGetVideoSourceConfigurationCompletedDelegate == null)) {
                this.onGetVideoSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourceConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoSourceConfigurationDelegate, new object[] {
                        request}, this.onEndGetVideoSourceConfigurationDelegate, this.onGetVideoSourceConfigurationCompletedDelegate, userState);
        }
        
        public GetVideoOutputConfigurationResponse GetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request) {
            return base.Channel.GetVideoOutputConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoOutputConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoOutputConfigurationResponse EndGetVideoOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoOutputConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoOutputConfigurationRequest request = ((GetVideoOutputConfigurationRequest)(inValues[0]));
            return this.BeginGetVideoOutputConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoOutputConfiguration(System.IAsyncResult result) {
            GetVideoOutputConfigurationResponse retVal = this.EndGetVideoOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoOutputConfigurationCompleted(object state) {
            if ((this.GetVideoOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoOutputConfigurationCompleted(this, new GetVideoOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoOutputConfigurationAsync(GetVideoOutputConfigurationRequest request) {
            this.GetVideoOutputConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoOutputConfigurationAsync(GetVideoOutputConfigurationRequest request, object userState) {
            if ((this.onBeginGetVideoOutputConfigurationDelegate == null)) {
                this.onBeginGetVideoOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetVideoOutputConfiguration);
            }
            if ((this.onEndGetVideoOutputConfigurationDelegate == null)) {
                this.onEndGetVideoOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetVideoOutputConfiguration);
            }
            if ((this.onGetVideoOutputConfigurationCompletedDelegate == null)) {
                this.onGetVideoOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoOutputConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoOutputConfigurationDelegate, new object[] {
                        request}, this.onEndGetVideoOutputConfigurationDelegate, this.onGetVideoOutputConfigurationCompletedDelegate, userState);
        }
        
        public GetAudioSourceConfigurationResponse GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request) {
            return base.Channel.GetAudioSourceConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourceConfigurationResponse EndGetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourceConfigurationRequest request = ((GetAudioSourceConfigurationRequest)(inValues[0]));
            return this.BeginGetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioSourceConfiguration(System.IAsyncResult result) {
            GetAudioSourceConfigurationResponse retVal = this.EndGetAudioSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioSourceConfigurationCompleted(object state) {
            if ((this.GetAudioSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourceConfigurationCompleted(this, new GetAudioSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioSourceConfigurationAsync(GetAudioSourceConfigurationRequest request) {
            this.GetAudioSourceConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioSourceConfigurationAsync(GetAudioSourceConfigurationRequest request, object userState) {
            if ((this.onBeginGetAudioSourceConfigurationDelegate == null)) {
                this.onBeginGetAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetAudioSourceConfiguration);
            }
            if ((this.onEndGetAudioSourceConfigurationDelegate == null)) {
                this.onEndGetAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetAudioSourceConfiguration);
            }
            if ((this.onGetAudioSourceConfigurationCompletedDelegate == null)) {
                this.onGetAudioSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourceConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioSourceConfigurationDelegate, new object[] {
                        request}, this.onEndGetAudioSourceConfigurationDelegate, this.onGetAudioSourceConfigurationCompletedDelegate, userState);
        }
        
        public GetAudioOutputConfigurationResponse GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request) {
            return base.Channel.GetAudioOutputConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioOutputConfigurationResponse EndGetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioOutputConfigurationRequest request = ((GetAudioOutputConfigurationRequest)(inValues[0]));
            return this.BeginGetAudioOutputConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioOutputConfiguration(System.IAsyncResult result) {
            GetAudioOutputConfigurationResponse retVal = this.EndGetAudioOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioOutputConfigurationCompleted(object state) {
            if ((this.GetAudioOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputConfigurationCompleted(this, new GetAudioOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioOutputConfigurationAsync(GetAudioOutputConfigurationRequest request) {
            this.GetAudioOutputConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioOutputConfigurationAsync(GetAudioOutputConfigurationRequest request, object userState) {
            if ((this.onBeginGetAudioOutputConfigurationDelegate == null)) {
                this.onBeginGetAudioOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetAudioOutputConfiguration);
            }
            if ((this.onEndGetAudioOutputConfigurationDelegate == null)) {
                this.onEndGetAudioOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetAudioOutputConfiguration);
            }
            if ((this.onGetAudioOutputConfigurationCompletedDelegate == null)) {
                this.onGetAudioOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioOutputConfigurationDelegate, new object[] {
                        request}, this.onEndGetAudioOutputConfigurationDelegate, this.onGetAudioOutputConfigurationCompletedDelegate, userState);
        }
        
        public SetVideoSourceConfigurationResponse SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request) {
            return base.Channel.SetVideoSourceConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetVideoSourceConfigurationResponse EndSetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoSourceConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginSetVideoSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetVideoSourceConfigurationRequest request = ((SetVideoSourceConfigurationRequest)(inValues[0]));
            return this.BeginSetVideoSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndSetVideoSourceConfiguration(System.IAsyncResult result) {
            SetVideoSourceConfigurationResponse retVal = this.EndSetVideoSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetVideoSourceConfigurationCompleted(object state) {
            if ((this.SetVideoSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.SetVideoSourceConfigurationCompleted(this, new SetVideoSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetVideoSourceConfigurationAsync(SetVideoSourceConfigurationRequest request) {
            this.SetVideoSourceConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void SetVideoSourceConfigurationAsync(SetVideoSourceConfigurationRequest request, object userState) {
            if ((this.onBeginSetVideoSourceConfigurationDelegate == null)) {
                this.onBeginSetVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginSetVideoSourceConfiguration);
            }
            if ((this.onEndSetVideoSourceConfigurationDelegate == null)) {
                this.onEndSetVideoSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndSetVideoSourceConfiguration);
            }
            if ((this.onSetVideoSourceConfigurationCompletedDelegate == null)) {
                this.onSetVideoSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetVideoSourceConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginSetVideoSourceConfigurationDelegate, new object[] {
                        request}, this.onEndSetVideoSourceConfigurationDelegate, this.onSetVideoSourceConfigurationCompletedDelegate, userState);
        }
        
        public SetVideoOutputConfigurationResponse SetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request) {
            return base.Channel.SetVideoOutputConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoOutputConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetVideoOutputConfigurationResponse EndSetVideoOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoOutputConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginSetVideoOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetVideoOutputConfigurationRequest request = ((SetVideoOutputConfigurationRequest)(inValues[0]));
            return this.BeginSetVideoOutputConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndSetVideoOutputConfiguration(System.IAsyncResult result) {
            SetVideoOutputConfigurationResponse retVal = this.EndSetVideoOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetVideoOutputConfigurationCompleted(object state) {
            if ((this.SetVideoOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.SetVideoOutputConfigurationCompleted(this, new SetVideoOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetVideoOutputConfigurationAsync(SetVideoOutputConfigurationRequest request) {
            this.SetVideoOutputConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void SetVideoOutputConfigurationAsync(SetVideoOutputConfigurationRequest request, object userState) {
            if ((this.onBeginSetVideoOutputConfigurationDelegate == null)) {
                this.onBeginSetVideoOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginSetVideoOutputConfiguration);
            }
            if ((this.onEndSetVideoOutputConfigurationDelegate == null)) {
                this.onEndSetVideoOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndSetVideoOutputConfiguration);
            }
            if ((this.onSetVideoOutputConfigurationCompletedDelegate == null)) {
                this.onSetVideoOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetVideoOutputConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginSetVideoOutputConfigurationDelegate, new object[] {
                        request}, this.onEndSetVideoOutputConfigurationDelegate, this.onSetVideoOutputConfigurationCompletedDelegate, userState);
        }
        
        public SetAudioSourceConfigurationResponse SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request) {
            return base.Channel.SetAudioSourceConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAudioSourceConfigurationResponse EndSetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioSourceConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginSetAudioSourceConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetAudioSourceConfigurationRequest request = ((SetAudioSourceConfigurationRequest)(inValues[0]));
            return this.BeginSetAudioSourceConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndSetAudioSourceConfiguration(System.IAsyncResult result) {
            SetAudioSourceConfigurationResponse retVal = this.EndSetAudioSourceConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetAudioSourceConfigurationCompleted(object state) {
            if ((this.SetAudioSourceConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAudioSourceConfigurationCompleted(this, new SetAudioSourceConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetAudioSourceConfigurationAsync(SetAudioSourceConfigurationRequest request) {
            this.SetAudioSourceConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void SetAudioSourceConfigurationAsync(SetAudioSourceConfigurationRequest request, object userState) {
            if ((this.onBeginSetAudioSourceConfigurationDelegate == null)) {
                this.onBeginSetAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginSetAudioSourceConfiguration);
            }
            if ((this.onEndSetAudioSourceConfigurationDelegate == null)) {
                this.onEndSetAudioSourceConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndSetAudioSourceConfiguration);
            }
            if ((this.onSetAudioSourceConfigurationCompletedDelegate == null)) {
                this.onSetAudioSourceConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAudioSourceConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginSetAudioSourceConfigurationDelegate, new object[] {
                        request}, this.onEndSetAudioSourceConfigurationDelegate, this.onSetAudioSourceConfigurationCompletedDelegate, userState);
        }
        
        public SetAudioOutputConfigurationResponse SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request) {
            return base.Channel.SetAudioOutputConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioOutputConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetAudioOutputConfigurationResponse EndSetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioOutputConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginSetAudioOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetAudioOutputConfigurationRequest request = ((SetAudioOutputConfigurationRequest)(inValues[0]));
            return this.BeginSetAudioOutputConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndSetAudioOutputConfiguration(System.IAsyncResult result) {
            SetAudioOutputConfigurationResponse retVal = this.EndSetAudioOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetAudioOutputConfigurationCompleted(object state) {
            if ((this.SetAudioOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.SetAudioOutputConfigurationCompleted(this, new SetAudioOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetAudioOutputConfigurationAsync(SetAudioOutputConfigurationRequest request) {
            this.SetAudioOutputConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void SetAudioOutputConfigurationAsync(SetAudioOutputConfigurationRequest request, object userState) {
            if ((this.onBeginSetAudioOutputConfigurationDelegate == null)) {
                this.onBeginSetAudioOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginSetAudioOutputConfiguration);
            }
            if ((this.onEndSetAudioOutputConfigurationDelegate == null)) {
                this.onEndSetAudioOutputConfigurationDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndSetAudioOutputConfiguration);
            }
            if ((this.onSetAudioOutputConfigurationCompletedDelegate == null)) {
                this.onSetAudioOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetAudioOutputConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginSetAudioOutputConfigurationDelegate, new object[] {
                        request}, this.onEndSetAudioOutputConfigurationDelegate, this.onSetAudioOutputConfigurationCompletedDelegate, userState);
        }
        
        public GetVideoSourceConfigurationOptionsResponse GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request) {
            return base.Channel.GetVideoSourceConfigurationOptions(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfigurationOptions(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourceConfigurationOptionsResponse EndGetVideoSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfigurationOptions(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoSourceConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoSourceConfigurationOptionsRequest request = ((GetVideoSourceConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetVideoSourceConfigurationOptions(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoSourceConfigurationOptions(System.IAsyncResult result) {
            GetVideoSourceConfigurationOptionsResponse retVal = this.EndGetVideoSourceConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoSourceConfigurationOptionsCompleted(object state) {
            if ((this.GetVideoSourceConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoSourceConfigurationOptionsCompleted(this, new GetVideoSourceConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoSourceConfigurationOptionsAsync(GetVideoSourceConfigurationOptionsRequest request) {
            this.GetVideoSourceConfigurationOptionsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoSourceConfigurationOptionsAsync(GetVideoSourceConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetVideoSourceConfigurationOptionsDelegate == null)) {
                this.onBeginGetVideoSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetVideoSourceConfigurationOptions);
            }
            if ((this.onEndGetVideoSourceConfigurationOptionsDelegate == null)) {
                this.onEndGetVideoSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetVideoSourceConfigurationOptions);
            }
            if ((this.onGetVideoSourceConfigurationOptionsCompletedDelegate == null)) {
                this.onGetVideoSourceConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourceConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoSourceConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetVideoSourceConfigurationOptionsDelegate, this.onGetVideoSourceConfigurationOptionsCompletedDelegate, userState);
        }
        
        public GetVideoOutputConfigurationOptionsResponse GetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request) {
            return base.Channel.GetVideoOutputConfigurationOptions(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoOutputConfigurationOptions(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoOutputConfigurationOptionsResponse EndGetVideoOutputConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoOutputConfigurationOptions(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoOutputConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoOutputConfigurationOptionsRequest request = ((GetVideoOutputConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetVideoOutputConfigurationOptions(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoOutputConfigurationOptions(System.IAsyncResult result) {
            GetVideoOutputConfigurationOptionsResponse retVal = this.EndGetVideoOutputConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoOutputConfigurationOptionsCompleted(object state) {
            if ((this.GetVideoOutputConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoOutputConfigurationOptionsCompleted(this, new GetVideoOutputConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoOutputConfigurationOptionsAsync(GetVideoOutputConfigurationOptionsRequest request) {
            this.GetVideoOutputConfigurationOptionsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoOutputConfigurationOptionsAsync(GetVideoOutputConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetVideoOutputConfigurationOptionsDelegate == null)) {
                this.onBeginGetVideoOutputConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetVideoOutputConfigurationOptions);
            }
            if ((this.onEndGetVideoOutputConfigurationOptionsDelegate == null)) {
                this.onEndGetVideoOutputConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetVideoOutputConfigurationOptions);
            }
            if ((this.onGetVideoOutputConfigurationOptionsCompletedDelegate == null)) {
                this.onGetVideoOutputConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoOutputConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoOutputConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetVideoOutputConfigurationOptionsDelegate, this.onGetVideoOutputConfigurationOptionsCompletedDelegate, userState);
        }
        
        public GetAudioSourceConfigurationOptionsResponse GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request) {
            return base.Channel.GetAudioSourceConfigurationOptions(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfigurationOptions(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourceConfigurationOptionsResponse EndGetAudioSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfigurationOptions(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioSourceConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourceConfigurationOptionsRequest request = ((GetAudioSourceConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetAudioSourceConfigurationOptions(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioSourceConfigurationOptions(System.IAsyncResult result) {
            GetAudioSourceConfigurationOptionsResponse retVal = this.EndGetAudioSourceConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioSourceConfigurationOptionsCompleted(object state) {
            if ((this.GetAudioSourceConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourceConfigurationOptionsCompleted(this, new GetAudioSourceConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioSourceConfigurationOptionsAsync(GetAudioSourceConfigurationOptionsRequest request) {
            this.GetAudioSourceConfigurationOptionsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioSourceConfigurationOptionsAsync(GetAudioSourceConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetAudioSourceConfigurationOptionsDelegate == null)) {
                this.onBeginGetAudioSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetAudioSourceConfigurationOptions);
            }
            if ((this.onEndGetAudioSourceConfigurationOptionsDelegate == null)) {
                this.onEndGetAudioSourceConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetAudioSourceConfigurationOptions);
            }
            if ((this.onGetAudioSourceConfigurationOptionsCompletedDelegate == null)) {
                this.onGetAudioSourceConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourceConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioSourceConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetAudioSourceConfigurationOptionsDelegate, this.onGetAudioSourceConfigurationOptionsCompletedDelegate, userState);
        }
        
        public GetAudioOutputConfigurationOptionsResponse GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request) {
            return base.Channel.GetAudioOutputConfigurationOptions(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfigurationOptions(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioOutputConfigurationOptionsResponse EndGetAudioOutputConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfigurationOptions(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioOutputConfigurationOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioOutputConfigurationOptionsRequest request = ((GetAudioOutputConfigurationOptionsRequest)(inValues[0]));
            return this.BeginGetAudioOutputConfigurationOptions(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioOutputConfigurationOptions(System.IAsyncResult result) {
            GetAudioOutputConfigurationOptionsResponse retVal = this.EndGetAudioOutputConfigurationOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioOutputConfigurationOptionsCompleted(object state) {
            if ((this.GetAudioOutputConfigurationOptionsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputConfigurationOptionsCompleted(this, new GetAudioOutputConfigurationOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioOutputConfigurationOptionsAsync(GetAudioOutputConfigurationOptionsRequest request) {
            this.GetAudioOutputConfigurationOptionsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioOutputConfigurationOptionsAsync(GetAudioOutputConfigurationOptionsRequest request, object userState) {
            if ((this.onBeginGetAudioOutputConfigurationOptionsDelegate == null)) {
                this.onBeginGetAudioOutputConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetAudioOutputConfigurationOptions);
            }
            if ((this.onEndGetAudioOutputConfigurationOptionsDelegate == null)) {
                this.onEndGetAudioOutputConfigurationOptionsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetAudioOutputConfigurationOptions);
            }
            if ((this.onGetAudioOutputConfigurationOptionsCompletedDelegate == null)) {
                this.onGetAudioOutputConfigurationOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputConfigurationOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioOutputConfigurationOptionsDelegate, new object[] {
                        request}, this.onEndGetAudioOutputConfigurationOptionsDelegate, this.onGetAudioOutputConfigurationOptionsCompletedDelegate, userState);
        }
        
        public GetRelayOutputsResponse GetRelayOutputs(GetRelayOutputsRequest request) {
            return base.Channel.GetRelayOutputs(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRelayOutputs(GetRelayOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRelayOutputs(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetRelayOutputsResponse EndGetRelayOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetRelayOutputs(result);
        }
        
        private System.IAsyncResult OnBeginGetRelayOutputs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetRelayOutputsRequest request = ((GetRelayOutputsRequest)(inValues[0]));
            return this.BeginGetRelayOutputs(request, callback, asyncState);
        }
        
        private object[] OnEndGetRelayOutputs(System.IAsyncResult result) {
            GetRelayOutputsResponse retVal = this.EndGetRelayOutputs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRelayOutputsCompleted(object state) {
            if ((this.GetRelayOutputsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRelayOutputsCompleted(this, new GetRelayOutputsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRelayOutputsAsync(GetRelayOutputsRequest request) {
            this.GetRelayOutputsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetRelayOutputsAsync(GetRelayOutputsRequest request, object userState) {
            if ((this.onBeginGetRelayOutputsDelegate == null)) {
                this.onBeginGetRelayOutputsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginGetRelayOutputs);
            }
            if ((this.onEndGetRelayOutputsDelegate == null)) {
                this.onEndGetRelayOutputsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndGetRelayOutputs);
            }
            if ((this.onGetRelayOutputsCompletedDelegate == null)) {
                this.onGetRelayOutputsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRelayOutputsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRelayOutputsDelegate, new object[] {
                        request}, this.onEndGetRelayOutputsDelegate, this.onGetRelayOutputsCompletedDelegate, userState);
        }
        
        public SetRelayOutputSettingsResponse SetRelayOutputSettings(SetRelayOutputSettingsRequest request) {
            return base.Channel.SetRelayOutputSettings(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetRelayOutputSettings(SetRelayOutputSettingsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRelayOutputSettings(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetRelayOutputSettingsResponse EndSetRelayOutputSettings(System.IAsyncResult result) {
            return base.Channel.EndSetRelayOutputSettings(result);
        }
        
        private System.IAsyncResult OnBeginSetRelayOutputSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetRelayOutputSettingsRequest request = ((SetRelayOutputSettingsRequest)(inValues[0]));
            return this.BeginSetRelayOutputSettings(request, callback, asyncState);
        }
        
        private object[] OnEndSetRelayOutputSettings(System.IAsyncResult result) {
            SetRelayOutputSettingsResponse retVal = this.EndSetRelayOutputSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetRelayOutputSettingsCompleted(object state) {
            if ((this.SetRelayOutputSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.SetRelayOutputSettingsCompleted(this, new SetRelayOutputSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetRelayOutputSettingsAsync(SetRelayOutputSettingsRequest request) {
            this.SetRelayOutputSettingsAsync(request, null);
        }
        
        /// <remarks/>
        public void SetRelayOutputSettingsAsync(SetRelayOutputSettingsRequest request, object userState) {
            if ((this.onBeginSetRelayOutputSettingsDelegate == null)) {
                this.onBeginSetRelayOutputSettingsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginSetRelayOutputSettings);
            }
            if ((this.onEndSetRelayOutputSettingsDelegate == null)) {
                this.onEndSetRelayOutputSettingsDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndSetRelayOutputSettings);
            }
            if ((this.onSetRelayOutputSettingsCompletedDelegate == null)) {
                this.onSetRelayOutputSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRelayOutputSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginSetRelayOutputSettingsDelegate, new object[] {
                        request}, this.onEndSetRelayOutputSettingsDelegate, this.onSetRelayOutputSettingsCompletedDelegate, userState);
        }
        
        public SetRelayOutputStateResponse SetRelayOutputState(SetRelayOutputStateRequest request) {
            return base.Channel.SetRelayOutputState(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetRelayOutputState(SetRelayOutputStateRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRelayOutputState(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetRelayOutputStateResponse EndSetRelayOutputState(System.IAsyncResult result) {
            return base.Channel.EndSetRelayOutputState(result);
        }
        
        private System.IAsyncResult OnBeginSetRelayOutputState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SetRelayOutputStateRequest request = ((SetRelayOutputStateRequest)(inValues[0]));
            return this.BeginSetRelayOutputState(request, callback, asyncState);
        }
        
        private object[] OnEndSetRelayOutputState(System.IAsyncResult result) {
            SetRelayOutputStateResponse retVal = this.EndSetRelayOutputState(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetRelayOutputStateCompleted(object state) {
            if ((this.SetRelayOutputStateCompleted != null)) {
                System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DeviceIOPort>.InvokeAsyncCompletedEventArgs)(state));
                this.SetRelayOutputStateCompleted(this, new SetRelayOutputStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetRelayOutputStateAsync(SetRelayOutputStateRequest request) {
            this.SetRelayOutputStateAsync(request, null);
        }
        
        /// <remarks/>
        public void SetRelayOutputStateAsync(SetRelayOutputStateRequest request, object userState) {
            if ((this.onBeginSetRelayOutputStateDelegate == null)) {
                this.onBeginSetRelayOutputStateDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.BeginOperationDelegate(this.OnBeginSetRelayOutputState);
            }
            if ((this.onEndSetRelayOutputStateDelegate == null)) {
                this.onEndSetRelayOutputStateDelegate = new System.ServiceModel.ClientBase<DeviceIOPort>.EndOperationDelegate(this.OnEndSetRelayOutputState);
            }
            if ((this.onSetRelayOutputStateCompletedDelegate == null)) {
                this.onSetRelayOutputStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRelayOutputStateCompleted);
            }
            base.InvokeAsync(this.onBeginSetRelayOutputStateDelegate, new object[] {
                        request}, this.onEndSetRelayOutputStateDelegate, this.onSetRelayOutputStateCompletedDelegate, userState);
        }
    }
}
