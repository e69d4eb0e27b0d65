namespace onvif10_network {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HelloResponse", WrapperNamespace="http://www.onvif.org/ver10/network/wsdl", IsWrapped=true)]
    public class HelloResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", Order=0)]
        public onvif.services.EndpointReferenceType EndpointReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public HelloResponse() {
        }
        
        public HelloResponse(onvif.services.EndpointReferenceType EndpointReference, System.Xml.XmlElement[] Any, System.Xml.XmlAttribute[] AnyAttr) {
            this.EndpointReference = EndpointReference;
            this.Any = Any;
            this.AnyAttr = AnyAttr;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Bye", WrapperNamespace="http://www.onvif.org/ver10/network/wsdl", IsWrapped=true)]
    public class ByeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", Order=0)]
        public onvif.services.EndpointReferenceType EndpointReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=1)]
        public string Types;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=2)]
        public onvif.services.ScopesType Scopes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=3)]
        public string XAddrs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=4)]
        public uint MetadataVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public ByeRequest() {
        }
        
        public ByeRequest(onvif.services.EndpointReferenceType EndpointReference, string Types, onvif.services.ScopesType Scopes, string XAddrs, uint MetadataVersion, System.Xml.XmlElement[] Any, System.Xml.XmlAttribute[] AnyAttr) {
            this.EndpointReference = EndpointReference;
            this.Types = Types;
            this.Scopes = Scopes;
            this.XAddrs = XAddrs;
            this.MetadataVersion = MetadataVersion;
            this.Any = Any;
            this.AnyAttr = AnyAttr;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ByeResponse", WrapperNamespace="http://www.onvif.org/ver10/network/wsdl", IsWrapped=true)]
    public class ByeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing", Order=0)]
        public onvif.services.EndpointReferenceType EndpointReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public ByeResponse() {
        }
        
        public ByeResponse(onvif.services.EndpointReferenceType EndpointReference, System.Xml.XmlElement[] Any, System.Xml.XmlAttribute[] AnyAttr) {
            this.EndpointReference = EndpointReference;
            this.Any = Any;
            this.AnyAttr = AnyAttr;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RemoteDiscoveryPortClient : System.ServiceModel.ClientBase<RemoteDiscoveryPort>, RemoteDiscoveryPort {
        
        public RemoteDiscoveryPortClient() {
        }
        
        public RemoteDiscoveryPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RemoteDiscoveryPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RemoteDiscoveryPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RemoteDiscoveryPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<HelloCompletedEventArgs> HelloCompleted;
        
        public event System.EventHandler<ByeCompletedEventArgs> ByeCompleted;
        
        public HelloResponse Hello(HelloRequest request) {
            return base.Channel.Hello(request);
        }
        
        private System.Threading.SendOrPostCallback onHelloCompletedDelegate;

        private System.ServiceModel.ClientBase<RemoteDiscoveryPort>.BeginOperationDelegate onBeginHelloDelegate;

        private System.ServiceModel.ClientBase<RemoteDiscoveryPort>.EndOperationDelegate onEndHelloDelegate;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginHello(HelloRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginHello(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HelloResponse EndHello(System.IAsyncResult result) {
            return base.Channel.EndHello(result);
        }
        
        private System.IAsyncResult OnBeginHello(object[] inValues, System.AsyncCallback callback, object asyncState) {
            HelloRequest request = ((HelloRequest)(inValues[0]));
            return this.BeginHello(request, callback, asyncState);
        }
        
        private object[] OnEndHello(System.IAsyncResult result) {
            HelloResponse retVal = this.EndHello(result);
            return new object[] {
                    retVal};
        }
        
        private void OnHelloCompleted(object state) {
            if ((this.HelloCompleted != null)) {
                System.ServiceModel.ClientBase<RemoteDiscoveryPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RemoteDiscoveryPort>.InvokeAsyncCompletedEventArgs)(state));
                this.HelloCompleted(this, new HelloCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void HelloAsync(HelloRequest request) {
            this.HelloAsync(request, null);
        }
        
        public void HelloAsync(HelloRequest request, object userState) {
            if ((this.onBeginHelloDelegate == null)) {
                this.onBeginHelloDelegate = new System.ServiceModel.ClientBase<RemoteDiscoveryPort>.BeginOperationDelegate(this.OnBeginHello);
            }
            if ((this.onEndHelloDelegate == null)) {
                this.onEndHelloDelegate = new System.ServiceModel.ClientBase<RemoteDiscoveryPort>.EndOperationDelegate(this.OnEndHello);
            }
            if ((this.onHelloCompletedDelegate == null)) {
                this.onHelloCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnHelloCompleted);
            }
            base.InvokeAsync(this.onBeginHelloDelegate, new object[] {
                        request}, this.onEndHelloDelegate, this.onHelloCompletedDelegate, userState);
        }
        
        public ByeResponse Bye(ByeRequest request) {
            return base.Channel.Bye(request);
        }
        
        private System.Threading.SendOrPostCallback onByeCompletedDelegate;

        private System.ServiceModel.ClientBase<RemoteDiscoveryPort>.BeginOperationDelegate onBeginByeDelegate;

        private System.ServiceModel.ClientBase<RemoteDiscoveryPort>.EndOperationDelegate onEndByeDelegate;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBye(ByeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBye(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ByeResponse EndBye(System.IAsyncResult result) {
            return base.Channel.EndBye(result);
        }
        
        private System.IAsyncResult OnBeginBye(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ByeRequest request = ((ByeRequest)(inValues[0]));
            return this.BeginBye(request, callback, asyncState);
        }
        
        private object[] OnEndBye(System.IAsyncResult result) {
            ByeResponse retVal = this.EndBye(result);
            return new object[] {
                    retVal};
        }
        
        private void OnByeCompleted(object state) {
            if ((this.ByeCompleted != null)) {
                System.ServiceModel.ClientBase<RemoteDiscoveryPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RemoteDiscoveryPort>.InvokeAsyncCompletedEventArgs)(state));
                this.ByeCompleted(this, new ByeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ByeAsync(ByeRequest request) {
            this.ByeAsync(request, null);
        }
        
        public void ByeAsync(ByeRequest request, object userState) {
            if ((this.onBeginByeDelegate == null)) {
                this.onBeginByeDelegate = new System.ServiceModel.ClientBase<RemoteDiscoveryPort>.BeginOperationDelegate(this.OnBeginBye);
            }
            if ((this.onEndByeDelegate == null)) {
                this.onEndByeDelegate = new System.ServiceModel.ClientBase<RemoteDiscoveryPort>.EndOperationDelegate(this.OnEndBye);
            }
            if ((this.onByeCompletedDelegate == null)) {
                this.onByeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnByeCompleted);
            }
            base.InvokeAsync(this.onBeginByeDelegate, new object[] {
                        request}, this.onEndByeDelegate, this.onByeCompletedDelegate, userState);
        }
    }
}
