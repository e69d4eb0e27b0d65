/*
 * Gives this client the device-service operations for CA and private-key certificates, certificate
 * information, 802.1X configurations, and 802.11 capabilities, status and network scans. Every
 * operation is reached through base.Channel in up to three calling styles: a blocking call, a
 * Begin/End pair, and an event-based XAsync method. For the event style, XAsync hands
 * ClientBase.InvokeAsync three delegates. InvokeAsync calls OnBeginX with the request packed in a
 * one-element array, then OnEndX when the channel finishes. Finally it posts OnXCompleted, which
 * raises the XCompleted event. The per-operation delegate fields are the only shared state; each
 * is filled on the first async call and reused afterwards.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Xml.Serialization;


namespace onvif10_device 
{    
    public partial class DeviceClient : System.ServiceModel.ClientBase<Device>, Device
    {


        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts once the GetCACertificates call
        /// has finished. Its state argument is always the InvokeAsyncCompletedEventArgs that
        /// InvokeAsync built from the end delegate's output.
        /// </summary>
        private void OnGetCACertificatesCompleted(object state)
        {
            // Raising an event with no subscribers would throw NullReferenceException, so the
            // check guards it. When nobody is listening, the response and any error are silently
            // dropped.
            if ((this.GetCACertificatesCompleted != null)) {
                // The cast relies on InvokeAsync passing its completed-event args as the callback
                // state. Any other caller passing a different object would fail here with
                // InvalidCastException.
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Results is the array the end delegate returned, and Error carries any exception
                // thrown by the End call. UserState is whatever object the caller gave to
                // GetCACertificatesAsync. All of these are copied into the operation-specific
                // event args for the handler.
                this.GetCACertificatesCompleted(this, new GetCACertificatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCACertificatesAsync(GetCACertificatesRequest request) {
            // Forwards with a null user state, so handlers of GetCACertificatesCompleted see
            // e.UserState as null for calls made through this overload.
            this.GetCACertificatesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetCACertificatesAsync(GetCACertificatesRequest request, object userState) {
            // The three delegate fields start null and are created on the first async call only.
            // Every later call reuses the same instances instead of allocating new ones.
            if ((this.onBeginGetCACertificatesDelegate == null)) {
                this.onBeginGetCACertificatesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetCACertificates);
            }
            if ((this.onEndGetCACertificatesDelegate == null)) {
                this.onEndGetCACertificatesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetCACertificates);
            }
            // The completion callback is a SendOrPostCallback because InvokeAsync posts it through
            // an AsyncOperation rather than calling it directly on the I/O thread.
            if ((this.onGetCACertificatesCompletedDelegate == null)) {
                this.onGetCACertificatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCACertificatesCompleted);
            }
            // InvokeAsync captures the synchronization context current at this point, so the
            // Completed event is raised there, for example on a UI thread. The request is wrapped
            // in a one-element array that reaches the begin delegate as inValues.
            base.InvokeAsync(this.onBeginGetCACertificatesDelegate, new object[] {
                        request}, this.onEndGetCACertificatesDelegate, this.onGetCACertificatesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public LoadCertificateWithPrivateKeyResponse LoadCertificateWithPrivateKey(LoadCertificateWithPrivateKeyRequest request) {
            // Blocks the calling thread until the device answers. SOAP faults and communication
            // failures surface as exceptions from this call rather than as a return value.
            return base.Channel.LoadCertificateWithPrivateKey(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadCertificateWithPrivateKey(LoadCertificateWithPrivateKeyRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking and returns the channel's IAsyncResult. The
            // caller must hand that object to EndLoadCertificateWithPrivateKey to obtain the
            // response or the exception.
            return base.Channel.BeginLoadCertificateWithPrivateKey(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LoadCertificateWithPrivateKeyResponse EndLoadCertificateWithPrivateKey(System.IAsyncResult result) {
            // Completes a call started by BeginLoadCertificateWithPrivateKey. It blocks if the
            // call is still running and rethrows any error the call produced.
            return base.Channel.EndLoadCertificateWithPrivateKey(result);
        }
        
        /// <summary>
        /// Adapts the public Begin method to the BeginOperationDelegate shape that InvokeAsync
        /// expects. It is only ever reached through the cached delegate built in
        /// LoadCertificateWithPrivateKeyAsync.
        /// </summary>
        private System.IAsyncResult OnBeginLoadCertificateWithPrivateKey(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Index 0 is the only slot, because LoadCertificateWithPrivateKeyAsync always builds a
            // one-element array holding the request.
            LoadCertificateWithPrivateKeyRequest request0 = ((LoadCertificateWithPrivateKeyRequest)(inValues[0]));
            return this.BeginLoadCertificateWithPrivateKey(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Called by InvokeAsync once the channel signals completion. If
        /// EndLoadCertificateWithPrivateKey throws, InvokeAsync catches the exception and delivers
        /// it as e.Error instead of letting it escape.
        /// </summary>
        private object[] OnEndLoadCertificateWithPrivateKey(System.IAsyncResult result) {
            LoadCertificateWithPrivateKeyResponse retVal = this.EndLoadCertificateWithPrivateKey(result);
            // Wraps the single response in an object array because EndOperationDelegate must
            // return object[]. InvokeAsync then exposes this array as e.Results.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises LoadCertificateWithPrivateKeyCompleted on the context captured when
        /// LoadCertificateWithPrivateKeyAsync was called.
        /// </summary>
        private void OnLoadCertificateWithPrivateKeyCompleted(object state)
        {
            // With no handler attached, the completed call produces no visible effect, and any
            // error it carried is lost.
            if ((this.LoadCertificateWithPrivateKeyCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Builds LoadCertificateWithPrivateKeyCompletedEventArgs from the generic results
                // array, error, cancel flag and user state, so handlers receive an
                // operation-specific type.
                this.LoadCertificateWithPrivateKeyCompleted(this, new LoadCertificateWithPrivateKeyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoadCertificateWithPrivateKeyAsync(LoadCertificateWithPrivateKeyRequest request) {
            // Delegates to the two-argument overload with null, which leaves e.UserState null in
            // the completed event.
            this.LoadCertificateWithPrivateKeyAsync(request, null);
        }
        
        /// <remarks/>
        public void LoadCertificateWithPrivateKeyAsync(LoadCertificateWithPrivateKeyRequest request, object userState) {
            // Lazy creation of the begin, end and completion delegates; once set, these fields
            // keep their values for the client's lifetime.
            if ((this.onBeginLoadCertificateWithPrivateKeyDelegate == null)) {
                this.onBeginLoadCertificateWithPrivateKeyDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginLoadCertificateWithPrivateKey);
            }
            if ((this.onEndLoadCertificateWithPrivateKeyDelegate == null)) {
                this.onEndLoadCertificateWithPrivateKeyDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndLoadCertificateWithPrivateKey);
            }
            if ((this.onLoadCertificateWithPrivateKeyCompletedDelegate == null)) {
                this.onLoadCertificateWithPrivateKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadCertificateWithPrivateKeyCompleted);
            }
            // Same hand-off as every other XAsync method in the file. The request travels in a
            // one-element array, and userState comes back unchanged in the event args.
            base.InvokeAsync(this.onBeginLoadCertificateWithPrivateKeyDelegate, new object[] {
                        request}, this.onEndLoadCertificateWithPrivateKeyDelegate, this.onLoadCertificateWithPrivateKeyCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetCertificateInformationResponse GetCertificateInformation(GetCertificateInformationRequest request) {
            // Synchronous request for certificate information, passed straight to the channel, so
            // any fault is thrown to the caller.
            return base.Channel.GetCertificateInformation(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCertificateInformation(GetCertificateInformationRequest request, System.AsyncCallback callback, object asyncState) {
            // Hidden from IntelliSense by EditorBrowsable(Advanced), but fully usable. It returns
            // the channel's IAsyncResult for a later EndGetCertificateInformation call.
            return base.Channel.BeginGetCertificateInformation(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GetCertificateInformationResponse EndGetCertificateInformation(System.IAsyncResult result) {
            // Must receive the IAsyncResult produced by BeginGetCertificateInformation; the
            // response or the failure is produced only here.
            return base.Channel.EndGetCertificateInformation(result);
        }
        
        /// <summary>
        /// Invoked by InvokeAsync with the argument array built in GetCertificateInformationAsync,
        /// together with InvokeAsync's own callback and state.
        /// </summary>
        private System.IAsyncResult OnBeginGetCertificateInformation(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Unpacks the request from slot 0. The array layout is fixed by the matching Async
            // method, which puts exactly one element in it.
            GetCertificateInformationRequest request0 = ((GetCertificateInformationRequest)(inValues[0]));
            return this.BeginGetCertificateInformation(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Turns the typed response into the object[] form InvokeAsync stores as the completed
        /// event's Results.
        /// </summary>
        private object[] OnEndGetCertificateInformation(System.IAsyncResult result) {
            GetCertificateInformationResponse retVal = this.EndGetCertificateInformation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted by InvokeAsync after OnEndGetCertificateInformation has run or thrown. It only
        /// forwards the outcome to subscribers.
        /// </summary>
        private void OnGetCertificateInformationCompleted(object state)
        {
            // Guards against raising an event that has no handlers; in that case the call's
            // outcome is discarded.
            if ((this.GetCertificateInformationCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // The handler receives the response through
                // GetCertificateInformationCompletedEventArgs, built from slot 0 of the results,
                // plus the error, cancel flag and user state.
                this.GetCertificateInformationCompleted(this, new GetCertificateInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCertificateInformationAsync(GetCertificateInformationRequest request) {
            // Convenience overload that leaves the user state null.
            this.GetCertificateInformationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetCertificateInformationAsync(GetCertificateInformationRequest request, object userState) {
            // First use creates and caches the begin delegate; later calls skip this branch.
            if ((this.onBeginGetCertificateInformationDelegate == null)) {
                this.onBeginGetCertificateInformationDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetCertificateInformation);
            }
            if ((this.onEndGetCertificateInformationDelegate == null)) {
                this.onEndGetCertificateInformationDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetCertificateInformation);
            }
            // The completion delegate wraps OnGetCertificateInformationCompleted so InvokeAsync
            // can post it to the captured synchronization context.
            if ((this.onGetCertificateInformationCompletedDelegate == null)) {
                this.onGetCertificateInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCertificateInformationCompleted);
            }
            // Starts the call and returns at once; the outcome arrives only through the
            // GetCertificateInformationCompleted event.
            base.InvokeAsync(this.onBeginGetCertificateInformationDelegate, new object[] {
                        request}, this.onEndGetCertificateInformationDelegate, this.onGetCertificateInformationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public LoadCACertificatesResponse LoadCACertificates(LoadCACertificatesRequest request) {
            // Blocking call that passes the CA-certificate load request to the channel and returns
            // the device's response.
            return base.Channel.LoadCACertificates(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadCACertificates(LoadCACertificatesRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of LoadCACertificates; pair it with EndLoadCACertificates on the
            // returned IAsyncResult.
            return base.Channel.BeginLoadCACertificates(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LoadCACertificatesResponse EndLoadCACertificates(System.IAsyncResult result) {
            // Finishes a LoadCACertificates call and rethrows any exception it produced.
            return base.Channel.EndLoadCACertificates(result);
        }
        
        /// <summary>
        /// Matches BeginOperationDelegate so InvokeAsync can start LoadCACertificates without
        /// knowing the request type.
        /// </summary>
        private System.IAsyncResult OnBeginLoadCACertificates(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The cast holds because LoadCACertificatesAsync places only a
            // LoadCACertificatesRequest in slot 0.
            LoadCACertificatesRequest request0 = ((LoadCACertificatesRequest)(inValues[0]));
            return this.BeginLoadCACertificates(request0, callback, asyncState);
        }
        
        /// <summary>
        /// A failure thrown from EndLoadCACertificates here becomes e.Error in the completed event
        /// rather than an exception on the caller's thread.
        /// </summary>
        private object[] OnEndLoadCACertificates(System.IAsyncResult result) {
            LoadCACertificatesResponse retVal = this.EndLoadCACertificates(result);
            // The one-element array keeps the response at index 0, where the completed-event args
            // read it.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs after the LoadCACertificates call ends and forwards the outcome to
        /// LoadCACertificatesCompleted subscribers.
        /// </summary>
        private void OnLoadCACertificatesCompleted(object state)
        {
            // Without subscribers, nothing is raised and the outcome is dropped.
            if ((this.LoadCACertificatesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic completion data in LoadCACertificatesCompletedEventArgs for
                // typed access by handlers.
                this.LoadCACertificatesCompleted(this, new LoadCACertificatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoadCACertificatesAsync(LoadCACertificatesRequest request) {
            // Passes null as user state, so handlers cannot tell concurrent calls made through
            // this overload apart by e.UserState.
            this.LoadCACertificatesAsync(request, null);
        }
        
        /// <remarks/>
        public void LoadCACertificatesAsync(LoadCACertificatesRequest request, object userState) {
            // Delegates are built once per client instance and reused for all later
            // LoadCACertificatesAsync calls.
            if ((this.onBeginLoadCACertificatesDelegate == null)) {
                this.onBeginLoadCACertificatesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginLoadCACertificates);
            }
            if ((this.onEndLoadCACertificatesDelegate == null)) {
                this.onEndLoadCACertificatesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndLoadCACertificates);
            }
            if ((this.onLoadCACertificatesCompletedDelegate == null)) {
                this.onLoadCACertificatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadCACertificatesCompleted);
            }
            // InvokeAsync drives the sequence: begin delegate, channel completion, end delegate,
            // then a posted completion callback carrying userState.
            base.InvokeAsync(this.onBeginLoadCACertificatesDelegate, new object[] {
                        request}, this.onEndLoadCACertificatesDelegate, this.onLoadCACertificatesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public CreateDot1XConfigurationResponse CreateDot1XConfiguration(CreateDot1XConfigurationRequest request) {
            // Synchronous creation of an 802.1X configuration; the request is passed to the
            // channel unchanged.
            return base.Channel.CreateDot1XConfiguration(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateDot1XConfiguration(CreateDot1XConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Non-blocking variant returning the channel's IAsyncResult for
            // EndCreateDot1XConfiguration.
            return base.Channel.BeginCreateDot1XConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CreateDot1XConfigurationResponse EndCreateDot1XConfiguration(System.IAsyncResult result) {
            // Yields the CreateDot1XConfigurationResponse or throws the call's error.
            return base.Channel.EndCreateDot1XConfiguration(result);
        }
        
        /// <summary>
        /// Bridge from InvokeAsync's generic argument array to the typed
        /// BeginCreateDot1XConfiguration.
        /// </summary>
        private System.IAsyncResult OnBeginCreateDot1XConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Slot 0 holds the request placed there by CreateDot1XConfigurationAsync; no other
            // slots exist.
            CreateDot1XConfigurationRequest request0 = ((CreateDot1XConfigurationRequest)(inValues[0]));
            return this.BeginCreateDot1XConfiguration(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Converts the typed response into the object[] that InvokeAsync hands to the completion
        /// callback as Results.
        /// </summary>
        private object[] OnEndCreateDot1XConfiguration(System.IAsyncResult result) {
            CreateDot1XConfigurationResponse retVal = this.EndCreateDot1XConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for CreateDot1XConfigurationAsync, executed on the captured
        /// synchronization context.
        /// </summary>
        private void OnCreateDot1XConfigurationCompleted(object state)
        {
            // The event is raised only when at least one handler is attached; otherwise the result
            // is discarded.
            if ((this.CreateDot1XConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers get CreateDot1XConfigurationCompletedEventArgs carrying the results
                // array, error, cancel flag and caller's user state.
                this.CreateDot1XConfigurationCompleted(this, new CreateDot1XConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateDot1XConfigurationAsync(CreateDot1XConfigurationRequest request) {
            // Overload without user state; it forwards null.
            this.CreateDot1XConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void CreateDot1XConfigurationAsync(CreateDot1XConfigurationRequest request, object userState) {
            // Cached on first use; repeated CreateDot1XConfigurationAsync calls reuse these
            // delegate instances.
            if ((this.onBeginCreateDot1XConfigurationDelegate == null)) {
                this.onBeginCreateDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginCreateDot1XConfiguration);
            }
            if ((this.onEndCreateDot1XConfigurationDelegate == null)) {
                this.onEndCreateDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndCreateDot1XConfiguration);
            }
            if ((this.onCreateDot1XConfigurationCompletedDelegate == null)) {
                this.onCreateDot1XConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateDot1XConfigurationCompleted);
            }
            // Returns immediately; completion, success or failure, is reported only through
            // CreateDot1XConfigurationCompleted.
            base.InvokeAsync(this.onBeginCreateDot1XConfigurationDelegate, new object[] {
                        request}, this.onEndCreateDot1XConfigurationDelegate, this.onCreateDot1XConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public SetDot1XConfigurationResponse SetDot1XConfiguration(SetDot1XConfigurationRequest request) {
            // Blocking update of an existing 802.1X configuration via the channel.
            return base.Channel.SetDot1XConfiguration(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDot1XConfiguration(SetDot1XConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins SetDot1XConfiguration asynchronously; the IAsyncResult must be passed to
            // EndSetDot1XConfiguration.
            return base.Channel.BeginSetDot1XConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SetDot1XConfigurationResponse EndSetDot1XConfiguration(System.IAsyncResult result) {
            // Completes SetDot1XConfiguration and surfaces any fault as an exception.
            return base.Channel.EndSetDot1XConfiguration(result);
        }
        
        /// <summary>
        /// Called only by InvokeAsync through onBeginSetDot1XConfigurationDelegate.
        /// </summary>
        private System.IAsyncResult OnBeginSetDot1XConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The request is always at index 0, as SetDot1XConfigurationAsync builds the array.
            SetDot1XConfigurationRequest request0 = ((SetDot1XConfigurationRequest)(inValues[0]));
            return this.BeginSetDot1XConfiguration(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Any exception from EndSetDot1XConfiguration is caught by InvokeAsync and reported as
        /// e.Error.
        /// </summary>
        private object[] OnEndSetDot1XConfiguration(System.IAsyncResult result) {
            SetDot1XConfigurationResponse retVal = this.EndSetDot1XConfiguration(result);
            // Single-slot result array; index 0 carries the SetDot1XConfigurationResponse.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted after the SetDot1XConfiguration call ends; it hands the outcome to event
        /// subscribers.
        /// </summary>
        private void OnSetDot1XConfigurationCompleted(object state)
        {
            // No handler means no notification, and any error from the call goes unseen.
            if ((this.SetDot1XConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Builds the typed SetDot1XConfigurationCompletedEventArgs from the generic
                // completion data.
                this.SetDot1XConfigurationCompleted(this, new SetDot1XConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetDot1XConfigurationAsync(SetDot1XConfigurationRequest request) {
            // Null user state is forwarded to the full overload.
            this.SetDot1XConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void SetDot1XConfigurationAsync(SetDot1XConfigurationRequest request, object userState) {
            // The three delegates are created together on the first call and stay cached
            // afterwards.
            if ((this.onBeginSetDot1XConfigurationDelegate == null)) {
                this.onBeginSetDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginSetDot1XConfiguration);
            }
            if ((this.onEndSetDot1XConfigurationDelegate == null)) {
                this.onEndSetDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndSetDot1XConfiguration);
            }
            if ((this.onSetDot1XConfigurationCompletedDelegate == null)) {
                this.onSetDot1XConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDot1XConfigurationCompleted);
            }
            // Hands the request and cached delegates to InvokeAsync; userState is returned
            // untouched as e.UserState.
            base.InvokeAsync(this.onBeginSetDot1XConfigurationDelegate, new object[] {
                        request}, this.onEndSetDot1XConfigurationDelegate, this.onSetDot1XConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDot1XConfigurationResponse GetDot1XConfiguration(GetDot1XConfigurationRequest request) {
            // Blocking read of one 802.1X configuration, as selected by the request.
            return base.Channel.GetDot1XConfiguration(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDot1XConfiguration(GetDot1XConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetDot1XConfiguration through the channel.
            return base.Channel.BeginGetDot1XConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GetDot1XConfigurationResponse EndGetDot1XConfiguration(System.IAsyncResult result) {
            // Returns the configuration response or rethrows the failure of the call begun with
            // BeginGetDot1XConfiguration.
            return base.Channel.EndGetDot1XConfiguration(result);
        }
        
        /// <summary>
        /// Adapter used by InvokeAsync for the GetDot1XConfiguration call.
        /// </summary>
        private System.IAsyncResult OnBeginGetDot1XConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Slot 0 is the request put there by GetDot1XConfigurationAsync.
            GetDot1XConfigurationRequest request0 = ((GetDot1XConfigurationRequest)(inValues[0]));
            return this.BeginGetDot1XConfiguration(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the response into the array InvokeAsync exposes as Results.
        /// </summary>
        private object[] OnEndGetDot1XConfiguration(System.IAsyncResult result) {
            GetDot1XConfigurationResponse retVal = this.EndGetDot1XConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Delivers the GetDot1XConfiguration outcome on the synchronization context captured at
        /// call time.
        /// </summary>
        private void OnGetDot1XConfigurationCompleted(object state)
        {
            // Skipped entirely when no handler is attached.
            if ((this.GetDot1XConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps results, error, cancel flag and user state in
                // GetDot1XConfigurationCompletedEventArgs.
                this.GetDot1XConfigurationCompleted(this, new GetDot1XConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDot1XConfigurationAsync(GetDot1XConfigurationRequest request) {
            // Forwards with null user state.
            this.GetDot1XConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDot1XConfigurationAsync(GetDot1XConfigurationRequest request, object userState) {
            // Fields stay null until the first GetDot1XConfigurationAsync call fills them.
            if ((this.onBeginGetDot1XConfigurationDelegate == null)) {
                this.onBeginGetDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDot1XConfiguration);
            }
            if ((this.onEndGetDot1XConfigurationDelegate == null)) {
                this.onEndGetDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDot1XConfiguration);
            }
            if ((this.onGetDot1XConfigurationCompletedDelegate == null)) {
                this.onGetDot1XConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDot1XConfigurationCompleted);
            }
            // Non-blocking; the response arrives only through GetDot1XConfigurationCompleted.
            base.InvokeAsync(this.onBeginGetDot1XConfigurationDelegate, new object[] {
                        request}, this.onEndGetDot1XConfigurationDelegate, this.onGetDot1XConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDot1XConfigurationsResponse GetDot1XConfigurations(GetDot1XConfigurationsRequest request) {
            // Blocking call that lists 802.1X configurations through the channel.
            return base.Channel.GetDot1XConfigurations(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDot1XConfigurations(GetDot1XConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins GetDot1XConfigurations without blocking; finish it with
            // EndGetDot1XConfigurations.
            return base.Channel.BeginGetDot1XConfigurations(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GetDot1XConfigurationsResponse EndGetDot1XConfigurations(System.IAsyncResult result) {
            // Produces the list response or throws the call's error.
            return base.Channel.EndGetDot1XConfigurations(result);
        }
        
        /// <summary>
        /// Begin adapter for InvokeAsync, separate from the singular GetDot1XConfiguration adapter
        /// above.
        /// </summary>
        private System.IAsyncResult OnBeginGetDot1XConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Request taken from slot 0 of the array built by GetDot1XConfigurationsAsync.
            GetDot1XConfigurationsRequest request0 = ((GetDot1XConfigurationsRequest)(inValues[0]));
            return this.BeginGetDot1XConfigurations(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the list response in a single-slot array for InvokeAsync.
        /// </summary>
        private object[] OnEndGetDot1XConfigurations(System.IAsyncResult result) {
            GetDot1XConfigurationsResponse retVal = this.EndGetDot1XConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that forwards the listing outcome to GetDot1XConfigurationsCompleted
        /// subscribers.
        /// </summary>
        private void OnGetDot1XConfigurationsCompleted(object state)
        {
            // The outcome is dropped when nobody subscribes.
            if ((this.GetDot1XConfigurationsCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Typed event args are built from the generic completion data before raising the
                // event.
                this.GetDot1XConfigurationsCompleted(this, new GetDot1XConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDot1XConfigurationsAsync(GetDot1XConfigurationsRequest request) {
            // Uses a null user state.
            this.GetDot1XConfigurationsAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDot1XConfigurationsAsync(GetDot1XConfigurationsRequest request, object userState) {
            // Delegates are built on first use and reused by later listing calls.
            if ((this.onBeginGetDot1XConfigurationsDelegate == null)) {
                this.onBeginGetDot1XConfigurationsDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDot1XConfigurations);
            }
            if ((this.onEndGetDot1XConfigurationsDelegate == null)) {
                this.onEndGetDot1XConfigurationsDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDot1XConfigurations);
            }
            if ((this.onGetDot1XConfigurationsCompletedDelegate == null)) {
                this.onGetDot1XConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDot1XConfigurationsCompleted);
            }
            // Starts the listing asynchronously and returns at once.
            base.InvokeAsync(this.onBeginGetDot1XConfigurationsDelegate, new object[] {
                        request}, this.onEndGetDot1XConfigurationsDelegate, this.onGetDot1XConfigurationsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public DeleteDot1XConfigurationResponse DeleteDot1XConfiguration(DeleteDot1XConfigurationRequest request) {
            // Blocking removal of 802.1X configurations through the channel; faults are thrown to
            // the caller.
            return base.Channel.DeleteDot1XConfiguration(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteDot1XConfiguration(DeleteDot1XConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of DeleteDot1XConfiguration, completed by
            // EndDeleteDot1XConfiguration.
            return base.Channel.BeginDeleteDot1XConfiguration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DeleteDot1XConfigurationResponse EndDeleteDot1XConfiguration(System.IAsyncResult result) {
            // Finishes the delete call and rethrows any failure.
            return base.Channel.EndDeleteDot1XConfiguration(result);
        }
        
        /// <summary>
        /// Begin adapter used by InvokeAsync for DeleteDot1XConfiguration.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteDot1XConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The request sits at index 0, as DeleteDot1XConfigurationAsync places it.
            DeleteDot1XConfigurationRequest request0 = ((DeleteDot1XConfigurationRequest)(inValues[0]));
            return this.BeginDeleteDot1XConfiguration(request0, callback, asyncState);
        }
        
        /// <summary>
        /// An exception from the End call is reported through e.Error in the completed event.
        /// </summary>
        private object[] OnEndDeleteDot1XConfiguration(System.IAsyncResult result) {
            DeleteDot1XConfigurationResponse retVal = this.EndDeleteDot1XConfiguration(result);
            // Response wrapped in a one-element array for InvokeAsync.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs after the delete call ends and raises DeleteDot1XConfigurationCompleted.
        /// </summary>
        private void OnDeleteDot1XConfigurationCompleted(object state)
        {
            // With no handler, the completion is silently ignored.
            if ((this.DeleteDot1XConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers receive DeleteDot1XConfigurationCompletedEventArgs built from the
                // generic completion data.
                this.DeleteDot1XConfigurationCompleted(this, new DeleteDot1XConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteDot1XConfigurationAsync(DeleteDot1XConfigurationRequest request) {
            // Forwards with null user state.
            this.DeleteDot1XConfigurationAsync(request, null);
        }
        
        /// <remarks/>
        public void DeleteDot1XConfigurationAsync(DeleteDot1XConfigurationRequest request, object userState) {
            // First-call creation of the cached begin, end and completion delegates.
            if ((this.onBeginDeleteDot1XConfigurationDelegate == null)) {
                this.onBeginDeleteDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginDeleteDot1XConfiguration);
            }
            if ((this.onEndDeleteDot1XConfigurationDelegate == null)) {
                this.onEndDeleteDot1XConfigurationDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndDeleteDot1XConfiguration);
            }
            if ((this.onDeleteDot1XConfigurationCompletedDelegate == null)) {
                this.onDeleteDot1XConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteDot1XConfigurationCompleted);
            }
            // Completion is reported only by the DeleteDot1XConfigurationCompleted event.
            base.InvokeAsync(this.onBeginDeleteDot1XConfigurationDelegate, new object[] {
                        request}, this.onEndDeleteDot1XConfigurationDelegate, this.onDeleteDot1XConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDot11CapabilitiesResponse GetDot11Capabilities(GetDot11CapabilitiesRequest request) {
            // Blocking query of the device's 802.11 capabilities.
            return base.Channel.GetDot11Capabilities(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDot11Capabilities(GetDot11CapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins GetDot11Capabilities asynchronously through the channel.
            return base.Channel.BeginGetDot11Capabilities(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GetDot11CapabilitiesResponse EndGetDot11Capabilities(System.IAsyncResult result) {
            // Returns the capabilities response or throws the call's error.
            return base.Channel.EndGetDot11Capabilities(result);
        }
        
        /// <summary>
        /// Begin adapter passed to InvokeAsync for the capabilities query.
        /// </summary>
        private System.IAsyncResult OnBeginGetDot11Capabilities(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Slot 0 holds the request from GetDot11CapabilitiesAsync.
            GetDot11CapabilitiesRequest request0 = ((GetDot11CapabilitiesRequest)(inValues[0]));
            return this.BeginGetDot11Capabilities(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the capabilities response at index 0 of the results array.
        /// </summary>
        private object[] OnEndGetDot11Capabilities(System.IAsyncResult result) {
            GetDot11CapabilitiesResponse retVal = this.EndGetDot11Capabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Delivers the capabilities outcome to subscribers on the captured context.
        /// </summary>
        private void OnGetDot11CapabilitiesCompleted(object state)
        {
            // Nothing is raised without subscribers.
            if ((this.GetDot11CapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the completion data in GetDot11CapabilitiesCompletedEventArgs.
                this.GetDot11CapabilitiesCompleted(this, new GetDot11CapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDot11CapabilitiesAsync(GetDot11CapabilitiesRequest request) {
            // Null user state overload.
            this.GetDot11CapabilitiesAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDot11CapabilitiesAsync(GetDot11CapabilitiesRequest request, object userState) {
            // Delegates are cached after the first GetDot11CapabilitiesAsync call.
            if ((this.onBeginGetDot11CapabilitiesDelegate == null)) {
                this.onBeginGetDot11CapabilitiesDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDot11Capabilities);
            }
            if ((this.onEndGetDot11CapabilitiesDelegate == null)) {
                this.onEndGetDot11CapabilitiesDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDot11Capabilities);
            }
            if ((this.onGetDot11CapabilitiesCompletedDelegate == null)) {
                this.onGetDot11CapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDot11CapabilitiesCompleted);
            }
            // Starts the query and returns without waiting for the device.
            base.InvokeAsync(this.onBeginGetDot11CapabilitiesDelegate, new object[] {
                        request}, this.onEndGetDot11CapabilitiesDelegate, this.onGetDot11CapabilitiesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public GetDot11StatusResponse GetDot11Status(GetDot11StatusRequest request) {
            // Blocking query of 802.11 status through the channel.
            return base.Channel.GetDot11Status(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDot11Status(GetDot11StatusRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetDot11Status; finish it with EndGetDot11Status.
            return base.Channel.BeginGetDot11Status(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GetDot11StatusResponse EndGetDot11Status(System.IAsyncResult result) {
            // Produces the status response or rethrows the call's error.
            return base.Channel.EndGetDot11Status(result);
        }
        
        /// <summary>
        /// InvokeAsync's begin adapter for the status query.
        /// </summary>
        private System.IAsyncResult OnBeginGetDot11Status(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Request read from index 0 of the array built by GetDot11StatusAsync.
            GetDot11StatusRequest request0 = ((GetDot11StatusRequest)(inValues[0]));
            return this.BeginGetDot11Status(request0, callback, asyncState);
        }
        
        /// <summary>
        /// Any exception from EndGetDot11Status becomes e.Error in the completed event.
        /// </summary>
        private object[] OnEndGetDot11Status(System.IAsyncResult result) {
            GetDot11StatusResponse retVal = this.EndGetDot11Status(result);
            // One-element results array holding the status response.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the status outcome to GetDot11StatusCompleted subscribers.
        /// </summary>
        private void OnGetDot11StatusCompleted(object state)
        {
            // Completion is dropped when no handler is attached.
            if ((this.GetDot11StatusCompleted != null)) {
                System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Device>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers receive GetDot11StatusCompletedEventArgs with results, error, cancel
                // flag and user state.
                this.GetDot11StatusCompleted(this, new GetDot11StatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDot11StatusAsync(GetDot11StatusRequest request) {
            // Forwards null as the user state.
            this.GetDot11StatusAsync(request, null);
        }
        
        /// <remarks/>
        public void GetDot11StatusAsync(GetDot11StatusRequest request, object userState) {
            // Delegates are built on the first call and then reused.
            if ((this.onBeginGetDot11StatusDelegate == null)) {
                this.onBeginGetDot11StatusDelegate = new System.ServiceModel.ClientBase<Device>.BeginOperationDelegate(this.OnBeginGetDot11Status);
            }
            if ((this.onEndGetDot11StatusDelegate == null)) {
                this.onEndGetDot11StatusDelegate = new System.ServiceModel.ClientBase<Device>.EndOperationDelegate(this.OnEndGetDot11Status);
            }
            if ((this.onGetDot11StatusCompletedDelegate == null)) {
                this.onGetDot11StatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDot11StatusCompleted);
            }
            // Non-blocking start; the result arrives only via GetDot11StatusCompleted.
            base.InvokeAsync(this.onBeginGetDot11StatusDelegate, new object[] {
                        request}, this.onEndGetDot11StatusDelegate, this.onGetDot11StatusCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public ScanAvailableDot11NetworksResponse ScanAvailableDot11Networks(ScanAvailableDot11NetworksRequest request) {
            // Blocking scan request; the call lasts until the device returns its
            // ScanAvailableDot11NetworksResponse or a fault.
            return base.Channel.ScanAvailableDot11Networks(request);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginScanAvailableDot11Networks(ScanAvailableDot11NetworksRequest request, System.AsyncCallback callback, object asyncState) {
            // Starts the scan without blocking and returns the channel's IAsyncResult.
            return base.Channel.BeginScanAvailableDot11Networks(request, callback, asyncState);
        }
        
        /// <remarks/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ScanAvailableDot11NetworksResponse EndScanAvailableDot11Networks(System.IAsyncResult result) {
            // Completes the scan begun with BeginScanAvailableDot11Networks, returning the
            // response or rethrowing the error.
            return base.Channel.EndScanAvailableDot11Networks(result);
        }
    }
}
