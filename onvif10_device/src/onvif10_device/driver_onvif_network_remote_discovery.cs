namespace onvif10_device {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class GetServiceCapabilitiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public onvif.services.DeviceServiceCapabilities1 Capabilities;

        public GetServiceCapabilitiesResponse() {
        }
        
        public GetServiceCapabilitiesResponse(onvif.services.DeviceServiceCapabilities1 Capabilities) {
            this.Capabilities = Capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemDateAndTime", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class SetSystemDateAndTimeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public onvif.services.SetDateTimeType DateTimeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=1)]
        public bool DaylightSavings;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=2)]
        public onvif.services.TimeZone TimeZone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=3)]
        public onvif.services.DateTime UTCDateTime;

        public SetSystemDateAndTimeRequest() {
        }
        
        public SetSystemDateAndTimeRequest(onvif.services.SetDateTimeType DateTimeType, bool DaylightSavings, onvif.services.TimeZone TimeZone, onvif.services.DateTime UTCDateTime) {
            this.DateTimeType = DateTimeType;
            this.DaylightSavings = DaylightSavings;
            this.TimeZone = TimeZone;
            this.UTCDateTime = UTCDateTime;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemDateAndTimeResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class GetSystemDateAndTimeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public onvif.services.SystemDateTime SystemDateAndTime;

        public GetSystemDateAndTimeResponse() {
        }
        
        public GetSystemDateAndTimeResponse(onvif.services.SystemDateTime SystemDateAndTime) {
            this.SystemDateAndTime = SystemDateAndTime;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemFactoryDefault", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class SetSystemFactoryDefaultRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public onvif.services.FactoryDefaultType FactoryDefault;

        public SetSystemFactoryDefaultRequest() {
        }
        
        public SetSystemFactoryDefaultRequest(onvif.services.FactoryDefaultType FactoryDefault) {
            this.FactoryDefault = FactoryDefault;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeSystemFirmware", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class UpgradeSystemFirmwareRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public onvif.services.AttachmentData Firmware;

        public UpgradeSystemFirmwareRequest() {
        }
        
        public UpgradeSystemFirmwareRequest(onvif.services.AttachmentData Firmware) {
            this.Firmware = Firmware;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeSystemFirmwareResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class UpgradeSystemFirmwareResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public string Message;

        public UpgradeSystemFirmwareResponse() {
        }
        
        public UpgradeSystemFirmwareResponse(string Message) {
            this.Message = Message;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SystemRebootResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class SystemRebootResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public string Message;

        public SystemRebootResponse() {
        }
        
        public SystemRebootResponse(string Message) {
            this.Message = Message;
        }
    }
}
