// ONVIF ActionEnginePort service contract (public ONVIF 1.0 WSDL): the operations ActionEnginePortClient calls, their messages
// and completed-event arguments.
namespace onvif.services {
    using System;


    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", ConfigurationName="onvif.services.ActionEnginePort")]
    public interface ActionEnginePort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetSupportedActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSupportedActionsResponse GetSupportedActions(GetSupportedActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetSupportedActions", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedActions(GetSupportedActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetSupportedActionsResponse EndGetSupportedActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetActionsResponse GetActions(GetActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActions", ReplyAction="*")]
        System.IAsyncResult BeginGetActions(GetActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetActionsResponse EndGetActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateActionsResponse CreateActions(CreateActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActions", ReplyAction="*")]
        System.IAsyncResult BeginCreateActions(CreateActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateActionsResponse EndCreateActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteActionsResponse DeleteActions(DeleteActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActions", ReplyAction="*")]
        System.IAsyncResult BeginDeleteActions(DeleteActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteActionsResponse EndDeleteActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ModifyActionsResponse ModifyActions(ModifyActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActions", ReplyAction="*")]
        System.IAsyncResult BeginModifyActions(ModifyActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        ModifyActionsResponse EndModifyActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetServiceCapabilitiesResponse1 GetServiceCapabilities(GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetServiceCapabilitiesResponse1 EndGetServiceCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetActionTriggersResponse GetActionTriggers(GetActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginGetActionTriggers(GetActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        GetActionTriggersResponse EndGetActionTriggers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateActionTriggersResponse CreateActionTriggers(CreateActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginCreateActionTriggers(CreateActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateActionTriggersResponse EndCreateActionTriggers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteActionTriggersResponse DeleteActionTriggers(DeleteActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginDeleteActionTriggers(DeleteActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteActionTriggersResponse EndDeleteActionTriggers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ModifyActionTriggersResponse ModifyActionTriggers(ModifyActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginModifyActionTriggers(ModifyActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        ModifyActionTriggersResponse EndModifyActionTriggers(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportedActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetSupportedActionsRequest {
        
        public GetSupportedActionsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportedActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetSupportedActionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        public SupportedActions SupportedActions;
        
        public GetSupportedActionsResponse() {
        }
        
        public GetSupportedActionsResponse(SupportedActions SupportedActions) {
            this.SupportedActions = SupportedActions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetActionsRequest {
        
        public GetActionsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetActionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public Action[] Action;
        
        public GetActionsResponse() {
        }
        
        public GetActionsResponse(Action[] Action) {
            this.Action = Action;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class CreateActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public ActionConfiguration[] Action;
        
        public CreateActionsRequest() {
        }
        
        public CreateActionsRequest(ActionConfiguration[] Action) {
            this.Action = Action;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class CreateActionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public Action[] Action;
        
        public CreateActionsResponse() {
        }
        
        public CreateActionsResponse(Action[] Action) {
            this.Action = Action;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class DeleteActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public DeleteActionsRequest() {
        }
        
        public DeleteActionsRequest(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class DeleteActionsResponse {
        
        public DeleteActionsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ModifyActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class ModifyActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public Action[] Action;
        
        public ModifyActionsRequest() {
        }
        
        public ModifyActionsRequest(Action[] Action) {
            this.Action = Action;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ModifyActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class ModifyActionsResponse {
        
        public ModifyActionsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilities", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetServiceCapabilitiesRequest {
        
        public GetServiceCapabilitiesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetServiceCapabilitiesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        public ActionEngineCapabilities Capabilities;
        
        public GetServiceCapabilitiesResponse1() {
        }
        
        public GetServiceCapabilitiesResponse1(ActionEngineCapabilities Capabilities) {
            this.Capabilities = Capabilities;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetActionTriggersRequest {
        
        public GetActionTriggersRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActionTriggersResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class GetActionTriggersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTrigger[] ActionTrigger;
        
        public GetActionTriggersResponse() {
        }
        
        public GetActionTriggersResponse(ActionTrigger[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class CreateActionTriggersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTriggerConfiguration[] ActionTrigger;
        
        public CreateActionTriggersRequest() {
        }
        
        public CreateActionTriggersRequest(ActionTriggerConfiguration[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActionTriggersResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class CreateActionTriggersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTrigger[] ActionTrigger;
        
        public CreateActionTriggersResponse() {
        }
        
        public CreateActionTriggersResponse(ActionTrigger[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class DeleteActionTriggersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public DeleteActionTriggersRequest() {
        }
        
        public DeleteActionTriggersRequest(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActionTriggersResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class DeleteActionTriggersResponse {
        
        public DeleteActionTriggersResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ModifyActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class ModifyActionTriggersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTrigger[] ActionTrigger;
        
        public ModifyActionTriggersRequest() {
        }
        
        public ModifyActionTriggersRequest(ActionTrigger[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ModifyActionTriggersResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public class ModifyActionTriggersResponse {
        
        public ModifyActionTriggersResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetSupportedActionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetSupportedActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetSupportedActionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetSupportedActionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetActionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetActionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetActionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreateActionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CreateActionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CreateActionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeleteActionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public DeleteActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DeleteActionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DeleteActionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ModifyActionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ModifyActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ModifyActionsResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ModifyActionsResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetServiceCapabilitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetServiceCapabilitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetServiceCapabilitiesResponse1 Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetServiceCapabilitiesResponse1)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetActionTriggersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetActionTriggersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetActionTriggersResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetActionTriggersResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreateActionTriggersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateActionTriggersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CreateActionTriggersResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CreateActionTriggersResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeleteActionTriggersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public DeleteActionTriggersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DeleteActionTriggersResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DeleteActionTriggersResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ModifyActionTriggersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ModifyActionTriggersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ModifyActionTriggersResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ModifyActionTriggersResponse)(this.results[0]));
            }
        }
    }
}
