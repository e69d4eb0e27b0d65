/*
 * Forwards each operation of the Device service contract to the channel that ClientBase holds, and
 * offers it in three forms: a blocking call, a Begin/End pair in the IAsyncResult pattern, and an
 * event-based Async call. The event-based path runs through ClientBase.InvokeAsync. The Async
 * method creates or reuses three cached delegates, then InvokeAsync passes the packed request to
 * the OnBegin adapter, which unpacks it and calls the public Begin method. When the exchange
 * finishes, the OnEnd adapter calls the public End method and packs the response into a
 * one-element array. The OnCompleted method then receives an InvokeAsyncCompletedEventArgs and
 * raises the matching Completed event, so handlers find the response at Results[0].
 */
namespace onvif10_device {
    using System;
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device {
        
        /// <summary>
        /// These events stay null until a handler subscribes, and the OnCompleted methods in this
        /// class test for null before raising. A completion that nobody listens for is therefore
        /// dropped without any call being made.
        /// </summary>
        public event EventHandler<GetNetworkInterfacesCompletedEventArgs> GetNetworkInterfacesCompleted;
        
        public event EventHandler<SetNetworkInterfacesCompletedEventArgs> SetNetworkInterfacesCompleted;
        
        public event EventHandler<GetNetworkProtocolsCompletedEventArgs> GetNetworkProtocolsCompleted;
        
        public event EventHandler<SetNetworkProtocolsCompletedEventArgs> SetNetworkProtocolsCompleted;
        
        public event EventHandler<GetNetworkDefaultGatewayCompletedEventArgs> GetNetworkDefaultGatewayCompleted;
        
        public event EventHandler<SetNetworkDefaultGatewayCompletedEventArgs> SetNetworkDefaultGatewayCompleted;
        
        public event EventHandler<GetZeroConfigurationCompletedEventArgs> GetZeroConfigurationCompleted;
        
        public event EventHandler<SetZeroConfigurationCompletedEventArgs> SetZeroConfigurationCompleted;
        
        public event EventHandler<GetIPAddressFilterCompletedEventArgs> GetIPAddressFilterCompleted;
        
        public event EventHandler<SetIPAddressFilterCompletedEventArgs> SetIPAddressFilterCompleted;
        
        public event EventHandler<AddIPAddressFilterCompletedEventArgs> AddIPAddressFilterCompleted;
        
        public event EventHandler<RemoveIPAddressFilterCompletedEventArgs> RemoveIPAddressFilterCompleted;
        
        public event EventHandler<GetAccessPolicyCompletedEventArgs> GetAccessPolicyCompleted;
        
        public event EventHandler<SetAccessPolicyCompletedEventArgs> SetAccessPolicyCompleted;
        
        public event EventHandler<CreateCertificateCompletedEventArgs> CreateCertificateCompleted;
        
        public event EventHandler<GetCertificatesCompletedEventArgs> GetCertificatesCompleted;
        
        public event EventHandler<GetCertificatesStatusCompletedEventArgs> GetCertificatesStatusCompleted;
        
        public event EventHandler<SetCertificatesStatusCompletedEventArgs> SetCertificatesStatusCompleted;
        
        public event EventHandler<DeleteCertificatesCompletedEventArgs> DeleteCertificatesCompleted;
        
        public event EventHandler<GetPkcs10RequestCompletedEventArgs> GetPkcs10RequestCompleted;
        
        public event EventHandler<LoadCertificatesCompletedEventArgs> LoadCertificatesCompleted;
        
        public event EventHandler<GetClientCertificateModeCompletedEventArgs> GetClientCertificateModeCompleted;
        
        public event EventHandler<SetClientCertificateModeCompletedEventArgs> SetClientCertificateModeCompleted;
        
        public event EventHandler<GetRelayOutputsCompletedEventArgs> GetRelayOutputsCompleted;
        
        public event EventHandler<SetRelayOutputSettingsCompletedEventArgs> SetRelayOutputSettingsCompleted;
        
        public event EventHandler<SetRelayOutputStateCompletedEventArgs> SetRelayOutputStateCompleted;
        
        public event EventHandler<SendAuxiliaryCommandCompletedEventArgs> SendAuxiliaryCommandCompleted;
        
        public event EventHandler<GetCACertificatesCompletedEventArgs> GetCACertificatesCompleted;
        
        public event EventHandler<LoadCertificateWithPrivateKeyCompletedEventArgs> LoadCertificateWithPrivateKeyCompleted;
        
        public event EventHandler<GetCertificateInformationCompletedEventArgs> GetCertificateInformationCompleted;
        
        public event EventHandler<LoadCACertificatesCompletedEventArgs> LoadCACertificatesCompleted;
        
        public event EventHandler<CreateDot1XConfigurationCompletedEventArgs> CreateDot1XConfigurationCompleted;
        
        public event EventHandler<SetDot1XConfigurationCompletedEventArgs> SetDot1XConfigurationCompleted;
        
        public event EventHandler<GetDot1XConfigurationCompletedEventArgs> GetDot1XConfigurationCompleted;
        
        public event EventHandler<GetDot1XConfigurationsCompletedEventArgs> GetDot1XConfigurationsCompleted;
        
        public event EventHandler<DeleteDot1XConfigurationCompletedEventArgs> DeleteDot1XConfigurationCompleted;
        
        public event EventHandler<GetDot11CapabilitiesCompletedEventArgs> GetDot11CapabilitiesCompleted;
        
        public event EventHandler<GetDot11StatusCompletedEventArgs> GetDot11StatusCompleted;
        
        public event EventHandler<ScanAvailableDot11NetworksCompletedEventArgs> ScanAvailableDot11NetworksCompleted;
        
        public event EventHandler<GetSystemUrisCompletedEventArgs> GetSystemUrisCompleted;
        
        public event EventHandler<StartFirmwareUpgradeCompletedEventArgs> StartFirmwareUpgradeCompleted;
        
        public event EventHandler<StartSystemRestoreCompletedEventArgs> StartSystemRestoreCompleted;

        /// <summary>
        /// Blocking form: returns only after the reply arrives. A SOAP fault or a communication
        /// failure surfaces as an exception from this call, and the request reaches the channel
        /// without any local check.
        /// </summary>
        public GetServicesResponse GetServices(GetServicesRequest request) {
            return base.Channel.GetServices(request);
        }
        
        /// <summary>
        /// Starts the exchange without blocking and returns the IAsyncResult that EndGetServices
        /// needs later. The callback runs when the reply or an error is ready, and asyncState comes
        /// back as IAsyncResult.AsyncState. The EditorBrowsable Advanced attribute only hides this
        /// method from default IntelliSense lists; it changes nothing at run time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServices(GetServicesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServices(request, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the exchange started by BeginGetServices and returns its response. Errors from
        /// the call are thrown here, not from Begin, so every Begin needs a matching End to observe
        /// failures.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetServicesResponse EndGetServices(System.IAsyncResult result) {
            return base.Channel.EndGetServices(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate shape. InvokeAsync hands it the array built in
        /// GetServicesAsync, so inValues[0] is the request, and a different element type there
        /// would throw InvalidCastException. It calls the public Begin method, so any change to
        /// BeginGetServices also changes the event-based path.
        /// </summary>
        private System.IAsyncResult OnBeginGetServices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetServicesRequest request = ((GetServicesRequest)(inValues[0]));
            return this.BeginGetServices(request, callback, asyncState);
        }
        
        /// <summary>
        /// Adapter with the EndOperationDelegate shape. It wraps the single response in a
        /// one-element array that InvokeAsync keeps as Results, so index 0 must hold the response
        /// for the completed args to find it.
        /// </summary>
        private object[] OnEndGetServices(System.IAsyncResult result) {
            GetServicesResponse retVal = this.EndGetServices(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that InvokeAsync posts through the synchronization context captured
        /// when the call started. On a UI thread it therefore runs back on that thread; otherwise
        /// it runs on a pool thread. Its state is always the InvokeAsyncCompletedEventArgs built by
        /// ClientBase.
        /// </summary>
        private void OnGetServicesCompleted(object state) {
            // With no subscriber the whole completion is skipped, including any Error, so an
            // unobserved failure leaves no trace.
            if ((this.GetServicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Copies results, error, the cancellation flag and the caller's user state
                // unchanged into the operation-specific args. Handlers should look at Error before
                // using the results.
                this.GetServicesCompleted(this, new GetServicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetServicesAsync(GetServicesRequest request) {
            // Passes a null userState. Two overlapping calls started this way cannot be told apart
            // in the handler by UserState.
            this.GetServicesAsync(request, null);
        }
        
        /// <summary>
        /// Returns at once and reports only through GetServicesCompleted. An exception thrown while
        /// ending the call is caught by InvokeAsync and delivered as Error instead of being thrown
        /// to the caller.
        /// </summary>
        public void GetServicesAsync(GetServicesRequest request, object userState) {
            // The three delegates are built on the first call and reused afterwards. Later calls
            // allocate only the one-element argument array.
            if ((this.onBeginGetServicesDelegate == null)) {
                this.onBeginGetServicesDelegate = new BeginOperationDelegate(this.OnBeginGetServices);
            }
            if ((this.onEndGetServicesDelegate == null)) {
                this.onEndGetServicesDelegate = new EndOperationDelegate(this.OnEndGetServices);
            }
            if ((this.onGetServicesCompletedDelegate == null)) {
                this.onGetServicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServicesCompleted);
            }
            // Argument order is begin adapter, its inputs, end adapter, completion callback and
            // user state. For example, GetServicesAsync(r, "a") passes {r}, OnBeginGetServices
            // reads r back, the response s becomes {s}, and the handler sees Results[0] == s and
            // UserState == "a".
            base.InvokeAsync(this.onBeginGetServicesDelegate, new object[] {
                        request}, this.onEndGetServicesDelegate, this.onGetServicesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same three-way shape as GetServices, keyed by GetServiceCapabilitiesRequest and
        /// GetServiceCapabilitiesResponse. The blocking form adds nothing beyond the channel call.
        /// </summary>
        public GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request) {
            return base.Channel.GetServiceCapabilities(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServiceCapabilities(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetServiceCapabilities(result);
        }
        
        private System.IAsyncResult OnBeginGetServiceCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads only the first input element; InvokeAsync receives exactly one from
            // GetServiceCapabilitiesAsync, so there is nothing else to unpack.
            GetServiceCapabilitiesRequest request = ((GetServiceCapabilitiesRequest)(inValues[0]));
            return this.BeginGetServiceCapabilities(request, callback, asyncState);
        }
        
        private object[] OnEndGetServiceCapabilities(System.IAsyncResult result) {
            GetServiceCapabilitiesResponse retVal = this.EndGetServiceCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Fires only when GetServiceCapabilitiesCompleted has a handler, and on the context
        /// captured at start, like the other completion methods.
        /// </summary>
        private void OnGetServiceCapabilitiesCompleted(object state) {
            if ((this.GetServiceCapabilitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetServiceCapabilitiesCompleted(this, new GetServiceCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request) {
            this.GetServiceCapabilitiesAsync(request, null);
        }
        
        public void GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request, object userState) {
            // Each operation keeps its own cached trio of delegates, so starting this call does
            // not touch the delegates of any other operation.
            if ((this.onBeginGetServiceCapabilitiesDelegate == null)) {
                this.onBeginGetServiceCapabilitiesDelegate = new BeginOperationDelegate(this.OnBeginGetServiceCapabilities);
            }
            if ((this.onEndGetServiceCapabilitiesDelegate == null)) {
                this.onEndGetServiceCapabilitiesDelegate = new EndOperationDelegate(this.OnEndGetServiceCapabilities);
            }
            if ((this.onGetServiceCapabilitiesCompletedDelegate == null)) {
                this.onGetServiceCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServiceCapabilitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetServiceCapabilitiesDelegate, new object[] {
                        request}, this.onEndGetServiceCapabilitiesDelegate, this.onGetServiceCapabilitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking request and reply with no retry. The caller sees a fault as an exception and
        /// decides what to do.
        /// </summary>
        public GetDeviceInformationResponse GetDeviceInformation(GetDeviceInformationRequest request) {
            return base.Channel.GetDeviceInformation(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDeviceInformation(GetDeviceInformationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDeviceInformation(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetDeviceInformationResponse EndGetDeviceInformation(System.IAsyncResult result) {
            return base.Channel.EndGetDeviceInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetDeviceInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Cast back from object to the request type. This is only correct because
            // GetDeviceInformationAsync is the only code shown that fills this array.
            GetDeviceInformationRequest request = ((GetDeviceInformationRequest)(inValues[0]));
            return this.BeginGetDeviceInformation(request, callback, asyncState);
        }
        
        private object[] OnEndGetDeviceInformation(System.IAsyncResult result) {
            // Calls EndGetDeviceInformation instead of the channel directly, so the public End
            // method stays the single place where the reply is collected.
            GetDeviceInformationResponse retVal = this.EndGetDeviceInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceInformationCompleted(object state) {
            if ((this.GetDeviceInformationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceInformationCompleted(this, new GetDeviceInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDeviceInformationAsync(GetDeviceInformationRequest request) {
            this.GetDeviceInformationAsync(request, null);
        }
        
        /// <summary>
        /// Worked trace: GetDeviceInformationAsync(q, 7) packs {q}, the reply d is packed as {d},
        /// and GetDeviceInformationCompleted receives Results == {d} with UserState == 7 boxed as
        /// object.
        /// </summary>
        public void GetDeviceInformationAsync(GetDeviceInformationRequest request, object userState) {
            if ((this.onBeginGetDeviceInformationDelegate == null)) {
                this.onBeginGetDeviceInformationDelegate = new BeginOperationDelegate(this.OnBeginGetDeviceInformation);
            }
            if ((this.onEndGetDeviceInformationDelegate == null)) {
                this.onEndGetDeviceInformationDelegate = new EndOperationDelegate(this.OnEndGetDeviceInformation);
            }
            if ((this.onGetDeviceInformationCompletedDelegate == null)) {
                this.onGetDeviceInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceInformationDelegate, new object[] {
                        request}, this.onEndGetDeviceInformationDelegate, this.onGetDeviceInformationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards SetSystemDateAndTimeRequest as is. Whatever values the request holds are sent
        /// unchanged, because nothing here validates them.
        /// </summary>
        public SetSystemDateAndTimeResponse SetSystemDateAndTime(SetSystemDateAndTimeRequest request) {
            return base.Channel.SetSystemDateAndTime(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSystemDateAndTime(SetSystemDateAndTimeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSystemDateAndTime(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetSystemDateAndTimeResponse EndSetSystemDateAndTime(System.IAsyncResult result) {
            return base.Channel.EndSetSystemDateAndTime(result);
        }
        
        private System.IAsyncResult OnBeginSetSystemDateAndTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The single input element must be a SetSystemDateAndTimeRequest; InvokeAsync passes
            // the array unchanged from SetSystemDateAndTimeAsync.
            SetSystemDateAndTimeRequest request = ((SetSystemDateAndTimeRequest)(inValues[0]));
            return this.BeginSetSystemDateAndTime(request, callback, asyncState);
        }
        
        private object[] OnEndSetSystemDateAndTime(System.IAsyncResult result) {
            SetSystemDateAndTimeResponse retVal = this.EndSetSystemDateAndTime(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The event is raised even when the exchange failed or was cancelled. The handler tells
        /// those cases apart through Error and Cancelled in the args.
        /// </summary>
        private void OnSetSystemDateAndTimeCompleted(object state) {
            if ((this.SetSystemDateAndTimeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetSystemDateAndTimeCompleted(this, new SetSystemDateAndTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetSystemDateAndTimeAsync(SetSystemDateAndTimeRequest request) {
            this.SetSystemDateAndTimeAsync(request, null);
        }
        
        /// <summary>
        /// Starts the call and returns; several overlapping calls may share the cached delegates
        /// because each InvokeAsync call tracks its own operation and user state.
        /// </summary>
        public void SetSystemDateAndTimeAsync(SetSystemDateAndTimeRequest request, object userState) {
            if ((this.onBeginSetSystemDateAndTimeDelegate == null)) {
                this.onBeginSetSystemDateAndTimeDelegate = new BeginOperationDelegate(this.OnBeginSetSystemDateAndTime);
            }
            if ((this.onEndSetSystemDateAndTimeDelegate == null)) {
                this.onEndSetSystemDateAndTimeDelegate = new EndOperationDelegate(this.OnEndSetSystemDateAndTime);
            }
            if ((this.onSetSystemDateAndTimeCompletedDelegate == null)) {
                this.onSetSystemDateAndTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSystemDateAndTimeCompleted);
            }
            base.InvokeAsync(this.onBeginSetSystemDateAndTimeDelegate, new object[] {
                        request}, this.onEndSetSystemDateAndTimeDelegate, this.onSetSystemDateAndTimeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking read of the device clock settings through the channel. The result type is
        /// GetSystemDateAndTimeResponse, whose fields are defined elsewhere in the contract types.
        /// </summary>
        public GetSystemDateAndTimeResponse GetSystemDateAndTime(GetSystemDateAndTimeRequest request) {
            return base.Channel.GetSystemDateAndTime(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemDateAndTime(GetSystemDateAndTimeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSystemDateAndTime(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetSystemDateAndTimeResponse EndGetSystemDateAndTime(System.IAsyncResult result) {
            return base.Channel.EndGetSystemDateAndTime(result);
        }
        
        private System.IAsyncResult OnBeginGetSystemDateAndTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetSystemDateAndTimeRequest request = ((GetSystemDateAndTimeRequest)(inValues[0]));
            return this.BeginGetSystemDateAndTime(request, callback, asyncState);
        }
        
        private object[] OnEndGetSystemDateAndTime(System.IAsyncResult result) {
            // Response packed as a one-element array; GetSystemDateAndTimeCompletedEventArgs reads
            // it back from Results.
            GetSystemDateAndTimeResponse retVal = this.EndGetSystemDateAndTime(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSystemDateAndTimeCompleted(object state) {
            if ((this.GetSystemDateAndTimeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSystemDateAndTimeCompleted(this, new GetSystemDateAndTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSystemDateAndTimeAsync(GetSystemDateAndTimeRequest request) {
            this.GetSystemDateAndTimeAsync(request, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup and InvokeAsync call as the other Async methods, differing only
        /// in the request type and the event raised.
        /// </summary>
        public void GetSystemDateAndTimeAsync(GetSystemDateAndTimeRequest request, object userState) {
            if ((this.onBeginGetSystemDateAndTimeDelegate == null)) {
                this.onBeginGetSystemDateAndTimeDelegate = new BeginOperationDelegate(this.OnBeginGetSystemDateAndTime);
            }
            if ((this.onEndGetSystemDateAndTimeDelegate == null)) {
                this.onEndGetSystemDateAndTimeDelegate = new EndOperationDelegate(this.OnEndGetSystemDateAndTime);
            }
            if ((this.onGetSystemDateAndTimeCompletedDelegate == null)) {
                this.onGetSystemDateAndTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemDateAndTimeCompleted);
            }
            base.InvokeAsync(this.onBeginGetSystemDateAndTimeDelegate, new object[] {
                        request}, this.onEndGetSystemDateAndTimeDelegate, this.onGetSystemDateAndTimeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the request and waits for the reply. Nothing in this client changes its own
        /// state before or after the call.
        /// </summary>
        public SetSystemFactoryDefaultResponse SetSystemFactoryDefault(SetSystemFactoryDefaultRequest request) {
            return base.Channel.SetSystemFactoryDefault(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSystemFactoryDefault(SetSystemFactoryDefaultRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSystemFactoryDefault(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SetSystemFactoryDefaultResponse EndSetSystemFactoryDefault(System.IAsyncResult result) {
            return base.Channel.EndSetSystemFactoryDefault(result);
        }
        
        private System.IAsyncResult OnBeginSetSystemFactoryDefault(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the lone request that SetSystemFactoryDefaultAsync placed in the array.
            SetSystemFactoryDefaultRequest request = ((SetSystemFactoryDefaultRequest)(inValues[0]));
            return this.BeginSetSystemFactoryDefault(request, callback, asyncState);
        }
        
        private object[] OnEndSetSystemFactoryDefault(System.IAsyncResult result) {
            SetSystemFactoryDefaultResponse retVal = this.EndSetSystemFactoryDefault(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// No handler means no notification, even if the device returned a fault for this request.
        /// </summary>
        private void OnSetSystemFactoryDefaultCompleted(object state) {
            if ((this.SetSystemFactoryDefaultCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetSystemFactoryDefaultCompleted(this, new SetSystemFactoryDefaultCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetSystemFactoryDefaultAsync(SetSystemFactoryDefaultRequest request) {
            this.SetSystemFactoryDefaultAsync(request, null);
        }
        
        /// <summary>
        /// The user state given here comes back untouched in
        /// SetSystemFactoryDefaultCompletedEventArgs.UserState, so it can tag which device or
        /// attempt the result belongs to.
        /// </summary>
        public void SetSystemFactoryDefaultAsync(SetSystemFactoryDefaultRequest request, object userState) {
            if ((this.onBeginSetSystemFactoryDefaultDelegate == null)) {
                this.onBeginSetSystemFactoryDefaultDelegate = new BeginOperationDelegate(this.OnBeginSetSystemFactoryDefault);
            }
            if ((this.onEndSetSystemFactoryDefaultDelegate == null)) {
                this.onEndSetSystemFactoryDefaultDelegate = new EndOperationDelegate(this.OnEndSetSystemFactoryDefault);
            }
            if ((this.onSetSystemFactoryDefaultCompletedDelegate == null)) {
                this.onSetSystemFactoryDefaultCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSystemFactoryDefaultCompleted);
            }
            base.InvokeAsync(this.onBeginSetSystemFactoryDefaultDelegate, new object[] {
                        request}, this.onEndSetSystemFactoryDefaultDelegate, this.onSetSystemFactoryDefaultCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form of UpgradeSystemFirmware. The whole request is sent in one exchange, and
        /// the method returns only when the reply arrives or the channel throws.
        /// </summary>
        public UpgradeSystemFirmwareResponse UpgradeSystemFirmware(UpgradeSystemFirmwareRequest request) {
            return base.Channel.UpgradeSystemFirmware(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpgradeSystemFirmware(UpgradeSystemFirmwareRequest request, System.AsyncCallback callback, object asyncState) {
            // Returns as soon as the call is started; the reply must later be collected with
            // EndUpgradeSystemFirmware using the same IAsyncResult.
            return base.Channel.BeginUpgradeSystemFirmware(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UpgradeSystemFirmwareResponse EndUpgradeSystemFirmware(System.IAsyncResult result) {
            return base.Channel.EndUpgradeSystemFirmware(result);
        }
        
        private System.IAsyncResult OnBeginUpgradeSystemFirmware(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UpgradeSystemFirmwareRequest request = ((UpgradeSystemFirmwareRequest)(inValues[0]));
            return this.BeginUpgradeSystemFirmware(request, callback, asyncState);
        }
        
        private object[] OnEndUpgradeSystemFirmware(System.IAsyncResult result) {
            // Collecting through the public End method means a fault from this exchange is thrown
            // here and caught by InvokeAsync, which reports it as Error.
            UpgradeSystemFirmwareResponse retVal = this.EndUpgradeSystemFirmware(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpgradeSystemFirmwareCompleted(object state) {
            if ((this.UpgradeSystemFirmwareCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpgradeSystemFirmwareCompleted(this, new UpgradeSystemFirmwareCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpgradeSystemFirmwareAsync(UpgradeSystemFirmwareRequest request) {
            this.UpgradeSystemFirmwareAsync(request, null);
        }
        
        /// <summary>
        /// Event-based start. The outcome arrives only through UpgradeSystemFirmwareCompleted, on
        /// the context captured at this call.
        /// </summary>
        public void UpgradeSystemFirmwareAsync(UpgradeSystemFirmwareRequest request, object userState) {
            if ((this.onBeginUpgradeSystemFirmwareDelegate == null)) {
                this.onBeginUpgradeSystemFirmwareDelegate = new BeginOperationDelegate(this.OnBeginUpgradeSystemFirmware);
            }
            if ((this.onEndUpgradeSystemFirmwareDelegate == null)) {
                this.onEndUpgradeSystemFirmwareDelegate = new EndOperationDelegate(this.OnEndUpgradeSystemFirmware);
            }
            if ((this.onUpgradeSystemFirmwareCompletedDelegate == null)) {
                this.onUpgradeSystemFirmwareCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpgradeSystemFirmwareCompleted);
            }
            base.InvokeAsync(this.onBeginUpgradeSystemFirmwareDelegate, new object[] {
                        request}, this.onEndUpgradeSystemFirmwareDelegate, this.onUpgradeSystemFirmwareCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form; it returns once SystemRebootResponse arrives, and the client keeps no
        /// record of the call.
        /// </summary>
        public SystemRebootResponse SystemReboot(SystemRebootRequest request) {
            return base.Channel.SystemReboot(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSystemReboot(SystemRebootRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSystemReboot(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SystemRebootResponse EndSystemReboot(System.IAsyncResult result) {
            return base.Channel.EndSystemReboot(result);
        }
        
        private System.IAsyncResult OnBeginSystemReboot(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // InvokeAsync supplies exactly the one-element array from SystemRebootAsync, so index
            // 0 is always present here.
            SystemRebootRequest request = ((SystemRebootRequest)(inValues[0]));
            return this.BeginSystemReboot(request, callback, asyncState);
        }
        
        private object[] OnEndSystemReboot(System.IAsyncResult result) {
            SystemRebootResponse retVal = this.EndSystemReboot(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised through the posted callback, so a UI handler can touch controls directly when the
        /// call began on the UI thread.
        /// </summary>
        private void OnSystemRebootCompleted(object state) {
            if ((this.SystemRebootCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SystemRebootCompleted(this, new SystemRebootCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SystemRebootAsync(SystemRebootRequest request) {
            this.SystemRebootAsync(request, null);
        }
        
        /// <summary>
        /// Delegates are cached per operation, so the first SystemRebootAsync call creates them and
        /// later calls reuse them.
        /// </summary>
        public void SystemRebootAsync(SystemRebootRequest request, object userState) {
            if ((this.onBeginSystemRebootDelegate == null)) {
                this.onBeginSystemRebootDelegate = new BeginOperationDelegate(this.OnBeginSystemReboot);
            }
            if ((this.onEndSystemRebootDelegate == null)) {
                this.onEndSystemRebootDelegate = new EndOperationDelegate(this.OnEndSystemReboot);
            }
            if ((this.onSystemRebootCompletedDelegate == null)) {
                this.onSystemRebootCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSystemRebootCompleted);
            }
            base.InvokeAsync(this.onBeginSystemRebootDelegate, new object[] {
                        request}, this.onEndSystemRebootDelegate, this.onSystemRebootCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards RestoreSystemRequest to the channel and waits; any exception from the exchange
        /// reaches the caller unchanged.
        /// </summary>
        public RestoreSystemResponse RestoreSystem(RestoreSystemRequest request) {
            return base.Channel.RestoreSystem(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRestoreSystem(RestoreSystemRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestoreSystem(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RestoreSystemResponse EndRestoreSystem(System.IAsyncResult result) {
            return base.Channel.EndRestoreSystem(result);
        }
        
        private System.IAsyncResult OnBeginRestoreSystem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Cast of the first input to RestoreSystemRequest, matching the array built in
            // RestoreSystemAsync.
            RestoreSystemRequest request = ((RestoreSystemRequest)(inValues[0]));
            return this.BeginRestoreSystem(request, callback, asyncState);
        }
        
        private object[] OnEndRestoreSystem(System.IAsyncResult result) {
            RestoreSystemResponse retVal = this.EndRestoreSystem(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the four completion values into RestoreSystemCompletedEventArgs for handlers of
        /// RestoreSystemCompleted.
        /// </summary>
        private void OnRestoreSystemCompleted(object state) {
            if ((this.RestoreSystemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestoreSystemCompleted(this, new RestoreSystemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RestoreSystemAsync(RestoreSystemRequest request) {
            this.RestoreSystemAsync(request, null);
        }
        
        /// <summary>
        /// Same flow as the other Async methods: delegates are created once, then begin, end and
        /// completion run in that order through InvokeAsync.
        /// </summary>
        public void RestoreSystemAsync(RestoreSystemRequest request, object userState) {
            if ((this.onBeginRestoreSystemDelegate == null)) {
                this.onBeginRestoreSystemDelegate = new BeginOperationDelegate(this.OnBeginRestoreSystem);
            }
            if ((this.onEndRestoreSystemDelegate == null)) {
                this.onEndRestoreSystemDelegate = new EndOperationDelegate(this.OnEndRestoreSystem);
            }
            if ((this.onRestoreSystemCompletedDelegate == null)) {
                this.onRestoreSystemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestoreSystemCompleted);
            }
            base.InvokeAsync(this.onBeginRestoreSystemDelegate, new object[] {
                        request}, this.onEndRestoreSystemDelegate, this.onRestoreSystemCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking form of GetSystemBackup; it returns the whole GetSystemBackupResponse once the
        /// reply is complete.
        /// </summary>
        public GetSystemBackupResponse GetSystemBackup(GetSystemBackupRequest request) {
            return base.Channel.GetSystemBackup(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemBackup(GetSystemBackupRequest request, System.AsyncCallback callback, object asyncState) {
            // The asyncState given here is returned unchanged through the IAsyncResult passed to
            // the callback.
            return base.Channel.BeginGetSystemBackup(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetSystemBackupResponse EndGetSystemBackup(System.IAsyncResult result) {
            return base.Channel.EndGetSystemBackup(result);
        }
        
        private System.IAsyncResult OnBeginGetSystemBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the request from inValues[0], as every OnBegin adapter in this class does.
            GetSystemBackupRequest request = ((GetSystemBackupRequest)(inValues[0]));
            return this.BeginGetSystemBackup(request, callback, asyncState);
        }
        
        private object[] OnEndGetSystemBackup(System.IAsyncResult result) {
            // Packs the response as the single element of Results for
            // GetSystemBackupCompletedEventArgs.
            GetSystemBackupResponse retVal = this.EndGetSystemBackup(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSystemBackupCompleted only when a handler is attached; its args carry the
        /// packed results together with error, cancellation and user state.
        /// </summary>
        private void OnGetSystemBackupCompleted(object state) {
            if ((this.GetSystemBackupCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSystemBackupCompleted(this, new GetSystemBackupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
