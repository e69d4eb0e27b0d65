namespace onvif10_media {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {
        
        private void OnAddMetadataConfigurationCompleted(object state) {
            if ((this.AddMetadataConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.AddMetadataConfigurationCompleted(this, new AddMetadataConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddMetadataConfigurationAsync(AddMetadataConfigurationRequest request) {
            this.AddMetadataConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void AddMetadataConfigurationAsync(AddMetadataConfigurationRequest request, object userState) {
            if ((this.onBeginAddMetadataConfigurationDelegate == null)) {
                this.onBeginAddMetadataConfigurationDelegate = new BeginOperationDelegate(this.OnBeginAddMetadataConfiguration);
            }
            if ((this.onEndAddMetadataConfigurationDelegate == null)) {
                this.onEndAddMetadataConfigurationDelegate = new EndOperationDelegate(this.OnEndAddMetadataConfiguration);
            }
            if ((this.onAddMetadataConfigurationCompletedDelegate == null)) {
                this.onAddMetadataConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddMetadataConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginAddMetadataConfigurationDelegate, new object[] {
                        request}, this.onEndAddMetadataConfigurationDelegate, this.onAddMetadataConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public RemoveMetadataConfigurationResponse RemoveMetadataConfiguration(RemoveMetadataConfigurationRequest request) {
            return base.Channel.RemoveMetadataConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveMetadataConfiguration(RemoveMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveMetadataConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveMetadataConfigurationResponse EndRemoveMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveMetadataConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginRemoveMetadataConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoveMetadataConfigurationRequest request = ((RemoveMetadataConfigurationRequest)(inValues[0]));
            return this.BeginRemoveMetadataConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndRemoveMetadataConfiguration(System.IAsyncResult result) {
            RemoveMetadataConfigurationResponse retVal = this.EndRemoveMetadataConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveMetadataConfigurationCompleted(object state) {
            if ((this.RemoveMetadataConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveMetadataConfigurationCompleted(this, new RemoveMetadataConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveMetadataConfigurationAsync(RemoveMetadataConfigurationRequest request) {
            this.RemoveMetadataConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void RemoveMetadataConfigurationAsync(RemoveMetadataConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveMetadataConfigurationDelegate == null)) {
                this.onBeginRemoveMetadataConfigurationDelegate = new BeginOperationDelegate(this.OnBeginRemoveMetadataConfiguration);
            }
            if ((this.onEndRemoveMetadataConfigurationDelegate == null)) {
                this.onEndRemoveMetadataConfigurationDelegate = new EndOperationDelegate(this.OnEndRemoveMetadataConfiguration);
            }
            if ((this.onRemoveMetadataConfigurationCompletedDelegate == null)) {
                this.onRemoveMetadataConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveMetadataConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveMetadataConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveMetadataConfigurationDelegate, this.onRemoveMetadataConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public AddAudioOutputConfigurationResponse AddAudioOutputConfiguration(AddAudioOutputConfigurationRequest request) {
            return base.Channel.AddAudioOutputConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddAudioOutputConfiguration(AddAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioOutputConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddAudioOutputConfigurationResponse EndAddAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioOutputConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginAddAudioOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddAudioOutputConfigurationRequest request = ((AddAudioOutputConfigurationRequest)(inValues[0]));
            return this.BeginAddAudioOutputConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndAddAudioOutputConfiguration(System.IAsyncResult result) {
            AddAudioOutputConfigurationResponse retVal = this.EndAddAudioOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddAudioOutputConfigurationCompleted(object state) {
            if ((this.AddAudioOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAudioOutputConfigurationCompleted(this, new AddAudioOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddAudioOutputConfigurationAsync(AddAudioOutputConfigurationRequest request) {
            this.AddAudioOutputConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void AddAudioOutputConfigurationAsync(AddAudioOutputConfigurationRequest request, object userState) {
            if ((this.onBeginAddAudioOutputConfigurationDelegate == null)) {
                this.onBeginAddAudioOutputConfigurationDelegate = new BeginOperationDelegate(this.OnBeginAddAudioOutputConfiguration);
            }
            if ((this.onEndAddAudioOutputConfigurationDelegate == null)) {
                this.onEndAddAudioOutputConfigurationDelegate = new EndOperationDelegate(this.OnEndAddAudioOutputConfiguration);
            }
            if ((this.onAddAudioOutputConfigurationCompletedDelegate == null)) {
                this.onAddAudioOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAudioOutputConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginAddAudioOutputConfigurationDelegate, new object[] {
                        request}, this.onEndAddAudioOutputConfigurationDelegate, this.onAddAudioOutputConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public RemoveAudioOutputConfigurationResponse RemoveAudioOutputConfiguration(RemoveAudioOutputConfigurationRequest request) {
            return base.Channel.RemoveAudioOutputConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveAudioOutputConfiguration(RemoveAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioOutputConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveAudioOutputConfigurationResponse EndRemoveAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioOutputConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginRemoveAudioOutputConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoveAudioOutputConfigurationRequest request = ((RemoveAudioOutputConfigurationRequest)(inValues[0]));
            return this.BeginRemoveAudioOutputConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndRemoveAudioOutputConfiguration(System.IAsyncResult result) {
            RemoveAudioOutputConfigurationResponse retVal = this.EndRemoveAudioOutputConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveAudioOutputConfigurationCompleted(object state) {
            if ((this.RemoveAudioOutputConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveAudioOutputConfigurationCompleted(this, new RemoveAudioOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveAudioOutputConfigurationAsync(RemoveAudioOutputConfigurationRequest request) {
            this.RemoveAudioOutputConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void RemoveAudioOutputConfigurationAsync(RemoveAudioOutputConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveAudioOutputConfigurationDelegate == null)) {
                this.onBeginRemoveAudioOutputConfigurationDelegate = new BeginOperationDelegate(this.OnBeginRemoveAudioOutputConfiguration);
            }
            if ((this.onEndRemoveAudioOutputConfigurationDelegate == null)) {
                this.onEndRemoveAudioOutputConfigurationDelegate = new EndOperationDelegate(this.OnEndRemoveAudioOutputConfiguration);
            }
            if ((this.onRemoveAudioOutputConfigurationCompletedDelegate == null)) {
                this.onRemoveAudioOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveAudioOutputConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveAudioOutputConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveAudioOutputConfigurationDelegate, this.onRemoveAudioOutputConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public AddAudioDecoderConfigurationResponse AddAudioDecoderConfiguration(AddAudioDecoderConfigurationRequest request) {
            return base.Channel.AddAudioDecoderConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddAudioDecoderConfiguration(AddAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AddAudioDecoderConfigurationResponse EndAddAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioDecoderConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginAddAudioDecoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AddAudioDecoderConfigurationRequest request = ((AddAudioDecoderConfigurationRequest)(inValues[0]));
            return this.BeginAddAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndAddAudioDecoderConfiguration(System.IAsyncResult result) {
            AddAudioDecoderConfigurationResponse retVal = this.EndAddAudioDecoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddAudioDecoderConfigurationCompleted(object state) {
            if ((this.AddAudioDecoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAudioDecoderConfigurationCompleted(this, new AddAudioDecoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddAudioDecoderConfigurationAsync(AddAudioDecoderConfigurationRequest request) {
            this.AddAudioDecoderConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void AddAudioDecoderConfigurationAsync(AddAudioDecoderConfigurationRequest request, object userState) {
            if ((this.onBeginAddAudioDecoderConfigurationDelegate == null)) {
                this.onBeginAddAudioDecoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginAddAudioDecoderConfiguration);
            }
            if ((this.onEndAddAudioDecoderConfigurationDelegate == null)) {
                this.onEndAddAudioDecoderConfigurationDelegate = new EndOperationDelegate(this.OnEndAddAudioDecoderConfiguration);
            }
            if ((this.onAddAudioDecoderConfigurationCompletedDelegate == null)) {
                this.onAddAudioDecoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAudioDecoderConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginAddAudioDecoderConfigurationDelegate, new object[] {
                        request}, this.onEndAddAudioDecoderConfigurationDelegate, this.onAddAudioDecoderConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public RemoveAudioDecoderConfigurationResponse RemoveAudioDecoderConfiguration(RemoveAudioDecoderConfigurationRequest request) {
            return base.Channel.RemoveAudioDecoderConfiguration(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveAudioDecoderConfiguration(RemoveAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RemoveAudioDecoderConfigurationResponse EndRemoveAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioDecoderConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginRemoveAudioDecoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoveAudioDecoderConfigurationRequest request = ((RemoveAudioDecoderConfigurationRequest)(inValues[0]));
            return this.BeginRemoveAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndRemoveAudioDecoderConfiguration(System.IAsyncResult result) {
            RemoveAudioDecoderConfigurationResponse retVal = this.EndRemoveAudioDecoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveAudioDecoderConfigurationCompleted(object state) {
            if ((this.RemoveAudioDecoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveAudioDecoderConfigurationCompleted(this, new RemoveAudioDecoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveAudioDecoderConfigurationAsync(RemoveAudioDecoderConfigurationRequest request) {
            this.RemoveAudioDecoderConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void RemoveAudioDecoderConfigurationAsync(RemoveAudioDecoderConfigurationRequest request, object userState) {
            if ((this.onBeginRemoveAudioDecoderConfigurationDelegate == null)) {
                this.onBeginRemoveAudioDecoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginRemoveAudioDecoderConfiguration);
            }
            if ((this.onEndRemoveAudioDecoderConfigurationDelegate == null)) {
                this.onEndRemoveAudioDecoderConfigurationDelegate = new EndOperationDelegate(this.OnEndRemoveAudioDecoderConfiguration);
            }
            if ((this.onRemoveAudioDecoderConfigurationCompletedDelegate == null)) {
                this.onRemoveAudioDecoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveAudioDecoderConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveAudioDecoderConfigurationDelegate, new object[] {
                        request}, this.onEndRemoveAudioDecoderConfigurationDelegate, this.onRemoveAudioDecoderConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public DeleteProfileResponse DeleteProfile(DeleteProfileRequest request) {
            return base.Channel.DeleteProfile(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteProfile(DeleteProfileRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteProfile(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteProfileResponse EndDeleteProfile(System.IAsyncResult result) {
            return base.Channel.EndDeleteProfile(result);
        }
        
        private System.IAsyncResult OnBeginDeleteProfile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DeleteProfileRequest request = ((DeleteProfileRequest)(inValues[0]));
            return this.BeginDeleteProfile(request, callback, asyncState);
        }
        
        private object[] OnEndDeleteProfile(System.IAsyncResult result) {
            DeleteProfileResponse retVal = this.EndDeleteProfile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteProfileCompleted(object state) {
            if ((this.DeleteProfileCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteProfileCompleted(this, new DeleteProfileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteProfileAsync(DeleteProfileRequest request) {
            this.DeleteProfileAsync(request, null);
        }
        
        /// <remarks/>
        public void DeleteProfileAsync(DeleteProfileRequest request, object userState) {
            if ((this.onBeginDeleteProfileDelegate == null)) {
                this.onBeginDeleteProfileDelegate = new BeginOperationDelegate(this.OnBeginDeleteProfile);
            }
            if ((this.onEndDeleteProfileDelegate == null)) {
                this.onEndDeleteProfileDelegate = new EndOperationDelegate(this.OnEndDeleteProfile);
            }
            if ((this.onDeleteProfileCompletedDelegate == null)) {
                this.onDeleteProfileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteProfileCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteProfileDelegate, new object[] {
                        request}, this.onEndDeleteProfileDelegate, this.onDeleteProfileCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetVideoSourceConfigurationsResponse GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request) {
            return base.Channel.GetVideoSourceConfigurations(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfigurations(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoSourceConfigurationsResponse EndGetVideoSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoSourceConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoSourceConfigurationsRequest request = ((GetVideoSourceConfigurationsRequest)(inValues[0]));
            return this.BeginGetVideoSourceConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoSourceConfigurations(System.IAsyncResult result) {
            GetVideoSourceConfigurationsResponse retVal = this.EndGetVideoSourceConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoSourceConfigurationsCompleted(object state) {
            if ((this.GetVideoSourceConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoSourceConfigurationsCompleted(this, new GetVideoSourceConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoSourceConfigurationsAsync(GetVideoSourceConfigurationsRequest request) {
            this.GetVideoSourceConfigurationsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoSourceConfigurationsAsync(GetVideoSourceConfigurationsRequest request, object userState) {
            if ((this.onBeginGetVideoSourceConfigurationsDelegate == null)) {
                this.onBeginGetVideoSourceConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetVideoSourceConfigurations);
            }
            if ((this.onEndGetVideoSourceConfigurationsDelegate == null)) {
                this.onEndGetVideoSourceConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetVideoSourceConfigurations);
            }
            if ((this.onGetVideoSourceConfigurationsCompletedDelegate == null)) {
                this.onGetVideoSourceConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoSourceConfigurationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoSourceConfigurationsDelegate, new object[] {
                        request}, this.onEndGetVideoSourceConfigurationsDelegate, this.onGetVideoSourceConfigurationsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetVideoEncoderConfigurationsResponse GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request) {
            return base.Channel.GetVideoEncoderConfigurations(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoEncoderConfigurations(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetVideoEncoderConfigurationsResponse EndGetVideoEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetVideoEncoderConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetVideoEncoderConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetVideoEncoderConfigurationsRequest request = ((GetVideoEncoderConfigurationsRequest)(inValues[0]));
            return this.BeginGetVideoEncoderConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetVideoEncoderConfigurations(System.IAsyncResult result) {
            GetVideoEncoderConfigurationsResponse retVal = this.EndGetVideoEncoderConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVideoEncoderConfigurationsCompleted(object state) {
            if ((this.GetVideoEncoderConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetVideoEncoderConfigurationsCompleted(this, new GetVideoEncoderConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetVideoEncoderConfigurationsAsync(GetVideoEncoderConfigurationsRequest request) {
            this.GetVideoEncoderConfigurationsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetVideoEncoderConfigurationsAsync(GetVideoEncoderConfigurationsRequest request, object userState) {
            if ((this.onBeginGetVideoEncoderConfigurationsDelegate == null)) {
                this.onBeginGetVideoEncoderConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetVideoEncoderConfigurations);
            }
            if ((this.onEndGetVideoEncoderConfigurationsDelegate == null)) {
                this.onEndGetVideoEncoderConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetVideoEncoderConfigurations);
            }
            if ((this.onGetVideoEncoderConfigurationsCompletedDelegate == null)) {
                this.onGetVideoEncoderConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVideoEncoderConfigurationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetVideoEncoderConfigurationsDelegate, new object[] {
                        request}, this.onEndGetVideoEncoderConfigurationsDelegate, this.onGetVideoEncoderConfigurationsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetAudioSourceConfigurationsResponse GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request) {
            return base.Channel.GetAudioSourceConfigurations(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfigurations(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioSourceConfigurationsResponse EndGetAudioSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioSourceConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioSourceConfigurationsRequest request = ((GetAudioSourceConfigurationsRequest)(inValues[0]));
            return this.BeginGetAudioSourceConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioSourceConfigurations(System.IAsyncResult result) {
            GetAudioSourceConfigurationsResponse retVal = this.EndGetAudioSourceConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioSourceConfigurationsCompleted(object state) {
            if ((this.GetAudioSourceConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioSourceConfigurationsCompleted(this, new GetAudioSourceConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAudioSourceConfigurationsAsync(GetAudioSourceConfigurationsRequest request) {
            this.GetAudioSourceConfigurationsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetAudioSourceConfigurationsAsync(GetAudioSourceConfigurationsRequest request, object userState) {
            if ((this.onBeginGetAudioSourceConfigurationsDelegate == null)) {
                this.onBeginGetAudioSourceConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetAudioSourceConfigurations);
            }
            if ((this.onEndGetAudioSourceConfigurationsDelegate == null)) {
                this.onEndGetAudioSourceConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetAudioSourceConfigurations);
            }
            if ((this.onGetAudioSourceConfigurationsCompletedDelegate == null)) {
                this.onGetAudioSourceConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioSourceConfigurationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAudioSourceConfigurationsDelegate, new object[] {
                        request}, this.onEndGetAudioSourceConfigurationsDelegate, this.onGetAudioSourceConfigurationsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetAudioEncoderConfigurationsResponse GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request) {
            return base.Channel.GetAudioEncoderConfigurations(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioEncoderConfigurations(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioEncoderConfigurationsResponse EndGetAudioEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioEncoderConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioEncoderConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioEncoderConfigurationsRequest request = ((GetAudioEncoderConfigurationsRequest)(inValues[0]));
            return this.BeginGetAudioEncoderConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioEncoderConfigurations(System.IAsyncResult result) {
            GetAudioEncoderConfigurationsResponse retVal = this.EndGetAudioEncoderConfigurations(result);
            return new object[] {
                    retVal};
        }
    }
}
