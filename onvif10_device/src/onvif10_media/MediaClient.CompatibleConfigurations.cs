namespace onvif10_media {
    
    
    public partial class MediaClient : System.ServiceModel.ClientBase<Media>, Media {

        private System.IAsyncResult OnBeginGetMetadataConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetMetadataConfigurationRequest request = ((GetMetadataConfigurationRequest)(inValues[0]));
            return this.BeginGetMetadataConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetMetadataConfiguration(System.IAsyncResult result) {
            GetMetadataConfigurationResponse retVal = this.EndGetMetadataConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMetadataConfigurationCompleted(object state) {
            if ((this.GetMetadataConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMetadataConfigurationCompleted(this, new GetMetadataConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMetadataConfigurationAsync(GetMetadataConfigurationRequest request) {
            this.GetMetadataConfigurationAsync(request, null);
        }
        
        public void GetMetadataConfigurationAsync(GetMetadataConfigurationRequest request, object userState) {
            if ((this.onBeginGetMetadataConfigurationDelegate == null)) {
                this.onBeginGetMetadataConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetMetadataConfiguration);
            }
            if ((this.onEndGetMetadataConfigurationDelegate == null)) {
                this.onEndGetMetadataConfigurationDelegate = new EndOperationDelegate(this.OnEndGetMetadataConfiguration);
            }
            if ((this.onGetMetadataConfigurationCompletedDelegate == null)) {
                this.onGetMetadataConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMetadataConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetMetadataConfigurationDelegate, new object[] {
                        request}, this.onEndGetMetadataConfigurationDelegate, this.onGetMetadataConfigurationCompletedDelegate, userState);
        }
        
        public GetAudioOutputConfigurationResponse GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request) {
            return base.Channel.GetAudioOutputConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfiguration(request, callback, asyncState);
        }
        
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
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioOutputConfigurationCompleted(this, new GetAudioOutputConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioOutputConfigurationAsync(GetAudioOutputConfigurationRequest request) {
            this.GetAudioOutputConfigurationAsync(request, null);
        }
        
        public void GetAudioOutputConfigurationAsync(GetAudioOutputConfigurationRequest request, object userState) {
            if ((this.onBeginGetAudioOutputConfigurationDelegate == null)) {
                this.onBeginGetAudioOutputConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetAudioOutputConfiguration);
            }
            if ((this.onEndGetAudioOutputConfigurationDelegate == null)) {
                this.onEndGetAudioOutputConfigurationDelegate = new EndOperationDelegate(this.OnEndGetAudioOutputConfiguration);
            }
            if ((this.onGetAudioOutputConfigurationCompletedDelegate == null)) {
                this.onGetAudioOutputConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioOutputConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetAudioOutputConfigurationDelegate, new object[] {
                        request}, this.onEndGetAudioOutputConfigurationDelegate, this.onGetAudioOutputConfigurationCompletedDelegate, userState);
        }
        
        public GetAudioDecoderConfigurationResponse GetAudioDecoderConfiguration(GetAudioDecoderConfigurationRequest request) {
            return base.Channel.GetAudioDecoderConfiguration(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAudioDecoderConfiguration(GetAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetAudioDecoderConfigurationResponse EndGetAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioDecoderConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetAudioDecoderConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetAudioDecoderConfigurationRequest request = ((GetAudioDecoderConfigurationRequest)(inValues[0]));
            return this.BeginGetAudioDecoderConfiguration(request, callback, asyncState);
        }
        
        private object[] OnEndGetAudioDecoderConfiguration(System.IAsyncResult result) {
            GetAudioDecoderConfigurationResponse retVal = this.EndGetAudioDecoderConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAudioDecoderConfigurationCompleted(object state) {
            if ((this.GetAudioDecoderConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAudioDecoderConfigurationCompleted(this, new GetAudioDecoderConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAudioDecoderConfigurationAsync(GetAudioDecoderConfigurationRequest request) {
            this.GetAudioDecoderConfigurationAsync(request, null);
        }
        
        public void GetAudioDecoderConfigurationAsync(GetAudioDecoderConfigurationRequest request, object userState) {
            if ((this.onBeginGetAudioDecoderConfigurationDelegate == null)) {
                this.onBeginGetAudioDecoderConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetAudioDecoderConfiguration);
            }
            if ((this.onEndGetAudioDecoderConfigurationDelegate == null)) {
                this.onEndGetAudioDecoderConfigurationDelegate = new EndOperationDelegate(this.OnEndGetAudioDecoderConfiguration);
            }
            if ((this.onGetAudioDecoderConfigurationCompletedDelegate == null)) {
                this.onGetAudioDecoderConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAudioDecoderConfigurationCompleted);
            }
            this.InvokeAsync(this.onBeginGetAudioDecoderConfigurationDelegate, new object[] {
                        request}, this.onEndGetAudioDecoderConfigurationDelegate, this.onGetAudioDecoderConfigurationCompletedDelegate, userState);
        }
        
        public GetCompatibleVideoEncoderConfigurationsResponse GetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request) {
            return base.Channel.GetCompatibleVideoEncoderConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleVideoEncoderConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleVideoEncoderConfigurationsResponse EndGetCompatibleVideoEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleVideoEncoderConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetCompatibleVideoEncoderConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleVideoEncoderConfigurationsRequest request = ((GetCompatibleVideoEncoderConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleVideoEncoderConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetCompatibleVideoEncoderConfigurations(System.IAsyncResult result) {
            GetCompatibleVideoEncoderConfigurationsResponse retVal = this.EndGetCompatibleVideoEncoderConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompatibleVideoEncoderConfigurationsCompleted(object state) {
            if ((this.GetCompatibleVideoEncoderConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleVideoEncoderConfigurationsCompleted(this, new GetCompatibleVideoEncoderConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompatibleVideoEncoderConfigurationsAsync(GetCompatibleVideoEncoderConfigurationsRequest request) {
            this.GetCompatibleVideoEncoderConfigurationsAsync(request, null);
        }
        
        public void GetCompatibleVideoEncoderConfigurationsAsync(GetCompatibleVideoEncoderConfigurationsRequest request, object userState) {
            if ((this.onBeginGetCompatibleVideoEncoderConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleVideoEncoderConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetCompatibleVideoEncoderConfigurations);
            }
            if ((this.onEndGetCompatibleVideoEncoderConfigurationsDelegate == null)) {
                this.onEndGetCompatibleVideoEncoderConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetCompatibleVideoEncoderConfigurations);
            }
            if ((this.onGetCompatibleVideoEncoderConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleVideoEncoderConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleVideoEncoderConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetCompatibleVideoEncoderConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleVideoEncoderConfigurationsDelegate, this.onGetCompatibleVideoEncoderConfigurationsCompletedDelegate, userState);
        }
        
        public GetCompatibleVideoSourceConfigurationsResponse GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request) {
            return base.Channel.GetCompatibleVideoSourceConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleVideoSourceConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleVideoSourceConfigurationsResponse EndGetCompatibleVideoSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleVideoSourceConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetCompatibleVideoSourceConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleVideoSourceConfigurationsRequest request = ((GetCompatibleVideoSourceConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleVideoSourceConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetCompatibleVideoSourceConfigurations(System.IAsyncResult result) {
            GetCompatibleVideoSourceConfigurationsResponse retVal = this.EndGetCompatibleVideoSourceConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompatibleVideoSourceConfigurationsCompleted(object state) {
            if ((this.GetCompatibleVideoSourceConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleVideoSourceConfigurationsCompleted(this, new GetCompatibleVideoSourceConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompatibleVideoSourceConfigurationsAsync(GetCompatibleVideoSourceConfigurationsRequest request) {
            this.GetCompatibleVideoSourceConfigurationsAsync(request, null);
        }
        
        public void GetCompatibleVideoSourceConfigurationsAsync(GetCompatibleVideoSourceConfigurationsRequest request, object userState) {
            if ((this.onBeginGetCompatibleVideoSourceConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleVideoSourceConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetCompatibleVideoSourceConfigurations);
            }
            if ((this.onEndGetCompatibleVideoSourceConfigurationsDelegate == null)) {
                this.onEndGetCompatibleVideoSourceConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetCompatibleVideoSourceConfigurations);
            }
            if ((this.onGetCompatibleVideoSourceConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleVideoSourceConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleVideoSourceConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetCompatibleVideoSourceConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleVideoSourceConfigurationsDelegate, this.onGetCompatibleVideoSourceConfigurationsCompletedDelegate, userState);
        }
        
        public GetCompatibleAudioEncoderConfigurationsResponse GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioEncoderConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioEncoderConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleAudioEncoderConfigurationsResponse EndGetCompatibleAudioEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioEncoderConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetCompatibleAudioEncoderConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleAudioEncoderConfigurationsRequest request = ((GetCompatibleAudioEncoderConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleAudioEncoderConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetCompatibleAudioEncoderConfigurations(System.IAsyncResult result) {
            GetCompatibleAudioEncoderConfigurationsResponse retVal = this.EndGetCompatibleAudioEncoderConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompatibleAudioEncoderConfigurationsCompleted(object state) {
            if ((this.GetCompatibleAudioEncoderConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleAudioEncoderConfigurationsCompleted(this, new GetCompatibleAudioEncoderConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompatibleAudioEncoderConfigurationsAsync(GetCompatibleAudioEncoderConfigurationsRequest request) {
            this.GetCompatibleAudioEncoderConfigurationsAsync(request, null);
        }
        
        public void GetCompatibleAudioEncoderConfigurationsAsync(GetCompatibleAudioEncoderConfigurationsRequest request, object userState) {
            if ((this.onBeginGetCompatibleAudioEncoderConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleAudioEncoderConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetCompatibleAudioEncoderConfigurations);
            }
            if ((this.onEndGetCompatibleAudioEncoderConfigurationsDelegate == null)) {
                this.onEndGetCompatibleAudioEncoderConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetCompatibleAudioEncoderConfigurations);
            }
            if ((this.onGetCompatibleAudioEncoderConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleAudioEncoderConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleAudioEncoderConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetCompatibleAudioEncoderConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleAudioEncoderConfigurationsDelegate, this.onGetCompatibleAudioEncoderConfigurationsCompletedDelegate, userState);
        }
        
        public GetCompatibleAudioSourceConfigurationsResponse GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioSourceConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioSourceConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleAudioSourceConfigurationsResponse EndGetCompatibleAudioSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioSourceConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetCompatibleAudioSourceConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleAudioSourceConfigurationsRequest request = ((GetCompatibleAudioSourceConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleAudioSourceConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetCompatibleAudioSourceConfigurations(System.IAsyncResult result) {
            GetCompatibleAudioSourceConfigurationsResponse retVal = this.EndGetCompatibleAudioSourceConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompatibleAudioSourceConfigurationsCompleted(object state) {
            if ((this.GetCompatibleAudioSourceConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleAudioSourceConfigurationsCompleted(this, new GetCompatibleAudioSourceConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompatibleAudioSourceConfigurationsAsync(GetCompatibleAudioSourceConfigurationsRequest request) {
            this.GetCompatibleAudioSourceConfigurationsAsync(request, null);
        }
        
        public void GetCompatibleAudioSourceConfigurationsAsync(GetCompatibleAudioSourceConfigurationsRequest request, object userState) {
            if ((this.onBeginGetCompatibleAudioSourceConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleAudioSourceConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetCompatibleAudioSourceConfigurations);
            }
            if ((this.onEndGetCompatibleAudioSourceConfigurationsDelegate == null)) {
                this.onEndGetCompatibleAudioSourceConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetCompatibleAudioSourceConfigurations);
            }
            if ((this.onGetCompatibleAudioSourceConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleAudioSourceConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleAudioSourceConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetCompatibleAudioSourceConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleAudioSourceConfigurationsDelegate, this.onGetCompatibleAudioSourceConfigurationsCompletedDelegate, userState);
        }
        
        public GetCompatibleVideoAnalyticsConfigurationsResponse GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request) {
            return base.Channel.GetCompatibleVideoAnalyticsConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleVideoAnalyticsConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleVideoAnalyticsConfigurationsResponse EndGetCompatibleVideoAnalyticsConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleVideoAnalyticsConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetCompatibleVideoAnalyticsConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleVideoAnalyticsConfigurationsRequest request = ((GetCompatibleVideoAnalyticsConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleVideoAnalyticsConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetCompatibleVideoAnalyticsConfigurations(System.IAsyncResult result) {
            GetCompatibleVideoAnalyticsConfigurationsResponse retVal = this.EndGetCompatibleVideoAnalyticsConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompatibleVideoAnalyticsConfigurationsCompleted(object state) {
            if ((this.GetCompatibleVideoAnalyticsConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleVideoAnalyticsConfigurationsCompleted(this, new GetCompatibleVideoAnalyticsConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompatibleVideoAnalyticsConfigurationsAsync(GetCompatibleVideoAnalyticsConfigurationsRequest request) {
            this.GetCompatibleVideoAnalyticsConfigurationsAsync(request, null);
        }
        
        public void GetCompatibleVideoAnalyticsConfigurationsAsync(GetCompatibleVideoAnalyticsConfigurationsRequest request, object userState) {
            if ((this.onBeginGetCompatibleVideoAnalyticsConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleVideoAnalyticsConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetCompatibleVideoAnalyticsConfigurations);
            }
            if ((this.onEndGetCompatibleVideoAnalyticsConfigurationsDelegate == null)) {
                this.onEndGetCompatibleVideoAnalyticsConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetCompatibleVideoAnalyticsConfigurations);
            }
            if ((this.onGetCompatibleVideoAnalyticsConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleVideoAnalyticsConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleVideoAnalyticsConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetCompatibleVideoAnalyticsConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleVideoAnalyticsConfigurationsDelegate, this.onGetCompatibleVideoAnalyticsConfigurationsCompletedDelegate, userState);
        }
        
        public GetCompatibleMetadataConfigurationsResponse GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request) {
            return base.Channel.GetCompatibleMetadataConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleMetadataConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleMetadataConfigurationsResponse EndGetCompatibleMetadataConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleMetadataConfigurations(result);
        }
        
        private System.IAsyncResult OnBeginGetCompatibleMetadataConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCompatibleMetadataConfigurationsRequest request = ((GetCompatibleMetadataConfigurationsRequest)(inValues[0]));
            return this.BeginGetCompatibleMetadataConfigurations(request, callback, asyncState);
        }
        
        private object[] OnEndGetCompatibleMetadataConfigurations(System.IAsyncResult result) {
            GetCompatibleMetadataConfigurationsResponse retVal = this.EndGetCompatibleMetadataConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompatibleMetadataConfigurationsCompleted(object state) {
            if ((this.GetCompatibleMetadataConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Media>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompatibleMetadataConfigurationsCompleted(this, new GetCompatibleMetadataConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompatibleMetadataConfigurationsAsync(GetCompatibleMetadataConfigurationsRequest request) {
            this.GetCompatibleMetadataConfigurationsAsync(request, null);
        }
        
        public void GetCompatibleMetadataConfigurationsAsync(GetCompatibleMetadataConfigurationsRequest request, object userState) {
            if ((this.onBeginGetCompatibleMetadataConfigurationsDelegate == null)) {
                this.onBeginGetCompatibleMetadataConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetCompatibleMetadataConfigurations);
            }
            if ((this.onEndGetCompatibleMetadataConfigurationsDelegate == null)) {
                this.onEndGetCompatibleMetadataConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetCompatibleMetadataConfigurations);
            }
            if ((this.onGetCompatibleMetadataConfigurationsCompletedDelegate == null)) {
                this.onGetCompatibleMetadataConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompatibleMetadataConfigurationsCompleted);
            }
            this.InvokeAsync(this.onBeginGetCompatibleMetadataConfigurationsDelegate, new object[] {
                        request}, this.onEndGetCompatibleMetadataConfigurationsDelegate, this.onGetCompatibleMetadataConfigurationsCompletedDelegate, userState);
        }
        
        public GetCompatibleAudioOutputConfigurationsResponse GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioOutputConfigurations(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioOutputConfigurations(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetCompatibleAudioOutputConfigurationsResponse EndGetCompatibleAudioOutputConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioOutputConfigurations(result);
        }
    }
}
