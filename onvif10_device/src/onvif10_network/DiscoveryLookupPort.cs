// ONVIF DiscoveryLookupPort service contract (public ONVIF 1.0 WSDL): the operations DiscoveryLookupPortClient calls, their messages
// and completed-event arguments.
namespace onvif10_network {
    using System;


    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/network/wsdl", ConfigurationName="onvif10_network.DiscoveryLookupPort")]
    public interface DiscoveryLookupPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Probe", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ProbeResponse Probe(ProbeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/network/wsdl/Probe", ReplyAction="*")]
        System.IAsyncResult BeginProbe(ProbeRequest request, System.AsyncCallback callback, object asyncState);
        
        ProbeResponse EndProbe(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class HelloCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public HelloCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public HelloResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((HelloResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ByeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ByeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ByeResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ByeResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ProbeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ProbeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ProbeResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ProbeResponse)(this.results[0]));
            }
        }
    }
}
