namespace onvif.services {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Diagnostics.CodeAnalysis;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ActionEnginePortClient : System.ServiceModel.ClientBase<ActionEnginePort>, ActionEnginePort {
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginGetSupportedActionsDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndGetSupportedActionsDelegate;
        private System.Threading.SendOrPostCallback onGetSupportedActionsCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginGetActionsDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndGetActionsDelegate;
        private System.Threading.SendOrPostCallback onGetActionsCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginCreateActionsDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndCreateActionsDelegate;
        private System.Threading.SendOrPostCallback onCreateActionsCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginDeleteActionsDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndDeleteActionsDelegate;
        private System.Threading.SendOrPostCallback onDeleteActionsCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginModifyActionsDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndModifyActionsDelegate;
        private System.Threading.SendOrPostCallback onModifyActionsCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginGetServiceCapabilitiesDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndGetServiceCapabilitiesDelegate;
        private System.Threading.SendOrPostCallback onGetServiceCapabilitiesCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginGetActionTriggersDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndGetActionTriggersDelegate;
        private System.Threading.SendOrPostCallback onGetActionTriggersCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginCreateActionTriggersDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndCreateActionTriggersDelegate;
        private System.Threading.SendOrPostCallback onCreateActionTriggersCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginDeleteActionTriggersDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndDeleteActionTriggersDelegate;
        private System.Threading.SendOrPostCallback onDeleteActionTriggersCompletedDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate onBeginModifyActionTriggersDelegate;
        private System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate onEndModifyActionTriggersDelegate;
        private System.Threading.SendOrPostCallback onModifyActionTriggersCompletedDelegate;
        
        public ActionEnginePortClient() {
        }
        
        public ActionEnginePortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ActionEnginePortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActionEnginePortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActionEnginePortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public event System.EventHandler<GetSupportedActionsCompletedEventArgs> GetSupportedActionsCompleted;
        
        public event System.EventHandler<GetActionsCompletedEventArgs> GetActionsCompleted;
        
        public event System.EventHandler<CreateActionsCompletedEventArgs> CreateActionsCompleted;
        
        public event System.EventHandler<DeleteActionsCompletedEventArgs> DeleteActionsCompleted;
        
        public event System.EventHandler<ModifyActionsCompletedEventArgs> ModifyActionsCompleted;
        
        public event System.EventHandler<GetServiceCapabilitiesCompletedEventArgs> GetServiceCapabilitiesCompleted;
        
        public event System.EventHandler<GetActionTriggersCompletedEventArgs> GetActionTriggersCompleted;
        
        public event System.EventHandler<CreateActionTriggersCompletedEventArgs> CreateActionTriggersCompleted;
        
        public event System.EventHandler<DeleteActionTriggersCompletedEventArgs> DeleteActionTriggersCompleted;
        
        public event System.EventHandler<ModifyActionTriggersCompletedEventArgs> ModifyActionTriggersCompleted;
        
        public GetSupportedActionsResponse GetSupportedActions(GetSupportedActionsRequest request) {
            return base.Channel.GetSupportedActions(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSupportedActions(GetSupportedActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedActions(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetSupportedActionsResponse EndGetSupportedActions(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedActions(result);
        }
        
        private System.IAsyncResult OnBeginGetSupportedActions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetSupportedActionsRequest request = ((GetSupportedActionsRequest)(inValues[0]));
            return this.BeginGetSupportedActions(request, callback, asyncState);
        }

        private object[] OnEndGetSupportedActions(System.IAsyncResult result) {
            GetSupportedActionsResponse retVal = this.EndGetSupportedActions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSupportedActionsCompleted(object state) {
            if ((this.GetSupportedActionsCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedActionsCompleted(this, new GetSupportedActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSupportedActionsAsync(GetSupportedActionsRequest request) {
            this.GetSupportedActionsAsync(request, null);
        }
        
        public void GetSupportedActionsAsync(GetSupportedActionsRequest request, object userState) {
            if ((this.onBeginGetSupportedActionsDelegate == null)) {
                this.onBeginGetSupportedActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginGetSupportedActions);
            }
            if ((this.onEndGetSupportedActionsDelegate == null)) {
                this.onEndGetSupportedActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndGetSupportedActions);
            }
            if ((this.onGetSupportedActionsCompletedDelegate == null)) {
                this.onGetSupportedActionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedActionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetSupportedActionsDelegate, new object[] {
                        request}, this.onEndGetSupportedActionsDelegate, this.onGetSupportedActionsCompletedDelegate, userState);
        }

        public GetActionsResponse GetActions(GetActionsRequest request) {
            return base.Channel.GetActions(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActions(GetActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActions(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetActionsResponse EndGetActions(System.IAsyncResult result) {
            return base.Channel.EndGetActions(result);
        }
        
        private System.IAsyncResult OnBeginGetActions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetActionsRequest request = ((GetActionsRequest)(inValues[0]));
            return this.BeginGetActions(request, callback, asyncState);
        }
        
        private object[] OnEndGetActions(System.IAsyncResult result) {
            GetActionsResponse retVal = this.EndGetActions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActionsCompleted(object state) {
            if ((this.GetActionsCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetActionsCompleted(this, new GetActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActionsAsync(GetActionsRequest request) {
            this.GetActionsAsync(request, null);
        }
        
        public void GetActionsAsync(GetActionsRequest request, object userState) {
            if ((this.onBeginGetActionsDelegate == null)) {
                this.onBeginGetActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginGetActions);
            }
            if ((this.onEndGetActionsDelegate == null)) {
                this.onEndGetActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndGetActions);
            }
            if ((this.onGetActionsCompletedDelegate == null)) {
                this.onGetActionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetActionsDelegate, new object[] {
                        request}, this.onEndGetActionsDelegate, this.onGetActionsCompletedDelegate, userState);
        }

        public CreateActionsResponse CreateActions(CreateActionsRequest request) {
            return base.Channel.CreateActions(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateActions(CreateActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateActions(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateActionsResponse EndCreateActions(System.IAsyncResult result) {
            return base.Channel.EndCreateActions(result);
        }
        
        private System.IAsyncResult OnBeginCreateActions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CreateActionsRequest request = ((CreateActionsRequest)(inValues[0]));
            return this.BeginCreateActions(request, callback, asyncState);
        }
        
        private object[] OnEndCreateActions(System.IAsyncResult result) {
            CreateActionsResponse retVal = this.EndCreateActions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateActionsCompleted(object state) {
            if ((this.CreateActionsCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateActionsCompleted(this, new CreateActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateActionsAsync(CreateActionsRequest request) {
            this.CreateActionsAsync(request, null);
        }
        
        public void CreateActionsAsync(CreateActionsRequest request, object userState) {
            if ((this.onBeginCreateActionsDelegate == null)) {
                this.onBeginCreateActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginCreateActions);
            }
            if ((this.onEndCreateActionsDelegate == null)) {
                this.onEndCreateActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndCreateActions);
            }
            if ((this.onCreateActionsCompletedDelegate == null)) {
                this.onCreateActionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateActionsCompleted);
            }
            base.InvokeAsync(this.onBeginCreateActionsDelegate, new object[] {
                        request}, this.onEndCreateActionsDelegate, this.onCreateActionsCompletedDelegate, userState);
        }

        public DeleteActionsResponse DeleteActions(DeleteActionsRequest request) {
            return base.Channel.DeleteActions(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteActions(DeleteActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteActions(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteActionsResponse EndDeleteActions(System.IAsyncResult result) {
            return base.Channel.EndDeleteActions(result);
        }
        
        private System.IAsyncResult OnBeginDeleteActions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DeleteActionsRequest request = ((DeleteActionsRequest)(inValues[0]));
            return this.BeginDeleteActions(request, callback, asyncState);
        }
        
        private object[] OnEndDeleteActions(System.IAsyncResult result) {
            DeleteActionsResponse retVal = this.EndDeleteActions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteActionsCompleted(object state) {
            if ((this.DeleteActionsCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteActionsCompleted(this, new DeleteActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteActionsAsync(DeleteActionsRequest request) {
            this.DeleteActionsAsync(request, null);
        }
        
        public void DeleteActionsAsync(DeleteActionsRequest request, object userState) {
            if ((this.onBeginDeleteActionsDelegate == null)) {
                this.onBeginDeleteActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginDeleteActions);
            }
            if ((this.onEndDeleteActionsDelegate == null)) {
                this.onEndDeleteActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndDeleteActions);
            }
            if ((this.onDeleteActionsCompletedDelegate == null)) {
                this.onDeleteActionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteActionsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteActionsDelegate, new object[] {
                        request}, this.onEndDeleteActionsDelegate, this.onDeleteActionsCompletedDelegate, userState);
        }

        public ModifyActionsResponse ModifyActions(ModifyActionsRequest request) {
            return base.Channel.ModifyActions(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginModifyActions(ModifyActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginModifyActions(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ModifyActionsResponse EndModifyActions(System.IAsyncResult result) {
            return base.Channel.EndModifyActions(result);
        }
        
        private System.IAsyncResult OnBeginModifyActions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ModifyActionsRequest request = ((ModifyActionsRequest)(inValues[0]));
            return this.BeginModifyActions(request, callback, asyncState);
        }
        
        private object[] OnEndModifyActions(System.IAsyncResult result) {
            ModifyActionsResponse retVal = this.EndModifyActions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnModifyActionsCompleted(object state) {
            if ((this.ModifyActionsCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.ModifyActionsCompleted(this, new ModifyActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ModifyActionsAsync(ModifyActionsRequest request) {
            this.ModifyActionsAsync(request, null);
        }
        
        public void ModifyActionsAsync(ModifyActionsRequest request, object userState) {
            if ((this.onBeginModifyActionsDelegate == null)) {
                this.onBeginModifyActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginModifyActions);
            }
            if ((this.onEndModifyActionsDelegate == null)) {
                this.onEndModifyActionsDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndModifyActions);
            }
            if ((this.onModifyActionsCompletedDelegate == null)) {
                this.onModifyActionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyActionsCompleted);
            }
            base.InvokeAsync(this.onBeginModifyActionsDelegate, new object[] {
                        request}, this.onEndModifyActionsDelegate, this.onModifyActionsCompletedDelegate, userState);
        }

        public GetServiceCapabilitiesResponse1 GetServiceCapabilities(GetServiceCapabilitiesRequest request) {
            return base.Channel.GetServiceCapabilities(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServiceCapabilities(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetServiceCapabilitiesResponse1 EndGetServiceCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetServiceCapabilities(result);
        }
        
        private System.IAsyncResult OnBeginGetServiceCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetServiceCapabilitiesRequest request = ((GetServiceCapabilitiesRequest)(inValues[0]));
            return this.BeginGetServiceCapabilities(request, callback, asyncState);
        }
        
        private object[] OnEndGetServiceCapabilities(System.IAsyncResult result) {
            GetServiceCapabilitiesResponse1 retVal = this.EndGetServiceCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetServiceCapabilitiesCompleted(object state) {
            if ((this.GetServiceCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetServiceCapabilitiesCompleted(this, new GetServiceCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request) {
            this.GetServiceCapabilitiesAsync(request, null);
        }
        
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request, object userState) {
            if ((this.onBeginGetServiceCapabilitiesDelegate == null)) {
                this.onBeginGetServiceCapabilitiesDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginGetServiceCapabilities);
            }
            if ((this.onEndGetServiceCapabilitiesDelegate == null)) {
                this.onEndGetServiceCapabilitiesDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndGetServiceCapabilities);
            }
            if ((this.onGetServiceCapabilitiesCompletedDelegate == null)) {
                this.onGetServiceCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServiceCapabilitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetServiceCapabilitiesDelegate, new object[] {
                        request}, this.onEndGetServiceCapabilitiesDelegate, this.onGetServiceCapabilitiesCompletedDelegate, userState);
        }

        public GetActionTriggersResponse GetActionTriggers(GetActionTriggersRequest request) {
            return base.Channel.GetActionTriggers(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActionTriggers(GetActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActionTriggers(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetActionTriggersResponse EndGetActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndGetActionTriggers(result);
        }
        
        private System.IAsyncResult OnBeginGetActionTriggers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetActionTriggersRequest request = ((GetActionTriggersRequest)(inValues[0]));
            return this.BeginGetActionTriggers(request, callback, asyncState);
        }
        
        private object[] OnEndGetActionTriggers(System.IAsyncResult result) {
            GetActionTriggersResponse retVal = this.EndGetActionTriggers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActionTriggersCompleted(object state) {
            if ((this.GetActionTriggersCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.GetActionTriggersCompleted(this, new GetActionTriggersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActionTriggersAsync(GetActionTriggersRequest request) {
            this.GetActionTriggersAsync(request, null);
        }
        
        public void GetActionTriggersAsync(GetActionTriggersRequest request, object userState) {
            if ((this.onBeginGetActionTriggersDelegate == null)) {
                this.onBeginGetActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginGetActionTriggers);
            }
            if ((this.onEndGetActionTriggersDelegate == null)) {
                this.onEndGetActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndGetActionTriggers);
            }
            if ((this.onGetActionTriggersCompletedDelegate == null)) {
                this.onGetActionTriggersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActionTriggersCompleted);
            }
            base.InvokeAsync(this.onBeginGetActionTriggersDelegate, new object[] {
                        request}, this.onEndGetActionTriggersDelegate, this.onGetActionTriggersCompletedDelegate, userState);
        }

        public CreateActionTriggersResponse CreateActionTriggers(CreateActionTriggersRequest request) {
            return base.Channel.CreateActionTriggers(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateActionTriggers(CreateActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateActionTriggers(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreateActionTriggersResponse EndCreateActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndCreateActionTriggers(result);
        }
        
        private System.IAsyncResult OnBeginCreateActionTriggers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CreateActionTriggersRequest request = ((CreateActionTriggersRequest)(inValues[0]));
            return this.BeginCreateActionTriggers(request, callback, asyncState);
        }
        
        private object[] OnEndCreateActionTriggers(System.IAsyncResult result) {
            CreateActionTriggersResponse retVal = this.EndCreateActionTriggers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateActionTriggersCompleted(object state) {
            if ((this.CreateActionTriggersCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateActionTriggersCompleted(this, new CreateActionTriggersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateActionTriggersAsync(CreateActionTriggersRequest request) {
            this.CreateActionTriggersAsync(request, null);
        }
        
        public void CreateActionTriggersAsync(CreateActionTriggersRequest request, object userState) {
            if ((this.onBeginCreateActionTriggersDelegate == null)) {
                this.onBeginCreateActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginCreateActionTriggers);
            }
            if ((this.onEndCreateActionTriggersDelegate == null)) {
                this.onEndCreateActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndCreateActionTriggers);
            }
            if ((this.onCreateActionTriggersCompletedDelegate == null)) {
                this.onCreateActionTriggersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateActionTriggersCompleted);
            }
            base.InvokeAsync(this.onBeginCreateActionTriggersDelegate, new object[] {
                        request}, this.onEndCreateActionTriggersDelegate, this.onCreateActionTriggersCompletedDelegate, userState);
        }

        public DeleteActionTriggersResponse DeleteActionTriggers(DeleteActionTriggersRequest request) {
            return base.Channel.DeleteActionTriggers(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteActionTriggers(DeleteActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteActionTriggers(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DeleteActionTriggersResponse EndDeleteActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndDeleteActionTriggers(result);
        }
        
        private System.IAsyncResult OnBeginDeleteActionTriggers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DeleteActionTriggersRequest request = ((DeleteActionTriggersRequest)(inValues[0]));
            return this.BeginDeleteActionTriggers(request, callback, asyncState);
        }
        
        private object[] OnEndDeleteActionTriggers(System.IAsyncResult result) {
            DeleteActionTriggersResponse retVal = this.EndDeleteActionTriggers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteActionTriggersCompleted(object state) {
            if ((this.DeleteActionTriggersCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteActionTriggersCompleted(this, new DeleteActionTriggersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteActionTriggersAsync(DeleteActionTriggersRequest request) {
            this.DeleteActionTriggersAsync(request, null);
        }
        
        public void DeleteActionTriggersAsync(DeleteActionTriggersRequest request, object userState) {
            if ((this.onBeginDeleteActionTriggersDelegate == null)) {
                this.onBeginDeleteActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginDeleteActionTriggers);
            }
            if ((this.onEndDeleteActionTriggersDelegate == null)) {
                this.onEndDeleteActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndDeleteActionTriggers);
            }
            if ((this.onDeleteActionTriggersCompletedDelegate == null)) {
                this.onDeleteActionTriggersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteActionTriggersCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteActionTriggersDelegate, new object[] {
                        request}, this.onEndDeleteActionTriggersDelegate, this.onDeleteActionTriggersCompletedDelegate, userState);
        }

        public ModifyActionTriggersResponse ModifyActionTriggers(ModifyActionTriggersRequest request) {
            return base.Channel.ModifyActionTriggers(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginModifyActionTriggers(ModifyActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginModifyActionTriggers(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ModifyActionTriggersResponse EndModifyActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndModifyActionTriggers(result);
        }
        
        private System.IAsyncResult OnBeginModifyActionTriggers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ModifyActionTriggersRequest request = ((ModifyActionTriggersRequest)(inValues[0]));
            return this.BeginModifyActionTriggers(request, callback, asyncState);
        }
        
        private object[] OnEndModifyActionTriggers(System.IAsyncResult result) {
            ModifyActionTriggersResponse retVal = this.EndModifyActionTriggers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnModifyActionTriggersCompleted(object state) {
            if ((this.ModifyActionTriggersCompleted != null)) {
                System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ActionEnginePort>.InvokeAsyncCompletedEventArgs)(state));
                this.ModifyActionTriggersCompleted(this, new ModifyActionTriggersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ModifyActionTriggersAsync(ModifyActionTriggersRequest request) {
            this.ModifyActionTriggersAsync(request, null);
        }
        
        public void ModifyActionTriggersAsync(ModifyActionTriggersRequest request, object userState) {
            if ((this.onBeginModifyActionTriggersDelegate == null)) {
                this.onBeginModifyActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.BeginOperationDelegate(this.OnBeginModifyActionTriggers);
            }
            if ((this.onEndModifyActionTriggersDelegate == null)) {
                this.onEndModifyActionTriggersDelegate = new System.ServiceModel.ClientBase<ActionEnginePort>.EndOperationDelegate(this.OnEndModifyActionTriggers);
            }
            if ((this.onModifyActionTriggersCompletedDelegate == null)) {
                this.onModifyActionTriggersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyActionTriggersCompleted);
            }
            base.InvokeAsync(this.onBeginModifyActionTriggersDelegate, new object[] {
                        request}, this.onEndModifyActionTriggersDelegate, this.onModifyActionTriggersCompletedDelegate, userState);
        }
    }
}
