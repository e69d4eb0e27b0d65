namespace onvif10_network {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Probe", WrapperNamespace="http://www.onvif.org/ver10/network/wsdl", IsWrapped=true)]
    public class ProbeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=0)]
        public onvif.services.QNameListType Types;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=1)]
        public onvif.services.ScopesType Scopes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public ProbeRequest() {
        }
        
        public ProbeRequest(onvif.services.QNameListType Types, onvif.services.ScopesType Scopes, System.Xml.XmlElement[] Any, System.Xml.XmlAttribute[] AnyAttr) {
            this.Types = Types;
            this.Scopes = Scopes;
            this.Any = Any;
            this.AnyAttr = AnyAttr;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProbeResponse", WrapperNamespace="http://www.onvif.org/ver10/network/wsdl", IsWrapped=true)]
    public class ProbeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ProbeMatch", Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
        public onvif.services.ProbeMatchType[] ProbeMatch;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        public ProbeResponse() {
        }
        
        public ProbeResponse(onvif.services.ProbeMatchType[] ProbeMatch, System.Xml.XmlElement[] Any, System.Xml.XmlAttribute[] AnyAttr) {
            this.ProbeMatch = ProbeMatch;
            this.Any = Any;
            this.AnyAttr = AnyAttr;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DiscoveryLookupPortClient : System.ServiceModel.ClientBase<DiscoveryLookupPort>, DiscoveryLookupPort {
        
        public DiscoveryLookupPortClient() {
        }
        
        public DiscoveryLookupPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DiscoveryLookupPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DiscoveryLookupPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DiscoveryLookupPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<ProbeCompletedEventArgs> ProbeCompleted;
        
        public ProbeResponse Probe(ProbeRequest request) {
            return base.Channel.Probe(request);
        }
        
        private System.Threading.SendOrPostCallback onProbeCompletedDelegate;

        private System.ServiceModel.ClientBase<DiscoveryLookupPort>.BeginOperationDelegate onBeginProbeDelegate;

        private System.ServiceModel.ClientBase<DiscoveryLookupPort>.EndOperationDelegate onEndProbeDelegate;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProbe(ProbeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginProbe(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ProbeResponse EndProbe(System.IAsyncResult result) {
            return base.Channel.EndProbe(result);
        }
        
        private System.IAsyncResult OnBeginProbe(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ProbeRequest request = ((ProbeRequest)(inValues[0]));
            return this.BeginProbe(request, callback, asyncState);
        }
        
        private object[] OnEndProbe(System.IAsyncResult result) {
            ProbeResponse retVal = this.EndProbe(result);
            return new object[] {
                    retVal};
        }
        
        private void OnProbeCompleted(object state) {
            if ((this.ProbeCompleted != null)) {
                System.ServiceModel.ClientBase<DiscoveryLookupPort>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DiscoveryLookupPort>.InvokeAsyncCompletedEventArgs)(state));
                this.ProbeCompleted(this, new ProbeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ProbeAsync(ProbeRequest request) {
            this.ProbeAsync(request, null);
        }
        
        public void ProbeAsync(ProbeRequest request, object userState) {
            if ((this.onBeginProbeDelegate == null)) {
                this.onBeginProbeDelegate = new System.ServiceModel.ClientBase<DiscoveryLookupPort>.BeginOperationDelegate(this.OnBeginProbe);
            }
            if ((this.onEndProbeDelegate == null)) {
                this.onEndProbeDelegate = new System.ServiceModel.ClientBase<DiscoveryLookupPort>.EndOperationDelegate(this.OnEndProbe);
            }
            if ((this.onProbeCompletedDelegate == null)) {
                this.onProbeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProbeCompleted);
            }
            base.InvokeAsync(this.onBeginProbeDelegate, new object[] {
                        request}, this.onEndProbeDelegate, this.onProbeCompletedDelegate, userState);
        }
    }
}
