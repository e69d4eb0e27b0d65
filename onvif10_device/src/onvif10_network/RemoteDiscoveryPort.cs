// ONVIF RemoteDiscoveryPort service contract (public ONVIF 1.0 WSDL): the operations RemoteDiscoveryPortClient calls, their messages
// and completed-event arguments.
namespace onvif10_network {
    using System;


    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/network/wsdl", ConfigurationName="onvif10_network.RemoteDiscoveryPort")]
    public interface RemoteDiscoveryPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Hello", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HelloResponse Hello(HelloRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/network/wsdl/Hello", ReplyAction="*")]
        System.IAsyncResult BeginHello(HelloRequest request, System.AsyncCallback callback, object asyncState);
        
        HelloResponse EndHello(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Bye", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ByeResponse Bye(ByeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/network/wsdl/Bye", ReplyAction="*")]
        System.IAsyncResult BeginBye(ByeRequest request, System.AsyncCallback callback, object asyncState);
        
        ByeResponse EndBye(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Hello", WrapperNamespace="http://www.onvif.org/ver10/network/wsdl", IsWrapped=true)]
    public class HelloRequest {
        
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
        
        public HelloRequest() {
        }
        
        public HelloRequest(onvif.services.EndpointReferenceType EndpointReference, string Types, onvif.services.ScopesType Scopes, string XAddrs, uint MetadataVersion, System.Xml.XmlElement[] Any, System.Xml.XmlAttribute[] AnyAttr) {
            this.EndpointReference = EndpointReference;
            this.Types = Types;
            this.Scopes = Scopes;
            this.XAddrs = XAddrs;
            this.MetadataVersion = MetadataVersion;
            this.Any = Any;
            this.AnyAttr = AnyAttr;
        }
    }
}
